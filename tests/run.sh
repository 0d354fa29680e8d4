#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono and Xvfb, in a scratch working directory
# (the code's C:\temp\iet-toolkit paths are plain relative names under Mono). Results: tests/results.xml.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/IntegratedErosionToolkit.sln" -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
# xunit runs in the test assembly's folder: the tests move to this folder themselves.
export IET_TEST_DIR=$(mktemp -d)
cd "$IET_TEST_DIR"
rc=0
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  "$root/tests/IntegratedErosionToolkit.Tests/bin/Debug/net48/IntegratedErosionToolkit.Tests.dll" \
  -parallel none -noshadow -xml "$root/tests/results.xml" "$@" || rc=$?
# the services stand-in the tests started there
pkill -f "ErosionServices.exe .*$IET_TEST_DIR" || true
exit $rc
