#!/usr/bin/env python3
"""Stand-in for the converter web site (www.onlinevideoconverter.com), which cannot be reached here.

Serves on 127.0.0.1 at the port given on the command line the pages that the program drives:
/youtube-converter (the form), /success (title, QR picture, download link) and /mp3, a silent
MPEG-1 Layer III stream at the chosen bitrate, as long as the cut range (3 seconds without one).
The QR picture is a pattern drawn from the download link's query, not a code that a reader can scan.
Usage: python3 converter_site.py PORT
"""
import hashlib
import html
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlencode, urlparse

FORM = """<!DOCTYPE html><html><head><meta charset="utf-8"><title>YouTube converter</title>
<style>li { margin: 4px } a { cursor: pointer }</style></head><body>
<form method="post" action="/success">
<input id="texturl" name="url" size="60">
<input type="hidden" id="format" name="format"><input type="hidden" id="bitrate" name="bitrate" value="128">
<div id="select_main">Format<div><ul><li><a onclick="format.value='mp4'">MP4</a></li>
<li><a onclick="format.value='mp3'">MP3</a></li></ul></div></div>
<a id="advanced-options-link" onclick="advancedoptions.style.display='block'">Advanced options</a>
<div id="audioBitrate">Audio bitrate<div><ul>
<li><a onclick="bitrate.value=320">320 kbps</a></li><li><a onclick="bitrate.value=256">256 kbps</a></li>
<li><a onclick="bitrate.value=192">192 kbps</a></li><li><a onclick="bitrate.value=128">128 kbps</a></li></ul></div></div>
<div id="advancedoptions" style="display:none"><ul><li>Audio channels: mono</li><li>Sample rate: 48000 Hz</li><li>
<div><div>Start</div><div><div><label><input type="checkbox" name="cut_from"><b>Cut from</b></label>
<input class="time-from" name="time_from"></div></div></div>
<div><div>End</div><div><div><label><input type="checkbox" name="cut_to"><b>Cut to</b></label>
<input class="time-to" name="time_to"></div></div></div></li></ul></div>
<button type="submit" class="start-button">Start</button>
</form></body></html>"""

SUCCESS = """<!DOCTYPE html><html><head><meta charset="utf-8"><title>Success</title>
</head><body>
<div id="stepProcessEnd"><div><div><div><div><div><div><div>
<div><div>Title</div><div><p><b><a title="{title}">{title}</a></b></p></div></div>
<div>Your file is ready</div>
<div><div><a href="{link}"><img src="/qr?{query}" width="150" height="150"></a></div></div>
</div></div></div></div></div></div></div>
<a id="downloadq" href="{link}">Download</a></div></body></html>"""

BITRATE_INDEX = {128: 9, 192: 11, 256: 13, 320: 14}  # MPEG-1 Layer III bitrate indexes


def seconds(text):
    """'hh:mm:ss' to seconds"""
    h, m, s = (int(part or 0) for part in text.split(":"))
    return h * 3600 + m * 60 + s


def mp3(bitrate, duration):
    """Silent mono 48 kHz MPEG-1 Layer III frames: 1152 samples (24 ms) each, no padding needed."""
    header = bytes([0xFF, 0xFB, BITRATE_INDEX[bitrate] << 4 | 1 << 2, 0xC0])
    frame = header + bytes(144 * bitrate // 48 - len(header))
    return frame * round(duration * 1000 / 24)


def qr_svg(link):
    """A 21x21 pattern of black modules from the link's digest."""
    bits = int(hashlib.sha256(link.encode()).hexdigest() * 2, 16)
    cells = "".join('<rect x="%d" y="%d" width="1" height="1"/>' % (i % 21, i // 21)
                    for i in range(21 * 21) if bits >> i & 1)
    return ('<svg xmlns="http://www.w3.org/2000/svg" viewBox="-2 -2 25 25" shape-rendering="crispEdges">'
            '<rect x="-2" y="-2" width="25" height="25" fill="white"/>%s</svg>' % cells)


class Handler(BaseHTTPRequestHandler):
    def send(self, body, kind):
        if isinstance(body, str):
            body = body.encode()
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urlparse(self.path)
        query = parse_qs(url.query)
        if url.path == "/youtube-converter":
            self.send(FORM, "text/html; charset=utf-8")
        elif url.path == "/qr":
            self.send(qr_svg(url.query), "image/svg+xml")
        elif url.path == "/mp3":
            start = seconds(query.get("from", ["0:0:0"])[0])
            end = seconds(query["to"][0]) if "to" in query else start + 3
            self.send(mp3(int(query["bitrate"][0]), end - start), "audio/mpeg")
        else:
            self.send_error(404)

    def do_POST(self):
        if self.path != "/success":
            return self.send_error(404)
        form = parse_qs(self.rfile.read(int(self.headers["Content-Length"])).decode())
        link = urlparse(form["url"][0])
        video = parse_qs(link.query).get("v", [link.path.strip("/")])[0]
        query = {"v": video, "bitrate": form["bitrate"][0]}
        title = "YouTube %s - %s kbps" % (video, query["bitrate"])
        if "cut_from" in form:
            query["from"] = form["time_from"][0]
        if "cut_to" in form:
            query["to"] = form["time_to"][0]
        if len(query) > 2:
            title += " (%s - %s)" % (query.get("from", "00:00:00"), query.get("to", "end"))
        query = urlencode(query)
        link = "http://%s/mp3?%s" % (self.headers["Host"], query)
        self.send(SUCCESS.format(title=html.escape(title), link=html.escape(link), query=html.escape(query)),
                  "text/html; charset=utf-8")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
