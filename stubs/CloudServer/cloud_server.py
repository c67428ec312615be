#!/usr/bin/env python3
"""Stand-in for the SelnoRa cloud service (client registration, error reports, sign-in, profile,
tracks, races, regattas, competitor schedules, tracker counts, ORC certificates, live races and the
Cloud Races page).

It listens on 127.0.0.1 only, keeps everything it is sent in DATA/state.json (error reports as files
in DATA/reports/) and answers from that. It never grants or upgrades a licence: the licence code it
gives back is always 0.

    python3 cloud_server.py [--port 18080] [--data DIR]

--port 0 takes a free port. The first line on stdout is "LISTENING <port>". Every request is logged
to DATA/cloud_server.log (DATA defaults to the folder "data" beside this file). ORC certificates
are looked up in orc_certificates.csv beside this file (invented boats).
"""
import argparse, html, json, math, os, secrets, struct, sys, threading, zlib
import xml.etree.ElementTree as ET
from datetime import datetime, timedelta, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs, unquote

LOCK = threading.Lock()
STATE = {}
DATA = ''


def load_state():
    global STATE
    path = os.path.join(DATA, 'state.json')
    if os.path.exists(path):
        with open(path, encoding='utf-8') as f:
            STATE = json.load(f)
    for key, val in (('next', {'client': 1000, 'track': 0, 'race': 100, 'regatta': 0}), ('clients', {}),
                     ('users', {}), ('sessions', {}), ('tracks', []), ('races', {}), ('regattas', {}),
                     ('schedules', {})):
        STATE.setdefault(key, val)


def save_state():
    tmp = os.path.join(DATA, 'state.json.tmp')
    with open(tmp, 'w', encoding='utf-8') as f:
        json.dump(STATE, f, indent=1)
    os.replace(tmp, os.path.join(DATA, 'state.json'))


def new_id(kind):
    STATE['next'][kind] += 1
    return STATE['next'][kind]


def log(line):
    with open(os.path.join(DATA, 'cloud_server.log'), 'a', encoding='utf-8') as f:
        f.write(datetime.now().strftime('%Y-%m-%d %H:%M:%S ') + line + '\n')


def parse_time(text):
    """ISO time 'YYYY-MM-DDTHH:MM:SSZ' to an aware datetime."""
    return datetime.strptime(text[:19], '%Y-%m-%dT%H:%M:%S').replace(tzinfo=timezone.utc)


def tile(lat, lon, zoom):
    """Slippy-map tile index of a position."""
    n = 2 ** zoom
    x = int((lon + 180.0) / 360.0 * n)
    lat_r = math.radians(max(-85.05, min(85.05, lat)))
    y = int((1.0 - math.log(math.tan(lat_r) + 1.0 / math.cos(lat_r)) / math.pi) / 2.0 * n)
    return max(0, min(n - 1, x)), max(0, min(n - 1, y))


def png(rgb, size=24):
    """A plain square PNG of one colour."""
    raw = b''.join(b'\x00' + bytes(rgb) * size for _ in range(size))
    chunk = lambda t, d: struct.pack('>I', len(d)) + t + d + struct.pack('>I', zlib.crc32(t + d) & 0xffffffff)
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', size, size, 8, 2, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(raw)) + chunk(b'IEND', b''))


def track_meta(q):
    """Time window and bounds of a track from its query or attribute values."""
    return {k: q.get(k, '') for k in ('start', 'end', 'minlat', 'minlon', 'maxlat', 'maxlon')}


def overlaps(t, start, end):
    return t['start'] and parse_time(t['start']) <= end and parse_time(t['end']) >= start


def in_area(t, x, y, extent, zoom):
    """True when the track's bounds meet the tiles x-extent..x+extent, y-extent..y+extent."""
    if not t['minlat']:
        return False
    x0, y1 = tile(float(t['minlat']), float(t['minlon']), zoom)
    x1, y0 = tile(float(t['maxlat']), float(t['maxlon']), zoom)
    return x0 <= x + extent and x1 >= x - extent and y0 <= y + extent and y1 >= y - extent


def tracks_xml(tracks, until=None):
    root = ET.Element('tracks')
    for t in tracks:
        e = ET.SubElement(root, 'track', {k: str(t.get(k, '')) for k in
                                          ('id', 'name', 'owner', 'start', 'end', 'minlat', 'minlon', 'maxlat', 'maxlon')})
        e.text = t['csv'] if until is None else cut_csv(t['csv'], until)
    return root


def cut_csv(csv, until):
    """The fixes of a track CSV (QStarz layout: UTC DATE yyyy/mm/dd, UTC TIME hh:mm:ss) up to 'until',
    with the lines before them (for live races)."""
    out, cols = [], None
    for line in csv.splitlines():
        cells = [c.strip().upper() for c in line.split(',')]
        if cols is None:
            if 'UTC DATE' in cells and 'UTC TIME' in cells:
                cols = cells.index('UTC DATE'), cells.index('UTC TIME')
            out.append(line)
        elif len(cells) > max(cols) and datetime.strptime(cells[cols[0]] + ' ' + cells[cols[1]], '%Y/%m/%d %H:%M:%S') \
                .replace(tzinfo=timezone.utc) <= until:
            out.append(line)
    return '\n'.join(out) + '\n'


def race_xml(race, until=None):
    root = ET.Element('race', {k: str(race[k]) for k in
                               ('raceid', 'name', 'comment', 'owner', 'rgid', 'seq', 'state', 'message', 'start', 'span')})
    ET.SubElement(root, 'event').text = race.get('event', '')
    root.append(tracks_xml(race['tracks'], until))
    return root


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def log_message(self, fmt, *args):
        pass

    # -- plumbing --------------------------------------------------------------------------------
    def reply(self, code, body=b'', ctype='text/plain; charset=utf-8', headers=()):
        if isinstance(body, str):
            body = body.encode('utf-8')
        elif isinstance(body, ET.Element):
            body = ET.tostring(body, encoding='utf-8')
            ctype = 'text/xml; charset=utf-8'
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        for k, v in headers:
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(body)
        log('%s %s -> %d %s' % (self.command, self.path, code, self.note))

    def user(self):
        for part in self.headers.get('Cookie', '').split(';'):
            k, _, v = part.strip().partition('=')
            if k == 'session' and v in STATE['sessions']:
                return STATE['sessions'][v]
        return None

    def do_GET(self):
        self.handle_any(None)

    def do_POST(self):
        n = int(self.headers.get('Content-Length', 0))
        self.handle_any(self.rfile.read(n).decode('utf-8'))

    def handle_any(self, body):
        self.note = ''
        url = urlparse(self.path)
        q = {k: v[-1] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        if body is not None and 'x-www-form-urlencoded' in self.headers.get('Content-Type', ''):
            q.update({k: v[-1] for k, v in parse_qs(body, keep_blank_values=True).items()})
        parts = [unquote(p) for p in url.path.strip('/').split('/')]
        if parts[:1] != ['cloud']:
            return self.reply(404, 'Not found')
        handler = (getattr(self, 'h_' + '_'.join(parts[1:3]), None) if len(parts) > 2 else None) \
            or getattr(self, 'h_' + parts[1], None) if len(parts) > 1 else None
        if handler is None:
            return self.reply(404, 'Not found')
        with LOCK:
            result = handler(parts[1:], q, body)
            save_state()
        self.reply(*result)

    # -- installation and error reports ----------------------------------------------------------
    def h_service_client(self, parts, q, body):
        cid = int(q.get('id') or 0)
        if cid == 0:
            cid = new_id('client')
            self.note = 'new client id %d' % cid
        else:
            self.note = 'client %d checked in' % cid
        STATE['clients'].setdefault(str(cid), {'regid': q.get('regid', ''), 'since': datetime.now().isoformat()})
        # The stand-in holds no licences: the code it reports is always 0.
        return 200, '<client><id>%d</id><appcode>0</appcode></client>' % cid, 'text/xml'

    def h_service_errorreport(self, parts, q, body):
        folder = os.path.join(DATA, 'reports')
        os.makedirs(folder, exist_ok=True)
        name = os.path.basename(q.get('name') or 'report.txt')
        with open(os.path.join(folder, name), 'w', encoding='utf-8') as f:
            f.write(body or '')
        self.note = 'error report %s (%d chars)' % (name, len(body or ''))
        return 200, 'OK'

    # -- sign-in ---------------------------------------------------------------------------------
    def h_login(self, parts, q, body):
        if parts[1:] == ['done']:
            return 200, '<html><body>Signed in</body></html>', 'text/html'
        form = ('<html><body><form method="post" action="/cloud/login">User <input name="user"> '
                'Password <input name="password" type="password"> <input type="submit" value="Sign in">'
                '</form>%s</body></html>')
        if body is None:
            return 200, form % '', 'text/html'
        user, password = q.get('user', '').strip(), q.get('password', '')
        users = STATE['users']
        if not user or not password or users.get(user, {}).get('password', password) != password:
            self.note = 'sign-in refused for "%s"' % user
            return 403, form % '<p>Wrong user name or password</p>', 'text/html'
        users.setdefault(user, {'password': password})
        token = secrets.token_hex(16)
        STATE['sessions'][token] = user
        self.note = 'signed in %s' % user
        return 302, '', 'text/plain', [('Set-Cookie', 'session=%s; Path=/' % token), ('Location', '/cloud/login/done')]

    def h_service_logout(self, parts, q, body):
        for k, v in list(STATE['sessions'].items()):
            if ('session=' + k) in self.headers.get('Cookie', ''):
                del STATE['sessions'][k]
                self.note = 'signed out %s' % v
        return 200, 'OK', 'text/plain', [('Set-Cookie', 'session=; Path=/; Max-Age=0')]

    def h_service_profile(self, parts, q, body):
        user = self.user()
        if user is None:
            return 403, 'Not signed in'
        return 200, '<profile><username>%s</username><photo>photo/%s.png</photo></profile>' % (
            html.escape(user), html.escape(user)), 'text/xml'

    def h_photo(self, parts, q, body):
        user = parts[1][:-4] if len(parts) > 1 else ''
        if user not in STATE['users']:
            return 404, 'Not found'
        h = zlib.crc32(user.encode())
        return 200, png((h & 0xff, (h >> 8) & 0xff, (h >> 16) & 0xff)), 'image/png'

    def h_profile_publish(self, parts, q, body):
        user = self.user()
        if user is None:
            return 403, 'Not signed in'
        mine = [r for r in STATE['races'].values() if r['owner'] == user]
        return 200, '<html><body><h3>Publish settings of %s</h3><p>%d races published</p></body></html>' % (
            html.escape(user), len(mine)), 'text/html'

    def h_profile_devices(self, parts, q, body):
        raceid = parts[2] if len(parts) > 2 else ''
        rows = STATE['schedules'].get(raceid, {}).get('rows', [])
        return 200, '<html><body><h3>Trackers of race %s</h3><p>%d scheduled</p></body></html>' % (
            html.escape(raceid), len(rows)), 'text/html'

    # -- tracks ----------------------------------------------------------------------------------
    def h_service_track(self, parts, q, body):
        user = self.user()
        if user is None:
            return 403, 'Not signed in'
        t = dict(track_meta(q), id=new_id('track'), name=q.get('name', ''), owner=user,
                 private=q.get('private') == '1', csv=body or '',
                 raceids=[int(r) for r in q.get('raceids', '').split(',') if r])
        STATE['tracks'].append(t)
        for rid in t['raceids']:
            race = STATE['races'].get(str(rid))
            if race is not None:
                race['tracks'] = [x for x in race['tracks'] if x['name'] != t['name']] + [t]
        self.note = 'track %d "%s" of %s, races %s' % (t['id'], t['name'], user, t['raceids'])
        return 200, 'Track saved (%d)' % t['id']

    def h_service_tracks(self, parts, q, body):
        user = self.user()
        if user is None:
            return 403, 'Not signed in'
        start = parse_time(q['start'])
        end = start + timedelta(seconds=float(q['span']))
        if q.get('mine') == '1':
            found = [t for t in STATE['tracks'] if t['owner'] == user and overlaps(t, start, end)]
        else:
            x, y, z = int(q['x']), int(q['y']), int(q['z'])
            zoom = int(q.get('zoom', 14))
            found = [t for t in STATE['tracks'] if (t['owner'] == user or not t['private'])
                     and overlaps(t, start, end) and in_area(t, x, y, z, zoom)]
        self.note = '%d tracks found' % len(found)
        return 200, tracks_xml(found)

    def h_service_device(self, parts, q, body):
        device = parts[2] if len(parts) > 2 else ''
        found = {t['id']: t for t in STATE['tracks'] if t['name'] == device and not t['private']}
        for race in STATE['races'].values():
            found.update({t['id']: t for t in race['tracks'] if t['name'] == device and not race['private']})
        found = list(found.values())
        self.note = '%d tracks of device %s' % (len(found), device)
        return 200, tracks_xml(found)

    def h_service_matchraces(self, parts, q, body):
        user = self.user()
        if user is None:
            return 403, 'Not signed in'
        zoom = int(q.get('zoom', 14))
        root = ET.Element('MatchingRaces')
        races = ET.SubElement(root, 'races')
        lines = [l.split('|') for l in (body or '').splitlines() if l.strip()]
        for race in STATE['races'].values():
            if race['private'] and race['owner'] != user or not race['start']:
                continue
            start = parse_time(race['start'])
            end = start + timedelta(seconds=float(race['span'] or 0))
            names = [l[0] for l in lines if parse_time(l[1]) <= end and parse_time(l[2]) >= start]
            if not names:
                continue
            meta = ET.SubElement(races, 'RaceMeta')
            ET.SubElement(meta, 'raceid').text = str(race['raceid'])
            ET.SubElement(meta, 'name').text = race['name']
            tr = ET.SubElement(meta, 'tracks')
            for n in names:
                ET.SubElement(tr, 'string').text = n
            box = (0, 2 ** zoom - 1, 0, 2 ** zoom - 1)
            if race.get('minlat'):
                (x0, y1), (x1, y0) = (tile(float(race['minlat']), float(race['minlon']), zoom),
                                      tile(float(race['maxlat']), float(race['maxlon']), zoom))
                box = (x0 - 2, x1 + 2, y0 - 2, y1 + 2)
            for k, v in zip(('mintilex', 'maxtilex', 'mintiley', 'maxtiley'), box):
                ET.SubElement(meta, k).text = str(v)
        self.note = '%d matching races' % len(races)
        return 200, root

    # -- races and regattas ----------------------------------------------------------------------
    def h_service_race(self, parts, q, body):
        if body is None:
            race = STATE['races'].get(parts[2] if len(parts) > 2 else '')
            if race is None:
                return 200, 'Race %s not found' % (parts[2] if len(parts) > 2 else '')
            if parts[3:] == ['live']:
                self.note = 'live race %s' % race['raceid']
                return 200, race_xml(race, datetime.now(timezone.utc))
            self.note = 'race %s with %d tracks' % (race['raceid'], len(race['tracks']))
            return 200, race_xml(race)
        user = self.user()
        if user is None:
            return 403, 'Not signed in'
        raceid = int(q.get('raceid') or 0)
        if raceid:
            race = STATE['races'].get(str(raceid))
            if race is None or race['owner'] != user:
                self.note = 'race %d refused for %s' % (raceid, user)
                return 403, 'Not your race'
        else:
            raceid = new_id('race')
            race = {'raceid': raceid, 'owner': user, 'tracks': [], 'name': '', 'comment': '', 'message': '',
                    'state': '', 'start': '', 'span': '0'}
            STATE['races'][str(raceid)] = race
        doc = ET.fromstring(body)
        for k in ('name', 'comment', 'message', 'state', 'start', 'span', 'minlat', 'minlon', 'maxlat', 'maxlon'):
            if k in q:
                race[k] = q[k]
        race.update(locked=q.get('locked') == '1', private=q.get('private') == '1',
                    rgid=int(q.get('rgid') or 0), seq=int(q.get('seq') or 0))
        race['event'] = doc.findtext('event') or race.get('event', '')
        sent = [dict(track_meta(e.attrib), id=new_id('track'), name=e.get('name'), owner=user, private=race['private'],
                     csv=e.text or '', raceids=[raceid]) for e in doc.iter('track')]
        if sent:
            keep = [] if q.get('replace') == '1' else [t for t in race['tracks'] if t['name'] not in {s['name'] for s in sent}]
            race['tracks'] = keep + sent
        self.note = 'race %d "%s" of %s: %d tracks sent, %d held, state %s' % (
            raceid, race['name'], user, len(sent), len(race['tracks']), race['state'])
        return 200, 'Race saved (%d)' % raceid

    def h_service_races(self, parts, q, body):
        user = self.user()
        if user is None:
            return 403, 'Not signed in'
        root = ET.Element('races')
        for r in STATE['races'].values():
            if r['owner'] == user:
                ET.SubElement(root, 'race', {'id': str(r['raceid']), 'name': r['name'], 'start': r['start']})
        return 200, root

    def h_service_regattas(self, parts, q, body):
        user = self.user()
        if user is None:
            return 403, 'Not signed in'
        rgid = int(q.get('rgid') or 0)
        root = ET.Element('WebRegattaData')
        regs = ET.SubElement(root, 'regattas')
        for g in STATE['regattas'].values():
            if g['owner'] != user or rgid and g['rgid'] != rgid:
                continue
            info = ET.SubElement(regs, 'RegattaInfo')
            meta = ET.SubElement(info, 'rgmeta')
            ET.SubElement(meta, 'rgid').text = str(g['rgid'])
            ET.SubElement(meta, 'name').text = g['name']
            races = ET.SubElement(info, 'races')
            for r in sorted((r for r in STATE['races'].values() if r['rgid'] == g['rgid']), key=lambda r: r['seq']):
                m = ET.SubElement(races, 'RaceMeta')
                ET.SubElement(m, 'raceid').text = str(r['raceid'])
                ET.SubElement(m, 'name').text = r['name']
                ET.SubElement(m, 'seq').text = str(r['seq'])
        return 200, root

    def h_regattas_create(self, parts, q, body):
        user = self.user()
        if user is None or not q.get('name', '').strip():
            return 403, 'Sign in and give a name'
        rgid = new_id('regatta')
        STATE['regattas'][str(rgid)] = {'rgid': rgid, 'name': q['name'].strip(), 'owner': user}
        self.note = 'regatta %d "%s" of %s' % (rgid, q['name'], user)
        return 200, 'Regatta saved (%d)' % rgid

    def h_regattas_show(self, parts, q, body):
        user = self.user()
        rows = []
        for r in sorted(STATE['races'].values(), key=lambda r: r['start'], reverse=True):
            if not r['private'] and r['state'] != 'Hidden' or r['owner'] == user:
                arg = html.escape('%d %s' % (r['raceid'], r['name'])).replace("'", "\\'")
                rows.append('<li><a href="#" onclick="window.external.ViewRace(\'%s\'); return false;">%s</a> %s</li>'
                            % (arg, html.escape(r['name']), html.escape(r['start'])))
        devices = sorted({t['name'] for t in STATE['tracks'] if not t['private']} |
                         {t['name'] for r in STATE['races'].values() if not r['private'] for t in r['tracks']})
        for d in devices:
            arg = html.escape('%s %s' % (d, d)).replace("'", "\\'")
            rows.append('<li>Device <a href="#" onclick="window.external.ViewDevice(\'%s\'); return false;">%s</a></li>'
                        % (arg, html.escape(d)))
        tools = ''
        if q.get('pub', '0') not in ('', '0') and user is not None:
            tools = ('<h3>Publisher Tools</h3><form method="post" action="/cloud/regattas/create">New regatta '
                     '<input name="name"><input type="submit" value="Create"></form>'
                     '<a href="#" onclick="window.external.PublishCredits(\'\'); return false;">Publish credits</a>')
        self.note = 'races page for client %s, pub %s' % (q.get('id', ''), q.get('pub', ''))
        return 200, '<html><body><h3>Cloud Races</h3><ul>%s</ul>%s</body></html>' % (''.join(rows), tools), 'text/html'

    # -- competitor schedules, trackers, ORC -----------------------------------------------------
    def h_service_schedule(self, parts, q, body):
        raceid = parts[3] if len(parts) > 3 else q.get('raceid', '')
        if parts[2:3] == ['count']:
            rows = STATE['schedules'].get(raceid, {}).get('rows', [])
            return 200, str(len(rows))
        if parts[2:3] == ['archive']:
            rows = STATE['schedules'].get(raceid, {}).get('rows', [])
            cols = []
            for r in rows:
                cols += [k for k in r if k not in cols]
            lines = [','.join(cols)] + [','.join(str(r.get(c, '')) for c in cols) for r in rows]
            return 200, '\n'.join(lines) + '\n', 'text/csv'
        user = self.user()
        if user is None:
            return 403, 'Not signed in'
        race = STATE['races'].get(raceid)
        if race is None or race['owner'] != user:
            return 403, 'Not your race'
        sent = json.loads(body)
        sent = sent if isinstance(sent, list) else next((v for v in sent.values() if isinstance(v, list)), [sent])
        old = STATE['schedules'].get(raceid, {}).get('rows', [])
        action = q.get('action', 'Update')
        key = lambda r: str(next((v for k, v in r.items() if k.lower() in ('nickname', 'device')), ''))
        if action == 'Replace':
            rows = sent
        else:
            byname = {key(r): r for r in sent}
            rows = [byname.pop(key(r), r) for r in old]
            if action == 'Add':
                rows += list(byname.values())
        STATE['schedules'][raceid] = {'rows': rows}
        self.note = 'schedule of race %s: %s, %d rows' % (raceid, action, len(rows))
        return 200, 'Schedule saved (%s)' % raceid

    def h_service_orc(self, parts, q, body):
        ref = q.get('ref', '').strip().upper()
        with open(ORC_FILE, encoding='utf-8') as f:
            lines = [l.strip() for l in f if l.strip() and not l.startswith('#')]
        head = lines[0].split(',')
        found = [c for c in (dict(zip(head, l.split(','))) for l in lines[1:]) if c['RefNo'].upper() == ref]
        root = ET.Element('orc', {'count': str(len(found))})
        for c in found:
            ET.SubElement(root, 'record', c)
        self.note = 'ORC %s: %d certificates' % (ref, len(found))
        return 200, root


ORC_FILE = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'orc_certificates.csv')


def main():
    global DATA
    ap = argparse.ArgumentParser()
    ap.add_argument('--port', type=int, default=18080)
    ap.add_argument('--data', default=os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data'))
    ap.add_argument('--until-stdin-closes', action='store_true', help='stop when standard input closes (a test host that ends)')
    args = ap.parse_args()
    if args.until_stdin_closes:
        threading.Thread(target=lambda: (sys.stdin.read(), os._exit(0)), daemon=True).start()
    DATA = args.data
    os.makedirs(DATA, exist_ok=True)
    load_state()
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    log('listening on 127.0.0.1:%d, data in %s' % (server.server_port, DATA))
    print('LISTENING %d' % server.server_port, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
