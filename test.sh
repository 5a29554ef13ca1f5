#!/usr/bin/env bash
# Builds every part into bin/ and runs all tests under mono, on a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build LumenBallastStudio.sln -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Tests.dll -noshadow -parallel none "$@"
