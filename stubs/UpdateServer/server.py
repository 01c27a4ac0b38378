#!/usr/bin/env python3
# A stand-in for the update web server: on 127.0.0.1 it serves the repository that the program's
# HtmlUpdater reads (settings.xml with LatestPath, <category>/.../update.info describing a package,
# the package zip and its release notes zip). It offers one firmware package per instrument item
# code given, holding data/automatic/FlashMe.exe (the flasher stand-in) and a firmware image, and
# one software package.
#
#   server.py [--port 8765] [--item-code CODE ...] [--firmware-version 9.9.9] [--flashme PATH]
#
# The program reads the repository address from the setting BaseHttpUpdateRepositoryPath
# (http://127.0.0.1:<port>/).

import argparse
import base64
import hashlib
import http.server
import io
import os
import zipfile

HERE = os.path.dirname(os.path.abspath(__file__))


def zip_bytes(entries):
    buf = io.BytesIO()
    with zipfile.ZipFile(buf, 'w', zipfile.ZIP_DEFLATED) as z:
        for name, data in entries.items():
            z.writestr(name, data)
    return buf.getvalue()


def info_xml(file_name, notes_name, data, notes, category, firmware_version='', software_version='', compatible_version=''):
    md5 = lambda b: base64.b64encode(hashlib.md5(b).digest()).decode()
    return ('<?xml version="1.0" encoding="utf-8"?>\n<Update>\n'
            '  <FileName>%s</FileName>\n  <ReleaseNotesFileName>%s</ReleaseNotesFileName>\n'
            '  <Description>%s package</Description>\n  <ChangeLog>Stand-in package</ChangeLog>\n'
            '  <Dependency></Dependency>\n  <FirmwareVersion>%s</FirmwareVersion>\n'
            '  <SoftwareVersion>%s</SoftwareVersion>\n  <CompatibleVersion>%s</CompatibleVersion>\n'
            '  <Importance>Normal</Importance>\n  <Category>%s</Category>\n'
            '  <Hash>%s</Hash>\n  <ReleaseNotesHash>%s</ReleaseNotesHash>\n</Update>\n'
            % (file_name, notes_name, category, firmware_version, software_version, compatible_version, category, md5(data), md5(notes))).encode()


def build_repository(args):
    files = {}
    base = 'http://127.0.0.1:%d/' % args.port
    files['settings.xml'] = ('<?xml version="1.0" encoding="utf-8"?>\n<Settings><LatestPath>%s</LatestPath></Settings>\n' % base).encode()

    flashme = open(args.flashme, 'rb').read() if args.flashme and os.path.exists(args.flashme) else None
    notes = zip_bytes({'ReleaseNotes.txt': b'Stand-in release notes.\n'})
    for code in args.item_code:
        entries = {'data/automatic/firmware_%s.bin' % code: ('firmware %s %s\n' % (code, args.firmware_version)).encode()}
        if flashme:
            entries['data/automatic/FlashMe.exe'] = flashme
        package = zip_bytes(entries)
        folder = 'firmware/%s/' % code
        name = 'firmware_%s_%s.zip' % (code, args.firmware_version)
        files[folder + name] = package
        files[folder + 'notes.zip'] = notes
        files[folder + 'update.info'] = info_xml(name, 'notes.zip', package, notes, 'Firmware', firmware_version=args.firmware_version,
                                              software_version='1.0.0.0', compatible_version='1.0.0.0')

    software = zip_bytes({'ReadMe.txt': b'Stand-in software package.\n'})
    files['software/Manager_%s.zip' % args.software_version] = software
    files['software/notes.zip'] = notes
    files['software/update.info'] = info_xml('Manager_%s.zip' % args.software_version, 'notes.zip', software, notes,
                                             'Software', software_version=args.software_version)
    return files


class Handler(http.server.BaseHTTPRequestHandler):
    files = {}

    def _find(self):
        path = self.path.split('?')[0].lstrip('/')
        return self.files.get(path)

    def do_HEAD(self):
        data = self._find()
        if data is None:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()

    def do_GET(self):
        data = self._find()
        if data is None:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header('Content-Type', 'application/xml' if self.path.endswith(('.xml', '.info')) else 'application/octet-stream')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    ap = argparse.ArgumentParser(description='Update server stand-in')
    ap.add_argument('--port', type=int, default=8765)
    ap.add_argument('--item-code', action='append', help='instrument item code (KopaItemCode) to offer firmware for')
    ap.add_argument('--firmware-version', default='9.9.9')
    ap.add_argument('--software-version', default='99.0.0.0')
    ap.add_argument('--flashme', default=os.path.join(HERE, '..', 'FlashMe', 'bin', 'Debug', 'FlashMe.exe'))
    args = ap.parse_args()
    if not args.item_code:
        args.item_code = ['MI3152']
    Handler.files = build_repository(args)
    server = http.server.ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    print('update server stand-in on http://127.0.0.1:%d/ (%s)' % (args.port, ', '.join(sorted(Handler.files))), flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
