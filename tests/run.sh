#!/bin/bash
# Builds the whole solution and runs all the tests with xunit's console runner under Mono and Xvfb,
# with a fresh per-user configuration folder. Extra arguments go to the runner (e.g. -class NAME).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build RemoteAppLaserControl.sln -nologo -v quiet
# The serial link test opens the laser stand-in's pseudo-terminal, which Mono 6.8 needs this shim for.
mkdir -p stubs/laser/bin
gcc -shared -fPIC -O2 -Wall -o stubs/laser/bin/libptyserial.so stubs/laser/ptyserial.c -ldl
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
export MONO_IOMAP=all XDG_CONFIG_HOME=$(mktemp -d)
xvfb-run -a env LD_PRELOAD="$PWD/stubs/laser/bin/libptyserial.so" mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    tests/bin/Debug/QUAVOVO.RemoteLaserControl.Tests.dll "$@"
