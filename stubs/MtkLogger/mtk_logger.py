#!/usr/bin/env python3
"""Stand-in for an MTK-chipset GPS logger (a BT-Q1000X-like unit) on a serial port.

It opens a pseudo-terminal, links its device path where src/App.config says the program finds the
port ("SerialGpsDriver.Ports", e.g. COM9=/tmp/selnora/mtk-logger.tty), and answers the logger
commands the program sends over it, from a log memory it builds out of the track file it is given
(GPX trkpt, or NMEA $GPRMC lines):

  $PMTK605                 firmware/model query     -> $PMTK705,<release>,<id>,<model>,<version>
  $PMTK182,2,<n>           query setting n          -> $PMTK182,3,<n>,<value>, then $PMTK001,182,2,3
                           (3 interval in 0.1 s, 6 1=overwrite/2=stop when full,
                            8 next write address, 10 record count)
  $PMTK182,1,<n>,<value>   set setting n (3, 6)     -> $PMTK001,182,1,3
  $PMTK182,7,<addr>,<size> read memory (hex)        -> $PMTK182,8,<addr>,<hex data> per 0x800
                                                       bytes, then $PMTK001,182,7,3
  $PMTK182,6,1             erase the log            -> $PMTK001,182,6,3 once erased
  $PQNAME / $PQNAME,<text> read / write the owner's name data kept by the unit
Every sentence carries the NMEA checksum; a bad one is answered $PMTK001,<cmd>,0. Once a second it
sends $GPRMC and $GPGGA of the track's last fix, as a logger switched on does. The log memory is
laid out as the chipset does: 64 KB sectors, each with a 0x200-byte header (record count, format,
mode, period), then records of the format's fields (UTC, VALID, LAT, LON, HEIGHT, SPEED, HEADING,
RCR), each ended by '*' and the XOR of its bytes. Settings are kept for the life of the process;
every command and answer is written to the log file (-l) or stdout.

  python3 mtk_logger.py TRACK.gpx [-p /tmp/selnora/mtk-logger.tty] [-n NAME] [-l log]
"""

import argparse
import calendar
import fcntl
import math
import os
import select
import signal
import struct
import sys
import termios
import time
import tty
import xml.etree.ElementTree as ET

SECTOR = 0x10000
HEADER = 0x200
MEMORY = 0x400000
CHUNK = 0x800
# UTC | VALID | LAT | LON | HEIGHT | SPEED | HEADING | RCR
LOG_FORMAT = 0x0002007F
MODEL = 'BT-Q1000X'


def checksum(body):
    c = 0
    for ch in body.encode('ascii'):
        c ^= ch
    return c


def sentence(body):
    return '$%s*%02X\r\n' % (body, checksum(body))


def read_track(path):
    """Return a list of (utc seconds, lat, lon, elevation) from a GPX or NMEA file."""
    fixes = []
    with open(path, 'r', encoding='utf-8', errors='replace') as f:
        text = f.read()
    if text.lstrip().startswith('<'):
        root = ET.fromstring(text)
        for el in root.iter():
            if el.tag.split('}')[-1] != 'trkpt':
                continue
            t = ele = None
            for child in el:
                tag = child.tag.split('}')[-1]
                if tag == 'time':
                    t = child.text.strip()
                elif tag == 'ele':
                    ele = float(child.text)
            if t is None:
                continue
            secs = calendar.timegm(time.strptime(t[:19], '%Y-%m-%dT%H:%M:%S'))
            fixes.append((secs, float(el.get('lat')), float(el.get('lon')), ele or 0.0))
    else:
        for line in text.splitlines():
            parts = line.strip().split('*')[0].split(',')
            if len(parts) < 10 or not parts[0].endswith('RMC') or parts[2] != 'A':
                continue
            lat = int(parts[3][:2]) + float(parts[3][2:]) / 60.0
            lon = int(parts[5][:3]) + float(parts[5][3:]) / 60.0
            if parts[4] == 'S':
                lat = -lat
            if parts[6] == 'W':
                lon = -lon
            hms, dmy = parts[1], parts[9]
            secs = calendar.timegm((2000 + int(dmy[4:6]), int(dmy[2:4]), int(dmy[0:2]),
                                    int(hms[0:2]), int(hms[2:4]), int(float(hms[4:]))))
            fixes.append((secs, lat, lon, 0.0))
    fixes.sort()
    return fixes


def course(a, b):
    """Distance in km and bearing in degrees from fix a to fix b."""
    lat1, lon1, lat2, lon2 = map(math.radians, (a[1], a[2], b[1], b[2]))
    x = (lon2 - lon1) * math.cos((lat1 + lat2) / 2)
    y = lat2 - lat1
    return math.hypot(x, y) * 6371.0, (math.degrees(math.atan2(x, y)) + 360.0) % 360.0


class Logger:
    def __init__(self, fixes):
        self.interval = 10                 # tenths of a second, as the chipset keeps it
        self.method = 1                    # 1 overwrite when full, 2 stop when full
        self.name = ''
        self.fixes = fixes
        self.erase()
        self.fill(fixes)

    def erase(self):
        self.memory = bytearray(b'\xff' * MEMORY)
        self.count = 0
        self.next = 0
        self.start_sector(0)

    def start_sector(self, base):
        head = struct.pack('<HIHIII', 0xFFFF, LOG_FORMAT, 0x0002 if self.method == 2 else 0x0004,
                           self.interval, 0, 0)
        self.memory[base:base + len(head)] = head
        self.memory[base + HEADER - 6:base + HEADER] = b'*' + b'\xbb' * 4 + b'\xff'
        self.next = base + HEADER
        self.sector_count = 0

    def close_sector(self):
        base = self.next - (self.next % SECTOR)
        struct.pack_into('<H', self.memory, base, self.sector_count)

    def write(self, data):
        if self.next % SECTOR + len(data) > SECTOR:
            self.close_sector()
            self.start_sector(self.next - self.next % SECTOR + SECTOR)
        self.memory[self.next:self.next + len(data)] = data
        self.next += len(data)

    def fill(self, fixes):
        """Log the fixes as the unit would: one record per interval, a log-start mark after a gap."""
        last = None
        prev = None
        for fix in fixes:
            if last is not None and fix[0] - last < self.interval / 10.0:
                continue
            if last is not None and fix[0] - last > 60:
                # special record: log started again (type 7, value 0x106)
                self.write(b'\xaa' * 7 + bytes([7]) + struct.pack('<I', 0x106) + b'\xbb' * 4)
            speed, heading = (0.0, 0.0)
            if prev is not None and fix[0] > prev[0]:
                dist, heading = course(prev, fix)
                speed = dist / ((fix[0] - prev[0]) / 3600.0)
            rec = struct.pack('<IHddfffH', fix[0], 0x0002, fix[1], fix[2], fix[3], speed, heading,
                              0x0001)
            c = 0
            for b in rec:
                c ^= b
            self.write(rec + b'*' + bytes([c]))
            self.sector_count += 1
            self.count += 1
            last = fix[0]
            prev = fix
        self.close_sector()

    def answer(self, body):
        """Return the answer sentences to one command body (without $ and checksum)."""
        f = body.split(',')
        if f[0] == 'PMTK605':
            return ['PMTK705,AXN_1.0-B_1.3_C01,0001,%s,1.0' % MODEL]
        if f[0] == 'PQNAME':
            if len(f) == 1:
                return ['PQNAME,' + self.name]
            self.name = body[len('PQNAME,'):]
            return ['PQNAME,OK']
        if f[0] != 'PMTK182' or len(f) < 2:
            return ['PMTK001,%s,1' % f[0][4:]]
        cmd = f[1]
        if cmd == '2' and len(f) == 3:
            values = {'3': str(self.interval), '6': str(self.method),
                      '8': '%08X' % self.next, '10': '%08X' % self.count}
            if f[2] not in values:
                return ['PMTK001,182,2,1']
            return ['PMTK182,3,%s,%s' % (f[2], values[f[2]]), 'PMTK001,182,2,3']
        if cmd == '1' and len(f) == 4 and f[2] in ('3', '6'):
            if f[2] == '3':
                self.interval = int(f[3])
            else:
                self.method = int(f[3])
            return ['PMTK001,182,1,3']
        if cmd == '7' and len(f) == 4:
            addr, size = int(f[2], 16), int(f[3], 16)
            out = []
            for a in range(addr, addr + size, CHUNK):
                n = min(CHUNK, addr + size - a)
                out.append('PMTK182,8,%08X,%s' % (a, self.memory[a:a + n].hex().upper()))
            return out + ['PMTK001,182,7,3']
        if cmd == '6' and len(f) == 3 and f[2] == '1':
            time.sleep(2)   # the flash takes a while to erase
            self.erase()
            return ['PMTK001,182,6,3']
        return ['PMTK001,182,%s,1' % cmd]

    def position(self):
        if self.fixes:
            fix = self.fixes[-1]
        else:
            fix = (time.time(), 0.0, 0.0, 0.0)
        lat, lon = abs(fix[1]), abs(fix[2])
        slat = '%02d%07.4f' % (int(lat), (lat - int(lat)) * 60)
        slon = '%03d%07.4f' % (int(lon), (lon - int(lon)) * 60)
        ns, ew = ('N' if fix[1] >= 0 else 'S'), ('E' if fix[2] >= 0 else 'W')
        now = time.gmtime()
        hms = time.strftime('%H%M%S.000', now)
        return ['GPRMC,%s,A,%s,%s,%s,%s,0.00,0.0,%s,,,A' % (hms, slat, ns, slon, ew,
                                                          time.strftime('%d%m%y', now)),
                'GPGGA,%s,%s,%s,%s,%s,1,08,1.0,%.1f,M,0.0,M,,' % (hms, slat, ns, slon, ew, fix[3])]


def send(master, slave, text):
    """Write to the port at the pace of a 115200 baud line; if nobody reads it for 5 s (the
    program went away), drop what is queued."""
    data = text.encode('ascii')
    time.sleep(len(data) / 11520.0)
    while data:
        _, ready, _ = select.select([], [master], [], 5.0)
        if not ready:
            termios.tcflush(slave, termios.TCIFLUSH)
            return
        data = data[os.write(master, data):]


def unread(slave):
    """Bytes written to the port that the program has not read yet."""
    return struct.unpack('i', fcntl.ioctl(slave, termios.TIOCINQ, b'\0\0\0\0'))[0]


def main():
    ap = argparse.ArgumentParser(description='MTK GPS logger stand-in on a pseudo-terminal')
    ap.add_argument('track', help='GPX or NMEA file whose fixes fill the log')
    ap.add_argument('-p', '--port', default='/tmp/selnora/mtk-logger.tty',
                    help='path linked to the pseudo-terminal (as in src/App.config)')
    ap.add_argument('-n', '--name', default='', help='name data the unit holds at start')
    ap.add_argument('-l', '--log', help='file for the stand-in log (default stdout)')
    args = ap.parse_args()

    log = open(args.log, 'a', buffering=1) if args.log else sys.stdout
    logger = Logger(read_track(args.track))
    logger.name = args.name

    master, slave = os.openpty()
    tty.setraw(slave)
    os.set_blocking(master, False)
    os.makedirs(os.path.dirname(os.path.abspath(args.port)), exist_ok=True)
    if os.path.lexists(args.port):
        os.unlink(args.port)
    os.symlink(os.ttyname(slave), args.port)
    log.write('ready %s -> %s, %d records, %d bytes\n' % (args.port, os.ttyname(slave),
                                                         logger.count, logger.next))
    log.flush()

    # a stop (kill) ends the loop like Ctrl-C, so the port's link is removed
    signal.signal(signal.SIGTERM, signal.default_int_handler)
    pending = b''
    tick = 0.0
    try:
        while True:
            ready, _, _ = select.select([master], [], [], 0.2)
            if ready:
                pending += os.read(master, 4096)
                while b'\n' in pending:
                    line, pending = pending.split(b'\n', 1)
                    text = line.decode('ascii', 'replace').strip()
                    if not text.startswith('$') or '*' not in text:
                        continue
                    body, cs = text[1:].rsplit('*', 1)
                    log.write('<- %s\n' % text)
                    if cs.upper() != '%02X' % checksum(body):
                        answers = ['PMTK001,%s,0' % body.split(',')[0][4:]]
                    else:
                        answers = logger.answer(body)
                    for a in answers:
                        send(master, slave, sentence(a))
                        log.write('-> %s\n' % (a if len(a) < 80 else a[:80] + '...'))
            # positions once a second, but not piled up while no program reads the port
            if time.time() - tick >= 1.0 and unread(slave) == 0:
                tick = time.time()
                for s in logger.position():
                    send(master, slave, sentence(s))
    except KeyboardInterrupt:
        pass
    finally:
        if os.path.islink(args.port):
            os.unlink(args.port)


if __name__ == '__main__':
    main()
