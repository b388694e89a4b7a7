#!/bin/bash
# Installs what is missing, builds the solution, starts a throwaway PostgreSQL cluster
# on 127.0.0.1 and runs all tests (under Xvfb, for the UI tests) with Mono.
set -eu
cd "$(dirname "$0")/.."
ROOT=$PWD

need=""
command -v mono >/dev/null || need="$need mono-devel"
command -v mono-service >/dev/null || need="$need mono-4.0-service"
command -v xvfb-run >/dev/null || need="$need xvfb"
[ -e /usr/lib/libgdiplus.so ] || [ -e /usr/lib/x86_64-linux-gnu/libgdiplus.so.0 ] || need="$need libgdiplus"
ls /usr/lib/postgresql/*/bin/initdb >/dev/null 2>&1 || need="$need postgresql"
if [ -n "$need" ]; then
  SUDO=""; [ "$(id -u)" = 0 ] || SUDO=sudo
  $SUDO apt-get update -qq
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -qq $need </dev/null
fi

dotnet build EvmeVan.sln -c Debug -nologo -v q

# PostgreSQL: a throwaway cluster on 127.0.0.1, superuser postgres with the tests' password.
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
export EVMEVAN_TEST_PGPORT=${EVMEVAN_TEST_PGPORT:-54329}
export EVMEVAN_TEST_PGPASSWORD=${EVMEVAN_TEST_PGPASSWORD:-postgres}
export PATH="$PGBIN:$PATH"
PGDIR=$(mktemp -d /tmp/evmevan-pg.XXXXXX)
RUNAS=""
if [ "$(id -u)" = 0 ]; then chown postgres "$PGDIR"; RUNAS="runuser -u postgres --"; fi
echo "$EVMEVAN_TEST_PGPASSWORD" > "$PGDIR.pw"; chmod 644 "$PGDIR.pw"
$RUNAS "$PGBIN/initdb" -D "$PGDIR/data" -U postgres -A scram-sha-256 --pwfile="$PGDIR.pw" >/dev/null
$RUNAS "$PGBIN/pg_ctl" -D "$PGDIR/data" -l "$PGDIR/log" -w \
  -o "-h 127.0.0.1 -p $EVMEVAN_TEST_PGPORT -k $PGDIR" start >/dev/null
trap '$RUNAS "$PGBIN/pg_ctl" -D "$PGDIR/data" -m immediate stop >/dev/null 2>&1 || true; rm -rf "$PGDIR" "$PGDIR.pw"' EXIT

export MONO_IOMAP=all
# Mono's file dialogs open in the Desktop folder and stop on a message box where it is missing.
mkdir -p "$HOME/Desktop"
XUNIT=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
cd tests/bin/Debug/net48
xvfb-run -a mono "$XUNIT" EvmeVan.Tests.dll -parallel none "$@"
