#!/bin/sh
# Stand-ins for the Windows tools the Wi-Fi installer starts; start-wifi.sh copies this script under
# each tool's name and it acts by that name:
#   PnPutil.exe  Windows' driver store tool. The store is <Windows>/INF/oem*.inf: -e lists it in
#                PnPutil's format, -f -d oemN.inf deletes a package, -i -a <inf> publishes one.
#   netcfg.exe   Windows' network component tool for nt_ndisrd (-q, -u, -l <inf> -c s -i):
#                installed means the filter's ndisrd.sys is in System32/drivers.
#   setup.exe    a Realtek InstallShield driver package: installs the package's .sys for this
#                platform (exit 3 if it has none), publishes its .inf and binds the driver to the
#                adapter in the device-state file; /uninst only logs. Both write the -f2 result log.
#   *.bat, Velneto.RetailPlatform.WifiTerminator.exe  the package's stop-services script and the
#                kiosk's Wi-Fi terminator: nothing to do here.
# Mono drops the unquoted '\' of a Windows path argument (E:\A\b.inf arrives as E:Ab.inf);
# winfile finds the file it names again.
winfile() {
	[ -f "$1" ] && printf %s "$1" && return
	case $1 in *\\*) printf %s "$1" | tr '\\' /; return;; esac
	drive=${1%%:*}:
	find "$drive" -type f | while read -r f; do
		[ "$drive$(printf %s "${f#"$drive"}" | tr -d /)" = "$1" ] && printf %s "$f" && break
	done
}
windir=${SystemRoot:-$(cd "$(dirname "$0")/.." && pwd)}
store=$windir/INF
case $(basename "$0") in
PnPutil.exe)
	printf 'Microsoft PnP Utility\r\n\r\n'
	case $1 in
	-e)
		for f in "$store"/oem*.inf; do
			[ -f "$f" ] || continue
			class=$(sed -n 's/^Class=//p' "$f")
			case $class in Net) class="Network adapters";; NetService) class="Network Service";; esac
			dv=$(sed -n 's/^DriverVer=//p' "$f")
			printf 'Published name :            %s\r\nDriver package provider :   %s\r\nClass :                     %s\r\nDriver date and version :   %s %s\r\nSigner name :               %s\r\n\r\n' \
				"$(basename "$f")" "$(sed -n 's/^Provider=//p' "$f")" "$class" "${dv%%,*}" "${dv#*,}" "(stand-in)"
		done;;
	-f)
		[ -f "$store/$3" ] && rm "$store/$3" && printf 'Driver package deleted successfully.\r\n' && exit 0
		printf 'Deleting the driver package failed : Invalid INF passed as parameter.\r\n'; exit 1;;
	-i)
		inf=$(winfile "$3")
		[ -f "$inf" ] || { printf 'Adding the driver package failed : Invalid INF passed as parameter.\r\n'; exit 1; }
		mkdir -p "$store"
		n=0; name=
		for f in "$store"/oem*.inf; do [ -f "$f" ] && cmp -s "$f" "$inf" && name=$(basename "$f"); done
		while [ -z "$name" ]; do [ -f "$store/oem$n.inf" ] || { name=oem$n.inf; cp "$inf" "$store/$name"; }; n=$((n + 1)); done
		printf 'Processing inf :            %s\r\nDriver package added successfully.\r\nPublished name :            %s\r\n' "$(basename "$inf")" "$name";;
	esac;;
netcfg.exe)
	sys=$windir/System32/drivers/ndisrd.sys
	case $1 in
	-q) [ -f "$sys" ] && printf "'%s' is installed.\r\n" "$2" && exit 0
		printf "'%s' is not installed.\r\n" "$2"; exit 1;;
	-u) printf 'Trying to uninstall %s ...\r\n' "$2"
		[ -f "$sys" ] && printf '... done.\r\n' && exit 0
		printf '... failed. Error code: 0x80070002.\r\n'; exit 1;;
	-l) inf=$(winfile "$2")
		printf 'Trying to install %s ...\r\n' "$6"
		[ -f "$inf" ] && cp "$(dirname "$inf")/ndisrd.sys" "$sys" || { printf '... failed. Error code: 0x80070002.\r\n'; exit 1; }
		name=$("$windir/System32/PnPutil.exe" -i -a "$inf" | sed -n 's/^Published name : *//p' | tr -d '\r')
		drive=${inf%%:*}:
		printf '... %s was copied to %s.\r\n... done.\r\n' "$drive$(printf %s "${inf#"$drive"}" | tr / '\\')" "C:\\Windows\\INF\\$name";;
	esac;;
setup.exe)
	pkg=$(dirname "$0")
	for a; do case $a in -f2*) log=$(printf %s "${a#-f2}" | tr '\\' /);; esac; done
	if [ "$1" != /uninst ]; then
		arch=X86; [ -d "$windir/SysWOW64" ] && arch=X64
		sys=$(ls "$pkg"/*_Driver/Win*"$arch"/*.sys 2> /dev/null | head -n 1)
		[ -n "$sys" ] || { printf '[ResponseResult]\r\nResultCode=-3\r\n' > "$log"; exit 3; }
		cp "$sys" "$windir/System32/drivers/"
		inf=$(ls "$(dirname "$sys")"/*.inf | head -n 1)
		"$windir/System32/PnPutil.exe" -i -a "$inf" > /dev/null
		ver=$(sed -n 's/^DriverVer=.*,//p' "$inf")
		if grep -q '^driver ' "$WIFI_DEVICE_STATE"; then sed -i "s/^driver .*/driver $ver/" "$WIFI_DEVICE_STATE"; else echo "driver $ver" >> "$WIFI_DEVICE_STATE"; fi
	fi
	printf '[ResponseResult]\r\nResultCode=0\r\n' > "$log";;
esac
exit 0
