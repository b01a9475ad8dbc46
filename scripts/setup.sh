#!/usr/bin/env bash
# Sets up what the tests and the example need on a machine of this kind: installs the missing
# Debian packages, starts PostgreSQL (standing in for SQL Server), makes the database sggl anew
# with the stand-in's operators and Model/SGGLDB.sql (with SGGL_KEEP=1 an existing one is kept),
# and sets up the outside hosts' stand-ins (scripts/hosts.sh).
set -euo pipefail
export PGOPTIONS="--client-min-messages=warning"
DB=${SGGL_DB:-sggl}
cd "$(dirname "$0")/.."
export DEBIAN_FRONTEND=noninteractive
need=()
for p in mono-complete postgresql slapd ldap-utils python3-aiosmtpd libopencv-dev g++; do
  dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  apt-get install -y -qq "${need[@]}" >/dev/null
fi
pg_ctlcluster 15 main start >/dev/null 2>&1 || true
for i in $(seq 30); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done
if [ "${SGGL_KEEP:-}" != 1 ] || ! su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='$DB'\"" | grep -q 1; then
  su postgres -c "psql -q -c \"DROP DATABASE IF EXISTS $DB\"" >/dev/null
  su postgres -c "psql -q -tc \"SELECT 1 FROM pg_roles WHERE rolname='sggl'\"" | grep -q 1 \
    || su postgres -c "psql -q -c \"CREATE USER sggl PASSWORD 'sggl'\""
  su postgres -c "psql -q -c \"CREATE DATABASE $DB OWNER sggl\""
  su postgres -c "psql -q -v ON_ERROR_STOP=1 -d $DB" < stubs/SqlServer/operators.sql >/dev/null
  PGPASSWORD=sggl psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U sggl -d "$DB" -f Model/SGGLDB.sql >/dev/null
fi
bash scripts/hosts.sh
