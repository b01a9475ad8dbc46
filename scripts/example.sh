#!/usr/bin/env bash
# Starts the example: sets up the stand-ins as the tests do, keeping an existing database,
# builds the example and runs it under Mono with the given account and password.
set -euo pipefail
cd "$(dirname "$0")/.."
SGGL_KEEP=1 bash scripts/setup.sh
dotnet build -v q -nologo example/example.csproj >/tmp/example-build.log || { cat /tmp/example-build.log; exit 1; }
mono example/bin/Debug/net48/example.exe "$@"
