#!/bin/bash
# Stand-in for the MPC6000 laser power supply hardware, for running and testing the program on
# machines without one. Builds LaserStandIn.exe (and the libptyserial.so shim) if needed, then uses
# socat to make a pseudo-terminal linked to a serial port name Mono's SerialPort.GetPortNames lists
# and runs the stand-in on its other end (stdin/stdout). Stays in the foreground until killed;
# background it with &.
#
#   stubs/laser/start-laser.sh [port] [stand-in options]
#     port               default /dev/ttyUSB0 (Mono lists /dev/ttyS*, /dev/ttyUSB*, /dev/ttyACM*)
#     --state <file>     keep the SAVEd settings in <file> (loaded at start)
#     --log              print each line received and answered to stderr
#     --delay <ms>       pause before each answer (default 5)
# Paths must not contain spaces, commas or colons (they go into socat's EXEC address).
#
# Mono 6.8 cannot open a pseudo-terminal as a SerialPort by itself (see ptyserial.c): start the
# program with   LD_PRELOAD=<this dir>/bin/libptyserial.so mono <program>.exe
set -euo pipefail

port=/dev/ttyUSB0
if [ $# -gt 0 ] && [ "${1#-}" = "$1" ]; then port="$1"; shift; fi
dir="$(cd "$(dirname "$0")" && pwd)"
exe="$dir/bin/Release/LaserStandIn.exe"
shim="$dir/bin/libptyserial.so"

if [ ! -f "$exe" ] || [ -n "$(find "$dir" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$exe")" ]; then
    dotnet build -c Release -nologo -v quiet "$dir/LaserStandIn.csproj" >&2
fi
if [ ! -f "$shim" ] || [ "$dir/ptyserial.c" -nt "$shim" ]; then
    mkdir -p "$dir/bin"
    gcc -shared -fPIC -O2 -Wall -o "$shim" "$dir/ptyserial.c" -ldl \
        || echo "start-laser.sh: could not build $shim (gcc); Mono 6.8 will fail to open $port" >&2
fi

if [ -e "$port" ] && [ ! -L "$port" ]; then
    echo "start-laser.sh: $port exists and is not a link; pick another name" >&2
    exit 1
fi
rm -f -- "$port"   # a link left over from an earlier run

echo "start-laser.sh: MPC6000 stand-in on $port; run the program with LD_PRELOAD=$shim" >&2
# raw,echo=0: no line editing or echo on the pseudo-terminal; the stand-in flushes each answer.
exec socat "pty,raw,echo=0,link=$port" EXEC:"mono $exe${*:+ $*}"
