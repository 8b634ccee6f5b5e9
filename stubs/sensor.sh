#!/usr/bin/env bash
# Starts a stand-in for one sensor (SensorStandIn/): stubs/sensor.sh MODEL PORT
#   MODEL: ageb, agb, gyb or senb;  PORT: the name the program opens, e.g. /dev/ttyUSB0
# socat makes a pty pair: the program's end is linked at PORT, the sensor's end at
# /tmp/<name of PORT>.sensor, where the stand-in answers until this script is stopped.
# The program itself needs LD_PRELOAD=stubs/ptyshim.so to open PORT under Mono.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
model=$1
port=$2
exe=$here/SensorStandIn/bin/Debug/net48/SensorStandIn.exe
(
    flock 9
    [ -f "$exe" ] || dotnet build -nologo -v q "$here/SensorStandIn/SensorStandIn.csproj" >&2
    [ -f "$here/ptyshim.so" ] || gcc -shared -fPIC -o "$here/ptyshim.so" "$here/ptyshim.c" -ldl
) 9>/tmp/sensor-standin.lock
far=/tmp/$(basename "$port").sensor
socat pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$far" &
spid=$!
trap 'kill $spid 2>/dev/null' EXIT
while [ ! -e "$far" ] || [ ! -e "$port" ]; do sleep 0.1; done
mono "$exe" "$model" "$far"
