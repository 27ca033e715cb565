#!/bin/sh
# Builds every project and runs all tests under Mono; starts Xvfb when DISPLAY is unset. The UIM
# tests start the device stand-in themselves; Mono runs them with the pty shim preloaded.
set -e
cd "$(dirname "$0")"
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24" sh "$0" "$@"
fi
mkdir -p stubs/uim-device/bin
gcc -shared -fPIC -o stubs/uim-device/bin/ttyshim.so stubs/uim-device/ttyshim.c -ldl
LD_PRELOAD="$PWD/stubs/uim-device/bin/ttyshim.so" dotnet test tests/Tests.csproj "$@"
