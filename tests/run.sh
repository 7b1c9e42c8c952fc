#!/usr/bin/env bash
# Builds PE.exe and the tests, then runs the tests under mono inside a virtual display.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/PE.Tests.csproj -c Release -nologo -v q
out=tests/bin/Release/net48
[ -n "${PE_OBJ:-}" ] && out="$PE_OBJ/PE.Tests/bin/Release/net48"
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
log=$(mktemp)
set +e
MONO_IOMAP=all timeout 2400 xvfb-run -a mono "$runner" "$out/PE.Tests.dll" -noshadow -parallel none 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E "Total: [0-9]+" "$log" | tail -n 1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
echo "$((total - failed - errors - skipped)) passed, $((failed + errors)) failed"
exit $rc
