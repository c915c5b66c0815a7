#!/usr/bin/env bash
# Stand-in for the card reader controller on serial port N (default 1): builds the shim (ttyshim.so)
# and the controller (Controller.exe) where they are missing or older than their source, then links
# the pseudo-terminal COM<N> in the current folder to the controller with socat.
# With "build" it only builds.
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
[ "$stubs/ttyshim.so" -nt "$stubs/ttyshim.c" ] || gcc -shared -fPIC -o "$stubs/ttyshim.so" "$stubs/ttyshim.c" -ldl
[ "$stubs/Controller.exe" -nt "$stubs/Controller.cs" ] || mcs -nologo -out:"$stubs/Controller.exe" "$stubs/Controller.cs"
[ "${1:-1}" != build ] || exit 0
exec socat PTY,link=COM${1:-1},raw,echo=0 EXEC:"mono $stubs/Controller.exe"
