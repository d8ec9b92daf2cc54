#!/usr/bin/env bash
# 编译并启动一个程序：bash start.sh [main|led|dzb5|dzb5_new]（缺省 main）
# 需要时先启动 SQL Server 替身（127.0.0.1:14330，数据库文件在 ~/.weatherStations/weather.db）。
set -e
cd "$(dirname "$0")"
top=$(pwd)
which=${1:-main}
case "$which" in
    main) proj=src/weatherStations.csproj; exe=weatherStations.exe ;;
    led|dzb5|dzb5_new) proj=$which/$which.csproj; exe=$which.exe ;;
    *) echo "用法：bash start.sh [main|led|dzb5|dzb5_new]"; exit 1 ;;
esac
dotnet build -v q "$proj"
if ! (echo > /dev/tcp/127.0.0.1/14330) 2>/dev/null; then
    dotnet build -v q stubs/sqlserver/sqlserver.csproj
    mkdir -p ~/.weatherStations
    nohup dotnet stubs/sqlserver/bin/Debug/net10.0/sqlserver.dll 14330 ~/.weatherStations/weather.db "$top/sql" > ~/.weatherStations/sqlserver.log 2>&1 &
    for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
fi
cd "$(dirname "$proj")/bin/Debug/net48"
MONO_IOMAP=all exec mono "$exe"
