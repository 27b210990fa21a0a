#!/usr/bin/env bash
# Builds the solution and runs all tests under Mono.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build PelnoVel.sln -nologo -v q
bash stubs/SqlServer/datenbank.sh
# The runner runs beside the tests without app domains: Mono's settings read the entry assembly's config.
bin=tests/bin/Debug/net48
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.{console.exe,runner.*.dll} $bin/
cp $bin/Tests.dll.config $bin/xunit.console.exe.config
set +e
XDG_CONFIG_HOME="${XDG_CONFIG_HOME:-/tmp/pelnovel-tests}" mono $bin/xunit.console.exe $bin/Tests.dll -noshadow -appdomains denied | tee /tmp/pelnovel-tests.log
rc=$?
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' /tmp/pelnovel-tests.log | tail -1)
total=$(echo "$summary" | sed 's/Total: \([0-9]*\).*/\1/')
errors=$(echo "$summary" | sed 's/.*Errors: \([0-9]*\).*/\1/')
failed=$(echo "$summary" | sed 's/.*Failed: \([0-9]*\).*/\1/')
echo "Tests: $((total - errors - failed)) passed, $((failed + errors)) failed"
[ -n "$summary" ] && [ "$total" -gt 0 ] && exit $rc
exit 1
