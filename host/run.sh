#!/usr/bin/env bash
# Starts the backend stand-in (stubs/Server) on loopback in the background and the app on the host
# (this folder). The app reaches the backend through this machine's HTTP proxy setting (http_proxy),
# not through an address in the app. Type commands: tap N, type N text, swipe N left|right|up|down, back, link URI, rotate (turns the phone), push TEXT (a push notification tapped), script NAME.METHOD [ARG...] (the web page on screen calls the app's script interface), wait TEXT, quit.
# The app is the first argument: alrito (the default), vellatix or velrazo.
set -e
cd "$(dirname "$0")/.."
port="${PORT:-5080}"
# The real backend holds each app's CAP key: VellaTix signs with its own.
[ "$1" = vellatix ] && export SERVER_CAP_SECRET_KEY="<CAP_SECRET_KEY>"
dotnet build stubs/Server/Server.csproj -nologo -v q -clp:ErrorsOnly
dotnet build host/Host.csproj -nologo -v q -clp:ErrorsOnly
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --port "$port" > host/bin/server.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until (exec 3<>"/dev/tcp/localhost/$port") 2>/dev/null; do
  kill -0 $server 2>/dev/null || { cat host/bin/server.log; exit 1; }
  sleep 0.2
done
http_proxy="http://localhost:$port" dotnet run --no-build --project host -- "$@"
