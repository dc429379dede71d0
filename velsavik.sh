#!/usr/bin/env bash
# Builds the VelsaVik suite, runs its tests and starts its programs under Mono, the way Windows
# would run them. Usage:
#   ./velsavik.sh test                  build everything and run all tests
#   ./velsavik.sh drabetix [-savelog]   the meter stand-in (type 4) and DrabeTix
#   ./velsavik.sh valvora [meter]       ValvoRa, with the meter stand-in when "meter" is given
#   ./velsavik.sh torlefen [process]    the download page stand-in and TorleFen
#   ./velsavik.sh example               the meter stand-in and the VelvaVo library's example
# A program opens on $DISPLAY, or on Xvfb with openbox when there is none.
set -e
cd "$(dirname "$0")"
root=$PWD
export MONO_IOMAP=all

# DrabeTix and ValvoRa run in a copy of the Mono runtime named after them, so that their
# processes bear the program's name as on Windows (Mono names another process after its runtime)
build() {
  gcc -shared -fPIC -O2 -o stubs/meter/libptyserial.so stubs/meter/ptyserial.c -ldl
  dotnet build VelsaVik.slnx -nologo -v q
  for program in DrabeTix ValvoRa; do
    [ ! -d out/$program ] || cp -u "$(readlink -f "$(command -v mono)")" out/$program/$program
  done
}

# on the display, with the pty helper of the meter stand-in; without a display, on Xvfb with a
# window manager (openbox), which activates a new window as Windows does
run() {
  local display=(); [ -n "$DISPLAY" ] || display=(xvfb-run -a bash -c 'openbox & "$@"' display)
  "${display[@]}" env LD_PRELOAD="$root/stubs/meter/libptyserial.so" "$@"
}

# a stand-in in the background, ended when this script ends
background() {
  "$@" & trap "kill $! 2>/dev/null" EXIT
  sleep 1
}

command=$1; shift || true
case "$command" in
  test)
    build
    cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/* out/VelsaVik.Tests/
    cd out/VelsaVik.Tests
    set +e
    export XDG_CONFIG_HOME=$PWD/config   # the tests' own ApplicationData: the user's stays untouched
    run mono xunit.console.exe VelsaVik.Tests.dll -parallel none -noshadow | tee test.log
    code=${PIPESTATUS[0]}
    sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' test.log |
      awk '{ printf "%d passed, %d failed\n", $1 - $2 - $3 - $4, $2 + $3 }'
    exit $code ;;
  drabetix) build; background stubs/meter/start-meter.sh 4; run out/DrabeTix/DrabeTix out/DrabeTix/DrabeTix.exe "$@" ;;
  valvora) build; if [ "$1" = meter ]; then background stubs/meter/start-meter.sh 4; fi; run out/ValvoRa/ValvoRa out/ValvoRa/ValvoRa.exe ;;
  torlefen)
    build
    background python3 -m http.server --bind 127.0.0.1 8765 --directory stubs/downloadpage
    run mono out/TorleFen/TorleFen.exe "$@" ;;
  example) build; background stubs/meter/start-meter.sh 4; run mono out/VelvaVoExample/VelvaVoExample.exe ;;
  *) sed -n '2,10p' "$0"; exit 2 ;;
esac
