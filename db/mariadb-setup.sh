#!/usr/bin/env bash
# MariaDB stands in for the MySQL server of the MySQL stores (PLAN.md). Run as root; safe to run again.
# - starts mariadbd on 127.0.0.1:3306 unless a server already answers there;
# - aftn_db (OBREREN message store: 001 aftndbdump, 006 default connection, 014 DataAccessLayer_OBREREN)
#   with the schema db/aftn_db.sql, for the user that 006's default connection string names
#   (User Id=user; Password=PASSWORD_PLACEHOLDER), which 001's Settings.xml names too;
# - zentenor (navigation tables that 019 SollaVel creates and 014 ZentenorAirspaceStructureLoader reads),
#   empty, for the user that 014's connection string names (User Id=navuser; Password=<password>),
#   which 019's App.config names too.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mariadbd >/dev/null && ! command -v mysqld >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi

if ! mariadb-admin --silent ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld
  chown mysql:mysql /run/mysqld
  setsid mysqld_safe --user=mysql --bind-address=127.0.0.1 --port=3306 >/dev/null 2>&1 < /dev/null &
  for _ in $(seq 1 60); do
    mariadb-admin --silent ping >/dev/null 2>&1 && break
    sleep 1
  done
  mariadb-admin --silent ping >/dev/null
fi

mariadb -u root <<'SQL'
CREATE DATABASE IF NOT EXISTS aftn_db CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS zentenor CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'user'@'localhost' IDENTIFIED BY 'PASSWORD_PLACEHOLDER';
CREATE USER IF NOT EXISTS 'user'@'127.0.0.1' IDENTIFIED BY 'PASSWORD_PLACEHOLDER';
CREATE USER IF NOT EXISTS 'navuser'@'localhost' IDENTIFIED BY '<password>';
CREATE USER IF NOT EXISTS 'navuser'@'127.0.0.1' IDENTIFIED BY '<password>';
GRANT ALL PRIVILEGES ON aftn_db.* TO 'user'@'localhost', 'user'@'127.0.0.1';
GRANT ALL PRIVILEGES ON zentenor.* TO 'navuser'@'localhost', 'navuser'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL

mariadb -u root aftn_db < aftn_db.sql
