#!/bin/bash
# Starts the index page: builds src/, puts the assemblies in site/bin, makes the site's database
# site/site.db from src/schema.sql when it is missing, then runs fastcgi-mono-server4 and nginx on
# 127.0.0.1. The page: http://127.0.0.1:8080/aindex.aspx
#    ./start.sh         start
#    ./start.sh stop    stop both servers
# Logs and process ids go to run/.
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
RUN="$ROOT/run"
DB="$ROOT/site/site.db"
PAGE="http://127.0.0.1:8080/aindex.aspx"

nginx_run( )
{
   nginx -p "$ROOT/" -c "$ROOT/site/nginx.conf" -e "$RUN/nginx-error.log" "$@"
}

# The id in the file $1 when that process is still running and its command holds $2.
running( )
{
   local pid
   [ -f "$1" ] || return 1
   pid="$(cat "$1")"
   [ -n "$pid" ] && grep -qa -- "$2" "/proc/$pid/cmdline" 2>/dev/null && echo "$pid"
}

# Ends the process whose id the file $1 holds (if it is still the $2 started here) and waits for it.
stop_one( )
{
   local pid i
   if pid="$(running "$1" "$2")"; then
      kill "$pid"
      for i in $(seq 50); do
         kill -0 "$pid" 2>/dev/null || break
         sleep 0.1
      done
      if kill -0 "$pid" 2>/dev/null; then
         kill -9 "$pid"
      fi
   fi
   rm -f "$1"
}

if [ "$1" = "stop" ]; then
   stop_one "$RUN/nginx.pid" nginx
   stop_one "$RUN/fastcgi.pid" fastcgi-mono-server4
   echo "stopped"
   exit 0
fi

if running "$RUN/fastcgi.pid" fastcgi-mono-server4 >/dev/null || running "$RUN/nginx.pid" nginx >/dev/null; then
   echo "already running: ./start.sh stop first" >&2
   exit 2
fi

dotnet build "$ROOT/src" -c Release -nologo -v q
mkdir -p "$ROOT/site/bin" "$RUN/tmp"
cp "$ROOT/src/bin/Release/net48/GeneXus.Programs.dll" "$ROOT/src/bin/Release/net48/GeneXus.Stubs.dll" "$ROOT/site/bin/"

# The site's rows: the page shows template 1, the file index.html of site/templates/. Relative
# paths (the database in web.config, PathPlantillas) are taken from site/, the host's working folder.
if [ ! -f "$DB" ]; then
   rm -f "$RUN/site.db"
   {
      cat "$ROOT/src/schema.sql"
      cat <<'EOF'
INSERT INTO Parametros VALUES (1, 'TEMPLATE_INDEX', '1');
INSERT INTO Parametros VALUES (2, 'PathPlantillas', 'templates/');
INSERT INTO Parametros VALUES (3, 'UrlDelSitio', 'http://127.0.0.1:8080/');
INSERT INTO Templates VALUES (1, 'index', 'The index page', 'index.html');
EOF
   } | sqlite3 -bail "$RUN/site.db"
   mv "$RUN/site.db" "$DB"
fi

(cd "$ROOT/site" && exec fastcgi-mono-server4 /applications=/:"$ROOT/site" /socket=tcp:127.0.0.1:9000 >"$RUN/fastcgi.log" 2>&1) &
echo $! >"$RUN/fastcgi.pid"
nginx_run

for i in $(seq 120); do
   if curl -sf -o /dev/null "$PAGE"; then
      echo "serving $PAGE (stop: ./start.sh stop)"
      exit 0
   fi
   sleep 0.5
done
echo "the page does not answer; see run/fastcgi.log and run/nginx-error.log (./start.sh stop ends both)" >&2
exit 1
