#!/usr/bin/env bash
# Starts MariaDB and the host with the plug-in on http://127.0.0.1:5080.
set -e
cd "$(dirname "$0")"
bash db.sh
cd Host
exec dotnet run --urls http://127.0.0.1:5080
