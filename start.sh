#!/usr/bin/env bash
# Starts DralaTor against the stand-ins in stubs/: builds the solution, starts the account API
# stand-in on 127.0.0.1 unless it already runs there, points the program's ApiUrl at it and runs
# the program under Mono, under Xvfb when there is no display. Arguments go to the program
# (for example /close to close the running instance).
set -e
cd "$(dirname "$0")"
port="${DRALATOR_API_PORT:-8765}"
out=src/bin/Debug/net48
dotnet build DralaTor.sln -v q -nologo > /dev/null
sed -i "s#key=\"ApiUrl\" value=\"[^\"]*\"#key=\"ApiUrl\" value=\"http://127.0.0.1:$port/\"#" "$out/DralaTor.exe.config"
if ! (exec 3<> "/dev/tcp/127.0.0.1/$port") 2> /dev/null; then
    mono stubs/AccountApi/bin/Debug/net48/AccountApi.exe "$port" > /dev/null &
    trap "kill $!" EXIT
    sleep 1
fi
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
    mono "$out/DralaTor.exe" "$@"
else
    xvfb-run -a mono "$out/DralaTor.exe" "$@"
fi
