#!/usr/bin/env python3
"""Stand-in for the USB drive of an AMOD GPS logger (AGL3080-like).

Such a logger shows up as a USB mass-storage drive holding one NMEA log file per logging session
(GPS_yyyymmdd_hhmmss.log, with $GPGGA, $GPRMC and $GPVTG sentences once per fix). This script lays
out such a drive in a folder, from the fixes of a GPX track file it is given: a new log file starts
wherever the track has a gap of more than a minute. The program finds the folder through the
"UsbDiskGpsDriver.Drives" setting of src/App.config (/tmp/selnora/amod-drive), reads the log files
from it, keeps the owner's name in NAME.TXT there, and erases the files when told to reset.

  python3 amod_drive.py TRACK.gpx [-d /tmp/selnora/amod-drive]
"""

import argparse
import calendar
import math
import os
import time
import xml.etree.ElementTree as ET


def checksum(body):
    c = 0
    for ch in body.encode('ascii'):
        c ^= ch
    return '$%s*%02X' % (body, c)


def read_gpx(path):
    fixes = []
    for el in ET.parse(path).getroot().iter():
        if el.tag.split('}')[-1] != 'trkpt':
            continue
        t = [c.text for c in el if c.tag.split('}')[-1] == 'time']
        if t:
            secs = calendar.timegm(time.strptime(t[0].strip()[:19], '%Y-%m-%dT%H:%M:%S'))
            fixes.append((secs, float(el.get('lat')), float(el.get('lon'))))
    return sorted(fixes)


def nmea(fix, prev):
    knots = course = 0.0
    if prev is not None and fix[0] > prev[0]:
        la1, lo1, la2, lo2 = map(math.radians, (prev[1], prev[2], fix[1], fix[2]))
        x = (lo2 - lo1) * math.cos((la1 + la2) / 2)
        y = la2 - la1
        knots = math.hypot(x, y) * 6371.0 / 1.852 / ((fix[0] - prev[0]) / 3600.0)
        course = (math.degrees(math.atan2(x, y)) + 360.0) % 360.0
    lat, lon = abs(fix[1]), abs(fix[2])
    slat = '%02d%07.4f,%s' % (int(lat), (lat - int(lat)) * 60, 'N' if fix[1] >= 0 else 'S')
    slon = '%03d%07.4f,%s' % (int(lon), (lon - int(lon)) * 60, 'E' if fix[2] >= 0 else 'W')
    t = time.gmtime(fix[0])
    hms = time.strftime('%H%M%S.000', t)
    return [checksum('GPGGA,%s,%s,%s,1,08,1.0,0.0,M,0.0,M,,' % (hms, slat, slon)),
            checksum('GPRMC,%s,A,%s,%s,%.2f,%.1f,%s,,,A' % (hms, slat, slon, knots, course,
                                                          time.strftime('%d%m%y', t))),
            checksum('GPVTG,%.1f,T,,M,%.2f,N,%.2f,K,A' % (course, knots, knots * 1.852))]


def main():
    ap = argparse.ArgumentParser(description='lay out an AMOD logger drive in a folder')
    ap.add_argument('track', help='GPX file whose fixes fill the log files')
    ap.add_argument('-d', '--drive', default='/tmp/selnora/amod-drive')
    args = ap.parse_args()

    os.makedirs(args.drive, exist_ok=True)
    out = None
    prev = None
    files = 0
    for fix in read_gpx(args.track):
        if prev is None or fix[0] - prev[0] > 60:
            if out:
                out.close()
            name = time.strftime('GPS_%Y%m%d_%H%M%S.log', time.gmtime(fix[0]))
            out = open(os.path.join(args.drive, name), 'w', newline='\r\n')
            files += 1
            prev = None
        for line in nmea(fix, prev):
            out.write(line + '\n')
        prev = fix
    if out:
        out.close()
    print('%d log files written to %s' % (files, args.drive))


if __name__ == '__main__':
    main()
