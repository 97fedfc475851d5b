#!/usr/bin/env bash
# Builds everything and runs all tests under Mono (with Xvfb where there is no display).
set -eo pipefail
cd "$(dirname "$0")"
dotnet build JaltaVik.sln -c Debug -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export MONO_IOMAP=all
run() { if [ -n "$DISPLAY" ]; then "$@"; else xvfb-run -a -s "-screen 0 1280x800x24" "$@"; fi; }
run mono "$runner" tests/JaltaVik.Tests/bin/Debug/JaltaVik.Tests.dll -noshadow -parallel none -xml tests/results.xml
