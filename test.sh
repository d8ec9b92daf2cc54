#!/usr/bin/env bash
# 安装所需的软件包，编译，运行全部测试
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || [ ! -d /usr/share/fonts/truetype/wqy ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb xauth fonts-wqy-zenhei >/dev/null
fi
export MONO_IOMAP=all
dotnet build tests/tests.csproj
xvfb-run -a dotnet test tests/tests.csproj --no-build
