#!/usr/bin/env python3
"""SQL Server stand-in for NTBS. SQL Server can't be had here, so this small server speaks TDS 7.4 on this
machine as System.Data.SqlClient expects it (PRELOGIN without encryption, LOGIN7, SQL batches, RPC
sp_executesql with nvarchar, int and float parameters) and hands every statement on to SQLite, translating
only the T-SQL that NTBS's own SQL and schema use. Result columns are typed from their values.
Usage: sqlserver.py DATABASE-FILE SCHEMA-SCRIPT [HOST [PORT]]; the database is made from the schema when
the file is new."""
import re, socket, sqlite3, struct, sys, threading

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
DONE, DONEPROC, DONEINPROC = 0xFD, 0xFE, 0xFF
DONE_MORE, DONE_ERROR, DONE_COUNT = 0x01, 0x02, 0x10
SELECT, INSERT = 0xC1, 0xC3


def translate(sql):
    sql = re.sub(r"(?im)^\s*GO\s*$", ";", sql)
    sql = re.sub(r"(?i)\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", sql)
    return re.sub(r"(?i)\bgetdate\s*\(\s*\)", "(datetime('now','localtime'))", sql)


def receive(sock):
    """One client message as (packet type, payload), its packets joined; None when the client has gone."""
    payload = b""
    while True:
        head = read(sock, 8)
        if head is None:
            return None
        payload += read(sock, struct.unpack(">H", head[2:4])[0] - 8) or b""
        if head[1] & 1:
            return head[0], payload


def read(sock, n):
    data = b""
    while len(data) < n:
        part = sock.recv(n - len(data))
        if not part:
            return None
        data += part
    return data


def send(sock, payload):
    size = 4096 - 8
    parts = [payload[i:i + size] for i in range(0, len(payload), size)] or [b""]
    for n, part in enumerate(parts):
        last = 1 if n == len(parts) - 1 else 0
        sock.sendall(struct.pack(">BBHHBB", 4, last, len(part) + 8, 0, (n + 1) % 256, 0) + part)


def b_varchar(s):
    return struct.pack("<B", len(s)) + s.encode("utf-16-le")


def us_varchar(s):
    return struct.pack("<H", len(s)) + s.encode("utf-16-le")


def done(token, status, command=0, count=0):
    return struct.pack("<BHHQ", token, status, command, count)


def prelogin():
    options = [(0, bytes([15, 0, 0x07, 0xD0, 0, 0])), (1, b"\x02"), (2, b"\x00"), (3, bytes(4)), (4, b"\x00")]
    head, body = b"", b""
    for option, value in options:
        head += struct.pack(">BHH", option, 5 * len(options) + 1 + len(body), len(value))
        body += value
    return head + b"\xff" + body


def login_ack():
    ack = b"\x01" + bytes([0x74, 0, 0, 4]) + b_varchar("NTBS SQL stand-in") + bytes([15, 0, 0x07, 0xD0])
    collation = b"\x07\x05" + COLLATION + b"\x00"  # ENVCHANGE: the server's collation, which string parameters carry
    return b"\xe3" + struct.pack("<H", len(collation)) + collation + b"\xad" + struct.pack("<H", len(ack)) + ack + done(DONE, 0)


def error(message):
    body = struct.pack("<iBB", 50000, 1, 16) + us_varchar(message) + b_varchar("NTBS") + b_varchar("") + struct.pack("<i", 1)
    return b"\xaa" + struct.pack("<H", len(body)) + body


def column_type(values):
    """TYPE_INFO of a result column and the encoder of its values, from the values it holds."""
    values = [v for v in values if v is not None]
    if values and all(isinstance(v, int) for v in values):
        return b"\x26\x04", lambda v: b"\x00" if v is None else b"\x04" + struct.pack("<i", v)
    if values and all(isinstance(v, (int, float)) for v in values):
        return b"\x6d\x08", lambda v: b"\x00" if v is None else b"\x08" + struct.pack("<d", v)

    def text(v):
        if v is None:
            return b"\xff\xff"
        data = str(v).encode("utf-16-le")
        return struct.pack("<H", len(data)) + data
    return b"\xe7\x40\x1f" + COLLATION, text


def execute(db, sql, args):
    """The tokens that answer one statement, and the status, command and row count of its DONE."""
    try:
        cursor = db.execute(translate(sql), args)
    except sqlite3.Error as e:
        return error(str(e)), DONE_ERROR, 0, 0
    if not cursor.description:
        return b"", DONE_COUNT, INSERT, max(cursor.rowcount, 0)
    rows = cursor.fetchall()
    types = [column_type([row[i] for row in rows]) for i in range(len(cursor.description))]
    tokens = b"\x81" + struct.pack("<H", len(types))
    for (info, _), column in zip(types, cursor.description):
        tokens += struct.pack("<IH", 0, 1) + info + b_varchar(column[0])
    for row in rows:
        tokens += b"\xd1" + b"".join(encode(v) for (_, encode), v in zip(types, row))
    return tokens, DONE_COUNT, SELECT, len(rows)


def rpc_parameters(p, pos):
    """The name and value of each parameter of an RPC request, from pos on."""
    params = []
    while pos < len(p):
        name = p[pos + 1:pos + 1 + 2 * p[pos]].decode("utf-16-le")
        pos += 1 + 2 * p[pos] + 1
        kind = p[pos]
        if kind in (0x26, 0x6D):  # INTN, FLTN: max length, then length and value
            size = p[pos + 2]
            raw = p[pos + 3:pos + 3 + size]
            pos += 3 + size
            form = {0x26: {1: "<B", 2: "<h", 4: "<i", 8: "<q"}, 0x6D: {4: "<f", 8: "<d"}}[kind].get(size)
            value = struct.unpack(form, raw)[0] if size else None
        elif kind == 0xE7:  # NVARCHAR: max length, collation, then length and UCS-2 text
            size = struct.unpack_from("<H", p, pos + 8)[0]
            value = None if size == 0xFFFF else p[pos + 10:pos + 10 + size].decode("utf-16-le")
            pos += 10 + (0 if size == 0xFFFF else size)
        else:
            raise ValueError("parameter type 0x%02x is not served" % kind)
        params.append((name, value))
    return params


def serve(sock, path):
    db = sqlite3.connect(path, isolation_level=None, timeout=10)
    with sock:
        while True:
            message = receive(sock)
            if message is None:
                return
            kind, p = message
            if kind == 0x12:
                send(sock, prelogin())
            elif kind == 0x10:
                send(sock, login_ack())
            elif kind == 0x01:
                tokens, status, command, count = execute(db, p[struct.unpack_from("<I", p)[0]:].decode("utf-16-le"), {})
                send(sock, tokens + done(DONE, status, command, count))
            elif kind == 0x03:
                pos = struct.unpack_from("<I", p)[0]
                if p[pos:pos + 2] == b"\xff\xff":
                    procedure, pos = struct.unpack_from("<H", p, pos + 2)[0], pos + 4
                else:
                    procedure = p[pos + 2:pos + 2 + 2 * p[pos]].decode("utf-16-le")
                    pos += 2 + 2 * p[pos]
                params = rpc_parameters(p, pos + 2)
                if procedure in (10, "sp_executesql"):
                    args = {name.lstrip("@"): value for name, value in params[2:]}
                    tokens, status, command, count = execute(db, params[0][1], args)
                else:
                    tokens, status, command, count = error("Could not find stored procedure '%s'." % procedure), DONE_ERROR, 0, 0
                send(sock, tokens + done(DONEINPROC, status | DONE_MORE, command, count)
                     + b"\x79" + struct.pack("<i", 0) + done(DONEPROC, status & DONE_ERROR))


def main():
    path, schema = sys.argv[1], sys.argv[2]
    host = sys.argv[3] if len(sys.argv) > 3 else "127.0.0.1"
    port = int(sys.argv[4]) if len(sys.argv) > 4 else 1433
    db = sqlite3.connect(path)
    if not db.execute("SELECT 1 FROM sqlite_master").fetchone():
        with open(schema) as f:
            db.executescript(translate(f.read()))
    db.close()
    server = socket.create_server((host, port))
    while True:
        sock, _ = server.accept()
        threading.Thread(target=serve, args=(sock, path), daemon=True).start()


if __name__ == "__main__":
    main()
