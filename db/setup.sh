#!/usr/bin/env bash
# Creates the database anew (CalriTor, or the name given), its user calritor, and loads db/*.sql in order.
set -e
db=${1:-CalriTor}
here=$(cd "$(dirname "$0")" && pwd)
mysql -uroot <<SQL
DROP DATABASE IF EXISTS \`$db\`;
CREATE DATABASE \`$db\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'calritor'@'%' IDENTIFIED BY 'calritor';
CREATE USER IF NOT EXISTS 'calritor'@'localhost' IDENTIFIED BY 'calritor';
GRANT ALL ON \`$db\`.* TO 'calritor'@'%';
GRANT ALL ON \`$db\`.* TO 'calritor'@'localhost';
SQL
for file in "$here"/*.sql; do
    mysql -uroot "$db" < "$file"
done
