#!/usr/bin/env bash
# Builds the site, creates its database when missing, and serves it on 127.0.0.1:8080 through
# fastcgi-mono-server4 behind nginx, with the SMTP stand-in on 127.0.0.1:25. Ctrl-C stops all.
set -e
cd "$(dirname "$0")"
root=$(pwd)
port=${PORT:-8080}
fcgi=${FCGI_PORT:-9000}
run="$root/.run"
mkdir -p "$run/mail/tmp" "$run/mail/new" "$run/mail/cur" "$run/nginx"
export MONO_IOMAP=all

dotnet build src/Onco.csproj -nologo -v q
[ -f src/App_Data/Onco.db ] || sqlite3 src/App_Data/Onco.db < src/App_Data/Onco.sql

cat > "$run/nginx/nginx.conf" <<CONF
daemon off;
pid $run/nginx/nginx.pid;
error_log $run/nginx/error.log;
events {}
http {
    access_log $run/nginx/access.log;
    client_body_temp_path $run/nginx/body;
    fastcgi_temp_path $run/nginx/fastcgi;
    proxy_temp_path $run/nginx/proxy;
    uwsgi_temp_path $run/nginx/uwsgi;
    scgi_temp_path $run/nginx/scgi;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:$port;
        root $root/src;
        location / {
            fastcgi_pass 127.0.0.1:$fcgi;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF

pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait' EXIT INT TERM
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox "$run/mail" & pids+=($!)
fastcgi-mono-server4 /socket=tcp:127.0.0.1:$fcgi /applications=/:"$root/src" /root="$root/src" /printlog=false & pids+=($!)
nginx -c "$run/nginx/nginx.conf" & pids+=($!)
echo "OncoSales: http://127.0.0.1:$port/AppPaginas/Home/Home.aspx"
wait
