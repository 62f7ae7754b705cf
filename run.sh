#!/bin/sh
# Builds and starts the program as a user runs it: under Xvfb when there is no display.
cd "$(dirname "$0")"
dotnet build RalteVik.sln -c Release -nologo -v q >/dev/null || exit 1
bin=RalteVik/bin/Release
# Mono names another running program after its binary: a copy of mono named after the program
# lets the program's single-instance check find a running copy.
[ -x $bin/RalteVik ] || cp "$(readlink -f "$(command -v mono)")" $bin/RalteVik
export MONO_IOMAP=all PATH="$PWD/stubs/bin:$PATH"
if [ -n "$DISPLAY" ]; then exec $bin/RalteVik $bin/RalteVik.exe "$@"; fi
exec xvfb-run -a -s "-screen 0 1024x768x24" $bin/RalteVik $bin/RalteVik.exe "$@"
