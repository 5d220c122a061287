#!/usr/bin/env bash
# Stops the device/cloud stand-in that stubs/start.sh started with the same DATA_DIR.
data=$(realpath -m "${1:-${SOLDEMEX_DATA:-/tmp/soldemex-device}}")
[ -f "$data/server.pid" ] && kill "$(cat "$data/server.pid")" 2>/dev/null
rm -f "$data/server.pid"
exit 0
