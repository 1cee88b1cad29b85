#!/usr/bin/env bash
# Runs the given command beside a throwaway PostgreSQL server (127.0.0.1 only, a free port, trust auth),
# with its connection string in PG_CONNECTION_STRING; then stops the server, removes its folder and
# exits with the command's status.
set -u
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
dir=$(mktemp -d)
run=()
if [ "$(id -u)" = 0 ]; then chown postgres "$dir"; run=(runuser -u postgres --); fi
port=$((20000 + RANDOM % 20000))
while (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do port=$((port + 1)); done
trap '"${run[@]}" "$bin/pg_ctl" -D "$dir/data" -m fast stop >/dev/null 2>&1; rm -rf "$dir"' EXIT
"${run[@]}" "$bin/initdb" -D "$dir/data" -U postgres -A trust >"$dir/initdb.log" 2>&1 || { cat "$dir/initdb.log"; exit 1; }
"${run[@]}" "$bin/pg_ctl" -D "$dir/data" -l "$dir/server.log" -w -o "-h 127.0.0.1 -p $port -k $dir" start >/dev/null \
  || { cat "$dir/server.log"; exit 1; }
export PG_CONNECTION_STRING="Host=127.0.0.1;Port=$port;Username=postgres;Database=postgres"
"$@"
