#!/usr/bin/env python3
"""Stand-in for the outside servers the program talks to over HTTP, which can't be had here:
the error/log report server of Dravaza.CAT (http://cat-reports.example/api/2: event/register/,
artifact/upload/), the statistics server of Dravaza.Hole (http://stats.example/data/create/) and
the CDN information page of SelreVik.ModStation.Web (http://iam.gcdn.co/info).
The code names those hosts in constants; run it with http_proxy=http://127.0.0.1:PORT and its
requests come here. Each request is checked as the code builds it, answered, and recorded as one
JSON line on stdout; uploaded files are kept in FOLDER; what doesn't fit is refused (4xx).
Start: python3 stubs/reports/server.py [PORT] [FOLDER]   (PORT 0 picks a free port; default 8642)
"""
import hashlib, json, os, re, sys, tempfile, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote_plus, urlsplit

REQUIRED = ("app_id", "app_version", "hw_id", "instance_id", "event_type", "event_hash", "event_time")
FLAGS = "PC configuration flags"
sessions = {}  # session_id -> hw_id of its registration
folder = sys.argv[2] if len(sys.argv) > 2 else os.path.join(tempfile.gettempdir(), "reports-stand-in")


class Refused(Exception):
    def __init__(self, code, reason):
        super().__init__(reason)
        self.code = code


def adler32(text):  # Dravaza.Factory.Adler32: over UTF-16 code units
    a, b = 1, 0
    units = text.encode("utf-16-le")
    for i in range(0, len(units), 2):
        a = (a + int.from_bytes(units[i:i + 2], "little")) % 65521
        b = (b + a) % 65521
    return (b << 16) | a


def register(body, headers):
    if not headers.get("Content-Type", "").startswith("application/json"):
        raise Refused(415, "registration is not JSON")
    event = json.loads(body.decode("utf-8"))
    missing = [key for key in REQUIRED if key not in event]
    if missing or event["event_type"] not in ("Log", "Error") or not str(event["event_time"]).isdigit():
        raise Refused(400, "bad event: missing %s, event_type %r" % (missing, event.get("event_type")))
    session = uuid.uuid4().hex
    sessions[session] = event["hw_id"]
    return {"kind": "registration", "session_id": session, "event": event}, {"session_id": session}


def upload(body, headers):
    boundary = re.search(r'boundary="?([^";]+)', headers.get("Content-Type", ""))
    if not boundary:
        raise Refused(415, "upload is not multipart")
    fields = {}
    for part in body.split(b"--" + boundary.group(1).encode())[1:-1]:
        head, _, data = part[2:-2].partition(b"\r\n\r\n")
        name = re.search(rb'name="?([^";\r\n]+)', head)
        filename = re.search(rb'filename="?([^";\r\n]+)', head)
        if name:
            fields[name.group(1).decode()] = (data, filename and os.path.basename(filename.group(1).decode()))
    try:
        session, hw_id, file_hash = (fields[key][0].decode() for key in ("session_id", "hw_id", "file_hash"))
        data, filename = fields["artifacts_file"]
    except KeyError as missing:
        raise Refused(400, "upload lacks %s" % missing)
    if sessions.get(session) != hw_id:
        raise Refused(403, "unknown session %s for hw_id %s" % (session, hw_id))
    if hashlib.sha1(data).hexdigest() != file_hash:
        raise Refused(400, "file_hash %s is not the SHA-1 of the file" % file_hash)
    os.makedirs(folder, exist_ok=True)
    path = os.path.join(folder, session + "_" + (filename or "artifacts"))
    with open(path, "wb") as file:
        file.write(data)
    return {"kind": "upload", "session_id": session, "hw_id": hw_id, "file_hash": file_hash,
            "file": os.path.abspath(path), "size": len(data)}, {"result": "ok"}


def statistics(body, headers):
    if headers.get("Content-Type") != "application/x-www-form-urlencoded":
        raise Refused(415, "statistics are not a form")
    pairs = [tuple(unquote_plus(part) for part in pair.partition("=")[::2]) for pair in body.decode("utf-8").split("&")]
    if not pairs or pairs[-1][0] != FLAGS or not pairs[-1][1].isdigit():
        raise Refused(400, "no '%s' at the end" % FLAGS)
    if int(pairs[-1][1]) != adler32("@".join(key + ":" + value for key, value in pairs[:-1])):
        raise Refused(400, "'%s' is not the checksum of the pairs" % FLAGS)
    if dict(pairs).get("action") != "mods.install":
        raise Refused(400, "unknown action")
    return {"kind": "statistics", "pairs": dict(pairs)}, {"result": "ok"}


def information(handler):
    lines = ["ip: %s" % handler.client_address[0], "host: %s" % handler.headers.get("Host")]
    return {"kind": "information", "lines": lines}, "\n".join(lines) + "\n"


ROUTES = {("POST", "cat-reports.example", "/api/2/event/register/"): register,
          ("POST", "cat-reports.example", "/api/2/artifact/upload/"): upload,
          ("POST", "stats.example", "/data/create/"): statistics}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self, method):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "").split(":")[0]).lower()
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length)
        try:
            if (method, host, url.path) == ("GET", "iam.gcdn.co", "/info"):
                record, reply = information(self)
            elif (method, host, url.path) in ROUTES:
                record, reply = ROUTES[method, host, url.path](body, self.headers)
            else:
                raise Refused(404, "no %s http://%s%s here" % (method, host, url.path))
            code = 200
        except (Refused, ValueError) as error:
            code = getattr(error, "code", 400)
            record, reply = {"kind": "refused", "code": code, "reason": str(error)}, str(error)
        print(json.dumps(record), flush=True)
        data = (reply if isinstance(reply, str) else json.dumps(reply)).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/plain" if isinstance(reply, str) else "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        self.answer("GET")

    def do_POST(self):
        self.answer("POST")

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8642), Handler)
    print("Listening on 127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()
