#!/usr/bin/env bash
# Builds the program and starts it under Mono; where there is no display, on Xvfb with openbox.
set -e
cd "$(dirname "$0")"
dotnet build 001_VideoDownloader/VideoDownloader.csproj -nologo -v q
if [ -z "$DISPLAY" ]; then
  export DISPLAY=:99
  Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 &
  sleep 1
  openbox >/dev/null 2>&1 &
fi
cd 001_VideoDownloader/bin/Debug/net48
MONO_IOMAP=all exec mono VideoDownloader.exe "$@"
