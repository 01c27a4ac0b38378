#!/usr/bin/env python3
# A stand-in for the measuring instrument on a serial line: it answers the text commands (MRD, MWH,
# MEX, MNU, MR1, MNN, MN1, MCM, MAS) of an old-generation instrument of the Eurotest family
# (MI 3102BT), or, as a new-generation instrument, the same identification commands plus the IPP
# frames (handshake, acknowledges, file-system commands on a __MOS__ memory) that the program sends.
# It holds a few measurements to download and keeps what is uploaded for the next download.
#
#   instrument.py --port PATH [--generation old|new] [--state FILE] [--profile CODE] [--serial NO] [--project-zip FILE]
#   instrument.py --write-eul FILE      (writes a sample .EUL file of the older PC software)
#
# PATH is the instrument's end of a pseudo-terminal pair, e.g. made with
#   socat pty,raw,echo=0,link=/dev/ttyUSB9 pty,raw,echo=0,link=/tmp/instrument-old
# (the program opens /dev/ttyUSB9, this script /tmp/instrument-old). With --state the memory
# (records, names, files, projects) is kept in FILE between runs.

import argparse
import binascii
import json
import os
import re
import select
import sys
import termios
import time
import tty
import zipfile


def crc16(data):
    """CRC-16/X-25 as the IPP frames carry it (reflected 0x8408, init and xorout 0xFFFF)."""
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0x8408 if crc & 1 else crc >> 1
    return crc ^ 0xFFFF


IPP_SPECIAL = set(b'~^\r#\xff\xfe\xfd')


def ipp_escape(data):
    out = bytearray()
    for b in data:
        if b in IPP_SPECIAL:
            out += b'#%02X' % b
        else:
            out.append(b)
    return bytes(out)


def ipp_unescape(data):
    out = bytearray()
    i = 0
    while i < len(data):
        if data[i] == 0x23 and i + 2 < len(data) and re.match(rb'[0-9A-Fa-f]{2}', data[i + 1:i + 3]):
            out.append(int(data[i + 1:i + 3], 16))
            i += 3
        else:
            out.append(data[i])
            i += 1
    return bytes(out)


def file_text_decode(text):
    """The file layer of FILE_WRITE ...;D1=: '#XX' is the character XX."""
    return re.sub(r'#([0-9A-Fa-f]{2})', lambda m: chr(int(m.group(1), 16)), text).encode('utf-8')


def norm(path):
    """Instrument paths are written with backslashes; '/' is taken as a separator too."""
    parts = [p for p in re.split(r'[\\/]', path) if p not in ('', '.')]
    return '\\'.join(['.'] + parts)


# ----------------------------------------------------------------------------------------------
# Memory of the instrument

OLD_RECORDS = [
    # a record: location (4 levels: index;type), date and id, functions (F;function;subfunction;values;):
    # function 1 loop impedance (Z;status;Z limit), function 2 insulation resistance (R;status;R limit)
    "P;1;1;1;2;2;0;0;0;0\rD;12;03;2026;10;15;00;A0000001\rF;1;1;0.25;1;0.30;\r",
    "P;1;1;1;2;2;0;0;0;0\rD;12;03;2026;10;17;30;A0000002\rF;2;1;230;1;1.0;\r",
    "P;1;1;1;3;2;0;0;0;0\rD;12;03;2026;10;20;05;A0000003\rF;1;1;0.38;0;0.30;\r",
]
OLD_NAMES = [
    # a name: S;<n>;levels;type;name;hex of the object's original id
    "S;1;1;0;0;0;1;Workshop;",
    "S;2;1;2;0;0;2;Panel A;",
    "S;3;1;3;0;0;2;Panel B;",
]
NEW_PROJECT = '.\\__MOS__\\PROJECTS\\Demo.mtp'
# the open project of the new-generation instrument: the files of the folder Demo beside this script (a project
# file of the program, FileStructure, with a few structure objects and measurements)
DEMO_DIR = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'Demo')


class Memory:
    def __init__(self, state_file, project_zip=None):
        self.state_file = state_file
        self.records = list(OLD_RECORDS)
        self.names = list(OLD_NAMES)
        self.files = {}        # instrument path -> bytes
        self.dirs = set(['.\\__MOS__', '.\\__MOS__\\PROJECTS', '.\\__MOS__\\TEMP_PC', '.\\__MOS__\\EXPORTS'])
        self.projects = {NEW_PROJECT: demo_project()}   # project path -> {relative path: bytes}
        self.opened = NEW_PROJECT
        self.keys = []
        self.autotests = {}
        self.clock = None
        if project_zip:
            with zipfile.ZipFile(project_zip) as z:
                self.projects[NEW_PROJECT] = {n.replace('/', '\\'): z.read(n) for n in z.namelist() if not n.endswith('/')}
        if state_file and os.path.exists(state_file):
            self.load()

    def load(self):
        with open(self.state_file) as f:
            s = json.load(f)
        self.records, self.names = s['records'], s['names']
        self.files = {k: bytes.fromhex(v) for k, v in s['files'].items()}
        self.dirs = set(s['dirs'])
        self.projects = {p: {k: bytes.fromhex(v) for k, v in fs.items()} for p, fs in s['projects'].items()}
        self.opened, self.keys = s['opened'], s['keys']
        self.autotests = {g: {k: bytes.fromhex(v) for k, v in fs.items()} for g, fs in s.get('autotests', {}).items()}

    def save(self):
        if not self.state_file:
            return
        s = {'records': self.records, 'names': self.names,
             'files': {k: v.hex() for k, v in self.files.items()}, 'dirs': sorted(self.dirs),
             'projects': {p: {k: v.hex() for k, v in fs.items()} for p, fs in self.projects.items()},
             'opened': self.opened, 'keys': self.keys,
             'autotests': {g: {k: v.hex() for k, v in fs.items()} for g, fs in self.autotests.items()}}
        with open(self.state_file, 'w') as f:
            json.dump(s, f)

    def add_dirs_of(self, path):
        parts = path.split('\\')
        for i in range(2, len(parts)):
            self.dirs.add('\\'.join(parts[:i]))

    def files_under(self, folder):
        prefix = folder + '\\'
        return {k[len(prefix):]: v for k, v in self.files.items() if k.startswith(prefix)}

    def delete_tree(self, folder):
        prefix = folder + '\\'
        for k in [k for k in self.files if k.startswith(prefix)]:
            del self.files[k]
        for d in [d for d in self.dirs if d.startswith(prefix)]:
            self.dirs.discard(d)


# A structure as the older PC software stores it in an .EUL file (written with --write-eul): the
# instrument (model, serial number, region, profile code), then one object a line
# (O;id;parent id;position under the parent;object type;name).
SAMPLE_EUL = ('EUL;MI 3105;05120001;EU;.\r\n'
              'O;1;0;1;1;Office building\r\n'
              'O;2;1;1;2;Main board\r\n'
              'O;3;2;1;3;Lighting circuit\r\n'
              'O;4;2;2;3;Socket circuit\r\n'
              'O;5;4;1;4;Socket 1\r\n'
              'O;6;2;3;5;Meter unit\r\n')


def demo_project():
    if os.path.isdir(DEMO_DIR):
        return {n: open(os.path.join(DEMO_DIR, n), 'rb').read() for n in sorted(os.listdir(DEMO_DIR))}
    return {'DataSource.padf': DEMO_PADF}


DEMO_PADF = b'<?xml version="1.0" encoding="utf-8"?>\r\n<Data><Header><Version>1</Version></Header><Database /></Data>\r\n'


# ----------------------------------------------------------------------------------------------

class Instrument:
    def __init__(self, fd, args):
        self.fd = fd
        self.args = args
        self.mem = Memory(args.state, args.project_zip)
        self.new_generation = args.generation == 'new'
        self.buf = b''
        # IPP state
        self.send_id = None
        self.last_recv_id = None
        self.open_files = {}
        self.next_file_id = 1
        self.fail_next_crc = args.bad_crc_once

    # -------------------------------------------------------------------------- wire
    def write(self, data):
        os.write(self.fd, data)

    def log(self, *a):
        if self.args.verbose:
            print(*a, file=sys.stderr, flush=True)

    def read_some(self, timeout):
        r, _, _ = select.select([self.fd], [], [], timeout)
        if not r:
            return False
        try:
            data = os.read(self.fd, 65536)
        except OSError:
            time.sleep(0.2)
            return False
        self.buf += data
        return True

    def run(self):
        while True:
            self.read_some(1.0)
            self.process_buffer()

    def process_buffer(self, waiting_ack=False):
        """Takes whole frames and lines off the buffer. Returns the status of an acknowledge when one arrives."""
        while self.buf:
            if self.buf[:1] in (b'\n', b'\r'):
                self.buf = self.buf[1:]
                continue
            if self.buf[:1] == b'~':
                end = self.buf.find(b'^')
                if end < 0:
                    return None
                frame, self.buf = self.buf[:end + 1], self.buf[end + 1:]
                ack = self.on_frame(frame)
                if ack is not None and waiting_ack:
                    return ack
                continue
            end = self.buf.find(b'\r')
            if end < 0:
                return None
            line, self.buf = self.buf[:end], self.buf[end + 1:]
            self.on_text(line.decode('cp1252', 'replace'))
        return None

    # -------------------------------------------------------------------------- text commands
    def reply(self, text):
        self.log('<<', repr(text))
        self.write(text.encode('cp1252', 'replace'))

    def with_line_crc(self, record):
        """With --line-crc every line of a record ends ';!' and the CRC of the line (as the IPP frames count it,
        four hex digits); with --bad-crc-once the first record read gets a wrong one, so the PC reads it again."""
        if not self.args.line_crc:
            return record
        lines = []
        for line in record.split('\r'):
            if line:
                crc = crc16(line.encode('cp1252'))
                if self.fail_next_crc:
                    self.fail_next_crc = False
                    crc ^= 0x0101
                line += ';!%04X' % crc
            lines.append(line)
        return '\r'.join(lines)

    def who(self):
        lines = ['01:%s' % ('MI3102BT' if not self.new_generation else 'MI3152'),
                 '02:%s' % ('Eurotest XE' if not self.new_generation else 'Eurotest XC'),
                 '03:%s' % self.args.mi_name,
                 '04:%s' % ('2.11:1' if not self.new_generation else '1.4.2:7'),
                 '05:HW 3', '06:ENGLISH', '07:%s' % self.args.serial, '08:Stand-in', '09:1',
                 '11:2026-01-15', '12:4', '13:%s' % self.args.structure_guid,
                 '14:%s' % self.args.profile, '15:1', '16:1']
        if self.new_generation:
            lines += ['17:%d:%s' % (i + 1, k) for i, k in enumerate(self.mem.keys)]
            lines.append('20:%d' % self.args.db_id)
        return '\r'.join(lines) + '\rSER\r'

    def on_text(self, line):
        line = line.strip('\n')
        self.log('>>', repr(line))
        cmd = line.split(';')[0]
        if cmd == 'MRD':
            self.reply('SER\r')
        elif cmd == 'MWH':
            self.reply(self.who())
        elif cmd == 'MEX':
            self.reply('SER\r')
        elif self.new_generation:
            self.reply('ERR\rSER\r')
        elif cmd == 'MNU':
            self.reply('%d\rSER\r' % len(self.mem.records))
        elif cmd == 'MR1':
            i = int(line.split(';')[1])
            self.reply((self.with_line_crc(self.mem.records[i - 1]) if 0 < i <= len(self.mem.records) else '') + 'SER\r')
        elif cmd == 'MNN':
            self.reply('%d\rSER\r' % len(self.mem.names))
        elif cmd == 'MN1':
            i = int(line.split(';')[1])
            self.reply((self.mem.names[i - 1] + '\r' if 0 < i <= len(self.mem.names) else '') + 'SER\r')
        elif cmd == 'MCM':
            self.mem.records, self.mem.names = [], []
            for step in range(10):
                self.reply('%d0\r' % step)
            self.mem.save()
            self.reply('SER\r')
        elif cmd == 'MAS':
            # MAS;L1;L2;L3;L4;type;name;hex id  ->  kept as the name line S;<n>;L1;L2;L3;L4;type;name;hex id
            self.mem.names.append('S;%d;%s' % (len(self.mem.names) + 1, line[4:]))
            self.mem.save()
            self.reply('SER\r')
        else:
            self.reply('ERR\rSER\r')

    # -------------------------------------------------------------------------- IPP frames
    def frame(self, cmd, pid, payload, spoil_crc=False):
        body = b'~' + cmd + b'GP--' + pid + payload
        if pid != b'N':
            crc = crc16(body)
            if spoil_crc:
                crc ^= 0x0101
            body += b'!%04X' % crc
        return body + b'^'

    def on_frame(self, raw):
        self.log('>>', raw)
        cmd, frm, to, pid = raw[1:2], raw[2:3], raw[3:4], raw[6:7]
        body = raw[7:-1]
        crc_ok = True
        if pid != b'N' and len(raw) > 6 and raw[-6:-5] == b'!':
            crc_ok = ('%04X' % crc16(raw[:-6])).encode() == raw[-5:-1]
            body = raw[7:-6]
        if cmd == b'A':
            return body[:1].decode() if crc_ok else 'N'
        content = b''
        if body[:1] in (b'A', b'H', b'6') and body[1:2] == b'{':
            inner = body[2:body.find(b'}')] if b'}' in body else body[2:]
            if body[:1] == b'A':
                content = ipp_unescape(inner)
            elif body[:1] == b'H':
                content = binascii.unhexlify(inner)
            else:
                content = binascii.a2b_base64(inner)
        if cmd == b'C':
            text = content.decode()
            if text == 'SYN':
                self.send_id, self.last_recv_id = None, None
                self.write(self.frame(b'C', b'N', b'A{SYN-ACK}'))
            return None
        if cmd == b'S':
            if pid != b'N':
                self.write(b'~AGP--' + pid + (b'O' if crc_ok else b'N') + b'!%04X^' % crc16(b'~AGP--' + pid + (b'O' if crc_ok else b'N')))
            if not crc_ok or (pid != b'N' and pid == self.last_recv_id):
                return None
            if pid != b'N':
                self.last_recv_id = pid
            self.on_command(content.decode('utf-8', 'replace'))
        return None

    def send_package(self, text):
        """One reply package G->P; it is resent until the PC acknowledges it."""
        self.send_id = b'1' if self.send_id == b'0' else b'0'
        payload = b'A{' + ipp_escape(text.encode('utf-8')) + b'}'
        for _ in range(4):
            data = self.frame(b'S', self.send_id, payload, self.fail_next_crc)
            self.fail_next_crc = False
            self.log('<<', data)
            self.write(data)
            deadline = time.time() + 2.0
            while time.time() < deadline:
                status = self.process_buffer(waiting_ack=True)
                if status is not None:
                    if status in ('O', 'o'):
                        return True
                    break
                self.read_some(0.05)
        return False

    def send_all(self, packages):
        for p in packages:
            if not self.send_package(p):
                return

    def on_command(self, text):
        self.log('IPP', text)
        name, _, rest = text.partition(';')
        params = {}
        for part in rest.split(';') if rest else []:
            if part[:1] == 'I' and part[1:].isdigit():
                params['I'] = part[1:]
            elif '=' in part:
                k, v = part.split('=', 1)
                params[k] = v
        handler = getattr(self, 'cmd_' + name, None)
        replies = handler(params, rest) if handler else ['ERROR;E1']
        self.mem.save()
        self.send_all(replies)

    # -------------------------------------------------------------------------- IPP command set
    def cmd_FILES_DIR(self, p, rest):
        out = ['PROJECT=%s' % path for path in sorted(self.mem.projects)]
        out += ['XMLFILE=%s' % path for path in sorted(self.mem.files) if path.startswith('.\\__MOS__\\EXPORTS\\')]
        out += ['AUTOTEST=%s' % g for g in sorted(self.mem.autotests)]
        if self.mem.opened in self.mem.projects:
            out.append('OPENED=%s' % self.mem.opened)
        return out + ['DONE']

    def cmd_DIR(self, p, rest):
        folder = norm(p.get('F', '.'))
        if folder not in self.mem.dirs:
            return ['ERROR;E9']
        prefix = folder + '\\'
        out = ['D=%s' % d[len(prefix):] for d in sorted(self.mem.dirs) if d.startswith(prefix) and '\\' not in d[len(prefix):]]
        out += ['F=%s' % f[len(prefix):] for f in sorted(self.mem.files) if f.startswith(prefix) and '\\' not in f[len(prefix):]]
        return out + ['DONE']

    def cmd_COM_BUF_SIZE(self, p, rest):
        return ['COM_BUF_SIZE;R=%d' % self.args.buffer]

    def cmd_DIR_DELETE_ALL(self, p, rest):
        folder = norm(p.get('F', ''))
        self.mem.delete_tree(folder)
        return ['DONE']

    def cmd_FILE_DELETE(self, p, rest):
        path = norm(p.get('F', ''))
        self.mem.files.pop(path, None)
        self.mem.delete_tree(path)
        self.mem.dirs.discard(path)
        self.mem.projects.pop(path, None)
        return ['DONE']

    def cmd_FILE_TO_XML(self, p, rest):
        project, folder = norm(p.get('P', '')), norm(p.get('F', ''))
        if project not in self.mem.projects:
            return ['ERROR;E9']
        self.mem.delete_tree(folder)
        self.mem.dirs.add(folder)
        self.mem.add_dirs_of(folder + '\\x')
        for rel, data in self.mem.projects[project].items():
            path = folder + '\\' + rel
            self.mem.files[path] = data
            self.mem.add_dirs_of(path)
        return ['PROGRESS=%d' % v for v in (0, 50, 100)] + ['DONE']

    def cmd_FILE_FROM_XML(self, p, rest):
        folder, name = norm(p.get('F', '')), p.get('P', 'Uploaded')
        files = self.mem.files_under(folder)
        if not files:
            return ['ERROR;E9']
        path = name if name.startswith('.') else '.\\__MOS__\\PROJECTS\\' + name
        path = norm(path)
        if not os.path.splitext(path)[1]:
            path += '.mtp'
        self.mem.projects[path] = files
        self.mem.opened = path
        return ['PROGRESS=%d' % v for v in (0, 50, 100)] + ['DONE']

    def cmd_AUTOTEST_IMP(self, p, rest):
        folder, group = norm(p.get('F', '')), p.get('P', 'Autotests')
        files = self.mem.files_under(folder)
        if not files:
            return ['ERROR;E9']
        self.mem.autotests[group] = files
        return ['PROGRESS=100', 'DONE']

    def cmd_FILE_OPEN(self, p, rest):
        if 'F1' in p:
            path = norm(p['F1'])
            if path not in self.mem.files:
                return ['ERROR;E9']
            mode = 'r'
        elif 'F2' in p:
            path = norm(p['F2'])
            mode = 'w'
        else:
            return ['ERROR;E1']
        fid = self.next_file_id
        self.next_file_id += 1
        self.open_files[fid] = {'path': path, 'mode': mode, 'pos': 0, 'text': '', 'hex': ''}
        return ['FILEID=%d' % fid]

    def _file(self, p):
        try:
            return self.open_files.get(int(p.get('I', '-1')))
        except ValueError:
            return None

    def cmd_FILE_SIZE(self, p, rest):
        f = self._file(p)
        if not f:
            return ['ERROR;E9']
        return ['SIZE=%d' % len(self.mem.files.get(f['path'], b''))]

    def cmd_FILE_READ(self, p, rest):
        f = self._file(p)
        if not f or f['mode'] != 'r':
            return ['ERROR;E9']
        n = int(p.get('N', '0'))
        data = self.mem.files[f['path']][f['pos']:f['pos'] + n]
        f['pos'] += len(data)
        return ['FILEDATA=3=' + data.hex().upper()]

    def cmd_FILE_WRITE(self, p, rest):
        f = self._file(p)
        if not f or f['mode'] != 'w':
            return ['ERROR;E9']
        if 'D1' in p:
            f['text'] += rest.split('D1=', 1)[1]
        elif 'D3' in p:
            f['hex'] += p['D3']
        return ['DONE']

    def cmd_FILE_CLOSE(self, p, rest):
        try:
            f = self.open_files.pop(int(p.get('I', '-1')), None)
        except ValueError:
            f = None
        if not f:
            return ['ERROR;E9']
        if f['mode'] == 'w':
            data = file_text_decode(f['text']) if f['text'] else bytes.fromhex(f['hex'])
            self.mem.files[f['path']] = data
            self.mem.add_dirs_of(f['path'])
        return ['DONE']

    def cmd_SET_TIME(self, p, rest):
        self.mem.clock = p.get('D')
        return ['DONE']

    def cmd_KEYADD(self, p, rest):
        key = p.get('K', '')
        if not key:
            return ['ERROR;E1']
        if key not in self.mem.keys:
            self.mem.keys.append(key)
        return ['DONE']

    def cmd_KEYDELETE(self, p, rest):
        i = int(p.get('I', '0'))
        if not 0 <= i < len(self.mem.keys):
            return ['ERROR;E9']
        del self.mem.keys[i]
        return ['DONE']


def main():
    ap = argparse.ArgumentParser(description='Instrument stand-in on a pseudo terminal')
    ap.add_argument('--port', help="the instrument's end of the pty pair")
    ap.add_argument('--write-eul', metavar='FILE', help='write a sample .EUL file of the older PC software and exit')
    ap.add_argument('--generation', choices=['old', 'new'], default='old')
    ap.add_argument('--state', help='file that keeps the memory between runs')
    ap.add_argument('--mi-name', help='model name (MWH line 03)')
    ap.add_argument('--profile', help='profile code (MWH line 14); an instrument variant of the schema with one region. Default . , '
                    'a code that DealerSpecificExtraPrivileges.isSupportedInstrument accepts')
    ap.add_argument('--serial')
    ap.add_argument('--structure-guid', default='9f0ed5c891a8fab41e094a374796')
    ap.add_argument('--db-id', type=int, default=1, help='new generation: instrument database index (MWH line 20)')
    ap.add_argument('--project-zip', help='new generation: a data file of the program (zip) whose entries make the open project')
    ap.add_argument('--buffer', type=int, default=512, help='new generation: COM_BUF_SIZE')
    ap.add_argument('--line-crc', action='store_true', help='old generation: end the record lines with ;! and their CRC')
    ap.add_argument('--bad-crc-once', action='store_true', help='spoil the CRC of the first reply frame, or with --line-crc of the first record (the PC must ask again)')
    ap.add_argument('-v', '--verbose', action='store_true')
    args = ap.parse_args()
    if args.write_eul:
        with open(args.write_eul, 'w', newline='') as f:
            f.write(SAMPLE_EUL)
        return
    if not args.port:
        ap.error('--port is required')
    if not args.mi_name:
        args.mi_name = 'MI 3102BT' if args.generation == 'old' else 'MI 3152'
    if not args.serial:
        args.serial = '26030001' if args.generation == 'old' else '26030002'
    if not args.profile:
        args.profile = '.'

    fd = os.open(args.port, os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    attrs = termios.tcgetattr(fd)
    attrs[3] &= ~termios.ECHO
    termios.tcsetattr(fd, termios.TCSANOW, attrs)
    print('instrument stand-in (%s generation, %s) on %s' % (args.generation, args.mi_name, args.port), flush=True)
    try:
        Instrument(fd, args).run()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
