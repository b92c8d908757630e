#!/bin/sh
# Starts RR, the main program, under Mono. Builds first when there is no build yet. The database
# is the one given, else the one DSN/INIT.ini beside RR.exe names, else data/dbSPR2014.mdb; one
# that does not exist is created from 003_RR/dbSPR.sql (an SQLite file: see stubs/OleDb).
# INIT.ini gets its path as its last line, as RR's own database choice writes it.
# Usage: ./start.sh [database file]
[ -n "$1" ] && ARG=$(realpath -m "$1")
cd "$(dirname "$0")" || exit 1
[ -f bin/RR.exe ] || dotnet build Enterprise.slnx || exit 1
mkdir -p bin/DSN data
if [ -n "$1" ]; then
    DB=$ARG
elif [ -s bin/DSN/INIT.ini ]; then
    DB=$(tail -n 1 bin/DSN/INIT.ini)
else
    DB=$PWD/data/dbSPR2014.mdb
fi
echo "$DB" > bin/DSN/INIT.ini
[ -f "$DB" ] || sqlite3 "$DB" < 003_RR/dbSPR.sql || exit 1
export MONO_IOMAP=all
exec mono bin/RR.exe "$DB"
