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
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" "$out/SoldeMex.Tests.dll" -noshadow -parallel none -xml "$data/results.xml" | tee "$data/results.txt"
passed=$(grep -o 'result="Pass"' "$data/results.xml" 2>/dev/null | wc -l)
failed=$(grep -o 'result="Fail"' "$data/results.xml" 2>/dev/null | wc -l)
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
