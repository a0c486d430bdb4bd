#!/usr/bin/env bash
# Starts one ZalvoVel program with the run settings: ./run.sh <program> [args...]
set -euo pipefail
cd "$(dirname "$0")"
. ./env.sh
program="${1:-}"
shift || true
case "$program" in
  *)
    echo "usage: ./run.sh <program> [args...]" >&2
    echo "programs: (none yet)" >&2
    exit 2 ;;
esac
