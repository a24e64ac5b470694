#!/usr/bin/env bash
# Builds the AudioFingerprint stand-in (AudioFingerprint.c) into bin/libAudioFingerprint.so.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall -o bin/libAudioFingerprint.so AudioFingerprint.c
