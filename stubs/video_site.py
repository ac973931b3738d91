#!/usr/bin/env python3
"""Stand-in for the video site and for the parser's update server.

Not the real site: a small server for this machine, reached through http_proxy, so the program's
own addresses stay as they are. Every answer is computed from the folders it is given:
- GET .../watch?v=ID: the watch page of ID, with a <meta name="title"> (the text of ID.title in the
  video folder, else ID) and a url_encoded_fmt_stream_map with one entry per video file ID.<ext>,
  whose quality goes with its format as on the site (flv and 3gp small, mp4 and webm medium).
  An ID with no file gets a page with no links.
- GET .../videoplayback?file=NAME: the bytes of that file, with its Content-Type and Content-Length
  (with --rate, at most that many bytes a second); with a header `Range: bytes=N-` inside the
  file, the bytes from N on, as 206 Partial Content.
- GET .../info.php: the version in the update folder's file `version`, and on the next line the
  address at which .../ParseVideoUrl.dll serves the update folder's ParseVideoUrl.dll.
"""
import argparse
import os
import re
import time
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

TYPES = {".flv": "video/x-flv", ".mp4": "video/mp4", ".webm": "video/webm", ".3gp": "video/3gpp"}
ITAGS = {".flv": 5, ".mp4": 18, ".webm": 43, ".3gp": 17}
QUALITIES = {".flv": "small", ".mp4": "medium", ".webm": "medium", ".3gp": "small"}


class Handler(BaseHTTPRequestHandler):
    def send(self, status, content_type, body, *headers):
        self.send_response(status)
        for header in headers:
            self.send_header(*header)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        return body

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        query = urllib.parse.parse_qs(url.query)
        name = url.path.rsplit("/", 1)[-1]
        if name == "watch":
            self.wfile.write(self.send(200, "text/html; charset=utf-8", self.watch_page(query.get("v", [""])[0])))
        elif name == "videoplayback":
            self.video(os.path.basename(query.get("file", [""])[0]))
        elif name in ("info.php", "ParseVideoUrl.dll") and self.server.updates:
            self.update(name, url)
        else:
            self.send_error(404)

    def watch_page(self, video_id):
        folder = self.server.videos
        files = sorted(f for f in os.listdir(folder)
                       if os.path.splitext(f)[0] == video_id and os.path.splitext(f)[1] in TYPES)
        title = video_id
        if os.path.exists(os.path.join(folder, video_id + ".title")):
            with open(os.path.join(folder, video_id + ".title"), encoding="utf-8") as f:
                title = f.read().strip()
        host = urllib.parse.urlsplit(self.path).netloc or self.headers.get("Host", "")
        entries = []
        for f in files:
            ext = os.path.splitext(f)[1]
            link = "http://%s/videoplayback?file=%s" % (host, urllib.parse.quote(f))
            entries.append(urllib.parse.urlencode(
                {"itag": ITAGS[ext], "url": link, "type": TYPES[ext], "quality": QUALITIES[ext]}).replace("&", "\\u0026"))
        escaped = title.replace("&", "&amp;").replace('"', "&quot;").replace("<", "&lt;")
        page = ('<html><head><meta name="title" content="%s"></head><body><script>'
                'var config = {"args": {"url_encoded_fmt_stream_map": "%s"}};</script></body></html>'
                % (escaped, ",".join(entries)))
        return page.encode("utf-8")

    def video(self, file_name):
        path = os.path.join(self.server.videos, file_name)
        ext = os.path.splitext(file_name)[1]
        if ext not in TYPES or not os.path.isfile(path):
            return self.send_error(404)
        with open(path, "rb") as f:
            data = f.read()
        start = re.fullmatch(r"bytes=(\d+)-", self.headers.get("Range", ""))
        if start and int(start.group(1)) < len(data):
            size, data = len(data), data[int(start.group(1)):]
            self.send(206, TYPES[ext], data, ("Content-Range", "bytes %s-%d/%d" % (start.group(1), size - 1, size)))
        else:
            self.send(200, TYPES[ext], data)
        chunk = self.server.rate or len(data) or 1
        for i in range(0, len(data), chunk):
            self.wfile.write(data[i:i + chunk])
            if self.server.rate:
                time.sleep(1)

    def update(self, name, url):
        folder = self.server.updates
        if not all(os.path.isfile(os.path.join(folder, f)) for f in ("version", "ParseVideoUrl.dll")):
            return self.send_error(404)
        if name == "info.php":
            with open(os.path.join(folder, "version"), encoding="utf-8") as f:
                version = f.read().strip()
            host = url.netloc or self.headers.get("Host", "")
            link = "http://%s%s" % (host, url.path.rsplit("/", 1)[0] + "/ParseVideoUrl.dll")
            self.wfile.write(self.send(200, "text/html", ("%s\n%s\n" % (version, link)).encode("utf-8")))
        else:
            with open(os.path.join(folder, name), "rb") as f:
                self.wfile.write(self.send(200, "application/octet-stream", f.read()))


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8765)
    parser.add_argument("--videos", required=True, help="folder of the video files")
    parser.add_argument("--updates", help="folder of the update: ParseVideoUrl.dll and its version")
    parser.add_argument("--rate", type=int, default=0, help="bytes a second for video files; 0: no limit")
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.videos, server.updates, server.rate = args.videos, args.updates, args.rate
    server.serve_forever()


if __name__ == "__main__":
    main()
