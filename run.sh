#!/usr/bin/env bash
# Starts one ZalvoVel program with the run settings: ./run.sh <program> [args...]
set -euo pipefail
cd "$(dirname "$0")"
. ./env.sh
program="${1:-}"
shift || true
case "$program" in
  dicom-example)
    exe=Vintasoft.Imaging.Annotation.Dicom/example/bin/Release/net48/DicomAnnotationExample.exe
    [ -f "$exe" ] || dotnet build Vintasoft.Imaging.Annotation.Dicom/example/DicomAnnotationExample.csproj -c Release -nologo -v q
    exec mono "$exe" "$@" ;;
  dialogs-example)
    exe=ZalvoVelCore/Engine/example/bin/Release/net48/DialogsExample.exe
    [ -f "$exe" ] || dotnet build ZalvoVelCore/Engine/example/DialogsExample.csproj -c Release -nologo -v q
    if [ -n "${DISPLAY:-}" ]; then exec mono "$exe" "$@"; else exec xvfb-run -a mono "$exe" "$@"; fi ;;
  cl)
    exe=ZalvoVelCL/bin/Release/net48/ZalvoVel-CL.exe
    [ -f "$exe" ] || dotnet build ZalvoVelCL/ZalvoVel-CL.csproj -c Release -nologo -v q
    if [ -n "${DISPLAY:-}" ]; then exec mono "$exe" "$@"; else exec xvfb-run -a mono "$exe" "$@"; fi ;;
  service)
    exe=ZalvoVelWebService/bin/Release/net48/ZalvoVelWebService.exe
    [ -f "$exe" ] || dotnet build ZalvoVelWebService/ZalvoVelWebService.csproj -c Release -nologo -v q
    exec mono "$exe" "$@" ;;
  editor)
    exe=ZalvoVel/bin/Release/net48/ZalvoVel.exe
    [ -f "$exe" ] || dotnet build ZalvoVel/ZalvoVel.csproj -c Release -nologo -v q
    if [ -n "${DISPLAY:-}" ]; then exec env "$ZV_COMMONX86_VAR" mono "$exe" "$@"; else exec xvfb-run -a -s "-screen 0 1400x1000x24" env "$ZV_COMMONX86_VAR" mono "$exe" "$@"; fi ;;
  *)
    echo "usage: ./run.sh <program> [args...]" >&2
    echo "programs: cl, dialogs-example, dicom-example, editor, service" >&2
    exit 2 ;;
esac
