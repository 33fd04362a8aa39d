#!/usr/bin/env bash
# Serves src/ as the application /quareRel at http://127.0.0.1:PORT/quareRel/: fastcgi-mono-server4
# (MONO_IOMAP=all, for the code's backslash paths) behind nginx, both on loopback.
# usage: serve.sh PORT FASTCGI_PORT [COMMAND...]: with a command, runs it against the site and stops the
# site when it ends, with its exit code; without one, serves until interrupted.
set -u
port=$1 fcgi=$2
shift 2
root=$(cd "$(dirname "$0")" && pwd)
run=$(mktemp -d)
sed -e "s|@PORT@|$port|g" -e "s|@FCGI@|$fcgi|g" -e "s|@ROOT@|$root|g" -e "s|@RUN@|$run|g" "$root/nginx.conf" > "$run/nginx.conf"
MONO_IOMAP=all fastcgi-mono-server4 /applications=/quareRel:"$root/src" /socket=tcp:127.0.0.1:$fcgi > "$run/mono.log" 2>&1 &
mono=$!
nginx -c "$run/nginx.conf" -p "$run" &
web=$!
trap 'kill $web $mono 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 130' INT TERM
url=http://127.0.0.1:$port/quareRel/index.aspx
for i in $(seq 120); do
	[ "$(curl -s -o /dev/null -w '%{http_code}' "$url")" = 200 ] && break
	sleep 1
done
echo "QuareRel: $url"
if [ $# -gt 0 ]; then
	QUAREREL_URL=http://127.0.0.1:$port/quareRel/ "$@"
	status=$?
	[ $status -eq 0 ] || { echo "--- fastcgi-mono-server4 log"; tail -n 40 "$run/mono.log"; }
	exit $status
fi
wait $mono
