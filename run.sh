#!/bin/bash
# Builds the site, loads its database and serves it on http://127.0.0.1:8080.
cd "$(dirname "$0")" || exit 1
dotnet build -nologo -v q || exit 1
service mariadb start && mariadb < db/schema.sql || exit 1
pkill -f fastcgi-mono-server4 && sleep 1
setsid fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:9000 > /tmp/pos-fastcgi.log 2>&1 &
nginx -c "$PWD/nginx.conf" -s reload 2> /dev/null || nginx -c "$PWD/nginx.conf" || exit 1
for i in $(seq 60); do curl -sf -o /dev/null 127.0.0.1:8080/Login.aspx && exit 0; sleep 1; done
exit 1
