#!/usr/bin/env bash
# Builds the tool, starts the classifieds site stand-in on the port that src/App.config's SiteUrl
# names (8087), and opens the tool: on the display if there is one, else under Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q
dotnet build stubs/SiteServer -nologo -v q
mono stubs/SiteServer/bin/Debug/net48/SiteServer.exe 8087 stubs/SiteServer/site.json &
trap "kill $!" EXIT
if [ -n "${DISPLAY:-}" ]; then
  mono src/bin/Debug/net48/Obsalin.exe
else
  xvfb-run -a mono src/bin/Debug/net48/Obsalin.exe
fi
