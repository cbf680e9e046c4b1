#!/usr/bin/env bash
# Plays the Unity player's part: builds the server stand-in and the host, starts the server on a
# free loopback port, points the app at it (MIRENOR_SERVER), runs the host with this script's
# standard input, and stops the server at the end. Standard output carries the app's log only;
# the server's log (requests, the SMS verify codes it "sends") goes to standard error.
set -e
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
ART="${MIRENOR_ARTIFACTS:-${TMPDIR:-/tmp}/mirenor-artifacts}"
RUN="$(mktemp -d "${TMPDIR:-/tmp}/mirenor-run.XXXXXX")"
export MIRENOR_ROOT="$ROOT"
if [ -z "$MIRENOR_PERSISTENT" ]; then export MIRENOR_PERSISTENT="$RUN/persistent"; fi

dotnet build "$ROOT/stubs/Server/Server.csproj" --artifacts-path "$ART" -v q -nologo >"$RUN/build.log" 2>&1 &&
dotnet build "$ROOT/host/Host.csproj" --artifacts-path "$ART" -v q -nologo >>"$RUN/build.log" 2>&1 ||
    { cat "$RUN/build.log" >&2; rm -rf "$RUN"; exit 1; }

free() { ! (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
PORT="${MIRENOR_PORT:-18080}"
while ! free "$PORT"; do PORT=$((PORT + 1)); done

dotnet "$ART/bin/Server/debug/MirenorServer.dll" "$PORT" >&2 &
SERVER=$!
stop() {
    kill "$SERVER" 2>/dev/null && wait "$SERVER" 2>/dev/null
    rm -rf "$RUN"
}
trap stop EXIT
for _ in $(seq 100); do ! free "$PORT" && break; sleep 0.1; done
free "$PORT" && { echo "server stand-in did not start" >&2; exit 1; }

export MIRENOR_SERVER="http://127.0.0.1:$PORT"
dotnet "$ART/bin/Host/debug/MirenorHost.dll"
