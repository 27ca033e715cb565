#!/bin/sh
# Builds every project and runs all tests under Mono; starts Xvfb when DISPLAY is unset.
set -e
cd "$(dirname "$0")"
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24" sh "$0" "$@"
fi
dotnet test tests/Tests.csproj "$@"
