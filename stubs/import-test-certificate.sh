#!/usr/bin/env bash
# Imports the test certificate (tests/data/test.pfx, password "test", key usage NonRepudiation) with its key into
# Mono's CurrentUser "My" store. The library opens the default store, which Mono names "MY": on Linux the two
# names are two folders, so "MY" is made a link to "My".
set -euo pipefail
cd "$(dirname "$0")/.."
certs="$HOME/.config/.mono/certs"
mkdir -p "$certs/My"
[ -e "$certs/MY" ] || ln -s My "$certs/MY"
certmgr -add -c -p test My tests/data/test.pfx
