#!/usr/bin/env bash
# Builds the solution and runs all tests under Mono.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build PelnoVel.sln -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow | tee /tmp/pelnovel-tests.log
rc=$?
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' /tmp/pelnovel-tests.log | tail -1)
total=$(echo "$summary" | sed 's/Total: \([0-9]*\).*/\1/')
errors=$(echo "$summary" | sed 's/.*Errors: \([0-9]*\).*/\1/')
failed=$(echo "$summary" | sed 's/.*Failed: \([0-9]*\).*/\1/')
echo "Tests: $((total - errors - failed)) passed, $((failed + errors)) failed"
[ -n "$summary" ] && [ "$total" -gt 0 ] && exit $rc
exit 1
