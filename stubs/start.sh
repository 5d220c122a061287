#!/usr/bin/env bash
# Stand-in start script: builds and starts the device/cloud stand-in (stubs/device) in the background and waits until it answers.
# usage: stubs/start.sh [DATA_DIR] [extra args, e.g. --activated admin:Secret123]
# Settings: args or env vars SOLDEMEX_LAN_IP (127.0.0.2), SOLDEMEX_LAN_HTTPS (20443), SOLDEMEX_LAN_HTTP (80),
#   SOLDEMEX_REMOTE_IP (127.0.0.1, "none" = off), SOLDEMEX_REMOTE_HTTPS (20444), SOLDEMEX_REMOTE_HTTP (18080),
#   SOLDEMEX_CLOUD_SERVER (127.0.0.1:18090, the same setting the client reads). Prints the server's pid; its log goes to DATA_DIR/server.log.
set -e
here=$(cd "$(dirname "$0")" && pwd)
data=$(realpath -m "${1:-${SOLDEMEX_DATA:-/tmp/soldemex-device}}"); shift || true
mkdir -p "$data"
dotnet build "$here/device/DeviceStub.csproj" -nologo -v q -clp:NoSummary >/dev/null
nohup dotnet "$here/device/bin/Debug/net10.0/DeviceStub.dll" --data "$data" "$@" >"$data/server.log" 2>&1 &
pid=$!
echo $pid >"$data/server.pid"
lan=${SOLDEMEX_LAN_IP:-127.0.0.2}; port=${SOLDEMEX_LAN_HTTP:-80}
for i in $(seq 1 60); do
  if curl -sf "http://$lan:$port/sadp" >/dev/null; then echo "$pid"; exit 0; fi
  kill -0 $pid 2>/dev/null || { cat "$data/server.log" >&2; exit 1; }
  sleep 0.5
done
echo "device stand-in did not answer; see $data/server.log" >&2; exit 1
