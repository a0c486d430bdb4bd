#!/usr/bin/env bash
# Builds ZalvoVel.sln and runs its tests under Mono and Xvfb, installing what is missing first.
set -euo pipefail
cd "$(dirname "$0")"
. ./env.sh

packages="mono-complete xvfb xauth libgdiplus imagemagick poppler-utils tesseract-ocr tesseract-ocr-eng tesseract-ocr-deu fonts-dejavu-core"
missing=""
for p in $packages; do
  dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "install ok installed" || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $missing
fi

zv_windows_setup
dotnet build ZalvoVel.sln -c Release -nologo -v q
log=$(mktemp)
status=0
xvfb-run -a env "$ZV_COMMONX86_VAR" dotnet test ZalvoVel.sln -c Release --no-build -nologo 2>&1 | tee "$log" || status=$?
# One closing line for CI: "N passed, N failed".
passed=$(grep -oE 'Passed: +[0-9]+' "$log" | awk '{s+=$2} END {print s+0}')
failed=$(grep -oE 'Failed: +[0-9]+' "$log" | awk '{s+=$2} END {print s+0}')
rm -f "$log"
echo "$passed passed, $failed failed"
exit $status
