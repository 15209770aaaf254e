#!/bin/sh
# Creates the MariaDB database and user of the back end and loads db/schema.sql and db/seed.sql.
# Usage: db/setup.sh [database]   (default: kokyosuikei; run as a user that may administer MariaDB)
set -e
DB=${1:-kokyosuikei}
cd "$(dirname "$0")"
mysql <<SQL
DROP DATABASE IF EXISTS \`$DB\`;
CREATE DATABASE \`$DB\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'kokyosuikei'@'localhost' IDENTIFIED BY 'kokyosuikei';
CREATE USER IF NOT EXISTS 'kokyosuikei'@'127.0.0.1' IDENTIFIED BY 'kokyosuikei';
GRANT ALL ON \`$DB\`.* TO 'kokyosuikei'@'localhost';
GRANT ALL ON \`$DB\`.* TO 'kokyosuikei'@'127.0.0.1';
SQL
for f in schema.sql seed.sql; do
  [ -f "$f" ] && mysql "$DB" < "$f"
done
echo "database $DB ready"
