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
status=0
# One runner process per assembly: the WinForms programs' tests keep process-wide window state.
for dll in "${dlls[@]}"; do
  HOME="$home" MONO_IOMAP=all xvfb-run -a mono "$runner" "$dll" -xml "$home/$(basename "$dll").xml" -noappdomain || status=1
done

read -r passed failed < <(python3 - "$home" <<'PY'
import glob, os, sys, xml.etree.ElementTree as ET
p = f = 0
for name in glob.glob(os.path.join(sys.argv[1], '*.xml')):
    try:
        root = ET.parse(name).getroot()
    except Exception:
        f += 1; continue
    for a in root.iter('assembly'):
        p += int(a.get('passed', 0)); f += int(a.get('failed', 0)) + int(a.get('errors', 0) or 0)
print(p, f)
PY
)
echo "$passed passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ] || exit 1
