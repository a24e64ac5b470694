#!/usr/bin/env bash
# Starts the web site: nginx on 127.0.0.1 (port AURORA_WEB_PORT, default 8080) hands every request
# over a Unix socket to fastcgi-mono-server4, which serves this folder (markup, web.config,
# Global.asax; the code in bin/, built by WebUI.csproj). nginx runs as the current user; its
# config, pid, logs and temp folders and the FastCGI socket are under WebUI/.run/<port> (ignored by
# git). Installs nothing; running it again on a running site is safe.
# `bash WebUI/start.sh stop` stops both servers of that port.
set -euo pipefail
cd "$(dirname "$0")"
port="${AURORA_WEB_PORT:-8080}"
run="$PWD/.run/$port"
sock="$run/fastcgi.sock"

stop()
{
    for pidfile in "$run/nginx.pid" "$run/fastcgi.pid"; do
        if [ -f "$pidfile" ]; then
            kill "$(cat "$pidfile")" 2>/dev/null || true
            rm -f "$pidfile"
        fi
    done
    rm -f "$sock"
}

if [ "${1:-}" = "stop" ]; then
    stop
    echo "The web site is stopped"
    exit 0
fi

if [ -f "$run/nginx.pid" ] && kill -0 "$(cat "$run/nginx.pid")" 2>/dev/null; then
    echo "The web site is up on http://127.0.0.1:$port/"
    exit 0
fi
stop
mkdir -p "$run/logs" "$run/tmp"

# The settings every run needs (README), unless the caller set them. The event log is kept outside
# the site's folder: ASP.NET starts the site again when a folder appears in it.
export MONO_EVENTLOG_TYPE="${MONO_EVENTLOG_TYPE:-local:$(dirname "$PWD")/eventlog}"
export AWS_EC2_METADATA_SERVICE_ENDPOINT="${AWS_EC2_METADATA_SERVICE_ENDPOINT:-http://127.0.0.1:9/}"
export MONO_IOMAP="${MONO_IOMAP:-all}"

setsid fastcgi-mono-server4 --applications=/:"$PWD" --socket=unix --filename="$sock" \
    --logfile="$run/logs/fastcgi.log" --loglevels=Standard </dev/null >"$run/logs/fastcgi.out" 2>&1 &
echo $! >"$run/fastcgi.pid"

# nginx switches its workers to the "user" of its config only when started as root.
user=""
if [ "$(id -u)" = "0" ]; then
    user="user $(id -un) $(id -gn);"
fi
cat >"$run/nginx.conf" <<CONF
$user
pid $run/nginx.pid;
error_log $run/logs/error.log;
events
{
    worker_connections 64;
}
http
{
    access_log $run/logs/access.log;
    client_body_temp_path $run/tmp/body;
    fastcgi_temp_path $run/tmp/fastcgi;
    proxy_temp_path $run/tmp/proxy;
    uwsgi_temp_path $run/tmp/uwsgi;
    scgi_temp_path $run/tmp/scgi;
    server
    {
        listen 127.0.0.1:$port;
        root $PWD;
        # The pages are UTF-8 (the ASP.NET default); their Content-Type says so.
        charset utf-8;
        # The build output, the servers' own files and this script are not part of the site.
        location ~ ^/(bin|obj|\.run)/|\.sh\$
        {
            return 404;
        }
        location /
        {
            fastcgi_index Default.aspx;
            fastcgi_pass unix:$sock;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
# Debian installs nginx in /usr/sbin, which a user's PATH may lack.
PATH="$PATH:/usr/sbin" nginx -p "$run" -c "$run/nginx.conf" -e "$run/logs/error.log" || { stop; exit 1; }

for i in $(seq 60); do
    [ -S "$sock" ] && break
    sleep 1
done
[ -S "$sock" ] || { echo "fastcgi-mono-server4 did not start"; tail -20 "$run/logs/fastcgi.out"; stop; exit 1; }
echo "The web site is up on http://127.0.0.1:$port/"
