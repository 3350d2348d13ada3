"""Stand-in for the two SMS gateways (the URL gateway and the corporate API), on 127.0.0.1.
Usage: python3 stubs/sms_gateway.py PORT OUTBOX. Each delivered message is one line of OUTBOX."""
import sys, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

sessions = set()


def corp(command, data, ok):
    return '<corpsms><command>%s</command><data>%s</data><response>%s</response></corpsms>' % (
        command, data, 'OK' if ok else 'Error')


class Gateway(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        missing = lambda *names: [n for n in names if not q.get(n)]
        if url.path == '/sendsms_url.html':
            empty = missing('Username', 'Password', 'From', 'To', 'Message')
            if empty:
                return self.reply(400, 'Empty field: ' + empty[0])
            self.deliver(q['From'], q['To'], q['Message'])
            return self.reply(200, 'Message Sent Successfully!')
        if url.path == '/corporate_sms2/api/auth.jsp':
            if missing('msisdn', 'password'):
                return self.reply(200, corp('Auth_request', 'Invalid msisdn or password', False))
            session = uuid.uuid4().hex
            sessions.add(session)
            return self.reply(200, corp('Auth_request', session, True))
        if url.path == '/corporate_sms2/api/sendsms.jsp':
            if q.get('session_id') not in sessions:
                return self.reply(200, corp('Send_request', 'Invalid session', False))
            if missing('text', 'to'):
                return self.reply(200, corp('Send_request', 'Empty text or recipient', False))
            self.deliver(q.get('mask', ''), q['to'], q['text'])
            return self.reply(200, corp('Send_request', uuid.uuid4().hex, True))
        self.reply(404, 'Not found')

    def deliver(self, sender, to, text):
        with open(sys.argv[2], 'a', encoding='utf-8') as outbox:
            outbox.write('%s\t%s\t%s\n' % (sender, to, text))

    def reply(self, status, body):
        self.send_response(status)
        self.end_headers()
        self.wfile.write(body.encode('utf-8'))


ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Gateway).serve_forever()
