#!/usr/bin/env bash
# Starts the meter stand-in (stubs/meter/meter.py) on a pseudo-terminal linked as
# /dev/serial/by-id/usb-VelsaVik_T<type>_<serial>-if00-port0, the way Linux names the meter's
# USB serial adapter. Usage: start-meter.sh [type 1..4, default 4] [rate in uSv/h, default 0.15]
# Runs until stopped (SIGTERM or Ctrl+C). Stopping unplugs it: the by-id link goes at once, the
# pty two seconds later, so that a program's next scan closes the port before the device is gone.
type=${1:-4}; rate=${2:-0.15}
link=/dev/serial/by-id/usb-VelsaVik_T${type}_00012${type}-if00-port0
trap 'rm -f $link; sleep 2; kill $pty $holder; exit' TERM INT
mkdir -p /dev/serial/by-id
socat pty,raw,echo=0,link=$link EXEC:"python3 -u $(dirname "$0")/meter.py $rate" &
pty=$!
# a device outlives a program's closing of its port: a holder keeps the pty open, else socat ends
while [ ! -e $link ]; do sleep 0.1; done
sleep infinity 3<>$link >/dev/null 2>&1 &
holder=$!
wait
