#!/bin/bash
# Builds the site into run/site and serves it at http://127.0.0.1:$PORT/ (default 8080) through
# nginx and fastcgi-mono-server4, both in the background. `./start.sh stop` stops them.
# The database file run/SQLDATA/ralvorix.sdf (SQLite, behind the SQL CE stand-in) is made from
# db/schema.sql and db/seed.sql when it is absent.
set -e
cd "$(dirname "$0")"
RUN="${RUN_DIR:-$PWD/run}"
PORT="${PORT:-8080}"
FCGIPORT="${FCGIPORT:-$((PORT + 1000))}"

stop() {
    for p in "$RUN"/*.pid; do [ -f "$p" ] && { kill "$(cat "$p")" 2>/dev/null || true; }; rm -f "$p"; done
    return 0
}
if [ "$1" = "stop" ]; then stop; exit 0; fi
stop

dotnet build Site.csproj -t:Site -p:SiteDir="$RUN/site" -nologo -v:q
mkdir -p "$RUN/SQLDATA" "$RUN/nginx" "$RUN/log"
[ -f "$RUN/SQLDATA/ralvorix.sdf" ] || cat db/schema.sql db/seed.sql | sqlite3 "$RUN/SQLDATA/ralvorix.sdf"

cat > "$RUN/nginx/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/log/nginx-error.log;
events { worker_connections 256; }
http {
    access_log $RUN/log/nginx-access.log;
    client_body_temp_path $RUN/nginx/body;
    fastcgi_temp_path $RUN/nginx/fastcgi;
    proxy_temp_path $RUN/nginx/proxy;
    uwsgi_temp_path $RUN/nginx/uwsgi;
    scgi_temp_path $RUN/nginx/scgi;
    client_max_body_size 50m;
    server {
        listen 127.0.0.1:$PORT;
        location / {
            root $RUN/site;
            fastcgi_pass 127.0.0.1:$FCGIPORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF

export MONO_IOMAP=all
nohup fastcgi-mono-server4 --applications=/:"$RUN/site" --socket=tcp:127.0.0.1:"$FCGIPORT" \
    > "$RUN/log/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -c "$RUN/nginx/nginx.conf" -p "$RUN/nginx" 2> "$RUN/log/nginx-start.log"
echo "The site answers at http://127.0.0.1:$PORT/ (stop it with ./start.sh stop)"
