#!/bin/bash
# Builds the application and serves it through fastcgi-mono-server4 behind nginx, both on 127.0.0.1,
# until stopped. PORT (default 8380) is nginx's port; the FastCGI server takes the next one.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8380}
fastcgi_port=$((PORT + 1))
dotnet build src/MvcApplication1 -nologo -v q
run=$(mktemp -d)
sed -e "s/@PORT@/$PORT/; s/@FASTCGI_PORT@/$fastcgi_port/; s|@ROOT@|$PWD/src/MvcApplication1|" nginx.conf > "$run/nginx.conf"
(cd src/MvcApplication1 && exec fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:$fastcgi_port) &
fastcgi=$!
nginx -p "$run" -c "$run/nginx.conf" &
web=$!
trap 'kill $fastcgi $web 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 130' INT TERM
echo "Serving http://127.0.0.1:$PORT/"
wait
