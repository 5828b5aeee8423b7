#!/bin/bash
# Builds NTBS and serves src/ as http://localhost/NTBS/: Debian's nginx on port 80 hands every request to
# fastcgi-mono-server4, and the pages' database is the SQL Server stand-in in stubs/.
# "./start.sh stop" stops them all; "./start.sh test" starts them, runs the tests and stops them again.
cd "$(dirname "$0")"
run=$PWD/.run
stop() {
	for p in nginx fastcgi db; do
		[ -f "$run/$p.pid" ] && kill "$(cat "$run/$p.pid")" 2>/dev/null
		rm -f "$run/$p.pid"
	done
}
case "$1" in
stop) stop; exit 0 ;;
test) "$0" || exit 1
	dotnet test tests; rc=$?
	stop; exit $rc ;;
esac
stop
mkdir -p "$run"
dotnet build src || exit 1
[ -f stubs/sqlserver.py ] && { python3 stubs/sqlserver.py "$run/ntbs.db" src/NTBS.sql 127.0.0.1 1433 >"$run/db.log" 2>&1 & echo $! >"$run/db.pid"; }
fastcgi-mono-server4 /applications=/NTBS:"$PWD/src" /socket=tcp:127.0.0.1:9000 >"$run/fastcgi.log" 2>&1 &
echo $! >"$run/fastcgi.pid"
nginx -p "$run/" -c "$PWD/nginx.conf" || { stop; exit 1; }
for i in $(seq 60); do
	curl -sf -o /dev/null http://localhost/NTBS/CurrencyConverter.asmx && break
	sleep 1
done
echo "NTBS is at http://localhost/NTBS/Login.aspx"
