#!/usr/bin/env bash
# 安装所需的软件包，编译，启动 SQL Server 替身，运行全部测试
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || [ ! -d /usr/share/fonts/truetype/wqy ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb xauth fonts-wqy-zenhei >/dev/null
fi
export MONO_IOMAP=all
dotnet build stubs/sqlserver/sqlserver.csproj
dotnet build tests/tests.csproj

# 测试用的 SQL Server 替身：127.0.0.1:14331，每次一个新的数据库文件（数据库名 weather 取自文件名）
dbdir=$(mktemp -d /tmp/weather-test-XXXXXX)
dotnet stubs/sqlserver/bin/Debug/net10.0/sqlserver.dll 14331 "$dbdir/weather.db" sql &
stub=$!
trap 'kill $stub 2>/dev/null || true; rm -rf "$dbdir"' EXIT
for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/14331) 2>/dev/null && break; sleep 0.2; done

out=$(mktemp)
set +e
# -noreset：不加时，约五次里有一次窗体连不上显示（Could not open display），加上后没有再出现
xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" dotnet test tests/tests.csproj --no-build | tee "$out"
rc=${PIPESTATUS[0]}
set -e
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' "$out" | tail -1
rm -f "$out"
exit $rc
