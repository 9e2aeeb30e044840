#!/usr/bin/env bash
# Runs the tests one class to a process: the engine stand-in and the game's singletons are one static world per
# process, as in a run of the game. Each class gets its own saved-data folder. Ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/MTF.Tests/MTF.Tests.csproj -nologo -v q -clp:NoSummary >/dev/null || { dotnet build tests/MTF.Tests/MTF.Tests.csproj -nologo -v q; exit 1; }
passed=0; failed=0
for class in $(grep -ho 'public class [A-Za-z]*Tests\b' tests/MTF.Tests/*.cs | awk '{print $3}' | sort -u); do
    out=$(MTF_DATA_DIR="$(mktemp -d)" dotnet test tests/MTF.Tests/MTF.Tests.csproj --no-build -nologo -v q --filter "FullyQualifiedName~MTF.Tests.$class." 2>&1)
    echo "$out" | grep -E '\[FAIL\]|Error Message|^\s+(Assert|System)\.|Passed!|Failed!' | sed "s/^/$class: /"
    p=$(echo "$out" | grep -oE 'Passed: +[0-9]+' | grep -oE '[0-9]+' | tail -1); f=$(echo "$out" | grep -oE 'Failed: +[0-9]+' | grep -oE '[0-9]+' | tail -1)
    passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0}))
    [ -n "$p$f" ] || { echo "$out" | tail -20; failed=$((failed + 1)); }
done
echo "$passed passed, $failed failed"
[ "$failed" = 0 ] && [ "$passed" -gt 0 ]
