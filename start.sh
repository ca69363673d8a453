#!/usr/bin/env bash
# Builds Peces and its SQL Server stand-in, then serves the site at
# http://localhost:8080/pages/Index.aspx until stopped; it stops only what it started.
set -e
cd "$(dirname "$0")"
dotnet build src/Peces.csproj
mkdir -p run stubs/SqlServer/bin
mcs -out:stubs/SqlServer/bin/SqlServer.exe -r:System.Data -r:Mono.Data.Sqlite stubs/SqlServer/SqlServer.cs
trap 'kill $(jobs -p) 2>/dev/null' EXIT
mono stubs/SqlServer/bin/SqlServer.exe src/App_Data/PecesDB.sql &
echo $! > run/sqlserver.pid
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9001 &
nginx -p "$PWD" -c nginx.conf &
wait
