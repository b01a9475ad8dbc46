#!/usr/bin/env bash
# The test command: sets up the stand-ins (scripts/setup.sh), builds and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
dotnet test tests/BLL.Tests/BLL.Tests.csproj "$@"
