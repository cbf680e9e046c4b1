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

# The server stand-in opens the first free port from PORT on and names it in its first line, which
# is waited for (no probe connects to it while it starts); the rest of its output goes on to
# standard error.
PORT="${MIRENOR_PORT:-18080}"
mkfifo "$RUN/server.out"
dotnet "$ART/bin/Server/debug/MirenorServer.dll" "$PORT" >"$RUN/server.out" &
SERVER=$!
stop() {
    kill "$SERVER" 2>/dev/null && wait "$SERVER" 2>/dev/null
    rm -rf "$RUN"
}
trap stop EXIT
exec 3<"$RUN/server.out"
read -r -t 60 LISTENING <&3 || true
echo "$LISTENING" >&2
cat <&3 >&2 &
case "$LISTENING" in *"listening on "*) ;; *) echo "server stand-in did not start" >&2; exit 1 ;; esac
LISTENING="${LISTENING#*listening on }"

export MIRENOR_SERVER="${LISTENING%%/ *}"
dotnet "$ART/bin/Host/debug/MirenorHost.dll"
