#!/usr/bin/env bash
# Starts the MariaDB server that the host and the tests use (127.0.0.1:3306), installing it first where it is missing,
# together with the font that the report PDFs are written in (fonts-dejavu-core) and pdftotext, which the tests read them with.
set -e
if ! command -v mariadbd >/dev/null 2>&1 || ! command -v pdftotext >/dev/null 2>&1 || [ ! -f /usr/share/fonts/truetype/dejavu/DejaVuSans.ttf ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server fonts-dejavu-core poppler-utils >/dev/null
fi
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld 2>/dev/null || true
  (mariadbd-safe --user=mysql --bind-address=127.0.0.1 --port=3306 >/tmp/mariadb.log 2>&1 &)
  for i in $(seq 1 60); do mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -uroot <<'SQL'
CREATE USER IF NOT EXISTS 'ixtetia'@'127.0.0.1' IDENTIFIED BY 'ixtetia';
CREATE USER IF NOT EXISTS 'ixtetia'@'localhost' IDENTIFIED BY 'ixtetia';
GRANT ALL PRIVILEGES ON *.* TO 'ixtetia'@'127.0.0.1';
GRANT ALL PRIVILEGES ON *.* TO 'ixtetia'@'localhost';
FLUSH PRIVILEGES;
SQL
