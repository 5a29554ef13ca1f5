#!/usr/bin/env bash
# Builds every part into bin/ and runs all tests under mono, on a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build LumenBallastStudio.sln -nologo -v q
# The runner is copied beside the tests (tests/Tests.csproj), where the engines find their content.
xvfb-run -a -s "-screen 0 1280x1024x24" mono tests/bin/xunit.console.exe tests/bin/Tests.dll -noshadow -parallel none "$@"
