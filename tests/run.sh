#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono and Xvfb, in a scratch working directory
# (the code's C:\temp\iet-toolkit paths are plain relative names under Mono). Results: tests/results.xml.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/IntegratedErosionToolkit.sln" -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
scratch=$(mktemp -d)
cd "$scratch"
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  "$root/tests/IntegratedErosionToolkit.Tests/bin/Debug/net48/IntegratedErosionToolkit.Tests.dll" \
  -parallel none -noshadow -xml "$root/tests/results.xml" "$@"
