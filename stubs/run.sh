#!/bin/bash
# Starts the stand-in Grooveshark/update server on 127.0.0.1:PORT (default 8080), points the program's
# settings (GrooveFix.json beside the exe) at it, then starts GrooveMobile; the server stops with the program.
set -e
cd "$(dirname "$0")/.."
PORT=${1:-8080}
dotnet build GrooveMobile.slnx -v q -nologo
mono stubs/GroovesharkServer/bin/Debug/net48/GroovesharkServer.exe "$PORT" &
SERVER=$!
trap 'kill $SERVER' EXIT
APP=src/bin/Debug/net48
sed -i -E "s#http://[^/\"]+#http://127.0.0.1:$PORT#; s#(\"CoverArtUrl\": \")[^\"]*#\1http://127.0.0.1:$PORT/art/#; s#(\"UpdateUrl\": \")[^\"]*#\1http://127.0.0.1:$PORT/update#" $APP/GrooveFix.json
if [ -z "$DISPLAY" ]; then RUN="xvfb-run -a"; fi
$RUN mono $APP/GrooveMobile.exe
