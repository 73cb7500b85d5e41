#!/usr/bin/env bash
# Builds the editor and its stand-ins, lays out a game folder (the one given, or a new one)
# from stubs/game and the build output, serves the update server stand-in on 127.0.0.1 and
# starts the editor in the game folder under Mono. Needs DISPLAY (e.g. Xvfb :99).
set -e
top=$(cd "$(dirname "$0")" && pwd)
game=${1:-$(mktemp -d /tmp/kotor-game.XXXXXX)}
port=${UPDATE_PORT:-8765}
for project in src/KotOR_Settings_Editor.csproj stubs/update/update.csproj stubs/game/swkotor.csproj; do
	dotnet build "$top/$project" -nologo -v q
done
mkdir -p "$game"
game=$(cd "$game" && pwd)
cp -n "$top/stubs/game/swkotor.ini" "$top/stubs/game/bin/Debug/net48/swkotor.exe" "$top/src/bin/Debug/net48/swconfig.ini" "$game/"
cp -r "$top/src/bin/Debug/net48/files" "$top"/src/bin/Debug/net48/*.dll "$top/src/bin/Debug/net48/KotOR Settings Editor.exe" "$game/"
site=$(mktemp -d /tmp/kotor-updates.XXXXXX)
cp "$top"/stubs/update-server/* "$top/stubs/update/bin/Debug/net48/update.exe" "$site/"
python3 -m http.server "$port" --bind 127.0.0.1 --directory "$site" >/dev/null 2>&1 &
server=$!
trap 'kill $server; rm -rf "$site"' EXIT
echo "game folder: $game"
cd "$game"
status=0
UPDATE_SERVER=http://127.0.0.1:$port MONO_IOMAP=all mono "KotOR Settings Editor.exe" || status=$?
# update.exe may have started the program again: keep serving while it runs
while pgrep -f "$game/(KotOR Settings Editor|update).exe" >/dev/null; do sleep 1; done
exit $status
