#!/usr/bin/env bash
# Starts the meter stand-in (stubs/meter/meter.py) on a pseudo-terminal linked as
# /dev/serial/by-id/usb-VelsaVik_T<type>_<serial>-if00-port0, the way Linux names the meter's
# USB serial adapter. Usage: start-meter.sh [type 1..4, default 4] [rate in uSv/h, default 0.15]
# Runs until stopped; stopping it removes the link, as unplugging would.
type=${1:-4}; rate=${2:-0.15}
mkdir -p /dev/serial/by-id
exec socat pty,raw,echo=0,link=/dev/serial/by-id/usb-VelsaVik_T${type}_00012${type}-if00-port0 \
  EXEC:"python3 -u $(dirname "$0")/meter.py $rate"
