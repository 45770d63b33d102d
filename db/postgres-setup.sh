#!/usr/bin/env bash
# PostgreSQL stands in for the Oracle flight-planning database (PLAN.md). Run as root; safe to run again.
# - starts the Debian cluster (listening on localhost, i.e. 127.0.0.1:5432) unless a server answers there;
# - role ptappvd / database rusppvd, as 025's hibernate.cfg.xml names them (the user and service
#   of 014's Oracle connection string: User ID=ptappvd; Password=<password>; .../rusppvd);
# - loads oracle_pg.sql (schemas RUSPPVD, PTAPPVD, NORIS with the tables and sequences of 025's
#   mappings; it drops and re-creates those schemas, so each run starts them empty), then any
#   oracle_pg_*.sql beside it.
set -euo pipefail
cd "$(dirname "$0")"

if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
ver=$(ls /usr/lib/postgresql | sort -V | tail -1)

if ! pg_isready -q -h 127.0.0.1 -p 5432; then
  pg_lsclusters -h | awk -v v="$ver" '$1 == v && $2 == "main"' | grep -q . || pg_createcluster "$ver" main >/dev/null
  pg_ctlcluster "$ver" main start
  for _ in $(seq 1 60); do
    pg_isready -q -h 127.0.0.1 -p 5432 && break
    sleep 1
  done
  pg_isready -q -h 127.0.0.1 -p 5432
fi

runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 <<'SQL'
SELECT 'CREATE ROLE ptappvd LOGIN' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'ptappvd')\gexec
ALTER ROLE ptappvd LOGIN PASSWORD '<password>';
SELECT 'CREATE DATABASE rusppvd OWNER ptappvd' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'rusppvd')\gexec
-- unqualified names in given SQL find the tables the way the Oracle user PTAPPVD did
ALTER ROLE ptappvd IN DATABASE rusppvd SET search_path = ptappvd, rusppvd, noris, public;
-- the given SQL writes dates as 'dd.MM.yy' literals (DraviTia statistics), read day first as Oracle's NLS_DATE_FORMAT did
ALTER ROLE ptappvd IN DATABASE rusppvd SET datestyle = 'ISO, DMY';
SQL

for f in oracle_pg.sql oracle_pg_*.sql; do
  [ -e "$f" ] || continue
  PGPASSWORD='<password>' psql -h 127.0.0.1 -p 5432 -U ptappvd -d rusppvd -q -v ON_ERROR_STOP=1 -f "$f" >/dev/null
done
