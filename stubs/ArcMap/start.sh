#!/usr/bin/env bash
# Starts IET as a user would: builds if needed, starts the erosion services stand-in on a free loopback port with
# urls.json pointing at it, and runs the ArcMap stand-in with the add-in and the example PLU shapefile, in a working
# folder (default ~/iet-work) where the add-in's C:\temp\iet-toolkit paths land. The services stop with the window.
# Usage: bash stubs/ArcMap/start.sh [working folder]
set -euo pipefail
root=$(cd "$(dirname "$0")/../.." && pwd)
work=$(mkdir -p "${1:-$HOME/iet-work}" && cd "${1:-$HOME/iet-work}" && pwd)
arcmap=$root/stubs/ArcMap/bin/Debug/net48/ArcMap.exe
services=$root/stubs/ErosionServices/bin/Debug/net48/ErosionServices.exe
manifest=$root/IntegratedErosionToolkit/bin/Debug/net48/Config.esriaddinx

if [ ! -f "$arcmap" ] || [ ! -f "$services" ] || [ ! -f "$manifest" ] ||
   [ -n "$(find "$root" -path '*/bin' -prune -o -path '*/obj' -prune -o -newer "$arcmap" \
           \( -name '*.cs' -o -name '*.csproj' -o -name '*.resx' -o -name '*.esriaddinx' -o -name '*.json' \) -print -quit)" ]; then
  dotnet build "$root/IntegratedErosionToolkit.sln" -nologo -v q
  touch "$arcmap"
fi

# The user's data: the example PLU shapefile, copied once into the working folder
[ -f "$work/plu.shp" ] || cp "$root"/stubs/ArcMap/example/plu.* "$work/"

# The add-in's settings, the first time: the create-layer dialog offers "." (the working folder), since its folder
# box takes no typing and a folder picked under Mono is joined with "\\" into a name beside that folder
[ -f "$work/C:\temp\iet-toolkit/settings.json" ] ||
  { mkdir -p "$work/C:\temp\iet-toolkit"; echo '{"workDir":"."}' > "$work/C:\temp\iet-toolkit/settings.json"; }

port=8083
while (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do port=$((port + 1)); done
cd "$work"
# Mono's file dialogs open on the desktop folder, which a server may not have
export XDG_DESKTOP_DIR="$work"
mono "$services" "$port" --urls "$work" > "$work/services.log" 2>&1 &
services_pid=$!
trap 'kill $services_pid 2>/dev/null || true' EXIT
for _ in $(seq 100); do grep -q listening "$work/services.log" 2>/dev/null && break; sleep 0.1; done
grep -q listening "$work/services.log" || { cat "$work/services.log" >&2; exit 1; }

if [ -n "${DISPLAY:-}" ]; then
  mono "$arcmap" "$manifest" plu.shp
else
  xvfb-run -a -s "-screen 0 1600x1000x24" mono "$arcmap" "$manifest" plu.shp
fi
