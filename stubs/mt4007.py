#!/usr/bin/env python3
"""Stand-in for the MT4007 LED running-text sign (a device): it lets JalmeRia's own serial code run
unchanged without the hardware. It opens a pseudo-terminal, links it at a port name that Mono's
SerialPort.GetPortNames lists (default /dev/ttyUSB0; creating it needs root), keeps memories and
timers while it runs and answers the commands the program sends. Commands come as ESC, text, CR;
a bare CR asks for the status line. Every reply is one line ending in "\\n", or raw bytes where the
protocol says so.

    python3 stubs/mt4007.py [PORT] [--stumm-ab BUCHSTABE] [--stumm-nach-status N]

--stumm-ab makes it stop answering from the first command that starts with that letter on, as a
sign that hangs mid-transfer would; --stumm-nach-status from the status request after the N-th.
"""
import argparse
import datetime
import os
import pty
import signal
import sys
import time
import tty

ESC, CR = 0x1B, 0x0D


class Sign:
    def __init__(self, fd, mute_from, status_left=None):
        self.fd = fd
        self.mute_from = mute_from
        self.status_left = status_left
        self.muted = False
        self.buffer = b''
        self.memories = {}
        self.events = []
        self.offset = datetime.timedelta(seconds=-self.dst_seconds(time.time()))

    @staticmethod
    def dst_seconds(stamp):
        local = time.localtime(stamp)
        return 3600 if local.tm_isdst > 0 else 0

    def clock(self):
        return datetime.datetime.now() + self.offset

    def set_clock(self, value):
        self.offset = value - datetime.datetime.now()

    def byte(self):
        while not self.buffer:
            self.buffer = os.read(self.fd, 4096)
        b, self.buffer = self.buffer[0], self.buffer[1:]
        return b

    def until(self, stop):
        data = bytearray()
        b = self.byte()
        while b != stop:
            data.append(b)
            b = self.byte()
        return bytes(data)

    def send(self, data):
        if not self.muted:
            os.write(self.fd, data)

    def line(self, text):
        self.send(text.encode('latin-1') + b'\n')

    def status(self):
        if self.status_left is not None:
            self.muted = self.muted or self.status_left == 0
            self.status_left -= 1
        now = self.clock()
        flag = '(S)' if self.dst_seconds(time.mktime(now.timetuple())) else '(W)'
        self.line('MT4007 - V1.0 - %s %s' % (now.strftime('%d.%m.%y %H:%M:%S'), flag))

    def command(self, text):
        if self.mute_from and text.startswith(self.mute_from):
            self.muted = True
        key, arg = text[:1], text[1:]
        name = arg[:-4].lower() if arg.lower().endswith('.med') else arg.lower()
        if key == 'L':
            for stored in self.memories:
                self.line(stored)
            self.line('#')
        elif key == 'C':
            for _ in self.memories:
                self.line('*')
            self.memories.clear()
            self.line('DELETED')
        elif key == 'R':
            self.line('DATA')
            self.memories[name] = self.until(0)
            self.line('LEN %d' % len(self.memories[name]))
            self.byte()
        elif key == 'S':
            if name in self.memories:
                self.line('SIZE %d' % len(self.memories[name]))
                self.line('DATA')
                self.send(self.memories[name])
            else:
                self.line('FILE NOT FOUND')
        elif key == 'X':
            self.events = []
            self.line('EVENTS CLEAR')
        elif key == 'A':
            self.line('ADD EVENT')
            self.events.append(bytes(self.byte() for _ in range(16)))
            self.line('VALID')
        elif key == 'G':
            for event in self.events:
                self.line('EVENT')
                self.send(event)
            self.line('END')
        elif key == 'P':
            self.line('PLAY ' + name if name in self.memories else 'FILE NOT FOUND')
        elif text == 'Iformat MT4007':
            self.memories.clear()
            self.events = []
            self.line('FORMATED')
        elif key == '$':
            hour, minute = (int(v) for v in arg.split(':'))
            self.set_clock(self.clock().replace(hour=hour, minute=minute, second=0))
        elif key == '%':
            day, month, year = (int(v) for v in arg.split('.'))
            self.set_clock(self.clock().replace(year=2000 + year, month=month, day=day))

    def run(self):
        while True:
            b = self.byte()
            if b == CR:
                self.status()
            elif b == ESC:
                self.command(self.until(CR).decode('latin-1'))


def main():
    parser = argparse.ArgumentParser(description='MT4007 stand-in on a pseudo-terminal')
    parser.add_argument('port', nargs='?', default='/dev/ttyUSB0')
    parser.add_argument('--stumm-ab', default='')
    parser.add_argument('--stumm-nach-status', type=int)
    args = parser.parse_args()
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.port):
        os.remove(args.port)
    os.symlink(os.ttyname(slave), args.port)

    def stop(*_):
        if os.path.islink(args.port):
            os.remove(args.port)
        sys.exit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    print('MT4007 an ' + args.port, flush=True)
    try:
        Sign(master, args.stumm_ab, args.stumm_nach_status).run()
    finally:
        stop()


if __name__ == '__main__':
    main()
