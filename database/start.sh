#!/usr/bin/env bash
# Starts the Aurora database: a MariaDB server on 127.0.0.1 (port AURORA_DB_PORT, default 3306)
# in sql_mode MSSQL, its data under database/.data (ignored by git). Creates the database `dbo`
# and the user aurora/aurora if absent and loads schema.sql, procedures.sql and seed.sql, all
# written to be loaded again. Installs nothing; running it again on a running server is safe.
set -euo pipefail
cd "$(dirname "$0")"
port="${AURORA_DB_PORT:-3306}"
data="$PWD/.data"
sock="$data/mariadb.sock"
me="$(id -un)"
client=(mariadb --no-defaults --socket="$sock" -u"$me")

if ! "${client[@]}" -e "SELECT 1" >/dev/null 2>&1; then
    if [ ! -d "$data/db/mysql" ]; then
        mkdir -p "$data/db"
        # The accounts root and the user running this script log on through the Unix socket.
        mariadb-install-db --no-defaults --datadir="$data/db" --user="$me" --skip-test-db >"$data/install.log" 2>&1 \
            || { cat "$data/install.log"; exit 1; }
    fi
    # mariadbd refuses to run as root unless told so by --user.
    setsid mariadbd --no-defaults --datadir="$data/db" --socket="$sock" --pid-file="$data/mariadb.pid" \
        --bind-address=127.0.0.1 --port="$port" --sql-mode=MSSQL --user="$me" \
        --log-error="$data/error.log" </dev/null >/dev/null 2>&1 &
    for i in $(seq 60); do
        "${client[@]}" -e "SELECT 1" >/dev/null 2>&1 && break
        sleep 1
    done
    "${client[@]}" -e "SELECT 1" >/dev/null 2>&1 || { echo "MariaDB did not start"; tail -20 "$data/error.log"; exit 1; }
fi

"${client[@]}" <<'SQL'
CREATE DATABASE IF NOT EXISTS dbo CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'aurora'@'%' IDENTIFIED BY 'aurora';
CREATE USER IF NOT EXISTS 'aurora'@'localhost' IDENTIFIED BY 'aurora';
GRANT ALL PRIVILEGES ON dbo.* TO 'aurora'@'%';
GRANT ALL PRIVILEGES ON dbo.* TO 'aurora'@'localhost';
SQL
cat schema.sql procedures.sql seed.sql | "${client[@]}" dbo
echo "MariaDB is up on 127.0.0.1:$port (database dbo, user aurora)"
