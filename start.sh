#!/bin/sh
# Starts RR, the main program, under Mono. Builds first when there is no build yet. When
# DSN/INIT.ini beside RR.exe names no database, a new one is created from 003_RR/dbSPR.sql
# (an SQLite file: see stubs/OleDb) and INIT.ini gets its path as its last line.
# Usage: ./start.sh [database file]
cd "$(dirname "$0")" || exit 1
[ -f bin/RR.exe ] || dotnet build Enterprise.slnx || exit 1
mkdir -p bin/DSN data
if [ -n "$1" ]; then
    DB=$(realpath -m "$1")
elif [ -s bin/DSN/INIT.ini ]; then
    DB=$(tail -n 1 bin/DSN/INIT.ini)
else
    DB=$PWD/data/dbSPR2014.mdb
    echo "$DB" > bin/DSN/INIT.ini
fi
[ -f "$DB" ] || sqlite3 "$DB" < 003_RR/dbSPR.sql || exit 1
export MONO_IOMAP=all
exec mono bin/RR.exe "$DB"
