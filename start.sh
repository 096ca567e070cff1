#!/usr/bin/env bash
# Starts CalriTor on 127.0.0.1:PORT (8080 by default, or the first argument): fastcgi-mono-server4
# runs the application in src/ (build it first with dotnet build src) and nginx passes requests to it.
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-${PORT:-8080}}
fcgi=${FCGI_PORT:-$((port + 1000))}
run="$here/.run/$port"
mkdir -p "$run"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_max_body_size 20m;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:$port;
        root $here/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$fcgi;
        }
    }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null' EXIT INT TERM
fastcgi-mono-server4 /applications=/:"$here/src" /socket=tcp:127.0.0.1:$fcgi &
nginx -c "$run/nginx.conf" -p "$run" &
echo "CalriTor listening on http://127.0.0.1:$port/"
wait -n
