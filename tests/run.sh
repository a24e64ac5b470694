#!/usr/bin/env bash
# Builds the native AudioFingerprint stand-in and the solution and runs every test project under
# Mono with xunit's console runner.
# Ends with one line "N passed, N failed"; exits non-zero when the build or a test fails.
set -uo pipefail
cd "$(dirname "$0")/.."
bash stubs/AudioFingerprint/build.sh || { echo "0 passed, 1 failed"; exit 1; }
bash stubs/AudioServiceMap/build.sh || { echo "0 passed, 1 failed"; exit 1; }
dotnet build Aurora.sln -nologo -v q -clp:NoSummary || { echo "0 passed, 1 failed"; exit 1; }
# The tests that need the database start it through the same script; starting it here first
# shows a failing start before any test runs.
bash database/start.sh || { echo "0 passed, 1 failed"; exit 1; }

results=tests/results
rm -rf "$results" && mkdir -p "$results"
# Mono keeps its emulated registry here instead of the machine-wide store.
export MONO_REGISTRY_PATH="$PWD/$results/registry"
# Mono keeps the event log in this folder.
export MONO_EVENTLOG_TYPE="local:$PWD/$results/eventlog"
# The AWS SDK's instance-metadata look-up goes to this machine, where nothing answers.
export AWS_EC2_METADATA_SERVICE_ENDPOINT="http://127.0.0.1:9/"
# Paths the given code joins with backslashes work under Mono.
export MONO_IOMAP=all

packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# The tray monitor's form (WinForms) needs a display: the runner gets an Xvfb of its own.
timeout 1800 xvfb-run -a mono "$runner" $(ls tests/*/bin/Debug/net48/*.Tests.dll) -noappdomain -xml "$results/results.xml"
code=$?

python3 - "$results/results.xml" "$code" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    runs = ET.parse(sys.argv[1]).getroot().findall("assembly")
    passed = sum(int(a.get("passed")) for a in runs)
    failed = sum(int(a.get("failed")) + int(a.get("errors", 0)) for a in runs)
except Exception:
    passed, failed = 0, 1
if failed == 0 and sys.argv[2] != "0":
    failed = 1
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed else 0)
PY
