#!/usr/bin/env bash
# Builds the program and starts it under Mono; where there is no display, on Xvfb with openbox.
# The stand-in video site and update server (stubs/video_site.py) serves stubs/videos and
# stubs/updates on port 8765, reached through http_proxy; it is started when nothing answers there yet.
set -e
cd "$(dirname "$0")"
mkdir -p stubs/videos stubs/updates
if ! python3 -c 'import socket; socket.create_connection(("127.0.0.1", 8765), 1)' 2>/dev/null; then
  python3 stubs/video_site.py --port 8765 --videos stubs/videos --updates stubs/updates ${VIDEO_RATE:+--rate $VIDEO_RATE} >/dev/null 2>&1 &
  sleep 1
fi
# The stand-in explorer.exe of stubs/ opens the output folder.
export WINDIR="$PWD/stubs"
dotnet build VideoDownloader/VideoDownloader.csproj -nologo -v q
if [ -z "$DISPLAY" ]; then
  export DISPLAY=:99
  Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 &
  sleep 1
  openbox >/dev/null 2>&1 &
fi
cd VideoDownloader/bin/Debug/net48
MONO_IOMAP=all http_proxy=http://127.0.0.1:8765 exec mono VideoDownloader.exe "$@"
