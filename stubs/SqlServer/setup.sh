#!/usr/bin/env bash
# Sets up the SQL Server stand-in from nothing and starts it: PostgreSQL's database "xl" (role xl/xl), the XL host's
# schema and demo data (xl_host.sql), then the stand-in on 127.0.0.1:1433 and the program's own script
# (002_MelroRel/sql/XL2TelroNor.sql) run through it as on SQL Server; last, the demo documents' PDFs beside the
# program (faktury/, noty/). Run it again to start over with the demo data. Needs the solution built.
set -euo pipefail
cd "$(dirname "$0")/../.."
bin=stubs/SqlServer/bin/Debug/net48
app=${1:-002_MelroRel/src/bin/Debug/net48}

as_postgres() { if [ "$(id -u)" = 0 ]; then su postgres -c "$1"; else sudo -u postgres sh -c "$1"; fi; }

# PostgreSQL
if ! pg_lsclusters -h | grep -q online; then
  if [ "$(id -u)" = 0 ]; then pg_ctlcluster "$(pg_lsclusters -h | awk 'NR==1{print $1}')" main start; else sudo pg_ctlcluster "$(pg_lsclusters -h | awk 'NR==1{print $1}')" main start; fi
fi
# the stand-in this script started before, by the id it wrote beside it
if [ -f "$bin/SqlServer.pid" ] && grep -qa SqlServer.exe "/proc/$(cat "$bin/SqlServer.pid")/cmdline" 2>/dev/null; then
  kill "$(cat "$bin/SqlServer.pid")"
  for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null || break; sleep 0.1; done
fi
as_postgres "psql -q -c \"drop database if exists xl with (force)\""
as_postgres "psql -q -tc \"select 1 from pg_roles where rolname = 'xl'\" | grep -q 1 || psql -q -c \"create role xl login password 'xl'\""
as_postgres "psql -q -c \"create database xl owner xl\""
PGPASSWORD=xl psql -q -h 127.0.0.1 -U xl -d xl -v ON_ERROR_STOP=1 -f stubs/SqlServer/xl_host.sql

# the stand-in, then the program's script through it
nohup mono "$bin/SqlServer.exe" > /tmp/sqlserver-stand-in.log 2>&1 &
for i in $(seq 1 100); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.1; done
mono "$bin/SqlServer.exe" script 002_MelroRel/sql/XL2TelroNor.sql
mono "$bin/SqlServer.exe" pdfs "$app"
