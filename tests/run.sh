#!/usr/bin/env bash
# Builds the client, the stand-ins and the tests, starts the stand-ins, runs the tests under Mono and Xvfb.
# Prints the closing line "N passed, N failed"; exits non-zero when a test fails or nothing ran.
set -u
cd "$(dirname "$0")/.."
out=tests/bin/Release
dotnet build tests/SoldeMex.Tests.csproj -c Release -nologo -v q -p:OutputPath="$PWD/$out/" || exit 1
bash stubs/xmp/build.sh "$out" || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe) || exit 1
data=$(mktemp -d)
export SOLDEMEX_DEVICE_DATA="$data/device"
bash stubs/start.sh "$data/device" --activated admin:Admin12345 >/dev/null || exit 1
SOLDEMEX_LAN_IP=${SOLDEMEX_NEW_LAN_IP:-127.0.0.3} SOLDEMEX_REMOTE_IP=none SOLDEMEX_CLOUD_SERVER=127.0.0.1:18091 \
  bash stubs/start.sh "$data/newdevice" >/dev/null || exit 1
trap 'bash stubs/stop.sh "$data/device"; bash stubs/stop.sh "$data/newdevice"' EXIT
export MONO_IOMAP=all HOME="$data/home"
mkdir -p "$HOME"
# One Mono process per test class: the client keeps its state in static classes, as the program
# itself does for its single session, so each class starts from a fresh program.
passed=0; failed=0
for class in $(grep -ho 'public class [A-Za-z]*Tests\b' tests/*.cs | awk '{print $3}' | sort); do
  # Under load Mono now and then fails to open the X display at all; that class runs again.
  for try in 1 2 3; do
    rm -f "$data/$class.xml"
    xvfb-run -a -s "-screen 0 1280x1024x24" timeout 420 mono "$runner" "$out/SoldeMex.Tests.dll" -noshadow -parallel none \
      -class "SoldeMex.Tests.$class" -xml "$data/$class.xml" 2>&1 | tee "$data/$class.out"
    grep -q 'Could not open display' "$data/$class.out" || break
  done
  cat "$data/$class.out" >> "$data/results.txt"
  passed=$((passed + $(grep -o 'result="Pass"' "$data/$class.xml" 2>/dev/null | wc -l)))
  failed=$((failed + $(grep -o 'result="Fail"' "$data/$class.xml" 2>/dev/null | wc -l)))
  [ -f "$data/$class.xml" ] || failed=$((failed + 1))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
