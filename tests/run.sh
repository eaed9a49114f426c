#!/usr/bin/env bash
# Builds the solution, starts the stub server (stubs/Server) for the tests, runs the tests under
# Mono and stops the server again.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build IxsaRio.sln -nologo -v q || exit 1
port=$(sed -n 's/.*key="Port" value="\([0-9]*\)".*/\1/p' stubs/Server/App.config)
mono stubs/Server/bin/Debug/net48/Server.exe &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for _ in $(seq 50); do (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.2; done
dotnet test tests/IxsaRio.Tests --no-build -nologo 2>&1 | tee /tmp/ixsario-test.log
status=${PIPESTATUS[0]}
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' /tmp/ixsario-test.log | tail -n 1
exit "$status"
