#!/bin/bash
# Start of the Wi-Fi driver installer (part 003) on stand-ins for its Windows host.
#   stubs/wintools/start-wifi.sh ROOT DEVICE_STATE [installer arguments, e.g. -b 10.1.2.3 -r]
# The first time (no ROOT/C:/Windows yet) it lays out a Windows-like tree under ROOT: C:/Windows
# (System32 with the PnPutil/netcfg stand-ins, drivers, INF driver store, SysWOW64), C:/NAT32v2
# (nat32 2.3.1.0, its INI files and NAT32's ndisrd.sys 3.2.8.0), Windows' ndisrd.sys 3.2.7.1, E:/KPM
# (config/Startup.xml naming nat32.exe, bin) and E:/Installer (Logs, driver packages 1030.34,
# 1030.36 and 2024.0.9.103). It installs the driver named in the device-state file and seeds
# Mono's registry (ROOT/registry) with one network class key per "net" device. Each time, it
# copies the built program with its stand-ins to E:/KPM/bin and runs it from ROOT, as Windows
# WINDOWS_VERSION (default 6.2.9200: Windows 10 as this program sees it; 6.1.7601: Windows 7).
# The device-state file (written by the user; the stand-ins keep it up to date):
#   driver 1030.36.604.2018                      Wi-Fi driver bound to the adapter, or "none"
#   net USB\VID_13B1&PID_003F\0123 Linksys WUSB6300   a Wi-Fi adapter: DeviceID, Description
#   pnp USB\VID_0BDA&PID_B82C&MI_00\6&1A2B&0&0000 BT  another plugged-in device
#   disabled USB\VID_0BDA&PID_B82C&MI_00\6&1A2B&0&0000  a disabled device
set -e
here=$(cd "$(dirname "$0")" && pwd)
bin=${WIFI_BIN:-$here/../../003_RallaNexWifiDriverInstaller/bin/${CONFIGURATION:-Debug}}
mkdir -p "$1"
root=$(cd "$1" && pwd)
state=$(cd "$(dirname "$2")" && pwd)/$(basename "$2")
shift 2
C=$root/C: E=$root/E:
win=$C/Windows
drv=$win/System32/drivers
export SystemRoot=$win SystemBase=$E/KPM MONO_IOMAP=all MONO_REGISTRY_PATH=$root/registry \
	MONO_EVENTLOG_TYPE=local:$root/eventlog WIFI_DEVICE_STATE=$state

inf() { printf '[Version]\nClass=%s\nProvider=%s\nDriverVer=%s\n' "$2" "$3" "$4" > "$1"; }
# driver package: folder, DriverVer, .sys subfolder, .sys name, x64 and x86 .sys sizes
pkg() {
	d=$E/Installer/WifiDongleDrivers/$1
	for a in X64:$5 X86:$6; do
		mkdir -p "$d/$3${a%:*}"
		inf "$d/$3${a%:*}/net${4%.sys}.inf" Net "Realtek Semiconductor Corp." "$2"
		truncate -s "${a#*:}" "$d/$3${a%:*}/$4"
	done
	printf '[InstallShield Silent]\nVersion=v7.00\nFile=Response File\n' | tee "$d/setup.iss" > "$d/uninstall.iss"
	cp "$here/wintools.sh" "$d/setup.exe"
	cp "$here/wintools.sh" "$d/StopAndDisableRealtekService_RunSwUSB.bat"
}
value() { printf '<value name="%s"\ntype="string">%s</value>\n' "$1" "$(printf %s "$2" | sed 's/&/\&amp;/g')"; }
num() { printf %s "$1" | sed -E 's/(^|\.)0+([0-9])/\1\2/g'; }

if [ ! -d "$win" ]; then
	mkdir -p "$drv" "$win/SysWOW64" "$win/INF" "$C/Temp" "$E/KPM/config" "$E/Installer/Logs"
	for t in PnPutil.exe netcfg.exe; do cp "$here/wintools.sh" "$win/System32/$t"; done
	printf '<?xml version="1.0"?>\n<Startup>\n  <Program Path="C:\\NAT32v2\\nat32.exe" />\n</Startup>\n' > "$E/KPM/config/Startup.xml"
	mkdir -p "$E/KPM/bin" && cp "$here/wintools.sh" "$E/KPM/bin/Velneto.RetailPlatform.WifiTerminator.exe"
	cp "$bin/stand-ins/ndisrd-3.2.7.1.sys" "$drv/ndisrd.sys"
	inf "$win/INF/oem1.inf" NetService "NT Kernel Resources" 01/01/2016,3.2.7.0
	for d in WinX_64 Win7_64; do
		mkdir -p "$C/NAT32v2/DRIVERS/LWF/$d"
		cp "$bin/stand-ins/ndisrd-3.2.8.0.sys" "$C/NAT32v2/DRIVERS/LWF/$d/ndisrd.sys"
		inf "$C/NAT32v2/DRIVERS/LWF/$d/ndisrd_lwf.inf" NetService "NT Kernel Resources" 01/01/2020,3.2.8.0
	done
	cp "$bin/stand-ins/nat32-2.3.1.0.exe" "$C/NAT32v2/nat32.exe"
	(cd "$C/NAT32v2" && mono nat32.exe aLw cd && echo 192.168.1.10 > httpd.acl)
	pkg 1030.34.0403.2018 04/03/2018,1030.34.403.2018 RTWLANU_Driver/Win7 rtwlanu.sys 9135792 7322288
	pkg 1030.36.0604.2018 06/04/2018,1030.36.604.2018 RTWLANU_Driver/Win7 rtwlanu.sys 9293392 7486032
	pkg 2024.0.9.103 01/03/2024,2024.0.9.103 RTWLANE_Driver/Win10 rtwlane.sys 11541800 9615656
	# the driver the device-state file names: its package's setup, or a driver with no package here
	ver=$(sed -n 's/^driver //p' "$state" | tr -d '\r')
	if [ -n "$ver" ] && [ "$ver" != none ]; then
		setup=
		for f in "$E"/Installer/WifiDongleDrivers/*/*_Driver/*/*.inf; do
			[ "$(num "$(sed -n 's/^DriverVer=.*,//p' "$f")")" = "$(num "$ver")" ] && setup=${f%/*_Driver/*}/setup.exe
		done
		if [ -n "$setup" ]; then
			"$setup" /s -f2/dev/null
		else
			sys=rtwlanu.sys
			grep -q '^net PCI' "$state" && sys=rtwlane.sys
			truncate -s 1000000 "$drv/$sys"
			inf "$win/INF/oem2.inf" Net "Realtek Semiconductor Corp." "01/01/2018,$ver"
		fi
	fi
	i=0
	grep '^net ' "$state" | tr -d '\r' | while read -r _ id desc; do
		i=$((i + 1))
		key=$root/registry/LocalMachine/system/currentcontrolset/control/class/{4d36e972-e325-11ce-bfc1-08002be10318}/$(printf %04d $i)
		mkdir -p "$key/ndi"
		ln -s ndi "$key/Ndi"
		printf '<values>\n%s</values>\n' "$(value Service RtlWlanu)" > "$key/ndi/values.xml"
		{
			echo '<values>'
			value DriverDesc "$desc"
			value ComponentId "$(printf %s "${id%\\*}" | tr '[:upper:]' '[:lower:]')"
			value DeviceInstanceID "$id"
			value NetCfgInstanceId "{$(tr '[:lower:]' '[:upper:]' < /proc/sys/kernel/random/uuid)}"
			for v in EnableAdaptivity QoS WoWLANPSMode '*WakeOnMagicPacket' '*WakeOnPattern' PingPatternEnable; do value "$v" 1; done
			echo '</values>'
		} > "$key/values.xml"
	done
fi

mkdir -p "$E/KPM/bin"
cp "$bin"/{WifiDriverInstaller.exe,WifiDriverInstaller.exe.config,System.Management.dll,libUSBDeviceDetection.so} "$E/KPM/bin/"
cd "$root"
WINDOWS_VERSION=${WINDOWS_VERSION:-6.2.9200} LD_PRELOAD=$bin/libwinver.so exec mono "$E/KPM/bin/WifiDriverInstaller.exe" "$@"
