#!/usr/bin/env bash
# Builds the program and runs all tests: under Xvfb (forms need a display),
# with the pty shim preloaded (SerialPort on a socat pty, see stubs/ptyshim.c).
set -uo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl || exit 1
log=$(mktemp)
LD_PRELOAD="$PWD/stubs/ptyshim.so" xvfb-run -a dotnet test tests/AccelViewer.Tests.csproj 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\),.*/\2 passed, \1 failed/p' "$log" | tail -1
rm -f "$log"
exit "$rc"
