#!/bin/sh
# sh run.sh test   installs what this machine lacks, starts the printers and the MFP stand-in,
#                  builds, and runs the tests under Mono and Xvfb.
# sh run.sh start  the same, then opens run/workbook, a working copy of the shipped document.
set -e
cd "$(dirname "$0")"
missing=""
for package in mono-devel xvfb xauth cups cups-client cups-bsd libcups2-dev gcc procps; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
dotnet build TAWorkbook.slnx -nologo -v q -clp:ErrorsOnly
export MONO_IOMAP=all TAWORKBOOK_MFP_DATA="$PWD/run/mfp"
mkdir -p run/mfp
if [ "$1" = test ]; then
    # a second queue on a loopback address where nothing listens: a device that does not answer
    sh stubs/printers.sh Offline socket://127.0.0.2:9100
else
    sh stubs/printers.sh
fi
pgrep -f 'Mfp.exe' >/dev/null || { nohup mono stubs/mfp/bin/Debug/net48/Mfp.exe run/mfp >run/mfp.log 2>&1 & sleep 1; }
display() { if [ -n "$DISPLAY" ]; then "$@"; else xvfb-run -a -s "-screen 0 1024x768x24" "$@"; fi; }
case "$1" in
test)
    display mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
        tests/bin/Debug/net48/TAWorkbook.Tests.exe -noshadow -parallel none ;;
start)
    [ -d run/workbook ] || cp -r src/Workbook run/workbook
    display mono example/bin/Debug/net48/TAWorkbook.Start.exe run/workbook ;;
*)
    echo "usage: sh run.sh test|start" >&2; exit 2 ;;
esac
