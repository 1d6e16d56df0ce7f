#!/usr/bin/env bash
# Installs and starts MariaDB, then makes the database, user and table that the program checks.
set -e
cd "$(dirname "$0")"
if [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
service mariadb start
mariadb -e "CREATE DATABASE IF NOT EXISTS setupdb;
CREATE USER IF NOT EXISTS 'setup'@'localhost' IDENTIFIED BY 'setup';
GRANT ALL ON setupdb.* TO 'setup'@'localhost';"
mariadb setupdb < schema.sql
