#!/usr/bin/env bash
# Builds the solution and runs every test assembly under tests/ with the xunit console runner.
set -u
cd "$(dirname "$0")"

if ! command -v mono >/dev/null 2>&1 || ! command -v xvfb-run >/dev/null 2>&1; then
  apt-get update && apt-get install -y mono-complete xvfb || exit 1
fi

dotnet build laboratory-suite.sln -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }

runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mapfile -t dlls < <(ls tests/*/bin/Debug/net48/*.Tests.dll 2>/dev/null)
if [ ${#dlls[@]} -eq 0 ]; then
  echo "no test assemblies"; echo "0 passed, 0 failed"; exit 1
fi

home=$(mktemp -d)
xml="$home/results.xml"
HOME="$home" MONO_IOMAP=all xvfb-run -a mono "$runner" "${dlls[@]}" -xml "$xml" -noappdomain
status=$?

read -r passed failed < <(python3 - "$xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    root = ET.parse(sys.argv[1]).getroot()
except Exception:
    print(0, 1); sys.exit()
p = f = 0
for a in root.iter('assembly'):
    p += int(a.get('passed', 0)); f += int(a.get('failed', 0)) + int(a.get('errors', 0) or 0)
print(p, f)
PY
)
echo "$passed passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ] || exit 1
