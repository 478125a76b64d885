#!/usr/bin/env bash
# Starts the SQL Server stand-in (stubs/SqlServer) on 127.0.0.1:60850 with its databases in sqldata/, creating them
# from db/ the first time, then the program against it (src/App.config points there) in rundir/, where the files it
# names by Windows paths (C:\...) are found and written. Needs X (or xvfb-run).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build DetectorThinClient.sln -c Release -nologo -v q
SQLSRV="dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --data sqldata"
if [ ! -d sqldata ]; then
  for db in MindsetDetectorSystem SpatialModels EDSPatterns EDSPatternsTasks; do $SQLSRV --exec $db db/$db.sql; done
fi
$SQLSRV --port 60850 > sqldata/server.log 2>&1 &
SERVER=$!
trap 'kill $SERVER' EXIT
sleep 1
cd rundir
mono ../src/bin/Release/DetectorThinClient.exe
