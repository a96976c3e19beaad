#!/usr/bin/env bash
# Builds the program, starts the stand-in game-data server (stubs/GameDataServer) on a local port
# and the program pointed at it (web API and update host), in Xvfb when no display is set.
# Arguments go to the program, e.g. ./start.sh -culture=fr-FR
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q VelneVex.slnx
port=${PORT:-8765}
mono stubs/GameDataServer/bin/Debug/net48/GameDataServer.exe "$port" &
server=$!
trap 'kill $server' EXIT
export JALTEVAN_API_URL="http://127.0.0.1:$port/api2" JALTEVAN_UPDATE_URL="http://127.0.0.1:$port" MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
    mono VelneVex/bin/Debug/net48/VelneVex.exe "$@"
else
    xvfb-run -a -s "-screen 0 1600x1000x24" mono VelneVex/bin/Debug/net48/VelneVex.exe "$@"
fi
