#!/usr/bin/env python3
"""Stand-in radio: takes the place of the two-way radio that the programming software reads
and writes over a serial port. There is no radio here, so this opens a pseudo-terminal, links
its far end at PATH (default /dev/ttyUSB0) and answers the software's text lines there:

  PROGRAM <password>  ->  OK <model index>,<band index>,<software version>  or  ERR PASSWORD
  READ <n>            ->  DATA <text of block n, empty if never written>
  WRITE <n> <text>    ->  OK
  PASSWORD <new>      ->  OK  (the program password is changed)
  END                 ->  OK

The blocks written are kept in memory, and in FILE too when --file is given. It holds no data
of its own. The program needs LD_PRELOAD=ptyfix.so (see ptyfix.c) to open the link under Mono.

  python3 stubs/radio.py [PATH] [--model N] [--band N] [--version V] [--password P] [--file F]
"""
import argparse
import json
import os
import signal
import sys
import tty


def main():
    parser = argparse.ArgumentParser(description="Stand-in radio on a pseudo-terminal.")
    parser.add_argument("path", nargs="?", default="/dev/ttyUSB0", help="where to link the port")
    parser.add_argument("--model", type=int, default=0, help="device type index")
    parser.add_argument("--band", type=int, default=3, help="frequency range index")
    parser.add_argument("--version", default="V2.01.01", help="software version")
    parser.add_argument("--password", default="", help="program password")
    parser.add_argument("--file", help="file that keeps the blocks written")
    args = parser.parse_args()

    blocks = {}
    if args.file and os.path.exists(args.file):
        with open(args.file, encoding="utf-8") as f:
            blocks = json.load(f)
    password = args.password
    unlocked = False

    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.islink(args.path):
        os.remove(args.path)
    os.symlink(os.ttyname(slave), args.path)
    signal.signal(signal.SIGTERM, lambda signum, frame: sys.exit(0))

    try:
        pending = b""
        while True:
            pending += os.read(master, 4096)
            while b"\n" in pending:
                raw, pending = pending.split(b"\n", 1)
                line = raw.rstrip(b"\r").decode("gbk")
                word, _, rest = line.partition(" ")
                if word == "PROGRAM":
                    unlocked = rest == password
                    if unlocked:
                        answer = "OK %d,%d,%s" % (args.model, args.band, args.version)
                    else:
                        answer = "ERR PASSWORD"
                elif not unlocked:
                    answer = "ERR PASSWORD"
                elif word == "READ":
                    answer = "DATA " + blocks.get(str(int(rest)), "")
                elif word == "WRITE":
                    n, _, text = rest.partition(" ")
                    blocks[str(int(n))] = text
                    if args.file:
                        with open(args.file, "w", encoding="utf-8") as f:
                            json.dump(blocks, f, ensure_ascii=False)
                    answer = "OK"
                elif word == "PASSWORD":
                    password = rest
                    answer = "OK"
                elif word == "END":
                    unlocked = False
                    answer = "OK"
                else:
                    answer = "ERR"
                os.write(master, (answer + "\n").encode("gbk"))
    finally:
        os.remove(args.path)


if __name__ == "__main__":
    main()
