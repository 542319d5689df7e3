#!/bin/sh
# Stand-in printers: starts Debian's cupsd when it is not running, adds the raw queue MFP on
# socket://127.0.0.1:9100 (the MFP stand-in) as the default, and any further queues given as
# NAME URI pairs, then writes each queue into the Mono registry's Devices key as Windows lists
# printers there ("winspool,Ne00:").
set -e
running() { lpstat -r 2>/dev/null | grep -q 'is running'; }
if ! running; then
    cupsd
    i=0; until running || [ $i -ge 50 ]; do sleep 0.2; i=$((i + 1)); done
fi
set -- MFP socket://127.0.0.1:9100 "$@"
while [ $# -ge 2 ]; do
    lpadmin -p "$1" -E -v "$2" -m raw 2>/dev/null || lpadmin -p "$1" -E -v "$2"
    shift 2
done
lpadmin -d MFP
dir="$HOME/.mono/registry/CurrentUser/software/microsoft/windows nt/currentversion/devices"
mkdir -p "$dir"
{
    echo '<values>'
    n=0
    for p in $(lpstat -e); do
        printf '<value name="%s" type="string">winspool,Ne%02d:</value>\n' "$p" "$n"
        n=$((n + 1))
    done
    echo '</values>'
} > "$dir/values.xml"
