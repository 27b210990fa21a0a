#!/usr/bin/env bash
# Stand-in for the central SQL Server: (re)creates the PostgreSQL database PelnoVelKategorisierung
# (role pelnovel) and loads the service's schema and the sample data. Needs a running PostgreSQL.
set -eo pipefail
cd "$(dirname "$0")/../.."
su postgres -c "psql -q -tc \"SELECT 1 FROM pg_roles WHERE rolname = 'pelnovel'\"" | grep -q 1 \
    || su postgres -c "psql -q -c \"CREATE ROLE pelnovel LOGIN PASSWORD 'pelnovel'\""
su postgres -c "psql -q -tc \"SELECT 1 FROM pg_database WHERE datname = 'PelnoVelKategorisierung'\"" | grep -q 1 \
    || su postgres -c "psql -q -c 'CREATE DATABASE \"PelnoVelKategorisierung\" OWNER pelnovel'"
PGPASSWORD=pelnovel psql -q -v ON_ERROR_STOP=1 -h localhost -U pelnovel -d PelnoVelKategorisierung \
    -f JalreRex.PelnoVel.Kategorisierung.Service/Datenbank/Schema.sql -f stubs/SqlServer/Beispieldaten.sql
