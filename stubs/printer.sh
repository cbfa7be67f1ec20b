#!/usr/bin/env bash
# Printer stand-in, not a real printer: starts Debian's CUPS (installing it when missing) with a
# default queue "stub" whose device is file:/dev/null, so that Mono's PrinterSettings sees an
# installed default printer. Run as root.
set -e
if ! command -v cupsd >/dev/null || ! command -v lpadmin >/dev/null; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq cups-daemon cups-client >/dev/null
fi
grep -q '^FileDevice Yes' /etc/cups/cups-files.conf || echo 'FileDevice Yes' >> /etc/cups/cups-files.conf
pgrep -x cupsd >/dev/null || cupsd
for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
lpadmin -p stub -E -v file:/dev/null
lpadmin -d stub
lpstat -d
