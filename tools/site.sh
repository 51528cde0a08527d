#!/bin/bash
# Builds the site and runs it on 127.0.0.1: PostgreSQL (a cluster of its own), fastcgi-mono-server4
# and nginx in front of it.
#   bash tools/site.sh start   builds, starts everything, prints the URL
#   bash tools/site.sh stop    stops everything
#   bash tools/site.sh test    starts, then builds and runs the tests against the running site
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
RUN=${ENTERPRISE_RUN:-/tmp/enterprise-site}
PGPORT=55432
FCGI_PORT=9001
HTTP_PORT=${ENTERPRISE_PORT:-8080}
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
URL="http://127.0.0.1:$HTTP_PORT/Default.aspx"

stop() {
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
    [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
    if [ "$1" = all ] && [ -f "$RUN/pgdata/postmaster.pid" ]; then
        runuser -u postgres -- "$PGBIN/pg_ctl" -D "$RUN/pgdata" -m fast -w stop || true
    fi
    rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
}

start_database() {
    mkdir -p "$RUN"
    chown postgres "$RUN"
    if [ ! -f "$RUN/pgdata/PG_VERSION" ]; then
        runuser -u postgres -- "$PGBIN/initdb" -D "$RUN/pgdata" -A trust -U postgres >"$RUN/initdb.log"
    fi
    if ! runuser -u postgres -- "$PGBIN/pg_ctl" -D "$RUN/pgdata" status >/dev/null 2>&1; then
        runuser -u postgres -- "$PGBIN/pg_ctl" -D "$RUN/pgdata" -l "$RUN/pgdata/server.log" -w \
            -o "-p $PGPORT -k $RUN -c listen_addresses=127.0.0.1" start >/dev/null
    fi
    local psql="psql -h 127.0.0.1 -p $PGPORT -U postgres -v ON_ERROR_STOP=1 -q"
    if [ "$1" = fresh ]; then
        $psql -c "drop database if exists enterprise"
    fi
    if [ -z "$($psql -tAc "select 1 from pg_database where datname='enterprise'")" ]; then
        $psql -c "create database enterprise"
        $psql -d enterprise -f "$ROOT/src/App_Data/schema.sql"
    fi
}

start() {
    dotnet build "$ROOT/src/Enterprise.csproj" -nologo -v q
    stop
    start_database "$1"
    mkdir -p "$ROOT/src/college"
    nohup fastcgi-mono-server4 /applications=/:"$ROOT/src/" /socket=tcp:127.0.0.1:$FCGI_PORT \
        >"$RUN/fastcgi.log" 2>&1 &
    echo $! >"$RUN/fastcgi.pid"
    cat >"$RUN/nginx.conf" <<CONF
user root;
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_max_body_size 10m;
    server {
        listen 127.0.0.1:$HTTP_PORT;
        root $ROOT/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
    nginx -c "$RUN/nginx.conf" -p "$RUN"
    for i in $(seq 60); do
        curl -sf -o /dev/null "$URL" && break
        sleep 1
    done
    curl -sf -o /dev/null "$URL" || { echo "the site did not start; see $RUN/fastcgi.log" >&2; exit 1; }
    echo "$URL"
}

case "$1" in
    start) start ;;
    stop) stop all ;;
    test)
        start fresh
        dotnet build "$ROOT/tests/Enterprise.Tests.csproj" -nologo -v q
        RUNNER=$(ls ~/.nuget/packages/nunit.consolerunner/*/tools/nunit3-console.exe | sort -V | tail -1)
        status=0
        ENTERPRISE_URL="$URL" mono "$RUNNER" "$ROOT/tests/bin/Enterprise.Tests.dll" --noresult || status=$?
        stop all
        exit $status
        ;;
    *) echo "usage: $0 start|stop|test" >&2; exit 2 ;;
esac
