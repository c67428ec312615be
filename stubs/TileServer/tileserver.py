#!/usr/bin/env python3
"""Stand-in for the map tile server and the place-name search service of SelnoRa.

The program fetches Web Mercator tiles as GET /<source>/<zoom>/<x>/<y>.png (source "street" or
"satellite"; App.config key MapDefs.TileServerUrl) and searches place names as GET /search?q=<phrase>
(App.config key LocationSearchDialog.PlaceSearchUrl). This server draws each tile it is asked for:
a plain 256x256 PNG with a grid and the tile's zoom, x and y written on it, and answers a search
from the place list places.csv beside it. Every request is logged (stderr and the --log file).

    python3 tileserver.py [--port 8642] [--log tileserver.log]

With --port 0 a free port is taken; the first line on stdout is always "LISTENING <port>".
"""
import argparse
import csv
import os
import re
import struct
import sys
import time
import urllib.parse
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import quoteattr

SIZE = 256

# 5x7 glyphs, one string of 5 bits per row.
FONT = {
    '0': ["01110", "10001", "10011", "10101", "11001", "10001", "01110"],
    '1': ["00100", "01100", "00100", "00100", "00100", "00100", "01110"],
    '2': ["01110", "10001", "00001", "00010", "00100", "01000", "11111"],
    '3': ["11110", "00001", "00001", "01110", "00001", "00001", "11110"],
    '4': ["00010", "00110", "01010", "10010", "11111", "00010", "00010"],
    '5': ["11111", "10000", "11110", "00001", "00001", "10001", "01110"],
    '6': ["00110", "01000", "10000", "11110", "10001", "10001", "01110"],
    '7': ["11111", "00001", "00010", "00100", "01000", "01000", "01000"],
    '8': ["01110", "10001", "10001", "01110", "10001", "10001", "01110"],
    '9': ["01110", "10001", "10001", "01111", "00001", "00010", "01100"],
    'x': ["00000", "00000", "10001", "01010", "00100", "01010", "10001"],
    'y': ["00000", "10001", "10001", "01111", "00001", "10001", "01110"],
    'z': ["00000", "00000", "11111", "00010", "00100", "01000", "11111"],
    '=': ["00000", "00000", "11111", "00000", "11111", "00000", "00000"],
}

STYLES = {
    # background, grid, border, text
    'street': ((242, 239, 233), (218, 212, 200), (150, 140, 128), (50, 50, 50)),
    'satellite': ((36, 60, 44), (58, 88, 66), (120, 150, 120), (255, 255, 255)),
}

TILE_PATH = re.compile(r'^/(street|satellite)/(\d+)/(\d+)/(\d+)\.png$')


def png(pixels):
    """Encodes rows of RGB bytes as a PNG file."""
    raw = b''.join(b'\x00' + bytes(row) for row in pixels)

    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data) & 0xffffffff)

    header = struct.pack('>IIBBBBB', SIZE, SIZE, 8, 2, 0, 0, 0)
    return b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', header) + chunk(b'IDAT', zlib.compress(raw, 6)) + chunk(b'IEND', b'')


def draw_tile(source, zoom, x, y):
    """A tile: background, a grid every 32 pixels, a border, and 'z=.. x=.. y=..' in the middle."""
    back, grid, border, ink = STYLES[source]
    rows = [bytearray(back * SIZE) for _ in range(SIZE)]

    def put(px, py, colour):
        if 0 <= px < SIZE and 0 <= py < SIZE:
            rows[py][px * 3:px * 3 + 3] = bytes(colour)

    for i in range(0, SIZE, 32):
        for j in range(SIZE):
            put(i, j, grid)
            put(j, i, grid)
    for j in range(SIZE):
        for edge in (0, SIZE - 1):
            put(edge, j, border)
            put(j, edge, border)

    scale = 3
    lines = ['z=%d' % zoom, 'x=%d' % x, 'y=%d' % y]
    top = (SIZE - len(lines) * 10 * scale) // 2
    for n, text in enumerate(lines):
        left = (SIZE - len(text) * 6 * scale) // 2
        for k, ch in enumerate(text):
            for r, bits in enumerate(FONT[ch]):
                for c, bit in enumerate(bits):
                    if bit == '1':
                        for dy in range(scale):
                            for dx in range(scale):
                                put(left + (k * 6 + c) * scale + dx, top + (n * 10 + r) * scale + dy, ink)
    return png(rows)


def load_places():
    places = []
    path = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'places.csv')
    with open(path, newline='', encoding='utf-8') as f:
        for row in csv.reader(f):
            if row and not row[0].startswith('#'):
                places.append((row[0], float(row[1]), float(row[2])))
    return places


class Handler(BaseHTTPRequestHandler):
    places = []
    log_path = None

    def do_GET(self):
        url = urllib.parse.urlparse(self.path)
        match = TILE_PATH.match(url.path)
        if match:
            source, zoom, x, y = match.group(1), int(match.group(2)), int(match.group(3)), int(match.group(4))
            if zoom > 18 or x >= (1 << zoom) or y >= (1 << zoom):
                return self.answer(404, 'text/plain', b'no such tile')
            return self.answer(200, 'image/png', draw_tile(source, zoom, x, y))
        if url.path == '/search':
            phrase = urllib.parse.parse_qs(url.query).get('q', [''])[0].strip().lower()
            found = [p for p in self.places if phrase and phrase in p[0].lower()]
            body = '<places>' + ''.join('<place name=%s lat="%.6f" lon="%.6f"/>' % (quoteattr(n), la, lo) for n, la, lo in found) + '</places>'
            return self.answer(200, 'text/xml; charset=utf-8', body.encode('utf-8'))
        self.answer(404, 'text/plain', b'not found')

    def answer(self, status, kind, body):
        self.send_response(status)
        self.send_header('Content-Type', kind)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)
        line = '%s GET %s %d %d\n' % (time.strftime('%Y-%m-%d %H:%M:%S'), self.path, status, len(body))
        sys.stderr.write(line)
        if self.log_path:
            with open(self.log_path, 'a') as log:
                log.write(line)

    def log_message(self, *args):
        pass


def main():
    parser = argparse.ArgumentParser(description='Map tile and place search stand-in')
    parser.add_argument('--port', type=int, default=8642)
    parser.add_argument('--log', default='tileserver.log')
    args = parser.parse_args()
    Handler.places = load_places()
    Handler.log_path = os.path.abspath(args.log)
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    server.daemon_threads = True
    print('LISTENING %d' % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
