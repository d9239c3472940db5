#!/usr/bin/env bash
# Příkazy projektu: "./ros.sh test" (testy), "./ros.sh start SLUZBA ARGUMENTY…" (start, example/)
# Spustí PostgreSQL 15 (cluster Debianu), když neběží, a založí databázi se schématy.
set -euo pipefail
cd "$(dirname "$0")"
db=ros
[ "${1:-}" = test ] && db=ros_test
if ! pg_lsclusters -h 15 main | grep -q online; then
  # zámek soketu po zastaveném stroji by start zablokoval (jeho PID mezitím může patřit jinému procesu)
  rm -f "/var/run/postgresql/.s.PGSQL.$(pg_lsclusters -h 15 main | awk '{print $3}').lock"
  pg_ctlcluster 15 main start
fi
export PGOPTIONS="-c client_min_messages=warning"
sql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }
[ -n "$(sql -c "SELECT 1 FROM pg_roles WHERE rolname = 'ros'")" ] || sql -c "CREATE ROLE ros LOGIN PASSWORD 'ros'"
[ "$db" = ros_test ] && sql -c "DROP DATABASE IF EXISTS ros_test"
if [ -z "$(sql -c "SELECT 1 FROM pg_database WHERE datname = '$db'")" ]; then
  sql -c "CREATE DATABASE $db OWNER ros"
  PGPASSWORD=ros psql -h localhost -U ros -d "$db" -v ON_ERROR_STOP=1 -q -f stubs/gin.sql -f src/sql/szr.sql
fi
export ROS_DB="${ROS_DB:-Host=localhost;Database=$db;Username=ros;Password=ros}"
case "${1:-}" in
  test) dotnet test tests ;;
  start) shift; dotnet run --project example -- "$@" ;;
  *) echo "použití: $0 test | start SLUZBA ARGUMENTY…" >&2; exit 2 ;;
esac
