#!/usr/bin/env bash
# Builds and runs the tests. First starts the local PostgreSQL (installing Debian's package when it
# is missing) and gives it the login and database that src/hibernate.cfg.xml names.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v pg_lsclusters >/dev/null || [ -z "$(pg_lsclusters -h)" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
read -r version cluster _ < <(pg_lsclusters -h | head -n 1)
pg_ctlcluster "$version" "$cluster" status >/dev/null || pg_ctlcluster "$version" "$cluster" start

sql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -tAc "$1"; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'serverconfig'")" = 1 ] ||
  sql "CREATE ROLE serverconfig LOGIN PASSWORD 'serverconfig'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname = 'serverconfig'")" = 1 ] ||
  sql "CREATE DATABASE serverconfig OWNER serverconfig"

dotnet test PELDEBEX.ServerCluster.Server.Config.slnx
