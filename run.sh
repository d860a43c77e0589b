#!/usr/bin/env bash
# Starts M_P_COOPMED: starts MariaDB if needed, loads src/COOPMED.sql when the database is missing,
# builds the program where it is not built and runs it with mono.
# "bash run.sh test" instead loads the database afresh and builds and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")"
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
if [ "$1" = test ]; then
    mariadb < src/COOPMED.sql
    exec xvfb-run -a dotnet test tests/M_P_COOPMED.Tests.csproj
fi
mariadb -e "USE COOPMED" 2>/dev/null || mariadb < src/COOPMED.sql
[ -f src/bin/Debug/net48/M_P_COOPMED.exe ] || dotnet build src/M_P_COOPMED.csproj
exec mono src/bin/Debug/net48/M_P_COOPMED.exe
