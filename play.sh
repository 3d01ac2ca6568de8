#!/usr/bin/env bash
# Starts the game: builds, runs the rank server stand-in on 127.0.0.1:9001, then the host program,
# which reads a player's commands from standard input (see README). Extra arguments go to the host.
set -e
cd "$(dirname "$0")"
dotnet build Game.slnx -nologo -v q >/dev/null
dotnet stubs/RankServer/bin/Debug/net10.0/RankServer.dll 9001 >/dev/null &
server=$!
trap 'kill $server 2>/dev/null' EXIT
dotnet host/bin/Debug/net10.0/Host.dll --rank http://127.0.0.1:9001/ranktest "$@"
