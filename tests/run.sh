#!/usr/bin/env bash
# Builds the whole solution and runs every test.
# The printer tests read real CUPS queues whose device is /dev/null: the stand-in for printer
# devices. This installs CUPS and libgdiplus where they are missing, starts cupsd and adds the queues.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v cupsd >/dev/null || ! command -v lpadmin >/dev/null || [ ! -e /usr/lib/libgdiplus.so ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends cups cups-client libgdiplus
fi
# cupsd may take a moment before it answers: wait up to 30 s, starting it again if it is gone,
# and show its log if it never does.
for try in $(seq 30); do
    [ "$(LC_ALL=C lpstat -r)" = "scheduler is running" ] && break
    [ "$try" = 30 ] && { tail -n 20 /var/log/cups/error_log; exit 1; }
    pgrep -x cupsd >/dev/null || cupsd
    sleep 1
done
for queue in JalsanorTestA JalsanorTestB; do
    lpadmin -p "$queue" -E -v file:///dev/null -m drv:///sample.drv/generic.ppd
done
dotnet build BackEnd.sln
dotnet test BackEnd.sln --no-build
