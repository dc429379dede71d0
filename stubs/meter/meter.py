#!/usr/bin/env python3
"""Stand-in for the radiation meter (a device). start-meter.sh runs it under socat, behind a
pseudo-terminal named like the meter's USB serial adapter. It reads commands on stdin and writes
its answers to stdout: X stops streaming, R streams dose-rate lines ("0,152 uSv/h"), D streams
dose lines ("1,204 uSv"), one line a second, German decimal comma, CR LF. Every other byte is
ignored. Each second it draws a count at random (Poisson) around the rate given as argument
(uSv/h); the rate shown is that count over COUNTS_PER_USVH, the dose is that rate summed over time.
"""
import math
import random
import select
import sys
import time

COUNTS_PER_USVH = 40.0  # counts a second at 1 uSv/h


def poisson(mean):
    limit, k, p = math.exp(-mean), 0, random.random()
    while p > limit:
        k += 1
        p *= random.random()
    return k


def main():
    rate = float(sys.argv[1]) if len(sys.argv) > 1 else 0.15
    mode, dose, last = "", 0.0, time.monotonic()
    while True:
        ready, _, _ = select.select([sys.stdin.buffer], [], [], max(0.0, last + 1.0 - time.monotonic()))
        if ready:
            data = sys.stdin.buffer.read1(64)
            if not data:
                return
            for command in data.decode("ascii", "ignore"):
                if command in "XRD":
                    mode = "" if command == "X" else command
            continue
        now = time.monotonic()
        measured = poisson(rate * COUNTS_PER_USVH * (now - last)) / COUNTS_PER_USVH / (now - last)
        dose += measured * (now - last) / 3600.0
        last = now
        if mode:
            value, unit = (measured, "uSv/h") if mode == "R" else (dose, "uSv")
            sys.stdout.write(("%.3f %s\r\n" % (value, unit)).replace(".", ","))
            sys.stdout.flush()


if __name__ == "__main__":
    main()
