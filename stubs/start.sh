#!/bin/sh
# Starts the converter site stand-in on a free local port and the program pointed at it (CONVERTER_SITE);
# stops the site when the window closes. Run it as a normal user from a built checkout.
cd "$(dirname "$0")/.."
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 stubs/converter_site.py "$port" &
site=$!
CONVERTER_SITE="http://127.0.0.1:$port" mono src/Tool_Down_MP3_Youtube/bin/Debug/net48/Tool_Down_MP3_Youtube.exe
kill "$site"
