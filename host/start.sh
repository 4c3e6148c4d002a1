#!/usr/bin/env bash
# Starts the program as its user runs it: the address setting, the server's stand-in, then host/ reading
# commands from standard input.   usage: bash host/start.sh [data folder of the server's stand-in]
set -euo pipefail
cd "$(dirname "$0")/.."
hosts="127.0.0.1 server.example s1.server.example s1.game-server.example s1.map-server.example"
grep -qF "$hosts" /etc/hosts || echo "$hosts" >> /etc/hosts
dotnet build stubs/GameServer/GameServer.csproj -nologo -v q >/dev/null
dotnet build host/Host.csproj -nologo -v q >/dev/null
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "${1:-stubs/GameServer/data}" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for _ in $(seq 50); do (echo > /dev/tcp/127.0.0.1/80) 2>/dev/null && break; sleep 0.2; done
dotnet host/bin/Debug/net10.0/Host.dll
