#!/usr/bin/env bash
# プリンターの代わり（スタンドイン）: CUPS を起動し、CUPS-PDF の既定プリンター「PDF」を追加する。
# 印刷したページは PDF ファイルとして出る（出力先は /etc/cups/cups-pdf.conf の Out、root は既定で
# /var/spool/cups-pdf/ANONYMOUS）。要る Debian パッケージ: cups, printer-driver-cups-pdf
set -e
export PATH="$PATH:/usr/sbin:/sbin"
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
	cupsd
	for i in $(seq 1 30); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
	lpadmin -p PDF -v cups-pdf:/ -E -m "$(lpinfo -m | grep -i cups-pdf | head -n1 | cut -d' ' -f1)"
fi
lpadmin -d PDF
lpstat -d
