#!/usr/bin/env python3
"""Stand-in for the update server that the update checker of part 004 asks (UpdateChecker.cs).

It answers the requests the program makes to its update host, proxy style (the program reaches it
through http_proxy=http://127.0.0.1:PORT), from a folder of package files:

  .../repository.xml                  one <update version="V"/> per file V.package in the folder,
                                      in version order; a file named V.stop.package gives the
                                      update a stop attribute
  .../GetUpdateLocation.aspx?version=V  the URL of V's package
  .../packages/FILE                   the package's bytes

Usage: server.py FOLDER [PORT]   (PORT defaults to 8080)
"""
import http.server
import os
import sys
import urllib.parse
from xml.sax.saxutils import quoteattr

FOLDER = sys.argv[1]
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 8080


def packages():
    """(version, stop, file name) for each package file, in version order"""
    found = []
    for name in os.listdir(FOLDER):
        if name.endswith('.package'):
            version = name[:-len('.package')]
            stop = version.endswith('.stop')
            if stop:
                version = version[:-len('.stop')]
            key = [int(p) if p.isdigit() else p for p in version.split('.')]
            found.append((key, version, stop, name))
    return [(version, stop, name) for key, version, stop, name in sorted(found)]


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        query = urllib.parse.parse_qs(url.query)
        if url.path.endswith('/repository.xml'):
            body = '<repository>%s</repository>' % ''.join(
                '<update version=%s%s/>' % (quoteattr(v), ' stop="true"' if stop else '')
                for v, stop, name in packages())
            self.reply(body.encode(), 'text/xml')
        elif url.path.endswith('/GetUpdateLocation.aspx'):
            version = query.get('version', [''])[0]
            names = [name for v, stop, name in packages() if v == version]
            location = ''
            if names:
                base = '%s://%s' % (url.scheme or 'http', url.netloc or self.headers.get('Host', ''))
                location = base + url.path.rsplit('/', 1)[0] + '/packages/' + urllib.parse.quote(names[0])
            self.reply(location.encode(), 'text/plain')
        elif '/packages/' in url.path:
            name = os.path.basename(urllib.parse.unquote(url.path))
            path = os.path.join(FOLDER, name)
            if name.endswith('.package') and os.path.isfile(path):
                with open(path, 'rb') as f:
                    self.reply(f.read(), 'application/octet-stream')
            else:
                self.send_error(404)
        else:
            self.send_error(404)

    def reply(self, body, content_type):
        self.send_response(200)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    http.server.ThreadingHTTPServer(('127.0.0.1', PORT), Handler).serve_forever()
