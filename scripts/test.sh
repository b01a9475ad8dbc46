#!/usr/bin/env bash
# The test command: sets up the stand-ins (scripts/setup.sh), builds and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
set +e
log=$(mktemp)
dotnet test tests/BLL.Tests/BLL.Tests.csproj "$@" | tee "$log"
rc=${PIPESTATUS[0]}
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/tests: \2 passed, \1 failed, \3 skipped/p' "$log"
exit $rc
