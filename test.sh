#!/usr/bin/env bash
# Builds the editor, its stand-ins and the tests, then runs the tests under Mono: the test
# exe's own folder serves as the game folder. Needs DISPLAY (e.g. Xvfb :99, or xvfb-run).
set -e
top=$(cd "$(dirname "$0")" && pwd)
for project in tests/Tests.csproj stubs/update/update.csproj stubs/game/swkotor.csproj; do
	dotnet build "$top/$project" -nologo -v q
done
cd "$top/tests/bin/Debug/net48"
MONO_IOMAP=all mono Tests.exe
