#!/usr/bin/env bash
# Builds, starts the SQL Server stand-in on its database file (made from schema.sql and sample.sql when there is none),
# opens the dialog as the host does (under xvfb-run where there is no desktop), and stops the server when it closes.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Service.slnx -v q -nologo
log=$(mktemp)
scripts=(stubs/SqlServer/schema.sql stubs/SqlServer/sample.sql)
if [ -e service.db ]; then scripts=(); fi
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 0 service.db "${scripts[@]}" > "$log" &
server=$!
trap 'kill $server' EXIT
until grep -q Listening "$log"; do sleep 0.2; done
port=$(grep -o '[0-9]*$' "$log")
run=(mono stubs/Host/bin/Debug/net48/Host.exe "Data Source=127.0.0.1,$port;User ID=sa;Password=sa")
if [ -n "${DISPLAY:-}" ]; then "${run[@]}"; else xvfb-run -a "${run[@]}"; fi
