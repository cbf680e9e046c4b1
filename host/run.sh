#!/usr/bin/env bash
# Plays the Unity player's part: builds the server stand-in and the host, starts the server on a
# free loopback port, points the app at it (MIRENOR_SERVER), runs the host with this script's
# standard input, and stops the server at the end. Build output and the server's log stay off
# standard output, which carries the app's log only.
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

dotnet "$ART/bin/Server/debug/MirenorServer.dll" "$PORT" >"$RUN/server.log" 2>&1 &
SERVER=$!
stop() {
    kill "$SERVER" 2>/dev/null && wait "$SERVER" 2>/dev/null
    case "$MIRENOR_PERSISTENT" in "$RUN"/*) rm -rf "$RUN" ;; *) echo "server log: $RUN/server.log" >&2 ;; esac
}
trap stop EXIT
for _ in $(seq 100); do ! free "$PORT" && break; sleep 0.1; done
free "$PORT" && { echo "server stand-in did not start:" >&2; cat "$RUN/server.log" >&2; exit 1; }

export MIRENOR_SERVER="http://127.0.0.1:$PORT"
dotnet "$ART/bin/Host/debug/MirenorHost.dll"
