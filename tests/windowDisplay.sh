#!/bin/bash
# Serves windowDisplay.aspx as README starts it and opens it as the map does.
cd "$(dirname "$0")/.."
MONO_URI_DOTNETRELATIVEORABSOLUTE=true fastcgi-mono-server4 /applications=/:$PWD/src/Tableau_Server/Web /socket=tcp:127.0.0.1:9000 & mono=$!
nginx -c $PWD/nginx.conf -g 'daemon off;' & nginx=$!
trap 'kill $mono $nginx' EXIT
page=http://127.0.0.1:8080/windowDisplay.aspx
dashboard="$page?url=%2Fviews%2FSales%3Flookatfunction%3D_lookat&Name=Sales&isCameraSensitive=true"
curl -sf -o /dev/null --retry 30 --retry-delay 1 --retry-connrefused "$dashboard"
passed=0 failed=0
result() { if [ $? = 0 ]; then passed=$((passed+1)); else failed=$((failed+1)); echo "FAIL: $1"; fi; }

dom=$(chromium --headless --no-sandbox --disable-gpu --disable-quic --no-first-run --disable-background-networking \
  --disable-component-update --disable-sync --user-data-dir=$(mktemp -d) --virtual-time-budget=3000 --dump-dom \
  "$dashboard" 2>/dev/null)
grep -qF 'src="/views/Sales?lookatfunction=parent._lookat"' <<< "$dom" && grep -qF '<title>Sales</title>' <<< "$dom" &&
  grep -qF 'value="True"' <<< "$dom"
result "open a dashboard window"

refused=$(curl -s "$page?url=javascript:alert(1)&Name=x&isCameraSensitive=false")
grep -qF 'Invalid dashboard address.' <<< "$refused" && ! grep -q loadDashboard <<< "$refused"
result "refuse an address that is no web address"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
