#!/usr/bin/env bash
# Builds the libasm replacement (AudioServiceMap.c) into bin/libasm-dll64.so.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall -o bin/libasm-dll64.so AudioServiceMap.c
