#!/bin/bash
# Builds the xmp player stand-in (stubs/xmp/xmp_stub.c) as libxmp.so into the directory given
# as $1, or else next to the client exe (src/bin/Debug), where Mono finds DllImport("xmp").
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=${1:-$here/../../src/bin/Debug}
mkdir -p "$out"
gcc -shared -fPIC -O2 -Wall -o "$out/libxmp.so" "$here/xmp_stub.c"
