/*
 * Detects a supported Wi-Fi adapter among the attached Plug and Play devices, decides whether its
 * current driver is the preferred package for the chipset and OS, and keeps, replaces, installs or
 * purges driver packages to match. Main drives the whole run: it parses -b and -r, may hand over
 * to a 64-bit build, binds the native device helpers, then calls FindAdapter, the .sys-size
 * lookups, IsDriverBestFit and the PnPutil purge routines before running a package's setup.exe.
 * After an install or check it tunes the adapter's registry values and records its
 * NetCfgInstanceId in a file so a later run can notice a change. When the bridging module is
 * present or forced, it also reconfigures that module's filter driver and repairs its INI and ACL
 * files. Paths, OS and bitness are resolved lazily through cached static properties, and the
 * static tables are built by field initializers whose textual order matters.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Management;
using System.Threading;
using Microsoft.Win32;

namespace RallaNex.WifiDriverInstaller
{
	/// <summary>
	/// Everything is static: cached paths, OS and bitness flags, bridging flags and the bound
	/// native delegates are static fields shared by one run of Main, so members read them directly
	/// instead of passing them around.
	/// </summary>
	static class Installer
	{
		#region --- WinDir ---
		private const string defaultWinDir = @"C:\Windows";
		private static string _windir = null;
		/// <summary>
		/// Resolved on first access: the fixed default folder if it exists, otherwise the process
		/// SystemRoot variable when it names an existing folder. A null result is not cached, so
		/// every later access tries again, and paths concatenated from a null WinDir reduce to
		/// their suffix alone, e.g. \SysWOW64.
		/// </summary>
		private static string WinDir
		{
			get
			{
				if ( _windir == null )
				{
					// first, simply try the default...
					if ( Directory.Exists(defaultWinDir) )
						_windir = defaultWinDir;
					else
					{
						// try using Environment...(this would not be expected to fail, but just in case...)
						try
						{
							string winenv = Environment.GetEnvironmentVariable("SystemRoot", EnvironmentVariableTarget.Process);
							if ( winenv != null && Directory.Exists(winenv) )
							{
								_windir = winenv;
							}
						}
						catch { /* in case SystemRoot is not defined...*/ }
					}
				}

				return _windir;
			}
		}

		/// <summary>
		/// Runs when the class is first touched and resolves WinDir at that point; C:\Windows
		/// yields "C:". The _windir field's null initializer sits above it, so that initializer
		/// runs first and cannot overwrite the value cached here. Used for the bridging folder, the
		/// setup log and the \Temp fallbacks.
		/// </summary>
		private static readonly string Win_DriveLetter = DriveLetter(WinDir);
		#endregion

		#region --- System32 ---
		private static string _system32 = null;
		/// <summary>
		/// Prefers Sysnative, the alias through which a 32-bit process on 64-bit Windows reaches
		/// the real 64-bit System32 rather than the redirected one; elsewhere that folder does not
		/// exist and System32 itself is used. Driver .sys files are measured and deleted under this
		/// path, so the choice matters when running as 32-bit.
		/// </summary>
		private static string System32
		{
			get
			{
				if ( _system32 == null )
				{
					// Prefer the SysNative folder...
					string candidate = WinDir + @"\Sysnative";
					if ( Directory.Exists(candidate) )
					{
						_system32 = candidate;
					}
					else
					{
						// _windir was filled by the WinDir access just above, so reading the field
						// directly gives the same value.
						candidate = _windir + @"\System32";
						if ( Directory.Exists(candidate) )
						{
							_system32 = candidate;
						}
					}
				}

				return _system32;
			}
		}
		#endregion

		#region --- PnputilPath ---
		private static string _pnputilPath = null;
		/// <summary>
		/// Cached only once found; stays null when PnPutil.exe is absent, and then every pnputil
		/// call made through runCommand fails to launch, logs the exception and reports false.
		/// </summary>
		private static string PnputilPath
		{
			get
			{
				if ( _pnputilPath == null )
				{
					// Look for PnPutil.exe...
					string candidate = System32 + @"\PnPutil.exe";
					if ( File.Exists(candidate) )
					{
						_pnputilPath = candidate;
					}
				}

				return _pnputilPath;
			}
		}
		#endregion

		#region --- SystemBase ---
		private const string defaultSystemBase = @"E:\KPM";
		private static string _systemBase = null;
		/// <summary>
		/// Same resolution pattern as WinDir: the fixed default folder, else the process SystemBase
		/// variable when it names an existing folder, else null and retried on the next access.
		/// StartupXml, the 64-bit relaunch path and the helper run during bridging are built from
		/// it.
		/// </summary>
		private static string SystemBase
		{
			get
			{
				if ( _systemBase == null )
				{
					// first, simply try the default...
					if ( Directory.Exists(defaultSystemBase) )
						_systemBase = defaultSystemBase;
					else
					{
						// try using Environment...
						try
						{
							string basenv = Environment.GetEnvironmentVariable("SystemBase", EnvironmentVariableTarget.Process);
							if ( basenv != null && Directory.Exists(basenv) )
							{
								_systemBase = basenv;
							}
						}
						catch { /* in case SystemBase is not defined...*/ }
					}
				}

				return _systemBase;
			}
		}

		/// <summary>
		/// Drive part of SystemBase, e.g. "E:"; null when SystemBase is unresolved, which leaves
		/// paths such as DriverBaseFolder starting at \Installer on the current drive.
		/// </summary>
		internal static readonly string KPM_DriveLetter = DriveLetter(SystemBase);
		#endregion

		#region --- DriveLetter ---
		/// <summary>
		/// Returns everything up to and including the first colon, e.g. "E:\KPM" gives "E:". A null
		/// path, a path with no colon, or a colon in the first position all give null.
		/// </summary>
		private static string DriveLetter(string path)
		{
			string driveLtr = null;
			if ( path != null )
			{
				int ndx = path.IndexOf(':');
				if ( ndx > 0 )
				{
					driveLtr = path.Substring(0, ndx+1);
				}
			}

			return driveLtr;
		}
		#endregion

		#region --- Supported driver versions ---
		/// <summary>
		/// Version strings used as supportedDrivers keys and compared verbatim, with ordinal
		/// equality, against the versions pnputil reports and against the preference lists below.
		/// </summary>
		const string v1026 = "1026.9.0312.2014";
		const string v1027 = "1027.4.1120.2014";
		const string v1028 = "1027.4.0630.2015";
		const string v1030 = "1030.2.0731.2015";
		const string v1031 = "1030.31.0102.2018";
		const string v1034 = "1030.34.0403.2018";
		const string v1036 = "1030.36.0604.2018";
		const string v2024 = "2024.0.9.103";

		/// <summary>
		/// These spell the third field without its leading zero; supportedDrivers maps each to the
		/// same folder and size row as its padded twin, and the Win10 preference lists use these
		/// keys.
		/// </summary>
		const string v1028_Win10 = "1027.4.630.2015";
		const string v1030_Win10 = "1030.2.731.2015";
		const string v1031_Win10 = "1030.31.102.2018";
		const string v1034_Win10 = "1030.34.403.2018";
		const string v1036_Win10 = "1030.36.604.2018";

		/// <summary>
		/// Read by DisableWifiAdaptivityAndQoS: when false it disables a matched adapter's
		/// companion Bluetooth instance if enabled, and when true it enables one that is disabled.
		/// </summary>
		static bool enableSparkLANBluetoothDevice = false;

		/// <summary>
		/// Base folder of the per-version package folders, each named by its version string and
		/// holding setup.exe, the response files and the stop-services batch file; Main stops
		/// before binding the native helpers when this folder is missing.
		/// </summary>
		static readonly string DriverBaseFolder = KPM_DriveLetter+@"\Installer\" + "WifiDongleDrivers" + @"\";
		/// <summary>
		/// Append-only record of package installs and uninstalls; each write to it sits inside an
		/// empty catch, so a logging failure never interrupts an install or purge.
		/// </summary>
		static readonly string InstalledDriverInfo = KPM_DriveLetter + @"\Installer\" + "Logs" + @"\" + "WifiDriverInstaller.txt";
		/// <summary>
		/// Read only as text by IsBridgingModuleInstalled, which looks for the executable name
		/// nat32.exe anywhere in it.
		/// </summary>
		static readonly string StartupXml = SystemBase + @"\config\" + @"Startup.xml";
		static readonly string nat32Folder = Win_DriveLetter + @"\" + "NAT32v2";
		const string nat32Ini = "NAT32.INI";
		/// <summary>
		/// Cleared by Main only when a -b address passes validation; FixWifiBridingInterfaceFiles
		/// reads it to decide which IP Addr values must be rewritten.
		/// </summary>
		static bool usingDefaultIp = true; // default is default...
		/// <summary>
		/// Bridging folder with a trailing separator, so INI and executable names are appended
		/// directly.
		/// </summary>
		static string nat32Dir = nat32Folder + @"\";
		static readonly string nat32reconfigured = KPM_DriveLetter + @"\" + "Installer" + @"\" + "Logs" + @"\" + "WifiReconfigInfo.txt";
		/// <summary>
		/// Built through System32, so a 32-bit process on 64-bit Windows runs the native netcfg.exe
		/// via Sysnative.
		/// </summary>
		static readonly string netcfgCmd = System32 + @"\" + "netcfg.exe";

		/// <summary>
		/// Package folder per version; the _Win10 keys reuse these, so two keys can resolve to one
		/// folder, which the setup.exe uninstall pass checks so the same folder's uninstaller is
		/// not run twice.
		/// </summary>
		static readonly string v1026_path = DriverBaseFolder + v1026;
		static readonly string v1027_path = DriverBaseFolder + v1027;
		static readonly string v1028_path = DriverBaseFolder + v1028;
		static readonly string v1030_path = DriverBaseFolder + v1030;
		static readonly string v1031_path = DriverBaseFolder + v1031;
		static readonly string v1034_path = DriverBaseFolder + v1034;
		static readonly string v1036_path = DriverBaseFolder + v1036;
		static readonly string v2024_path = DriverBaseFolder + v2024;

		/// <summary>
		/// Passed as the -f2 log path to every setup.exe run, both install and uninstall.
		/// </summary>
		static readonly string ISS_logFile = Win_DriveLetter + "\\" + "wifiDongleLog.txt";

		/// <summary>
		/// Expected byte lengths of the active .sys file per version, in the column order Win7 x86,
		/// Win7 x64, Win10 x86, Win10 x64. Zero marks a column with no entry;
		/// DriverInfoForSysFileSize is only called with a positive size, so zero columns never
		/// match.
		/// </summary>
		static readonly SysFileSizes v1026_sysSz = (SysFileSizes)(  2589912,  3071704,  0,        0       );
		static readonly SysFileSizes v1027_sysSz = (SysFileSizes)(  3191512,  3733208,  0,        0       );
		static readonly SysFileSizes v1028_sysSz = (SysFileSizes)(  3238616,  3810520,  3281624,  3850968 );
		static readonly SysFileSizes v1030_sysSz = (SysFileSizes)(  3822808,  4611288,  3950296,  4759768 );
		static readonly SysFileSizes v1031_sysSz = (SysFileSizes)(  6734800,  8241104,  7075280,  8480720 );
		static readonly SysFileSizes v1034_sysSz = (SysFileSizes)(  7322288,  9135792,  7660208,  9358000 );
		static readonly SysFileSizes v1036_sysSz = (SysFileSizes)(  7486032,  9293392,  7832152,  9527896 );
		static readonly SysFileSizes v2024_sysSz = (SysFileSizes)(  0,        0,        9615656,  11541800);

		/// <summary>
		/// Keyed by version string. Static initializers run top to bottom, so this must stay below
		/// the path and size fields it reads and above acceptableDriverConfigs, which indexes it;
		/// placed higher, the folders would still be null and the sizes zero. stopServices names a
		/// batch file in the package folder that Main runs after setup.exe.
		/// </summary>
		static readonly Dictionary<string, DriverInfo> supportedDrivers = new Dictionary<string, DriverInfo>()
		{
			{	v1026,	(DriverInfo)(	driverFolder:	v1026_path,
								sysFileSz:		v1026_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		DisableRealtekServices,
								isPCI: false	)	},

			{	v1027,	(DriverInfo)(	driverFolder:	v1027_path,
								sysFileSz:		v1027_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		DisableRealtekServices,
								isPCI: false	)	},

			{	v1028,	(DriverInfo)(	driverFolder:	v1028_path,
								sysFileSz:		v1028_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		"StopAndDisableUnwantedServices.bat",
								isPCI: false	)	},

			{	v1030,	(DriverInfo)(	driverFolder:	v1030_path,
								sysFileSz:		v1030_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		DisableRealtekServices,
								isPCI: false	)	},

			{	v1031,	(DriverInfo)(	driverFolder:	v1031_path,
								sysFileSz:		v1031_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		DisableRealtekServices,
								isPCI: false	)	},

			{	v1034,	(DriverInfo)(	driverFolder:	v1034_path,
								sysFileSz:		v1034_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		DisableRealtekServices,
								isPCI: false	)	},

			{	v1036,	(DriverInfo)(	driverFolder:	v1036_path,
								sysFileSz:		v1036_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		DisableRealtekServices,
								isPCI: false	)	},

			{	v1028_Win10,	(DriverInfo)(	driverFolder:	v1028_path,	// <-- redirect other version to same folder
								sysFileSz:		v1028_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		"StopAndDisableUnwantedServices.bat",
								isPCI: false	)	},

			{	v1030_Win10,	(DriverInfo)(	driverFolder:	v1030_path,	// <-- redirect other version to same folder
								sysFileSz:		v1030_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		DisableRealtekServices,
								isPCI: false	)	},

			{	v1031_Win10,	(DriverInfo)(	driverFolder:	v1031_path,
								sysFileSz:		v1031_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		DisableRealtekServices,
								isPCI: false	)	},

			{	v1034_Win10,	(DriverInfo)(	driverFolder:	v1034_path,
								sysFileSz:		v1034_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		DisableRealtekServices,
								isPCI: false	)	},

			{	v1036_Win10,	(DriverInfo)(	driverFolder:	v1036_path,
								sysFileSz:		v1036_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		DisableRealtekServices,
								isPCI: false	)	},

			{	v2024,	(DriverInfo)(	driverFolder:	v2024_path,
								sysFileSz:		v2024_sysSz,
								setupISS:		SetupISS_responseFile,
								uninstISS:		UninstISS_responseFile,
								stopServices:		DisableRealtekServices,
								isPCI: true	)	}
		};  // --- supportedDrivers

		/// <summary>
		/// Chipset families; each adapter row names one, and supportedChipsets maps it to its
		/// version preference lists.
		/// </summary>
		enum Mode { RTL8192, RTL8811, RTL8812, RTL8814,  RTL8822, RTL8822CE  };		// supported 'modes' of dongle

		/// <summary>
		/// Each list is in preference order: the first version whose package folder exists is both
		/// the one Main installs and the one IsDriverBestFit reports as best fit.
		/// </summary>
		static readonly string[] RTL8192_Win7driverVers = { v1026 };
		static readonly string[] RTL8192_Win10driverVers = { v1028_Win10, v1027 };

		static readonly string[] RTL8812_Win7driverVers = { v1036, v1034, v1031, v1030, v1026 };
		static readonly string[] RTL8812_Win10driverVers = { v1036_Win10, v1034_Win10, v1031_Win10, v1030_Win10, v1028_Win10, v1027 };

		static readonly string[] RTL8811_Win7driverVers = { v1031, v1030, v1026 };
		static readonly string[] RTL8811_Win10driverVers = { v1031_Win10, v1030_Win10 };

		static readonly string[] RTL8814_Win7driverVers = { v1031 };
		static readonly string[] RTL8814_Win10driverVers = { v1031_Win10 };
		static readonly string[] RTL8822_Win7driverVers = { v1036, v1034, v1031 };
		static readonly string[] RTL8822_Win10driverVers = { v1036_Win10, v1034_Win10, v1031_Win10 };
		/// <summary>
		/// The same list fills both OS columns below, so this chipset gets v2024 on either OS.
		/// </summary>
		static readonly string[] RTL8822CE_Win10driverVers = { v2024 };

		/// <summary>
		/// Search order for DriverInfoForSysFileSize: the first version here with a size column
		/// equal to the active .sys length wins, so when two versions share a size the earlier one
		/// is reported.
		/// </summary>
		static readonly string[] all_Win7driverVers =  { v2024, v1036, v1034, v1031, v1030, v1026 };
		static readonly string[] all_Win10driverVers = { v2024, v1036_Win10, v1034_Win10, v1031_Win10, v1030_Win10, v1028_Win10, v1027 };

		static readonly VersionMapping allDriverVers = (VersionMapping)(  all_Win7driverVers, all_Win10driverVers  );

		/// <summary>
		/// Indexed by an adapter's mode in IsDriverBestFit and in Main's install step; every Mode
		/// value has an entry, so those lookups cannot miss.
		/// </summary>
		static readonly Dictionary<Mode, VersionMapping> supportedChipsets = new Dictionary<Mode, VersionMapping>()
		{
			{	Mode.RTL8192,	(VersionMapping)(	RTL8192_Win7driverVers,		RTL8192_Win10driverVers	)	},

			{	Mode.RTL8811,	(VersionMapping)(	RTL8811_Win7driverVers,		RTL8811_Win10driverVers	)	},

			{	Mode.RTL8812,	(VersionMapping)(	RTL8812_Win7driverVers,		RTL8812_Win10driverVers	)	},

			{	Mode.RTL8814,	(VersionMapping)(	RTL8814_Win7driverVers,		RTL8814_Win10driverVers	)	},

			{	Mode.RTL8822,	(VersionMapping)(	RTL8822_Win7driverVers,		RTL8822_Win10driverVers	)	},

			{	Mode.RTL8822CE,	(VersionMapping)(	RTL8822CE_Win10driverVers,	RTL8822CE_Win10driverVers	)	}
		};

		/// <summary>
		/// Rows are compared through ActiveDriverInfo ==, which looks only at the version and the
		/// four column flags. For every version except v2024 only a size found in a Win7 column is
		/// accepted, and for v2024 only a Win10 column; IsDriverConfigValid also requires the
		/// column's bitness to match Windows. A match anywhere else makes Main replace the driver.
		/// </summary>
		static ActiveDriverInfo[] acceptableDriverConfigs =
		{	// supported driver versions...
			(ActiveDriverInfo)(v1026, supportedDrivers[v1026], false, true,  false, false, false),
			(ActiveDriverInfo)(v1026, supportedDrivers[v1026], false, false, true,  false, false),

			(ActiveDriverInfo)(v1027, supportedDrivers[v1027], false, true,  false, false, false),
			(ActiveDriverInfo)(v1027, supportedDrivers[v1027], false, false, true,  false, false),

			(ActiveDriverInfo)(v1030, supportedDrivers[v1030], false, true,  false, false, false),
			(ActiveDriverInfo)(v1030, supportedDrivers[v1030], false, false, true,  false, false),

			(ActiveDriverInfo)(v1031, supportedDrivers[v1031], false, true,  false, false, false),
			(ActiveDriverInfo)(v1031, supportedDrivers[v1031], false, false, true,  false, false),

			(ActiveDriverInfo)(v1034, supportedDrivers[v1034], false, true,  false, false, false),
			(ActiveDriverInfo)(v1034, supportedDrivers[v1034], false, false, true,  false, false),

			(ActiveDriverInfo)(v1036, supportedDrivers[v1036], false, true,  false, false, false),
			(ActiveDriverInfo)(v1036, supportedDrivers[v1036], false, false, true,  false, false),

			(ActiveDriverInfo)(v1028_Win10, supportedDrivers[v1028], false, true,  false, false, false),
			(ActiveDriverInfo)(v1028_Win10, supportedDrivers[v1028], false, false, true,  false, false),

			(ActiveDriverInfo)(v1030_Win10, supportedDrivers[v1030], false, true,  false, false, false),
			(ActiveDriverInfo)(v1030_Win10, supportedDrivers[v1030], false, false, true,  false, false),

			(ActiveDriverInfo)(v1031_Win10, supportedDrivers[v1031], false, true,  false, false, false),
			(ActiveDriverInfo)(v1031_Win10, supportedDrivers[v1031], false, false, true,  false, false),

			(ActiveDriverInfo)(v1034_Win10, supportedDrivers[v1034], false, true,  false, false, false),
			(ActiveDriverInfo)(v1034_Win10, supportedDrivers[v1034], false, false, true,  false, false),

			(ActiveDriverInfo)(v1036_Win10, supportedDrivers[v1036], false, true,  false, false, false),
			(ActiveDriverInfo)(v1036_Win10, supportedDrivers[v1036], false, false, true,  false, false),

			(ActiveDriverInfo)(v2024, supportedDrivers[v2024], false, false, false, true,  false),	// New PCI
			(ActiveDriverInfo)(v2024, supportedDrivers[v2024], false, false, false, false, true)
		};

		// supported adapters (which can utilize the 'modes' supported above)...
		static string[] names_WU5508 = { "802.11n/b/g Mini Wireless LAN USB2.0 Adapter", "802.11bgn Mini Wireless LAN USB2.0 Adapter" };
		/// <summary>
		/// Device descriptions per adapter; Main passes each in turn to
		/// FindDriverInfoFromDeviceInterfaces when the .sys size is not recognised, and logs the
		/// first as the adapter's name when a fresh install is needed.
		/// </summary>
		static string[] names_AU7520 = { "802.11ac Wireless LAN Card" };
		static string[] names_WUBT236ACN = { "Realtek 8822BU Wireless LAN 802.11ac USB NIC" };
		static string[] names_WNFT237ACN = { "Realtek 8822CE Wireless LAN 802.11ac PCI-E NIC" };
		static string[] names_WUSB6400M = { "2X2 selectable dual-band 802.11ac USB network adapter" };
		static string[] names_WUSB6300 = { "Linksys WUSB6300" };
		static string[] names_ArcherT4UV3 = { "TP-Link Wireless MU-MIMO USB Adapter" };
		static string[] names_A7000 = { "NETGEAR A7000 WiFi USB3.0 Adapter" };
		static string[] names_AC55B1 = { "ASUS USB Wireless Adapter" };
		static string[] names_AC56 = { "ASUS USB-AC56 802.11ac Wireless USB Adapter" };
		static string[] names_TEW804UB = { "AC600 Dual Band Wireless USB Adapter" };
		static string[] names_EW7811UTC = { "Edimax AC600 Wireless LAN USB Adapter" };
		static string[] names_WIU2433DM = { "BUFFALO WI-U2-433DM Wireless LAN Adapter" };
		static string[] names_BTA7300 = { "Realtek RTL8188CUS Wireless LAN 802.11n USB Slim Combo" };

		/// <summary>
		/// FindAdapter matches each row's hardware-ID prefix, built from isPCI, vid, pid and the
		/// optional mi, against PnP DeviceIDs and returns the row index that Main then uses for
		/// every later step; mode selects the version lists in supportedChipsets.
		/// </summary>
		static readonly AdapterType[] supportedAdapters =
		{
			(AdapterType)( "AboCom", 	"WU5508",			names_WU5508, Mode.RTL8192									,	"07B8","8178", null, isPCI: false ),

			(AdapterType)( "AboCom", 	"AU7520",			names_AU7520, Mode.RTL8812									,	"07B8","8812", null, isPCI: false ),

			(AdapterType)( "SparkLAN", 	"WUBT-236ACN",	names_WUBT236ACN, Mode.RTL8822			,	"0BDA","B82C", "02", isPCI: false ),

			(AdapterType)( "SparkLAN", 	"WNFT-237ACN",	names_WNFT237ACN, Mode.RTL8822CE		,	"10EC","C822", null, isPCI: true  ),

			(AdapterType)( "Linksys", 	"WUSB6400M",		names_WUSB6400M, Mode.RTL8812				,	"13B1","0043", null, isPCI: false ),

			(AdapterType)( "Linksys", 	"WUSB6300",		names_WUSB6300, Mode.RTL8812				,	"13B1","003F", null, isPCI: false ),

			(AdapterType)( "TP-Link", 	"Archer T4U V3",	names_ArcherT4UV3, Mode.RTL8812			,	"2357","0115", null, isPCI: false ),

			(AdapterType)( "Netgear", 	"A7000",			names_A7000, Mode.RTL8814					,	"0846","9054", null, isPCI: false ),

			(AdapterType)( "ASUS", 		"AC55 B1",		names_AC55B1, Mode.RTL8812					,	"0B05","1841", null, isPCI: false ),

			(AdapterType)( "ASUS", 		"AC56",			names_AC56, Mode.RTL8812					,	"0B05","17D2", null, isPCI: false ),

			(AdapterType)( "TrendNet", 	"TEW-804UB",	names_TEW804UB, Mode.RTL8811				,	"20F4","804B", null, isPCI: false ),

			(AdapterType)( "Edimax", 	"EW-7811UTC",	names_EW7811UTC, Mode.RTL8811				,	"7392","A812", null, isPCI: false ),

			(AdapterType)( "Buffalo", 	"WI-U2-433DM",	names_WIU2433DM, Mode.RTL8811				,	"0411","0242", null, isPCI: false ),

			(AdapterType)( "Cirago", 	"BTA7300",		names_BTA7300, Mode.RTL8192					,	"0BDA","817B", null, isPCI: false )
		};

		// supported Bluetooth (associated with supported adapters)...
		static readonly AdapterType[] bluetoothAdapters =
		{
			(AdapterType)( "SparkLAN", 	"WUBT-236ACN",	names_WUBT236ACN,	Mode.RTL8822		,	"0BDA","B82C", "00", isPCI: false ),

			(AdapterType)( "SparkLAN", 	"WNFT-237ACN",	names_WNFT237ACN,	Mode.RTL8822CE		,	"EC10","C822", "00", isPCI: true  ),

			(AdapterType)( "Cirago", 	"BTA7300",		names_BTA7300,	Mode.RTL8192				,	"0A12","0001", null, isPCI: false )
		};
		#endregion
		#region --- Driver files, device ids and registry names ---
		private const string SP = " ";
		private const string SetupISS_responseFile = "setup.iss";
		private const string UninstISS_responseFile = "uninstall.iss";
		private const string DisableRealtekServices = "StopAndDisableRealtekService_RunSwUSB.bat";
		private const string sysFileUSB = "rtwlanu.sys";
		private const string sysFilePCI = "rtwlane.sys";
		private const string sysFile_RTL8192 = "rtwlanu_oldIC.sys";
		private const string sysFileBT = "RtkBtfilter.sys";
		/// <summary>
		/// Pieces of PnP hardware IDs: a USB row becomes USB\VID_&lt;vid&gt;&amp;PID_&lt;pid&gt;, a
		/// PCI row PCI\VEN_&lt;vid&gt;&amp;DEV_&lt;pid&gt;, and a non-null mi appends
		/// &amp;MI_&lt;mi&gt;.
		/// </summary>
		private const string VenUSB = "USB\\VID_";
		private const string ProdUSB = "&PID_";
		private const string VenPCI = "PCI\\VEN_";
		private const string ProdPCI = "&DEV_";
		/// <summary>
		/// Interface and instance suffixes that ConvertWifiDevInstanceToBluetooth swaps to turn the
		/// Wi-Fi interface's instance ID into its companion Bluetooth interface's.
		/// </summary>
		private const string Wifi_MI = "&MI_02";
		private const string BT_MI = "&MI_00";
		private const string WifiDev_MI = "&0002";
		private const string BTDev_MI = "&0000";
		/// <summary>
		/// Device class key whose numbered subkeys DisableWifiAdaptivityAndQoS scans; only subkeys
		/// whose Ndi\Service value is RtlWlanu are changed.
		/// </summary>
		private const string registryPath = "SYSTEM\\CurrentControlSet\\Control\\Class\\{4D36E972-E325-11CE-BFC1-08002BE10318}";
		private const string Ndi = "Ndi";
		private const string Service = "Service";
		private const string RtlWlanu = "RtlWlanu";
		/// <summary>
		/// These registry values are read and written as REG_SZ strings, hence string constants
		/// rather than numbers.
		/// </summary>
		private const string adaptivityValueName = "EnableAdaptivity";
		private const string DisableAdaptivity = "0";
		private const string EnableAdaptivity = "1";
		private const string AutoAdaptivity = "2";
		private const string qosValueName = "QoS";
		private const string NotSupportQoS = "0";
		private const string SupportQoS = "1";
		private const string AutoQoS = "2";
		private const string instanceIdValueName = "NetCfgInstanceId";
		private const string componentIdValueName = "ComponentId";
		private const string deviceInstanceIdValueName = "DeviceInstanceID";
		private const string woWLANPSModeValueName = "WoWLANPSMode";
		private const string wakeOnMagicPacketValueName = "*WakeOnMagicPacket";
		private const string wakeOnPatternValueName = "*WakeOnPattern";
		private const string pingPatternEnableValueName = "PingPatternEnable";
		#endregion
		#region --- Support data types ---
		/// <summary>
		/// Expected .sys byte lengths per platform column; the explicit tuple conversion lets the
		/// tables write each row as a cast of four longs.
		/// </summary>
		struct SysFileSizes { internal long win7X86, win7X64, win10X86, win10X64;
			public static explicit operator SysFileSizes( (long, long, long, long) v ) { SysFileSizes s; s.win7X86 = v.Item1; s.win7X64 = v.Item2; s.win10X86 = v.Item3; s.win10X64 = v.Item4; return s; }
		}
		/// <summary>
		/// One package: its folder, size row, setup and uninstall response file names, the batch
		/// file run after setup, and whether it carries the PCI .sys file.
		/// </summary>
		struct DriverInfo { internal string driverFolder; internal SysFileSizes sysFileSz; internal string setupISS_responseFile; internal string uninstISS_responseFile; internal string stopServices; internal bool isPCI;
			public static explicit operator DriverInfo( (string, SysFileSizes, string, string, string, bool) v ) { DriverInfo d; d.driverFolder = v.Item1; d.sysFileSz = v.Item2; d.setupISS_responseFile = v.Item3; d.uninstISS_responseFile = v.Item4; d.stopServices = v.Item5; d.isPCI = v.Item6; return d; }
		}
		/// <summary>
		/// Preference-ordered version key lists, one per OS family.
		/// </summary>
		struct VersionMapping { internal string[] driverVersions_Win7; internal string[] driverVersions_Win10;
			public static explicit operator VersionMapping( (string[], string[]) v ) { VersionMapping m; m.driverVersions_Win7 = v.Item1; m.driverVersions_Win10 = v.Item2; return m; }
		}
		/// <summary>
		/// The active driver as deduced from the .sys size: version key, which size column matched,
		/// and whether the package folder exists. == and != compare only the version and the four
		/// column flags, ignoring info and havePkg, which is what lets IsDriverConfigValid match
		/// rows built with havePkg false.
		/// </summary>
		struct ActiveDriverInfo { internal string version; internal DriverInfo info; internal bool havePkg; internal bool win7X86, win7X64, win10X86, win10X64;
			public static explicit operator ActiveDriverInfo( (string, DriverInfo, bool, bool, bool, bool, bool) v ) { ActiveDriverInfo a; a.version = v.Item1; a.info = v.Item2; a.havePkg = v.Item3; a.win7X86 = v.Item4; a.win7X64 = v.Item5; a.win10X86 = v.Item6; a.win10X64 = v.Item7; return a; }
			public static bool operator ==( ActiveDriverInfo a, ActiveDriverInfo b ) => a.version == b.version && a.win7X86 == b.win7X86 && a.win7X64 == b.win7X64 && a.win10X86 == b.win10X86 && a.win10X64 == b.win10X64;
			public static bool operator !=( ActiveDriverInfo a, ActiveDriverInfo b ) => a.version != b.version || a.win7X86 != b.win7X86 || a.win7X64 != b.win7X64 || a.win10X86 != b.win10X86 || a.win10X64 != b.win10X64;
		}
		/// <summary>
		/// One supported adapter; vid, pid, isPCI and mi build the hardware-ID prefix searched for,
		/// and a non-null mi also makes the registry match use DeviceInstanceID instead of
		/// ComponentId.
		/// </summary>
		struct AdapterType { internal string make; internal string model; internal string[] names; internal Mode mode; internal string vid; internal string pid; internal string mi; internal bool isPCI;
			public static explicit operator AdapterType( (string, string, string[], Mode, string, string, string, bool) v ) { AdapterType t; t.make = v.Item1; t.model = v.Item2; t.names = v.Item3; t.mode = v.Item4; t.vid = v.Item5; t.pid = v.Item6; t.mi = v.Item7; t.isPCI = v.Item8; return t; }
		}
		/// <summary>
		/// The three Win32_PnPEntity properties GetPnPDevices copies for each device.
		/// </summary>
		struct PnPDeviceInfo { internal string deviceID; internal string pnpDeviceID; internal string description;
			public static explicit operator PnPDeviceInfo( (string, string, string) v ) { PnPDeviceInfo p; p.deviceID = v.Item1; p.pnpDeviceID = v.Item2; p.description = v.Item3; return p; }
		}
		#endregion
		#region --- WifiIPAddress ---
		/// <summary>
		/// Used when -b is absent, has no following argument, or is followed by a malformed
		/// address.
		/// </summary>
		private const string defaultWifiIPAddress = "10.182.206.130";
		/// <summary>
		/// Set by Main before any bridging step; FixWifiBridingInterfaceFiles writes it into the
		/// private interface's INI file.
		/// </summary>
		private static string WifiIPAddress;
		#endregion

		#region --- NAT bridging-related modules ---

		private const string nat32 = "nat32.exe";
		/// <summary>
		/// Compared with Nat32FileVersion after its comma-to-dot normalisation; selects the older
		/// nat32.exe arguments and the config-file repair.
		/// </summary>
		private const string oldNat32FileVersion = "2.2.25.1";
		private const string ndisrdSysFile = "ndisrd.sys";
		private const string nt_ndisrd = "nt_ndisrd";
		/// <summary>
		/// ReconfigureWifiBridging maps a Windows ndisrd.sys at oldNdisrdFileVersion to
		/// oldNdisrdDriverVersion before passing it to PurgeNdisrdDriverPackages, which compares
		/// against the driver version pnputil reports; any other file version is passed unchanged.
		/// </summary>
		private const string oldNdisrdFileVersion = "3.2.7.1";
		private const string oldNdisrdDriverVersion = "3.2.7.0";
		private const string ifn1Ini = "IFN1.INI";
		private const string ifn2Ini = "IFN2.INI";

		/// <summary>
		/// Cache for IsBridgingModuleInstalled; after its first call the file is not read again,
		/// whatever path later callers pass.
		/// </summary>
		static bool _isBridgingModuleInstalled = false;
		static bool _isBridgingNeedsInit = true;

		/// <summary>
		/// Set after EnforceEnableAdaptivityAndQosSetting restarts the adapter; Main then skips a
		/// second -r restart and waits before reconfiguring bridging.
		/// </summary>
		static bool _restartedDevice = false;

		#endregion

		#region --- IsWin10 ---
		static bool _isWin10 = false;
		static bool _isWin10NeedsInit = true;
		/// <summary>
		/// Computed once from Environment.OSVersion: true only when the reported major version is 6
		/// and the minor is above 1. It picks the version lists, size columns, QoS target and
		/// filter-driver folder for the rest of the run.
		/// </summary>
		static bool IsWin10
		{
			get
			{
				if ( _isWin10NeedsInit )
				{
					_isWin10 = Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor > 1;
					_isWin10NeedsInit = false;
				}
				return _isWin10;
			}
		}
		#endregion
		#region --- Win7path ---
		private static readonly string _instanceIdFilename = @"WifiDongleInstanceId.txt";
		private const string Win7X86_subfolder = @"\RTWLANU_Driver\Win7X86";
		private const string Win7X64_subfolder = @"\RTWLANU_Driver\Win7X64";
		private static string _win7Subfolder = null;
		/// <summary>
		/// Chosen by Windows bitness, not by this process's bitness, so a 32-bit process on 64-bit
		/// Windows still stages the Win7X64 INF.
		/// </summary>
		private static string Win7Subfolder
		{
			get
			{
				if ( _win7Subfolder == null )
					_win7Subfolder = Windows_x64 ? Win7X64_subfolder : Win7X86_subfolder;
				return _win7Subfolder;
			}
		}
		#endregion
		#region --- Windows_x64 ---
		private static bool _executing_x64 = false;
		private static bool _executing_x64NeedsInit = true;
		/// <summary>
		/// A 64-bit process has 8-byte pointers; decides which native helper exports are bound and
		/// whether Main hands over to the 64-bit build.
		/// </summary>
		private static bool Executing_x64
		{
			get
			{
				if ( _executing_x64NeedsInit )
				{
					_executing_x64 = IntPtr.Size > 4;
					_executing_x64NeedsInit = false;
				}

				return _executing_x64;
			}
		}

		private static bool _windows_x64 = false;
		private static bool _windows_x64NeedsInit = true;

		/// <summary>
		/// SysWOW64 exists only on 64-bit Windows, so its presence under WinDir decides platform
		/// bitness independently of the process.
		/// </summary>
		private static bool Windows_x64
		{
			get
			{
				if ( _windows_x64NeedsInit )
				{
					if ( Directory.Exists( WinDir + @"\SysWOW64" ) )
					{
						_windows_x64 = true;
					}
					_windows_x64NeedsInit = false;
				}
				return _windows_x64;
			}
		}
		#endregion
		#region --- Name / Version (of this assembly) ---
		private static string _version = null;
		/// <summary>
		/// Read from AssemblyFileVersionAttribute; when the attribute is missing the cast yields
		/// null, reading Version throws, and the catch substitutes "not specified".
		/// </summary>
		private static string VERSION
		{
			get
			{
				if ( _version == null )
				{
					try
					{
						_version = ((AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),
																						typeof(AssemblyFileVersionAttribute),
																						false))
																						.Version;
					}
					catch
					{
						_version = "not specified";
					}
				}
				return _version;
			}
		}

		private static string _myName = null;
		private static bool _usedNamespaceName = false;
		/// <summary>
		/// Entry assembly name, else the executing one; only when neither exists is the namespace
		/// used, and _usedNamespaceName then makes Main look for a fixed 64-bit executable name
		/// instead of MyName plus _x64.exe.
		/// </summary>
		private static string MyName
		{
			get
			{
				if ( _myName == null )
				{
					var entry = Assembly.GetEntryAssembly();
					if ( entry == null ) entry = Assembly.GetExecutingAssembly();
					if ( entry == null )
					{
						_myName = typeof(Installer).Namespace;
						_usedNamespaceName = true;
					}
					else
						_myName = entry.GetName().Name;
				}
				return _myName;
			}
		}
		#endregion

		#region --- InstanceIdPathname ---

		private static string _instanceIdPathname = null;
		/// <summary>
		/// Logs folder on the KPM_DriveLetter drive when it exists, else \Temp on the Windows
		/// drive; fixed after first access, so the choice is made once per run.
		/// </summary>
		private static string InstanceIdPathname
		{
			get
			{
				if ( _instanceIdPathname == null )
				{
					if ( Directory.Exists( KPM_DriveLetter+@"\Installer\Logs" ) )
						_instanceIdPathname = KPM_DriveLetter+@"\Installer\Logs\" + _instanceIdFilename;
					else
						_instanceIdPathname = Win_DriveLetter+@"\Temp\" + _instanceIdFilename;
				}
				return _instanceIdPathname;
			}
		}
		#endregion

		#region --- Nat32FileVersion ---
		private static string _nat32FileVersion = null;
		private static string Nat32FileVersion
		{
			get
			{
				if ( _nat32FileVersion == null )
				{
					string pathname = nat32Folder + @"\" + nat32;
					if ( File.Exists( pathname ) )
					{
						_nat32FileVersion = FileVersionInfo.GetVersionInfo(pathname).FileVersion.Replace(", ", ".");
					}
					else
						_nat32FileVersion = string.Empty; // want this to not be null in case file not found...
				}

				return _nat32FileVersion;
			}
		}
		#endregion

		#region --- PNPUTIL ---

		/// <summary>
		/// Thin layer over pnputil: GetOEMDriverPackages parses the package enumeration, and the
		/// purge routines delete matching packages with pnputil -f -d, run their own setup.exe
		/// uninstallers, and remove leftover .sys files from System32\drivers.
		/// </summary>
		static class PnPutil
		{
			#region --- OEM info ---
			/// <summary>
			/// One parsed package: the published name passed to pnputil -d and the version compared
			/// with supportedDrivers keys.
			/// </summary>
			private struct OEM_info { internal string publishedName; internal string driverVersion; }
			#endregion

			#region --- private consts ---
			/// <summary>
			/// Label texts matched at the start of output lines with ordinal comparison, so they
			/// must match pnputil's output exactly, including the space before each colon.
			/// </summary>
			const string pubNm = "Published name :";
			const string prvdr = "Driver package provider :";
			const string cls = "Class :";
			const string ver = "Driver date and version :";
			const char NL = '\n';
			const char SP = ' ';
			const int minDateLen = 8;			// yyyy-mm-dd
			const int minDrvVerLen = 7;			//  major.minor.fix.build  <-- 1-digit OK for each
			#endregion

			#region --- GetOEMDriverPackages ---
			/// <summary>
			/// Runs pnputil -e and returns one entry per block whose published-name, provider,
			/// class and date-and-version lines follow each other in that order, with the provider
			/// and class values containing the given texts. An empty list results when pnputil
			/// cannot start, exits non-zero, or no block qualifies.
			/// </summary>
			static List<OEM_info> GetOEMDriverPackages( string providerName, string className )
			{
				List<OEM_info> rslt = new List<OEM_info>();
				int exitCode;
				string result;

				if ( runCommand( PnputilPath, "-e", WinDir, out exitCode, out result ) && exitCode == 0 )
				{
					int len = result.Length;
					int ndx = 0;
					int spacePos, tmpNdx;
					bool haveNm = false;
					bool haveProvider = false;
					bool haveClass = false;
					bool haveVer = false;
					string publishedName = null;
					string driverVersion = null;
					
					// The flags record which label is expected next. A missing label, or a value
					// that does not contain the wanted text, clears the earlier flags, so a block
					// only counts when all four lines are consecutive, and scanning resumes
					// looking for the next published-name line.
					while ( ndx < len )
					{	// want at least 1 match from each to submit a driver entry...
						if ( !haveNm )
						{
							if ( string.Compare( result, ndx, PnPutil.pubNm, 0, PnPutil.pubNm.Length, StringComparison.Ordinal ) == 0 )
							{
								// The value runs to the next newline, which must be found at a
								// positive index; a final line without a newline is not taken.
								if ( (tmpNdx = result.IndexOf(NL, ndx)) > 0 )
								{
									publishedName = result.Substring(ndx + PnPutil.pubNm.Length, tmpNdx - (ndx + PnPutil.pubNm.Length)).Trim();
									ndx = tmpNdx + 1;
									haveNm = true;
								}
							}
						}
						else if ( !haveProvider )
						{
							if ( string.Compare( result, ndx, PnPutil.prvdr, 0, PnPutil.prvdr.Length, StringComparison.Ordinal ) == 0 )
							{
								if ( (tmpNdx = result.IndexOf(NL, ndx)) > 0 )
								{
									string prvdrName = result.Substring(ndx + PnPutil.prvdr.Length, tmpNdx - (ndx + PnPutil.prvdr.Length)).Trim();
									ndx = tmpNdx + 1;

									// Substring test, so any provider value containing
									// providerName qualifies.
									if ( prvdrName.Contains(providerName) )
									haveProvider = true;
								}
							}

							// On a mismatch the name is dropped; the step at the bottom of the
							// loop then moves past the current line, so when the provider line was
							// already consumed the line after it is skipped too.
							if (!haveProvider) haveNm = false;
						}
						else if ( !haveClass )
						{
							if ( string.Compare( result, ndx, PnPutil.cls, 0, PnPutil.cls.Length, StringComparison.Ordinal ) == 0 )
							{
								if ( (tmpNdx = result.IndexOf(NL, ndx)) > 0 )
								{
									string classNm = result.Substring(ndx + PnPutil.cls.Length, tmpNdx - (ndx + PnPutil.cls.Length)).Trim();
									ndx = tmpNdx + 1;

									if ( classNm.Contains(className) )
									haveClass = true;
								}
							}

							if (!haveClass) haveNm = haveProvider = false;
						}
						else if ( !haveVer )
						{
							if ( string.Compare( result, ndx, PnPutil.ver, 0, PnPutil.ver.Length, StringComparison.Ordinal ) == 0 )
							{	// Example String: "Driver date and version :  2012-01-01 5.5.30.1" <--note double blank
								if ( (tmpNdx = result.IndexOf(NL, ndx)) > 0 )
								{
									string dateAndVersion = result.Substring(ndx + PnPutil.ver.Length, tmpNdx - (ndx + PnPutil.ver.Length)).Trim();
									ndx = tmpNdx + 1;

									if ( !(  (spacePos = dateAndVersion.IndexOf(SP))  < minDateLen  ) )
										if ( !( ( driverVersion = dateAndVersion.Substring(spacePos + 1).Trim()).Length < minDrvVerLen ) )
											haveVer = true;
								}
							}
							if (!haveVer) haveNm = haveProvider = haveClass = false;
						}

						// A complete block is stored and every flag cleared; haveNm is now false,
						// so the step below also skips the line that follows the version line.
						if ( haveVer )
						{
							OEM_info oi;
							oi.publishedName = publishedName;
							oi.driverVersion = driverVersion;
							rslt.Add(oi);
							haveNm = haveProvider = haveClass = haveVer = false;
						}

						// Whenever no block is in progress, move to the start of the next line;
						// when no newline remains, ndx jumps to len and the loop ends.
						if(!haveNm)
						{
							ndx = result.IndexOf(NL, ndx);
							if (ndx < 0)
								ndx = len;
							else
								ndx += 1;
						}
						
					}
				}
				else
				{
					WifiManager.logIt( "GetOEMDriverPackages exitCode (-1 for fail to launch) = " + exitCode );
					WifiManager.Indent -= 3;
				}

				return rslt;
			}
			#endregion

			#region --- PurgeNdisrdDriverPackages ---

			/// <summary>
			/// Deletes each package listed under the given provider and class whose reported
			/// version equals currentVersion, or every one when currentVersion is null, then
			/// deletes ndisrd.sys from System32\drivers. Returns false only when that file deletion
			/// throws; pnputil results are only logged.
			/// </summary>
			internal static bool PurgeNdisrdDriverPackages( string currentVersion )
			{
				List<OEM_info> list = GetOEMDriverPackages( "NT Kernel Resources", "Network Service" );
				string publishedName, driverVersion, driverFolder;
				int numDriversInstalled = list.Count;
				int numDriversRemoved = 0;
				bool returnVal;

				for ( int i = 0; i < list.Count; i += 1)
				{
					publishedName = list[i].publishedName;
					driverVersion = list[i].driverVersion;

					WifiManager.logIt("PurgeNdisrdDriverPackages examining driver " + driverVersion + " for " + publishedName);

					if ( currentVersion == null  ||  currentVersion.Equals(driverVersion) )
					{
						WifiManager.logIt("Found match" + (currentVersion != null ? " for currentVersion " + currentVersion : string.Empty));
						WifiManager.Indent -= 3;
						// Used only as the process working directory; if this folder does not
						// exist Process.Start throws, runCommand logs it and the package is not
						// removed.
						driverFolder = @"C:\Temp";
						string cmd = PnputilPath;
						string args = "-f -d " + publishedName;
						int exitCode;

						// Counted as removed when pnputil ran to completion, whatever its exit
						// code; the code is only written to the log.
						if ( runCommand( cmd, args, driverFolder, out exitCode ) )
						{
							#region --- write to install/uninstall log ---
							try
							{
								string tmstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
								using ( StreamWriter outfile = new StreamWriter(Installer.InstalledDriverInfo, true) )
								{
									outfile.WriteLine("\n\n{0}   Ndisrd staged driver {1} ({2}) uninstalled, ExitCode: {3}", tmstr, driverVersion, publishedName, exitCode);
									outfile.Dispose();
								}
							}
							catch { }
							finally { }
							#endregion
							numDriversRemoved += 1;
						}
					}
					else
					{
						WifiManager.logIt("Did NOT find match");
						WifiManager.Indent -= 3;
					}
					WifiManager.Indent -= 3;
				}

				returnVal = true;
				string sysRemove = Installer.System32 + @"\drivers\" + ndisrdSysFile;
				try
				{
					if ( File.Exists( sysRemove ) )
					{
						WifiManager.logIt("Removing sys file \"" + sysRemove + "\" (" + FileVersionInfo.GetVersionInfo(sysRemove).FileVersion + ")");
						WifiManager.Indent -= 3;
						File.Delete(sysRemove);
					}
				}
				catch ( Exception ex )
				{
					returnVal = false;
					WifiManager.logIt("Exception deleting sys file \"" + sysRemove + "\": " + ex.Message);
					WifiManager.Indent -= 3;
				}

				WifiManager.logIt("PurgeNdisrdDriverPackages(" + (currentVersion != null ? currentVersion : string.Empty) +
									") finished, numDriversRemoved = " + numDriversRemoved +
									" (original numDriversInstalled = " + numDriversInstalled + ")");
				WifiManager.Indent -= 3;

				return returnVal;
			}
			#endregion

			#region --- PurgeRealtekDriverPackages ---
			/// <summary>
			/// Runs the packages' own setup.exe uninstallers first and the pnputil deletions of
			/// staged packages second. A null currentVersion, which Main passes when no supported
			/// adapter is present, also calls ReconfigureWifiBridging(false) if the bridging module
			/// is installed.
			/// </summary>
			internal static void PurgeRealtekDriverPackages( string currentVersion )
			{
				ScragRealtekInstallShieldPackages();
				ScragRealtekStagedDriverPackages( currentVersion );

				if ( currentVersion == null )
					if ( IsBridgingModuleInstalled(StartupXml) )
						ReconfigureWifiBridging(false);
			}
			#endregion
			#region --- ScragRealtekInstallShieldPackages ---
			/// <summary>
			/// For each listed package whose version is a supportedDrivers key and whose folder
			/// exists, runs that folder's setup.exe as a silent uninstall with the response file
			/// named by uninstISS_responseFile. Returns true when at least one uninstaller ran to
			/// completion.
			/// </summary>
			static bool ScragRealtekInstallShieldPackages()
			{
				List<OEM_info> list = GetOEMDriverPackages("Realtek", "Network adapters");
				List<string> removePathnames = new List<string>();
				string publishedName, driverVersion, driverFolder;
				int numDriversInstalled = list.Count;
				int numDriversRemoved = 0;

				for ( int i = 0; i < list.Count; i += 1 )
				{
					publishedName = list[i].publishedName;
					driverVersion = list[i].driverVersion;

					WifiManager.logIt("ScragRealtekInstallShieldPackages examining driver " + driverVersion + " for " + publishedName);
					if ( supportedDrivers.TryGetValue( driverVersion, out DriverInfo drv ) )
					{
						WifiManager.logIt("Found match in supportedDrivers[]");
						WifiManager.Indent -= 3;

						if ( !Directory.Exists( driverFolder = drv.driverFolder ) )
						{
							WifiManager.logIt("Folder for " + driverVersion + " NOT found: " + driverFolder);
							WifiManager.Indent -= 3;
							continue;
						}

						// Two keys can share one folder, e.g. v1028 and v1028_Win10, so an
						// uninstaller already run from a folder is not run again for the other
						// key.
						bool packageAlreadyRemoved = false;
						driverFolder = drv.driverFolder;
						for ( int j = 0; j < removePathnames.Count; j += 1 )
						{
							if ( removePathnames[j].Equals(driverFolder) )
							{
								WifiManager.logIt("Package for " + driverVersion + " already removed (skipping)");
								WifiManager.Indent -= 3;
								packageAlreadyRemoved = true;
								break;
							}
						}
						if (packageAlreadyRemoved)
						{
							WifiManager.Indent -= 3;
							continue;
						}

						// -f1 names the uninstall response file and -f2 the shared log; the quotes
						// keep a folder path with spaces in one argument.
						string cmd = driverFolder + @"\" + "setup.exe";
						string args = "/uninst /s -f1\"" + driverFolder + @"\" + drv.uninstISS_responseFile +  "\"" + " -f2\"" + Installer.ISS_logFile + "\"";
						int exitcode;
						if ( runCommand( cmd, args, driverFolder, out exitcode ) )
						{
							removePathnames.Add(driverFolder);

							#region --- write to install/uninstall log ---
							try
							{
								string tmstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
								using ( StreamWriter outfile = new StreamWriter(InstalledDriverInfo, true) )
								{
									outfile.WriteLine("\n\n{0}   Realtek package {1} uninstalled, ExitCode: {2}\n                      ({3})", tmstr, driverVersion, exitcode, driverFolder);
									outfile.Dispose();
								}
							}
							catch { }
							finally { }
							#endregion
							numDriversRemoved += 1;
						}
					}
					else
					{
						WifiManager.logIt("Did NOT find match in supportedDrivers[]");
						WifiManager.Indent -= 3;
					}
					WifiManager.Indent -= 3;
				}

				WifiManager.logIt("ScragRealtekInstallShieldPackages finished, numPackagesRemoved = " + numDriversRemoved +
									" (original numDriversInstalled = " + numDriversInstalled + ")");
				WifiManager.Indent -= 3;
				if (removePathnames.Count > 0) removePathnames.Clear();

				return numDriversRemoved > 0;
			}
			#endregion
			#region --- ScragRealtekStagedDriverPackages ---
			/// <summary>
			/// Deletes with pnputil -f -d each listed package whose version is a supportedDrivers
			/// key or equals currentVersion, then removes the USB .sys files and, when a matched
			/// package was PCI, the PCI one. A known version is deleted even when currentVersion
			/// names a different one.
			/// </summary>
			static bool ScragRealtekStagedDriverPackages( string currentVersion )
			{
				List<OEM_info> list = GetOEMDriverPackages("Realtek", "Network adapters");
				string publishedName, driverVersion, driverFolder;
				int numDriversInstalled = list.Count;
				int numDriversRemoved = 0;
				bool mustRemovePCIdriver = false;

				for ( int i = 0; i < list.Count; i += 1 )
				{
					publishedName = list[i].publishedName;
					driverVersion = list[i].driverVersion;

					WifiManager.logIt("ScragRealtekStagedDriverPackages examining driver " + driverVersion + " for " + publishedName);
					if ( supportedDrivers.TryGetValue( driverVersion, out DriverInfo drv )
					||   (currentVersion != null  &&  currentVersion.Equals(driverVersion)) )
					{
						WifiManager.logIt("Found match in supportedDrivers[]" + (currentVersion != null ? " for currentVersion " + currentVersion : string.Empty));
						WifiManager.Indent -= 3;

						if ( drv.isPCI )
							mustRemovePCIdriver = true;

						if ( !Directory.Exists( driverFolder = drv.driverFolder ) )
						{
							WifiManager.logIt("Folder for " + driverVersion + " NOT found: " + driverFolder);
							WifiManager.Indent -= 3;
							// Falls back to a fixed working directory when the package folder is
							// missing; the deletion itself uses only the published name.
							driverFolder = @"C:\Temp";
						}
						else
							driverFolder = drv.driverFolder;

						string cmd = PnputilPath;
						string args = "-f -d " + publishedName;
						int exitCode;

						if ( runCommand( cmd, args, driverFolder, out exitCode ) )
						{
							#region --- write to install/uninstall log ---
							try
							{
								string tmstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
								using ( StreamWriter outfile = new StreamWriter(InstalledDriverInfo, true) )
								{
									outfile.WriteLine("\n\n{0}   Realtek staged driver {1} ({2}) uninstalled, ExitCode: {3}\n                      ({4})", tmstr, driverVersion, publishedName, exitCode, driverFolder);
									outfile.Dispose();
								}
							}
							catch { }
							finally { }
							#endregion
							numDriversRemoved += 1;
						}
					}
					else
					{
						WifiManager.logIt("Did NOT find match in supportedDrivers[]");
						WifiManager.Indent -= 3;
					}
					WifiManager.Indent -= 3;
				}

				// remove .SYS files...
				string[] sysFiles = { sysFilePCI, sysFileUSB, sysFile_RTL8192 };
				for ( int i = 0; i < sysFiles.Length; i += 1 )
				{
					// The PCI .sys is left in place unless a matched package above was flagged
					// isPCI; the two USB .sys files are attempted on every call.
					if ( sysFiles[i] == sysFilePCI  &&  !mustRemovePCIdriver ) continue;

					string sysRemove = Installer.System32 + @"\drivers\" + sysFiles[i];
					try
					{
						if ( File.Exists( sysRemove ) )
						{
							WifiManager.logIt("Removing sys file \"" + sysRemove + "\" (" + FileVersionInfo.GetVersionInfo(sysRemove).FileVersion + ")");
							WifiManager.Indent -= 3;
							File.Delete(sysRemove);
						}
					}
					catch ( Exception ex )
					{
						WifiManager.logIt("Exception deleting sys file \"" + sysRemove + "\": " + ex.Message);
						WifiManager.Indent -= 3;
					}
				}

				WifiManager.logIt("ScragRealtekStagedDriverPackages(" + (currentVersion != null ? currentVersion : string.Empty) +
									") finished, numDriversRemoved = " + numDriversRemoved +
									" (original numDriversInstalled = " + numDriversInstalled + ")");
				WifiManager.Indent -= 3;

				return numDriversRemoved > 0;
			}
			#endregion

			#region --- PurgeRtkBtfilterDriverPackages ---

			/// <summary>
			/// Same pattern as PurgeNdisrdDriverPackages for the Bluetooth class: deletes packages
			/// of the given version, or every one when it is null, then the Bluetooth filter .sys;
			/// returns false only when that file deletion throws.
			/// </summary>
			static bool PurgeRtkBtfilterDriverPackages( string currentVersion )
			{
				List<OEM_info> list = GetOEMDriverPackages( "Realtek", "Bluetooth" );
				string publishedName, driverVersion, driverFolder;
				int numDriversInstalled = list.Count;
				int numDriversRemoved = 0;
				bool returnVal;

				for ( int i = 0; i < list.Count; i += 1)
				{
					publishedName = list[i].publishedName;
					driverVersion = list[i].driverVersion;

					WifiManager.logIt("PurgeRtkBtfilterDriverPackages examining driver " + driverVersion + " for " + publishedName);

					if ( currentVersion == null  ||  currentVersion.Equals(driverVersion) )
					{
						WifiManager.logIt("Found match" + (currentVersion != null ? " for currentVersion " + currentVersion : string.Empty));
						WifiManager.Indent -= 3;
						driverFolder = @"C:\Temp";
						string cmd = PnputilPath;
						string args = "-f -d " + publishedName;
						int exitCode;

						if ( runCommand( cmd, args, driverFolder, out exitCode ) )
						{
							#region --- write to install/uninstall log ---
							try
							{
								string tmstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
								using ( StreamWriter outfile = new StreamWriter(Installer.InstalledDriverInfo, true) )
								{
									outfile.WriteLine("\n\n{0}   RtkBtfilter staged driver {1} ({2}) uninstalled, ExitCode: {3}", tmstr, driverVersion, publishedName, exitCode);
									outfile.Dispose();
								}
							}
							catch { }
							finally { }
							#endregion
							numDriversRemoved += 1;
						}
					}
					else
					{
						WifiManager.logIt("Did NOT find match");
						WifiManager.Indent -= 3;
					}
					WifiManager.Indent -= 3;
				}

				returnVal = true;
				string sysRemove = Installer.System32 + @"\drivers\" + sysFileBT;
				try
				{
					if ( File.Exists( sysRemove ) )
					{
						WifiManager.logIt("Removing sys file \"" + sysRemove + "\" (" + FileVersionInfo.GetVersionInfo(sysRemove).FileVersion + ")");
						WifiManager.Indent -= 3;
						File.Delete(sysRemove);
					}
				}
				catch ( Exception ex )
				{
					returnVal = false;
					WifiManager.logIt("Exception deleting sys file \"" + sysRemove + "\": " + ex.Message);
					WifiManager.Indent -= 3;
				}

				WifiManager.logIt("PurgeRtkBtfilterDriverPackages(" + (currentVersion != null ? currentVersion : string.Empty) +
									") finished, numDriversRemoved = " + numDriversRemoved +
									" (original numDriversInstalled = " + numDriversInstalled + ")");
				WifiManager.Indent -= 3;

				return returnVal;
			}
			#endregion
		}
		#endregion

		#region --- FindAdapter ---
		/// <summary>
		/// Queries WMI's Win32_PnPEntity and copies DeviceID, PNPDeviceID and Description of each
		/// entity. WMI exceptions propagate; FindAdapter catches them and carries on with an empty
		/// list.
		/// </summary>
		static List<PnPDeviceInfo> GetPnPDevices()
		{
			List<PnPDeviceInfo> rslt = new List<PnPDeviceInfo>();
			using ( var searcher = new ManagementObjectSearcher("Select * From Win32_PnPEntity") )
			{
				var winMgtObjsCllctn = searcher.Get();
				foreach (ManagementBaseObject  winMgtObj in winMgtObjsCllctn)
				{
					rslt.Add((PnPDeviceInfo)( (string)winMgtObj.GetPropertyValue("DeviceID"),
								(string)winMgtObj.GetPropertyValue("PNPDeviceID"),
								(string)winMgtObj.GetPropertyValue("Description")
								));
				}
				winMgtObjsCllctn.Dispose();
			}
			return rslt;
		}

		/// <summary>
		/// Returns the index into supportedAdapters of the single matching adapter, -1 when none
		/// matches, and -2 when more than one match is seen. Every PnP entity whose DeviceID starts
		/// with a row's prefix counts, so one adapter exposing several matching entities also
		/// yields -2.
		/// </summary>
		static int FindAdapter()
		{
			int rslt = -1;
			int numFound = 0;
			List<PnPDeviceInfo> devices = new List<PnPDeviceInfo>();

			try
			{
				devices = GetPnPDevices();
			}
			catch ( Exception ex )
			{
				WifiManager.logIt("Exception getting list of attached PnP devices: " + ex.Message);
				WifiManager.Indent -= 3;
			}

			for ( int i = 0; i < supportedAdapters.Length; i += 1 )
			{
				// E.g. a USB row with vid 07B8 and pid 8812 gives USB\VID_07B8&PID_8812; a PCI row
				// uses PCI\VEN_ and &DEV_ instead, and a non-null mi narrows the match to that
				// interface.
				string deviceId = ( supportedAdapters[i].isPCI  ?  VenPCI : VenUSB ) + supportedAdapters[i].vid + ( supportedAdapters[i].isPCI  ?  ProdPCI : ProdUSB ) + supportedAdapters[i].pid;
				if ( supportedAdapters[i].mi != null )
					deviceId += "&MI_" + supportedAdapters[i].mi;

				foreach (PnPDeviceInfo device in devices)
				{
					// Compares only the prefix length, case-sensitively under the current culture,
					// so any instance path after the prefix is accepted.
					if ( string.Compare(device.deviceID, 0, deviceId, 0, deviceId.Length) == 0)
					{
						numFound += 1;
						rslt = i;
						WifiManager.logIt("FindAdapter: found adapter " + supportedAdapters[i].make + " " + supportedAdapters[i].model); WifiManager.Indent -= 3;
						WifiManager.logIt("FindAdapter: PNP deviceID = " + device.deviceID); WifiManager.Indent -= 3;
					}
				}
			}

			if (numFound == 0)
			{
				WifiManager.logIt("FindAdapter: no adapters found."); WifiManager.Indent -= 3;
			}
			else if (numFound > 1)
			{
				WifiManager.logIt("FindAdapter: too many adapters found."); WifiManager.Indent -= 3;
				rslt = -2;
			}

			return rslt;
		}
		#endregion

		#region --- ActiveSysFileSize ---
		/// <summary>
		/// Byte length of the named .sys under System32\drivers, or -1 when the file is missing or
		/// cannot be inspected; Main treats anything not above zero as an invalid configuration.
		/// </summary>
		static long ActiveSysFileSize( string sysFileName )
		{
			try
			{
				FileInfo file = new FileInfo(Installer.System32 + @"\drivers\" + sysFileName);
				if ( file.Exists )
					return file.Length;
			}
			catch { }
			return -1;
		}
		#endregion
		#region --- IsDriverConfigValid ---
		/// <summary>
		/// True when drv equals an acceptableDriverConfigs row, by version and column flags only,
		/// and the matched column fits Windows bitness: on 64-bit Windows neither x86 flag may be
		/// set, on 32-bit neither x64 flag. E.g. v1031 matched in the Win7 x64 column is valid on
		/// 64-bit Windows and invalid on 32-bit.
		/// </summary>
		static bool IsDriverConfigValid( ActiveDriverInfo drv )
		{
			for ( int i = 0; i < acceptableDriverConfigs.Length; i += 1 )
				if ( drv == acceptableDriverConfigs[i] )
				{
					if ( Windows_x64 )
					{	// driver must be 64-bit version...
						if ( drv.win7X86 == false  &&  drv.win10X86 == false )
							return true;
					}
					else
					{	// driver must be 32-bit version...
						if ( drv.win7X64 == false  &&  drv.win10X64 == false )
							return true;
					}
				} // ---if
			return false;
		}
		#endregion
		#region --- IsDriverBestFit ---
		/// <summary>
		/// Walks the chipset's preference list for the current OS. The first version whose package
		/// folder exists is the best fit, returned in bestFit, and the result says whether the
		/// queried version equals it. A queried version met before any existing folder counts as
		/// best fit though its package is missing, with bestFit left null. A bad index or null
		/// version returns false.
		/// </summary>
		static bool IsDriverBestFit( int selectedAdapter, string version, out string bestFit )
		{
			bestFit = null;
			if ( selectedAdapter < supportedAdapters.Length  &&  selectedAdapter >= 0  &&  version != null )
			{
				Mode mode = supportedAdapters[selectedAdapter].mode;
				string[] vers = IsWin10 ? supportedChipsets[mode].driverVersions_Win10 : supportedChipsets[mode].driverVersions_Win7;
				for ( int i = 0; i < vers.Length; i += 1 )
				{
					// E.g. on Win10 with the 8812 list and the v1036 folder missing: a queried
					// v1036_Win10 returns true at the first step; a queried v1031_Win10 skips
					// v1036_Win10, finds the v1034 folder, and returns false with bestFit
					// v1034_Win10.
					if ( Directory.Exists( supportedDrivers[vers[i]].driverFolder ) )
					{
						bestFit = vers[i];
						WifiManager.logIt("IsDriverBestFit: best-fit is " + bestFit + " for queried version " + version + " (chipset " + mode.ToString() + ")");
						WifiManager.Indent -= 3;
						return version == vers[i];
					}
					else if ( version == vers[i] )
					{
						WifiManager.logIt("IsDriverBestFit: driver package is missing for queried (known) version " + version + " (chipset " + mode.ToString() + ")");
						WifiManager.Indent -= 3;
						return true;
					}
					else
					{
						WifiManager.logIt("IsDriverBestFit: skipping version " + vers[i] + " (chipset " + mode.ToString() + "), driver package is missing");
						WifiManager.Indent -= 3;
					}
				}
			}

			WifiManager.logIt("IsDriverBestFit: returning false for queried version " + version + ", no relevant driver packages found");
			WifiManager.Indent -= 3;
			return false;
		}
		#endregion
		#region --- DriverInfoForSysFileSize ---
		/// <summary>
		/// Searches all_Win7driverVers or all_Win10driverVers for the first version with a size
		/// column equal to sysFileSz and sets that column's flag, the version key and havePkg. With
		/// no match, version stays null and havePkg false, and info holds the last version
		/// searched.
		/// </summary>
		static ActiveDriverInfo DriverInfoForSysFileSize( long sysFileSz )
		{
			bool found = false;
			ActiveDriverInfo rslt = new ActiveDriverInfo();

			string[] vers = IsWin10 ? allDriverVers.driverVersions_Win10 : allDriverVers.driverVersions_Win7;
			DriverInfo info;
			int i = 0;
			do
			{
				// Every key in both search lists exists in supportedDrivers, so this lookup cannot
				// miss.
				info = supportedDrivers[vers[i]];
				// Columns are tested in table order, so a size listed in two columns is reported
				// for the first of them.
				if ( sysFileSz == info.sysFileSz.win7X86 )
				{
					rslt.win7X86 = true;
					found = true;
					break;
				}
				else if ( sysFileSz == info.sysFileSz.win7X64 )
				{
					rslt.win7X64 = true;
					found = true;
					break;
				}
				else if ( sysFileSz == info.sysFileSz.win10X86 )
				{
					rslt.win10X86 = true;
					found = true;
					break;
				}
				else if ( sysFileSz == info.sysFileSz.win10X64 )
				{
					rslt.win10X64 = true;
					found = true;
					break;
				}
			}
			while ( ++i < vers.Length );

			if (found)
			{
				rslt.version = vers[i];
				// Records whether that version's package folder is present; Main only logs it, and
				// the equality used by IsDriverConfigValid ignores it.
				rslt.havePkg = Directory.Exists( info.driverFolder );
			}
			else
				rslt.havePkg = false;

			rslt.info = info;

			return rslt;
		}
		#endregion

		#region --- runCommand ---
		/// <summary>
		/// Convenience overloads: this one discards output, the next captures stdout into a string.
		/// </summary>
		static bool runCommand( string cmd, string args, string cwd, out int exitCode )
		{
			return runCommand( cmd, args, cwd, out exitCode, false, out string stdout );
		}
		static bool runCommand( string cmd, string args, string cwd, out int exitCode, out string stdout )
		{
			return runCommand( cmd, args, cwd, out exitCode, true, out stdout);
		}
		/// <summary>
		/// Starts cmd without a window or shell, optionally capturing stdout, waits for it, and
		/// returns true when the process started and its exit was observed. exitCode stays -1 and
		/// the result false when it cannot start; a non-zero exit code still returns true, so
		/// callers test exitCode where it matters.
		/// </summary>
		static bool runCommand( string cmd, string args, string cwd, out int exitCode, bool redirectStdout, out string stdout )
		{
			bool rslt = false;
			exitCode = -1;
			stdout = string.Empty;
			//start a new process and capture the error if any
			ProcessStartInfo startInfo = new ProcessStartInfo();
			startInfo.CreateNoWindow = true;
			startInfo.UseShellExecute = false;
			startInfo.WorkingDirectory = cwd;
			startInfo.FileName = cmd;
			startInfo.Arguments = args;
			startInfo.ErrorDialog = false;
			startInfo.RedirectStandardError = false;
			startInfo.RedirectStandardInput = false;
			startInfo.RedirectStandardOutput = redirectStdout;

			Process p = null;
			try
			{
				p = Process.Start(startInfo);
			}
			catch ( Exception ex )
			{
				WifiManager.logIt("Exception launching \"" + cmd + " " + args + "\": " + ex.Message);
				WifiManager.Indent -= 3;
			}

			if ( p != null )
			{
				if ( redirectStdout )
				{
					WifiManager.logIt("Reading stdout for \"" + cmd + " " + args + "\"");
					try
					{
						// Output is read to the end before WaitForExit, so a child that fills the
						// pipe buffer cannot stall waiting for a reader while this process waits
						// for it to exit.
						stdout = p.StandardOutput.ReadToEnd();
						WifiManager.logIt( cmd + " done writing to stdout, size = " + stdout.Length);
						WifiManager.Indent -= 3;
					}
					catch ( Exception ex )
					{
						WifiManager.logIt("Exception in p.ReadToEnd: " + ex.Message);
						WifiManager.Indent -= 3;
					}
				}
				else
					WifiManager.logIt("Waiting for \"" + cmd + " " + args + "\" to exit");

				try
				{
					p.WaitForExit();
					rslt = true;
					WifiManager.logIt( cmd + " has exited");
					WifiManager.Indent -= 6;
				}
				catch ( Exception ex )
				{
					WifiManager.logIt("Exception in p.WaitForExit: " + ex.Message);
					WifiManager.Indent -= 6;
					// If waiting threw but the process has exited anyway, the run still counts as
					// completed.
					if (p.HasExited)
						rslt = true;
				}

				// Read after the wait so the exit code is available; Close then releases the
				// process handle.
				exitCode = p.ExitCode;
				p.Close();
			}

			return rslt;
		}
		#endregion

		#region --- IsBridgingModuleInstalled ---
		/// <summary>
		/// Reads xmlFile once, on the first call, and caches whether it contains nat32.exe; a
		/// missing or unreadable file caches false. Later calls return the cached value whatever
		/// their argument.
		/// </summary>
		static bool IsBridgingModuleInstalled( string xmlFile )
		{
			if ( _isBridgingNeedsInit )
			{
				if ( File.Exists( xmlFile ) )
				{
					try
					{
						StreamReader reader = new StreamReader(xmlFile);
						string content = reader.ReadToEnd();
						reader.Close();
						if ( content.IndexOf(nat32) >= 0 )
							_isBridgingModuleInstalled = true;
						WifiManager.logIt("IsBridgingModuleInstalled = " + _isBridgingModuleInstalled);
						WifiManager.Indent -= 3;
					}
					catch ( Exception ex )
					{
						WifiManager.logIt("IsBridgingModuleInstalled exception reading " + xmlFile + ": " + ex.Message);
						WifiManager.Indent -= 3;
					}
				}

				_isBridgingNeedsInit = false;
			}
			return _isBridgingModuleInstalled;
		}
		#endregion
		#region --- ReconfigureWifiBridging ---
		/// <summary>
		/// With dongleInstalled true, makes the installed ndisrd filter driver match the copy
		/// shipped in the bridging folder, installing or replacing it through netcfg, then runs the
		/// helper under SystemBase\bin, deletes the INI files and runs nat32.exe. A failed or
		/// unexpected netcfg step, or a missing INF, returns before the INI files are touched. With
		/// false it only runs nat32.exe with ad.
		/// </summary>
		static void ReconfigureWifiBridging( bool dongleInstalled )
		{
			if ( Directory.Exists( nat32Folder ) )
			{
				WifiManager.logIt("ReconfigureWifiBridging " + (dongleInstalled ? "ON" : "OFF") + ", folder: " + nat32Folder + " (nat32.exe \"" + Nat32FileVersion + "\")");
				WifiManager.Indent -= 3;
				string args;
				int exitCode;
				string stdout;

				if ( dongleInstalled )
				{
					// Empty means the bridging folder has no filter driver for this OS and
					// bitness; the filter steps are skipped but the INI reset and nat32.exe run
					// still happen.
					if ( nat32NdisrdFileVersion != string.Empty )
					{
						// Versions differ, including when Windows has no copy yet and reports an
						// empty string: replace or install. Equal versions take the query branch
						// instead.
						if ( !nat32NdisrdFileVersion.Equals( windowsNdisrdFileVersion ) )
						{
							bool purgeSucceeded = true;
							// An existing Windows copy is first unbound with netcfg -u; only a
							// zero exit code with no failure text lets the purge go ahead,
							// otherwise the whole reconfiguration stops.
							if ( windowsNdisrdFileVersion != string.Empty )
							{
								WifiManager.logIt("ReconfigureWifiBridging - replacing WinPkFilter (ndisrd.sys \"" + windowsNdisrdFileVersion + "\" -> \"" + nat32NdisrdFileVersion + "\")");
								args = "-u " + nt_ndisrd;
								if ( runCommand( netcfgCmd, args, WinDir, out exitCode, out stdout ) && exitCode == 0 )
								{
									if ( !examineNetcfgOutput(NetcfgCmdType.Uninstall, stdout) )
									{
										WifiManager.logIt("Unexpected error deconfiguring nt_ndisrd, skipping replacement.  Output from " + netcfgCmd+ ":", stdout);
										WifiManager.Indent -= 3;
										return;
									}
								}
								else
								{
									WifiManager.logIt("Skipping nt_ndisrd replacement");
									WifiManager.Indent -= 6;
									return;
								}
								string version = ( windowsNdisrdFileVersion.Equals(oldNdisrdFileVersion) ? oldNdisrdDriverVersion : windowsNdisrdFileVersion );
								purgeSucceeded = PnPutil.PurgeNdisrdDriverPackages( version );
							}
							else
								WifiManager.logIt("ReconfigureWifiBridging - installing WinPkFilter (ndisrd.sys \"" + nat32NdisrdFileVersion + "\")");

							// A false result means ndisrd.sys could not be deleted; the install is
							// then skipped but the rest of the reconfiguration still runs.
							if ( purgeSucceeded )
							{
								if ( ndisrd_lwf == string.Empty )
								{
									WifiManager.logIt("NAT32 ndisrd_lwf.inf NOT found, skipping install");
									WifiManager.Indent -= 6;
									return;
								}
								// -l names the INF to install from, -c s selects the service class
								// and -i the component; examineNetcfgOutput then requires the copy
								// message and no failure text.
								args = "-l " + ndisrd_lwf + " -c s -i " + nt_ndisrd;
								runCommand( netcfgCmd, args, WinDir, out exitCode, out stdout );
								if ( !examineNetcfgOutput(NetcfgCmdType.Install, stdout) )
								{
									WifiManager.logIt("Unexpected error configuring nt_ndisrd, skipping bridging reconfig.  Output from " + netcfgCmd+ ":", stdout);
									WifiManager.Indent -= 3;
									return;
								}
							}
						}
						else
						{
							// Same version already present: query whether the component is
							// installed, and install from the shipped INF only when the query
							// output lacks the installed message.
							args = "-q " + nt_ndisrd;
							runCommand( netcfgCmd, args, WinDir, out exitCode, out stdout );
							if ( !examineNetcfgOutput(NetcfgCmdType.Query, stdout) )
							{
								WifiManager.logIt("ReconfigureWifiBridging - configuring WinPkFilter (ndisrd.sys \"" + nat32NdisrdFileVersion + "\")");
								args = "-l " + ndisrd_lwf + " -c s -i " + nt_ndisrd;
								runCommand( netcfgCmd, args, WinDir, out exitCode, out stdout );
								if ( !examineNetcfgOutput(NetcfgCmdType.Install, stdout) )
								{
									WifiManager.logIt("Unexpected error configuring nt_ndisrd, skipping bridging reconfig.  Output from " + netcfgCmd+ ":", stdout);
									WifiManager.Indent -= 3;
									return;
								}
							}
							else
								WifiManager.logIt("ReconfigureWifiBridging - have correct WinPkFilter (ndisrd.sys \"" + nat32NdisrdFileVersion + "\")");
						}
						WifiManager.Indent -= 3;
					}
					else
					{
						WifiManager.logIt("ReconfigureWifiBridging - WinPkFilter (ndisrd.sys) NOT found, skipping install");
						WifiManager.Indent -= 3;
					}

					// Runs before the INI files are deleted and nat32.exe is relaunched; its exit
					// code is ignored.
					runCommand(SystemBase + @"\bin\Velneto.RetailPlatform.WifiTerminator.exe", string.Empty, SystemBase, out exitCode);

					// Remove ini files before reconfiguring
					string[] iniFiles = { nat32Ini, ifn1Ini, ifn2Ini };
					// A file that cannot be deleted is logged and left in place; the nat32.exe run
					// still follows.
					for ( int i = 0; i < iniFiles.Length; i += 1 )
					{
						string iniFileToRemove = nat32Dir + iniFiles[i];
						if ( File.Exists( iniFileToRemove ) )
						{
							try
							{
								File.Delete( iniFileToRemove );
							}
							catch ( Exception ex )
							{
								WifiManager.logIt("ReconfigureWifiBridging cannot delete " + iniFileToRemove + ": " + ex.Message);
								WifiManager.Indent -= 3;
							}
						}
					}

					// The argument choice depends only on whether nat32.exe reports
					// oldNat32FileVersion after normalisation.
					args = ( Nat32FileVersion.Equals(oldNat32FileVersion) ? @"alwv cd" : @"aLw cd");
					runCommand( nat32Dir + nat32, args, nat32Folder, out exitCode );
				}
				else
				{
					runCommand( nat32Dir + nat32, "ad", nat32Folder, out exitCode );
				}
			}
			else
			{
				WifiManager.logIt("ReconfigureWifiBridging for dongle " + (dongleInstalled ? "ON" : "OFF") + ", folder NOT found: " + nat32Folder);
				WifiManager.Indent -= 3;
			}
		}
		#endregion
		#region --- FixWifiBridingConfigFile ---
		/// <summary>
		/// When the main INI file contains the empty-entry pattern, the file is moved to .BAK,
		/// replacing any older backup, and a corrected copy is written under the original name;
		/// without the pattern the file is untouched. Main calls it only on Win10 with the old
		/// nat32.exe version.
		/// </summary>
		static void FixWifiBridingConfigFile()
		{
			string nat32IniPathname = nat32Dir + nat32Ini;
			if ( File.Exists( nat32IniPathname ) )
			{
				WifiManager.logIt("FixWifiBridingConfigFile - examining file: " + nat32IniPathname);
				WifiManager.Indent -= 3;

				try
				{
					StreamReader reader = new StreamReader(nat32IniPathname);
					string content = reader.ReadToEnd();
					reader.Close();
					const string findLit = "0  0 0 0 \"\"";
					int found = content.IndexOf(findLit, StringComparison.Ordinal);
					if ( found >= 0 )
					{	// this needs fixing...
						#region --- Copy original nat32.ini file, then fix it ---
						// Backup failures are ignored; the corrected text is still written,
						// overwriting the original when the move did not happen.
						try
						{
							string nat32bakFile = nat32IniPathname + ".BAK";
							if ( File.Exists( nat32bakFile ) ) File.Delete( nat32bakFile );
							File.Move( nat32IniPathname, nat32bakFile );
						}
						catch { }
						#endregion

						int litStart = 0;
						int numCorrections = 1;
						bool moreFound = true;
						string fixedContent = string.Empty;

						while ( moreFound )
						{
							// Each occurrence of the empty-entry pattern is replaced, and the text
							// between occurrences is kept. For example, two occurrences give
							// numCorrections = 2 and two replacements.
							fixedContent = fixedContent + content.Substring(litStart, found - litStart) + "0 ---- 0 0 0";
							int nextFound = content.IndexOf(findLit, found + findLit.Length, StringComparison.Ordinal);
							if ( nextFound >= 0 )
							{
								litStart = found + findLit.Length;
								found = nextFound;
								numCorrections += 1;
							}
							else
								moreFound = false;
						}
						// After the last occurrence, the rest of the text is appended unchanged.
						fixedContent = fixedContent + content.Substring(found + findLit.Length);

						#region --- write to the new nat32.ini file ---
						StreamWriter writer = new StreamWriter(nat32IniPathname, false);
						writer.Write(fixedContent);
						writer.Close();
						WifiManager.logIt("FixWifiBridingConfigFile - made " + numCorrections + " corrections to: " + nat32IniPathname);
						WifiManager.Indent -= 3;
						#endregion
					}
				}
				catch ( Exception ex )
				{
					WifiManager.logIt("FixWifiBridingConfigFile exception reading " + nat32IniPathname + ": " + ex.Message);
					WifiManager.Indent -= 3;
				}
			}
			else
			{
				WifiManager.logIt("FixWifiBridingConfigFile - file NOT found: " + nat32IniPathname);
				WifiManager.Indent -= 3;
			}
		}
		#endregion
		#region --- FixWifiBridingInterfaceFiles ---
		/// <summary>
		/// Validates and repairs the two interface INI files. Both must exist, each must define IP
		/// Addr, Main Internet Ifn, Main Private Ifn and Special Address with exactly one flag
		/// true, and together they must give one internet and one private side. The private file
		/// may get WifiIPAddress as IP Addr and the internet file a fixed Special Address. On
		/// success the private file's number is saved; otherwise the saved number is deleted and
		/// false returned.
		/// </summary>
		static bool FixWifiBridingInterfaceFiles()
		{
			bool rslt = true;
			string interfaceId = null;

			bool foundFile1 = File.Exists( nat32Dir + ifn1Ini );
			bool foundFile2 = File.Exists( nat32Dir + ifn2Ini );
			if ( !foundFile1 || !foundFile2 )
			{
				string reason = !(foundFile1 || foundFile2) ? nat32Dir + ifn1Ini + " and " + nat32Dir + ifn2Ini + " are NOT found"
														 					 : (( !foundFile1 ? nat32Dir + ifn1Ini : nat32Dir + ifn2Ini ) + " is NOT found");
				WifiManager.logIt("FixWifiBridingInterfaceFiles - improper NAT32v2 config detected!", reason);
				rslt = false;
			}

			bool haveInet = false;
			bool havePrivate = false;
			string[] fileNames = { ifn1Ini, ifn2Ini };
			// rslt in the condition stops checking the second file once the first fails, and skips
			// both when either file is missing.
			for ( int i = 0; rslt && i < fileNames.Length; i += 1 )
			{
				string ifnPathname = nat32Dir + fileNames[i];
				try
				{
					StreamReader reader = new StreamReader(ifnPathname);
					string content = reader.ReadToEnd();
					reader.Close();
					const string ipAddrEq = "IP Addr";
					const string mainInetEq = "Main Internet Ifn";
					const string mainPrivEq = "Main Private  Ifn";		// double blank
					const string mask = "Mask";
					const string gw1 = "Gateway 1";
					const string gw2 = "Gateway 2";
					const string dns1 = "DNS Server 1";
					const string dns2 = "DNS Server 2";
					const string specialAddr = "Special Address";

					// Lines shorter than 19 characters, the length of Main Internet Ifn plus two,
					// are skipped before any label is compared.
					int minCheckLen = mainInetEq.Length + 2;
					bool haveIpAddr = false;
					bool inet = false;
					bool priv = false;
					int ipPos = 0, ipLen = 0;
					int specialPos = 0, specialLen = 0;
					bool ipAddrNeedsFix = false;
					bool haveMainInet = false;
					bool haveMainPriv = false;
					bool haveSpecialAddr = false;

					int contentLen = content.Length;
					int pos = 0;
					int lineNo = 0;
					int ndx, pos2;
					string ipAddr = null;
					string special = null;
					string mask_ = null;
					string gw1_ = null;
					string gw2_ = null;
					string dns1_ = null;
					string dns2_ = null;

					while (pos < contentLen)
					{
						int nlpos = content.IndexOf('\n', pos);
						pos2 = nlpos;
						// nlpos > 0 also means a final line without a newline is never examined.
						if ( nlpos > 0  &&  !(pos2 - pos < minCheckLen) )
						{
							if ( string.Compare( content, pos, ipAddrEq, 0, ipAddrEq.Length, StringComparison.Ordinal ) == 0 )
							{
								// The '=' is searched only within the current line; a label line
								// without one leaves the value unset.
								if ( (ndx = content.IndexOf('=', pos + ipAddrEq.Length, pos2-(pos + ipAddrEq.Length))) > 0 )
								{
									int j = 0;
									// Skips spaces and tabs after '=' so ipPos marks the first
									// value character; ipPos and ipLen later let the rewrite
									// splice a new value into the original text.
									while ( 1 + j + ndx < pos2 )
									{
										char c = content[j + ndx + 1];
										if ( c != ' '  &&  c != '\t' )
										{
											break;
										}
										j += 1;
									}
									ipPos = ndx + 1 + j;
									ipAddr = content.Substring(ipPos, pos2 - ipPos).Trim();
									ipLen = ipAddr.Length;
									if ( ipLen > 0 )
									{
										// A rewrite is needed when an explicit -b address differs
										// from the file's address, or when the default address is
										// in use and the file still holds one of the two addresses
										// matched here. ipAddrNeedsFix records that need; nothing is
										// written yet.
										if ( !(usingDefaultIp || ipAddr.Equals(WifiIPAddress))  ||  usingDefaultIp && (ipAddr.Equals("172.20.1.20") || ipAddr.Equals("172.20.2.20")) )
											ipAddrNeedsFix = true;

										haveIpAddr = true;
									}
								}
							}
							else if ( string.Compare( content, pos, mainInetEq, 0, mainInetEq.Length, StringComparison.Ordinal ) == 0 )
							{
								if ( (ndx = content.IndexOf('=', pos + mainInetEq.Length, pos2-(pos + mainInetEq.Length))) > 0 )
								{
									string isInternet = content.Substring(ndx + 1, pos2 - (ndx + 1)).Trim();
									if ( isInternet.Length > 0 )
									{
										if ( isInternet.Equals("true", StringComparison.OrdinalIgnoreCase) )
											inet = true;
										
										haveMainInet = true;
									}
								}
							}
							else if ( string.Compare( content, pos, mainPrivEq, 0, mainPrivEq.Length, StringComparison.Ordinal ) == 0 )
							{
								if ( (ndx = content.IndexOf('=', pos + mainPrivEq.Length, pos2-(pos + mainPrivEq.Length))) > 0 )
								{
									string isPrivate = content.Substring(ndx + 1, pos2 - (ndx + 1)).Trim();
									if ( isPrivate.Length > 0 )
									{
										if ( isPrivate.Equals("true", StringComparison.OrdinalIgnoreCase) )
										{
											priv = true;
											// Records which file holds the private side, "1" or
											// "2" by file name, for SaveNAT32InterfaceId.
											interfaceId = ( fileNames[i].Equals(ifn1Ini) ? "1" : "2" );
										}

										haveMainPriv = true;
									}
								}
							}
							else if ( string.Compare( content, pos, specialAddr, 0, specialAddr.Length, StringComparison.Ordinal ) == 0 )
							{
								if ( (ndx = content.IndexOf('=', pos + specialAddr.Length, pos2-(pos + specialAddr.Length))) > 0 )
								{
									int j = 0;
									while ( 1 + j + ndx < pos2 )
									{
										char c = content[j + ndx + 1];
										if ( c != ' '  &&  c != '\t' )
										{
											break;
										}
										j += 1;
									}

									// This is the offset where the "Special Address" value
									// starts. The rewrites use it as a splice point together
									// with specialLen.
									specialPos = ndx + 1 + j;
										special = content.Substring(specialPos, pos2 - specialPos).Trim();
									specialLen = special.Length;
									if ( specialLen > 0 )
									{
										haveSpecialAddr = true;
									}
								}
							}
							else if ( string.Compare( content, pos, mask, 0, mask.Length, StringComparison.Ordinal ) == 0 )
							{
								if ( (ndx = content.IndexOf('=', pos + mask.Length, pos2-(pos + mask.Length))) > 0 )
								{
									mask_ = content.Substring(ndx + 1, pos2 - (ndx + 1)).Trim();
								}
							}
							else if ( string.Compare( content, pos, gw1, 0, gw1.Length, StringComparison.Ordinal ) == 0 )
							{
								if ( (ndx = content.IndexOf('=', pos + gw1.Length, pos2-(pos + gw1.Length))) > 0 )
								{
									gw1_ = content.Substring(ndx + 1, pos2 - (ndx + 1)).Trim();
								}
							}
							else if ( string.Compare( content, pos, gw2, 0, gw2.Length, StringComparison.Ordinal ) == 0 )
							{
								if ( (ndx = content.IndexOf('=', pos + gw2.Length, pos2-(pos + gw2.Length))) > 0 )
								{
									gw2_ = content.Substring(ndx + 1, pos2 - (ndx + 1)).Trim();
								}
							}
							else if ( string.Compare( content, pos, dns1, 0, dns1.Length, StringComparison.Ordinal ) == 0 )
							{
								if ( (ndx = content.IndexOf('=', pos + dns1.Length, pos2-(pos + dns1.Length))) > 0 )
								{
									dns1_ = content.Substring(ndx + 1, pos2 - (ndx + 1)).Trim();
								}
							}
							else if ( string.Compare( content, pos, dns2, 0, dns2.Length, StringComparison.Ordinal ) == 0 )
							{
								if ( (ndx = content.IndexOf('=', pos + dns2.Length, pos2-(pos + dns2.Length))) > 0 )
								{
									dns2_ = content.Substring(ndx + 1, pos2 - (ndx + 1)).Trim();
								}
							}
						}

						// Advance to the start of the next line; a missing newline ends the scan.
						pos = pos2;
						if (pos < 0) pos = contentLen;
						else pos += 1;
						lineNo += 1;
					}
					WifiManager.logIt("Processed " + lineNo + " lines for " + fileNames[i] + ", isInternet=" + inet + " isPrivate=" + priv,
										"IP Addr = " + ipAddr + "\nMask = " + mask_ + "\nGateway 1 = " + gw1_ + "\nGateway 2 = " + gw2_ + "\nDNS Server 1 = "+ dns1_ + "\nDNS Server 2 = " + dns2_ + "\nSpecial Address = " + special);
					
					string reason = string.Empty;
					if ( !(  haveIpAddr && haveMainInet && haveMainPriv  &&  haveSpecialAddr  ) )
					{	// can't have nat32 configuration like it needs...
						reason = "NOT found in " + ifnPathname + ":" + (!haveIpAddr ? " \"IP Addr\"" : string.Empty)
																												+ (!haveMainInet ? " \"Main Internet Ifn\"" : string.Empty)
																												+ (!haveMainPriv ? " \"Main Private  Ifn\"" : string.Empty)
																												+ (!haveSpecialAddr ? " \"Special Address\"" : string.Empty);
						rslt = false;
					}
					
					if ( (inet && priv  ||  !inet && !priv)  &&  haveMainInet  &&  haveMainPriv )
					{	// can't tell which nat32 file is for the internet interface and which for the private one...
						reason += ( reason != string.Empty ? "\n" : string.Empty)
						+ "Both \"Main Internet Ifn\" and \"Main Private  Ifn\" are " + ( inet && priv ) + " in " + ifnPathname;
						rslt = false;
					}

					if ( !rslt )
					{
						WifiManager.logIt("FixWifiBridingInterfaceFiles - improper NAT32v2 config detected!", reason);
					}
					
					// Only a file that passed every check counts toward haveInet or havePrivate,
					// which are tested once both files are read.
					if ( rslt )
					{
						if ( inet )
							haveInet = true;
						else if ( priv )
							havePrivate = true;
					}

					if ( rslt && priv && !inet && ipAddrNeedsFix )
					{	// move the private interface onto the wifi IP address, keeping the last octet of "Special Address"...
						try
						{
							int corrections = 2;

							// The splice relies on Special Address coming after IP Addr; in the
							// opposite order the length is negative, Substring throws, and the
							// catch below marks the file invalid.
							string fixedContent = content.Substring(0, ipPos) + WifiIPAddress + content.Substring(ipPos+ipLen, specialPos-(ipPos+ipLen));
							
							int lastdot = special.LastIndexOf('.');
							if ( lastdot > 0 )
							{
								string lastOctet = special.Substring(lastdot+1);
								// Network part from WifiIPAddress, last octet from the old value:
								// e.g. a Wi-Fi address a.b.c.d with special address w.x.y.z gives
								// a.b.c.z.
								string newSpecial = WifiIPAddress.Substring(0, WifiIPAddress.LastIndexOf('.') + 1) + lastOctet;
								fixedContent += newSpecial;
								fixedContent += content.Substring(specialPos + specialLen, contentLen-(specialPos+specialLen));

								#region --- Copy original IFNn.INI file, then fix it ---
								try
								{
									string bakFile = ifnPathname + ".BAK";
									if ( File.Exists( bakFile ) ) File.Delete( bakFile );
									File.Move( ifnPathname, bakFile );
								}
								catch { }
								#endregion

								#region --- write to the fixed IFNn.INI file ---
								StreamWriter writer = new StreamWriter(ifnPathname, false);
								writer.Write(fixedContent);
								writer.Close();
								WifiManager.logIt("FixWifiBridingInterfaceFiles - made " + corrections + " corrections to: " + ifnPathname, "IP Addr " + ipAddr + " -> " + WifiIPAddress + "\nSpecial Address " + special + " -> " + newSpecial);
								#endregion
							}
							else
							{
								WifiManager.logIt("FixWifiBridingInterfaceFiles - improper NAT32v2 config detected!", "Invalid special address in " + ifnPathname + ": " + special);
								rslt = false;
							}
						}
						catch ( Exception ex )
						{
							WifiManager.logIt("FixWifiBridingInterfaceFiles exception writing " + ifnPathname + ": " + ex.Message);
							WifiManager.Indent -= 3;
							rslt = false;
						}
					}

					// The internet side's Special Address must equal the fixed literal below; any
					// other value is replaced in place after the original is moved to .BAK.
					if ( rslt && !priv && inet )
					{
						if ( !"127.0.0.232".Equals(special) )
						{
							try
							{
								int corrections = 1;

								string fixedContent = content.Substring(0, specialPos);
								fixedContent += "127.0.0.232";
								fixedContent += content.Substring(specialPos + specialLen, contentLen-(specialPos+specialLen));

								#region --- Copy original IFNn.INI file, then fix it ---
								try
								{
									string bakFile = ifnPathname + ".BAK";
									if ( File.Exists( bakFile ) ) File.Delete( bakFile );
									File.Move( ifnPathname, bakFile );
								}
								catch { }
								#endregion

								#region --- write to the fixed IFNn.INI file ---
								StreamWriter writer = new StreamWriter(ifnPathname, false);
								writer.Write(fixedContent);
								writer.Close();
								WifiManager.logIt("FixWifiBridingInterfaceFiles - made " + corrections + " corrections to: " + ifnPathname, "Special Address " + special + " -> 127.0.0.232");
								#endregion
							}
							catch ( Exception ex )
							{
								WifiManager.logIt("FixWifiBridingInterfaceFiles exception writing " + ifnPathname + ": " + ex.Message);
								WifiManager.Indent -= 3;
								rslt = false;
							}
						}
					}
				}
				catch ( Exception ex )
				{
					WifiManager.logIt("FixWifiBridingInterfaceFiles exception reading " + ifnPathname + ": " + ex.Message);
					WifiManager.Indent -= 3;
					rslt = false;
				}
			}

			// Both sides must have been found across the two files, one internet and one private.
			if ( rslt && !(haveInet  &&  havePrivate) )
			{	// can't have nat32 configuration like it needs...
				string reason = !(haveInet  ||  havePrivate) ? "both Main Internet Ifn and Main Private Ifn aren't true in IFN files"
															 : ( !haveInet ? "Main Internet Ifn isn't " : "Main Private Ifn isn't " ) + "true in IFN files";
				WifiManager.logIt("FixWifiBridingInterfaceFiles - improper NAT32v2 config detected!", reason);
				rslt = false;
			}

			// Saves the private side's file number on success; otherwise deletes any saved number.
			SaveNAT32InterfaceId(rslt ? interfaceId : null);
			return rslt;

		}
		#endregion
		#region --- DisableWifiAdaptivityAndQoS ---
		/// <summary>
		/// Scans every numbered subkey of the network class key; for each whose Ndi\Service is
		/// RtlWlanu and whose ComponentId, or DeviceInstanceID when useDeviceInstanceId is set,
		/// starts with componentId, it syncs the companion Bluetooth instance, sets adaptivity, QoS
		/// and four power values, and records NetCfgInstanceId. Values change only when present and
		/// different; settingChanged reports any change. False means a key could not be opened or a
		/// write failed; an exception aborts the scan.
		/// </summary>
		static bool DisableWifiAdaptivityAndQoS( string componentId, string driverVersion, out bool settingChanged, out string instanceId, bool useDeviceInstanceId )
		{
			bool rtrnVal = true;
			bool changed = false;
			string netCfgInstanceId = string.Empty;
			RegistryKey LocalMachine_RegKey = Registry.LocalMachine;
			try
			{
				RegistryKey classKey = LocalMachine_RegKey.OpenSubKey( registryPath, false );
				if ( classKey != null )
				{
					string[] subKeys = classKey.GetSubKeyNames();
					for ( int i = 0; i < subKeys.Length; i += 1 )
					{
						// The Properties subkey is skipped; every other subkey is opened for
						// writing, and one that cannot be opened marks the result false.
						if ( subKeys[i].Equals("Properties") ) continue;

						RegistryKey adapterKey = classKey.OpenSubKey( subKeys[i], true );
						if ( adapterKey != null )
						{
							string[] adapterSubKeys = adapterKey.GetSubKeyNames();
							for ( int k = 0; k < adapterSubKeys.Length; k += 1 )
							{
								if ( !adapterSubKeys[k].Equals(Ndi) ) continue;

								RegistryKey ndiKey = adapterKey.OpenSubKey( Ndi, false );
								if ( ndiKey == null ) continue;

								object svcVal = ndiKey.GetValue(Service);
								if ( svcVal != null )
								{
									string svcName = svcVal as string;
									if ( svcName != null  &&  svcName.Equals(RtlWlanu) )
									{
										string adapterKeyPath = "HKLM\\" + registryPath + "\\" + subKeys[i];
										// A prefix carrying &MI_ is matched against
										// DeviceInstanceID and any other against ComponentId,
										// following the choice made in
										// EnforceEnableAdaptivityAndQosSetting.
										string idValueName = useDeviceInstanceId ? deviceInstanceIdValueName : componentIdValueName;
										object idVal = adapterKey.GetValue(idValueName);
										if ( idVal == null )
										{
											WifiManager.logIt("found RtlWlanu but failed to get " + idValueName + " for " + adapterKeyPath + ", skipping");
											WifiManager.Indent -= 3;
											ndiKey.Close();
											continue;
										}

										string id = idVal as string;
										if ( id == null )
										{
											WifiManager.logIt("found RtlWlanu but failed to get string value for " + adapterKeyPath + "\\" + idValueName + ", skipping");
											WifiManager.Indent -= 3;
											ndiKey.Close();
											continue;
										}

										if ( !id.StartsWith(componentId, StringComparison.OrdinalIgnoreCase) )
										{
											WifiManager.logIt("skipping Ndi with Service RtlWlanu, wrong " + idValueName + " " + id);
											WifiManager.Indent -= 3;
											ndiKey.Close();
											continue;
										}

										// keep the companion Bluetooth interface enabled or disabled as configured...
										string btInstanceId = ConvertWifiDevInstanceToBluetooth(id);
										// Null when the id lacks the &MI_02 ... &0002 shape, so
										// adapters without that interface pair skip this step.
										if ( btInstanceId != null )
										{
											bool enabled = IsDeviceInstanceEnabled(btInstanceId);
											WifiManager.logIt("IsDeviceInstanceEnabled(" + btInstanceId + "): " + enabled);
											WifiManager.Indent -= 3;
											// Acts only when the current state differs from the
											// flag: enables when the flag is true, disables when
											// it is false; the results are only logged.
											if ( !enabled  &&  enableSparkLANBluetoothDevice )
											{
												enabled = EnableDeviceInstance(btInstanceId);
												WifiManager.logIt("EnableDeviceInstance(" + btInstanceId + "): " + enabled);
												WifiManager.Indent -= 3;
											}
											else if ( enabled  &&  !enableSparkLANBluetoothDevice )
											{
												bool disabled = DisableDeviceInstance(btInstanceId, IsWin10);
												WifiManager.logIt("DisableDeviceInstance(" + btInstanceId + "): " + disabled);
												WifiManager.Indent -= 3;
											}
										}

										#region --- EnableAdaptivity ---
										string valuePath = adapterKeyPath + "\\" + adaptivityValueName;
										string adaptivity = adapterKey.GetValue(adaptivityValueName) as string;
										// A missing value is left missing; only an existing value
										// other than "0" is rewritten.
										if ( adaptivity != null  &&  !adaptivity.Equals(DisableAdaptivity) )
										{
											try
											{
												adapterKey.SetValue(adaptivityValueName, DisableAdaptivity, RegistryValueKind.String);
												WifiManager.logIt("changed EnableAdaptivity from " + adaptivity + " to " + DisableAdaptivity + " for " + valuePath);
												WifiManager.Indent -= 3;
												changed = true;
											}
											catch ( Exception ex )
											{
												WifiManager.logIt("Exception changing EnableAdaptivity for " + valuePath + ": " + ex.Message);
												WifiManager.Indent -= 3;
												rtrnVal = false;
											}
										}
										else if ( adaptivity == null )
										{
											WifiManager.logIt("did NOT find EnableAdaptivity for " + valuePath);
											WifiManager.Indent -= 3;
										}
										#endregion

										#region --- QoS ---
										valuePath = adapterKeyPath + "\\" + qosValueName;
										string qos = adapterKey.GetValue(qosValueName) as string;
										// Target QoS is the not-supported value on Win10 and the
										// auto value on Win7, except that the v1031 key for the
										// current OS gets the supported value; e.g. on Win7 with
										// v1031, "1" is written wherever QoS exists and differs.
										string desiredQos = IsWin10 ? NotSupportQoS : AutoQoS;
										if ( driverVersion.Equals(IsWin10 ? v1031_Win10 : v1031) )
											desiredQos = SupportQoS;
										if ( qos != null  &&  !qos.Equals(desiredQos) )
										{
											try
											{
												adapterKey.SetValue(qosValueName, desiredQos, RegistryValueKind.String);
												WifiManager.logIt("changed QoS from " + qos + " to " + desiredQos + " for " + valuePath);
												WifiManager.Indent -= 3;
												changed = true;
											}
											catch ( Exception ex )
											{
												WifiManager.logIt("Exception changing QoS for " + valuePath + ": " + ex.Message);
												WifiManager.Indent -= 3;
												rtrnVal = false;
											}
										}
										else if ( qos == null )
										{
											WifiManager.logIt("did NOT find QoS for " + valuePath);
											WifiManager.Indent -= 3;
										}
										#endregion

										#region --- NetCfgInstanceId ---
										valuePath = adapterKeyPath + "\\" + instanceIdValueName;
										string cfgId = adapterKey.GetValue(instanceIdValueName) as string;
										if ( cfgId != null )
										{
											// Overwritten for each matching adapter key, so with
											// several matches the last one scanned is returned.
											netCfgInstanceId = cfgId;
											WifiManager.logIt("obtained NetCfgInstanceId \"" + netCfgInstanceId + "\" for " + valuePath);
											WifiManager.Indent -= 3;
										}
										else
										{
											WifiManager.logIt("did NOT find NetCfgInstanceId for " + valuePath);
											WifiManager.Indent -= 3;
										}
										#endregion

										#region --- power management / wake settings ---
										// Each of these power and wake values, when present and
										// not already "0", is set to "0".
										string disabledValue = "0";
										string[] powerValueNames = { woWLANPSModeValueName, wakeOnMagicPacketValueName, wakeOnPatternValueName, pingPatternEnableValueName };
										for ( int n = 0; n < powerValueNames.Length; n += 1 )
										{
											valuePath = adapterKeyPath + "\\" + powerValueNames[n];
											string current = adapterKey.GetValue(powerValueNames[n]) as string;
											if ( current != null  &&  !current.Equals(disabledValue) )
											{
												try
												{
													adapterKey.SetValue(powerValueNames[n], disabledValue, RegistryValueKind.String);
													WifiManager.logIt("changed " + powerValueNames[n] + " from " + current + " to " + disabledValue + " for " + valuePath);
													WifiManager.Indent -= 3;
													changed = true;
												}
												catch ( Exception ex )
												{
													WifiManager.logIt("Exception changing " + powerValueNames[n] + " for " + valuePath + ": " + ex.Message);
													WifiManager.Indent -= 3;
													rtrnVal = false;
												}
											}
										}
										#endregion
									}
								}
								ndiKey.Close();
								// Only the Ndi subkey matters, so this adapter's subkey scan ends
								// once it has been examined.
								break;
							}
							adapterKey.Close();
						}
						else
						{
							rtrnVal = false;
							WifiManager.logIt("Can't open writable numeric subKey " + subKeys[i] + " for write access");
							WifiManager.Indent -= 3;
						}
					}
					classKey.Close();
				}
				else
				{
					rtrnVal = false;
					WifiManager.logIt("Can't fetch subKeys for HKLM\\" + registryPath);
					WifiManager.Indent -= 3;
				}
			}
			catch ( Exception ex )
			{
				WifiManager.logIt("DisableWifiAdaptivityAndQoS exception: " + ex.Message);
				WifiManager.Indent -= 3;
				rtrnVal = false;
			}

			LocalMachine_RegKey.Close();
			settingChanged = changed;
			instanceId = netCfgInstanceId;
			return rtrnVal;
		}
		#endregion
		#region --- EnforceEnableAdaptivityAndQosSetting ---
		/// <summary>
		/// Builds the same hardware-ID prefix as FindAdapter for the selected row and runs
		/// DisableWifiAdaptivityAndQoS. On failure it writes a warning to the Application event
		/// log; on success with a change it restarts the adapter through the native helper and sets
		/// _restartedDevice. Returns the NetCfgInstanceId found, or an empty string.
		/// </summary>
		static string EnforceEnableAdaptivityAndQosSetting( string driverVersion, int selectedAdapter )
		{
			bool settingChanged;
			string instanceId = string.Empty;
			string componentId = ( supportedAdapters[selectedAdapter].isPCI  ?  VenPCI : VenUSB ) + supportedAdapters[selectedAdapter].vid + ( supportedAdapters[selectedAdapter].isPCI  ?  ProdPCI : ProdUSB ) + supportedAdapters[selectedAdapter].pid;
			bool useDeviceInstanceId = supportedAdapters[selectedAdapter].mi != null;
			if ( useDeviceInstanceId )
				componentId += "&MI_" + supportedAdapters[selectedAdapter].mi;

			if ( !DisableWifiAdaptivityAndQoS( componentId, driverVersion, out settingChanged, out instanceId, useDeviceInstanceId ) )
			{
				try
				{
					string sMessage = MyName + ".DisableWifiAdaptivityAndQoS() failed to properly modify EnableAdaptivity and/or QoS values from HKLM\\SYSTEM\\CurrentControlSet\\Control\\Class\\{4D36E972-E325-11CE-BFC1-08002BE10318}"
					+ "\nRefer to " + WifiManager.debugOutputFile;

					EventLog eventLog = new EventLog();
					// Creating an event source requires administrative rights; any exception here
					// is swallowed, and the finally block still logs the incomplete run.
					if ( !EventLog.SourceExists("DisableWifiAdaptivityAndQoS") )
						EventLog.CreateEventSource("DisableWifiAdaptivityAndQoS", "Application");
					eventLog.Source = "DisableWifiAdaptivityAndQoS";
					eventLog.WriteEntry(sMessage, EventLogEntryType.Warning, 0);
					eventLog.Close();
				}
				catch{ }
				finally
				{
					WifiManager.logIt("DisableWifiAdaptivityAndQoS() incomplete for driver version " + driverVersion);
					WifiManager.Indent -= 3;
				}
			}
			else
			{
				if ( settingChanged )
				{	// re-enumerate the device for the changes to take effect...
					if ( !FindAndRestartDeviceInstance( true, supportedAdapters[selectedAdapter].vid, supportedAdapters[selectedAdapter].pid, supportedAdapters[selectedAdapter].isPCI ) )
					{
						WifiManager.logIt("failed to restart " + supportedAdapters[selectedAdapter].model + ( !Windows_x64 || Executing_x64 ? string.Empty : " ... incorrect bitness for platform!" ));
						WifiManager.Indent -= 3;
					}
					else
						_restartedDevice = true;
				}
			}

			return instanceId;
		}
		#endregion

		#region --- SaveInstanceId ---
		/// <summary>
		/// A non-null id overwrites the file with exactly that text; null deletes it. A deleted
		/// file makes the next FetchInstanceId return empty, which Main treats as a changed
		/// instance id.
		/// </summary>
		static void SaveInstanceId( string instanceId )
		{
			if ( instanceId != null )
			{
				try
				{
					using ( StreamWriter outfile = new StreamWriter(InstanceIdPathname, false) )
					{
						outfile.Write(instanceId);
						outfile.Dispose();
					}
				}
				catch ( Exception ex )
				{
					WifiManager.logIt("Failed to write adapter NetCfgInstanceId \"" + instanceId + "\" to " + InstanceIdPathname + ": " + ex.Message);
					WifiManager.Indent -= 3;
				}
			}
			else
			{
				try
				{
					if ( File.Exists( InstanceIdPathname ) ) File.Delete( InstanceIdPathname );
				}
				catch ( Exception ex )
				{
					WifiManager.logIt("SaveInstanceId exception deleting " + InstanceIdPathname + " : " + ex.Message);
					WifiManager.Indent -= 3;
				}
			}
		}
		#endregion
		#region --- FetchInstanceId ---
		/// <summary>
		/// Returns the saved text, or an empty string when the file is absent or unreadable; Main
		/// compares it case-insensitively with the current id.
		/// </summary>
		static string FetchInstanceId()
		{
			string rslt = string.Empty;

			if ( File.Exists( InstanceIdPathname ) )
			{
				try
				{
					using ( StreamReader infile = new StreamReader(InstanceIdPathname) )
					{
						rslt = infile.ReadToEnd();
						infile.Dispose();
					}
				}
				catch ( Exception ex )
				{
					WifiManager.logIt("Failed to read adapter NetCfgInstanceId from " + InstanceIdPathname + ": " + ex.Message);
					WifiManager.Indent -= 3;
				}
			}

			return rslt;
		}
		#endregion

		#region --- addRunOnceValue ---
		/// <summary>
		/// Adds valueName under HKLM RunOnce only when no string value of that name exists; an
		/// existing one is logged and left unchanged. runOnceValueAdded reports whether a value was
		/// written, and the result is false for blank arguments, an unopenable key or any
		/// exception.
		/// </summary>
		static bool addRunOnceValue( string valueName, string valueAction, out bool runOnceValueAdded )
		{
			bool addRunOnceValueSucceeded = false;

			bool rtrnVal = !(string.IsNullOrWhiteSpace( valueName ) || string.IsNullOrWhiteSpace(valueAction));
			if ( rtrnVal )
			{
				RegistryKey LocalMachine_RegKey = Registry.LocalMachine;
				try
				{
					RegistryKey rk = LocalMachine_RegKey.OpenSubKey( runOncePath, true );

					if (rk != null)
					{
						string rkPath = "HKLM\\" + runOncePath;
						object regVal = rk.GetValue(valueName);
						string existingAction = regVal as string;

						if ( existingAction == null )
						{
							#region --- add it to registry ---
							try
							{
								rk.SetValue(valueName, valueAction, RegistryValueKind.String);
								WifiManager.logIt("added " + valueName + " to " + rkPath + " (" + valueAction + ")");
								WifiManager.Indent -= 3;
								addRunOnceValueSucceeded = true;
							}
							catch (Exception ex)
							{
								WifiManager.logIt("addRunOnceValue exception adding " + valueName + " to " + rkPath + ": " + ex.Message);
								WifiManager.Indent -= 3;
								rtrnVal = false;
							}
							finally { }
							#endregion ---add it
						}
						else
						{
							WifiManager.logIt("RunOnce value " + valueName + " already exists for " + rkPath, "desire: " + valueAction + "\nactual: " + existingAction);
						}

						rk.Close();
					}
					else
					{
						rtrnVal = false;
						WifiManager.logIt("Can't fetch writable subKey for " + "HKLM\\" + runOncePath);
						WifiManager.Indent -= 3;
					}
				}
				catch ( Exception ex )
				{
					WifiManager.logIt("addRunOnceValue exception: " + ex.Message);
					WifiManager.Indent -= 3;
					rtrnVal = false;
				}

				LocalMachine_RegKey.Close();
			}

			runOnceValueAdded = addRunOnceValueSucceeded;

			return rtrnVal;
		}
		#endregion

		#region --- ConvertWifiDevInstanceToBluetooth ---

		/// <summary>
		/// Replaces the interface marker &amp;MI_02 with &amp;MI_00 and the trailing &amp;0002 with
		/// &amp;0000. E.g. USB\VID_0BDA&amp;PID_B82C&amp;MI_02\7&amp;1A2B&amp;0&amp;0002 has 41
		/// characters, above 21 + 6 + 5 = 32, the marker at 21 and the suffix at 36, giving
		/// USB\VID_0BDA&amp;PID_B82C&amp;MI_00\7&amp;1A2B&amp;0&amp;0000. Null, short or
		/// differently shaped IDs return null.
		/// </summary>
		static string ConvertWifiDevInstanceToBluetooth( string wifiInstanceId )
		{
			string btInstanceId = null;

			int minLen = VenUSB.Length + 4 + ProdUSB.Length + 4;
			if ( wifiInstanceId != null  &&  wifiInstanceId.Length > minLen + Wifi_MI.Length + WifiDev_MI.Length )
			{
				int ifaceNdx = wifiInstanceId.IndexOf(Wifi_MI, minLen, StringComparison.OrdinalIgnoreCase);
				int devNdx = wifiInstanceId.IndexOf(WifiDev_MI, wifiInstanceId.Length - WifiDev_MI.Length, StringComparison.OrdinalIgnoreCase);
				if ( ifaceNdx >= minLen  &&  devNdx > ifaceNdx + Wifi_MI.Length )
					btInstanceId = wifiInstanceId.Substring(0, ifaceNdx) + BT_MI + wifiInstanceId.Substring(ifaceNdx + Wifi_MI.Length, devNdx - (ifaceNdx + Wifi_MI.Length)) + BTDev_MI;
				else
				{
					WifiManager.logIt("failed sanity: wifiInstanceId.Length=" + wifiInstanceId.Length + ", iFaceNdx=" + ifaceNdx + ", devNdx=" + devNdx);
					WifiManager.Indent -= 3;
				}
			}

			WifiManager.logIt("ConvertWifiDevInstanceToBluetooth: " + ( wifiInstanceId == null ? "NULL" : wifiInstanceId ) + " -> " + ( btInstanceId == null ? "NULL" : btInstanceId ));
			WifiManager.Indent -= 3;

			return btInstanceId;
		}
		#endregion
		#region --- InterfaceIdPathname ---

		private static readonly string _interfaceIdFilename = @"WifiDongleInterfaceId.txt";

		private static string _interfaceIdPathname = null;
		/// <summary>
		/// Same location rule as InstanceIdPathname, fixed after first access.
		/// </summary>
		private static string InterfaceIdPathname
		{
			get
			{
				if ( _interfaceIdPathname == null )
				{
					if ( Directory.Exists( KPM_DriveLetter+@"\Installer\Logs" ) )
						_interfaceIdPathname = KPM_DriveLetter+@"\Installer\Logs\" + _interfaceIdFilename;
					else
						_interfaceIdPathname = Win_DriveLetter+@"\Temp\" + _interfaceIdFilename;
				}
				return _interfaceIdPathname;
			}
		}
		#endregion
		#region --- SaveNAT32InterfaceId ---
		/// <summary>
		/// Stores the private interface's file number, "1" or "2"; null deletes the file.
		/// </summary>
		static void SaveNAT32InterfaceId( string interfaceId )
		{
			if ( interfaceId != null )
			{
				try
				{
					using ( StreamWriter outfile = new StreamWriter(InterfaceIdPathname, false) )
					{
						outfile.Write(interfaceId);
						outfile.Dispose();
					}
				}
				catch ( Exception ex )
				{
					WifiManager.logIt("Failed to write NAT32 interface Id \"" + interfaceId + "\" to " + InterfaceIdPathname + ": " + ex.Message);
					WifiManager.Indent -= 3;
				}
			}
			else
			{
				try
				{
					if ( File.Exists( InterfaceIdPathname ) ) File.Delete( InterfaceIdPathname );
				}
				catch ( Exception ex )
				{
					WifiManager.logIt("SaveNAT32InterfaceId exception deleting " + InterfaceIdPathname + " : " + ex.Message);
					WifiManager.Indent -= 3;
				}
			}
		}
		#endregion

		#region --- Ndisrd ---
		/// <summary>
		/// Not cached: each access re-reads the file, so after a purge deletes ndisrd.sys later
		/// reads return an empty string.
		/// </summary>
		static string windowsNdisrdFileVersion
		{	// version of ndisrd.sys currently in the Windows drivers folder...
			get
			{
				string pathname = Installer.System32 + @"\drivers\" + ndisrdSysFile;
				return File.Exists(pathname)  ?  FileVersionInfo.GetVersionInfo(pathname).FileVersion : string.Empty;
			}
		}

		/// <summary>
		/// Folder of the filter driver shipped in the bridging folder for this OS and bitness, e.g.
		/// ending in WinX_64 for Win10 on 64-bit Windows; cached after first access.
		/// </summary>
		static string nat32NdisrdPath
		{
			get
			{
				if ( _nat32Ndisrd == null )
				{
					string os = ( IsWin10  ?  "WinX" : "Win7" );
					string platform = ( Windows_x64  ?  "_64" : "_32" );
					_nat32Ndisrd = nat32Folder + @"\DRIVERS\LWF\" + os + platform;
				}

				return _nat32Ndisrd;
			}
		}
		static string _nat32Ndisrd = null;

		/// <summary>
		/// Empty when the bridging folder has no ndisrd.sys for this platform.
		/// </summary>
		static string nat32NdisrdFileVersion
		{	// if NAT32 is installed, get its ndisrd.sys version
			get
			{
				string pathname = nat32NdisrdPath + @"\" + ndisrdSysFile;
				return File.Exists(pathname)  ?  FileVersionInfo.GetVersionInfo(pathname).FileVersion : string.Empty;
			}
		}

		/// <summary>
		/// Full path of the shipped INF, or an empty string when it is absent; cached, so an INF
		/// added later in the run is not seen.
		/// </summary>
		static string ndisrd_lwf
		{
			get
			{
				if ( _ndisrd_lwf == null )
				{
					_ndisrd_lwf = nat32NdisrdPath + @"\ndisrd_lwf.inf";
					if ( !File.Exists(_ndisrd_lwf) )
						_ndisrd_lwf = string.Empty;
				}

				return _ndisrd_lwf;
			}
		}
		static string _ndisrd_lwf = null;

		enum NetcfgCmdType { Install, Uninstall, Query };
		/// <summary>
		/// Install needs the message that the INF was copied and no failure text, Uninstall needs
		/// only no failure text, Query needs the installed message. data is not null here because
		/// runCommand initialises stdout to an empty string.
		/// </summary>
		static bool examineNetcfgOutput( NetcfgCmdType cmdType, string data )
		{
			string contains = null;
			string doesNotContain = null;

			switch (cmdType)
			{
			case NetcfgCmdType.Install:
				contains = "... " + ndisrd_lwf + " was copied to ";
				doesNotContain ="... failed. Error code: ";
				break;

			case NetcfgCmdType.Uninstall:
				doesNotContain ="... failed. Error code: ";
				break;

			case NetcfgCmdType.Query:
				contains = "'nt_ndisrd' is installed.";
				break;
			}

			bool rtrnVal = true;
			if ( contains != null )
				if ( !data.Contains(contains) ) rtrnVal = false;
			if ( doesNotContain != null )
				if ( data.Contains(doesNotContain) ) rtrnVal = false;

			return rtrnVal;
		}
		#endregion
		#region --- dumpIt (debug utility) ---
		/// <summary>
		/// Writes a command and its output to a new timestamped file under C:\Temp; failures are
		/// only logged.
		/// </summary>
		static void dumpIt( string cmd, string output )
		{
			try
			{
				string ts = DateTime.Now.ToString("HH_mm_ss_fff");
				string filename = @"C:\Temp\" + "dumpIt" + '_' + ts + ".txt";

				StreamWriter outfile = new StreamWriter(filename, true);
				outfile.Write("{0}\n{1}", cmd, output);
				outfile.Dispose();
			}
			catch (Exception ex)
			{
				WifiManager.logIt("dumpIt - Exception: " + ex.Message);
				WifiManager.Indent -= 3;
			}
		}
		#endregion
		#region --- Nat32 HTTP access control ---
		/// <summary>
		/// Replaces the bridging module's httpd.acl with one line holding this machine's Ethernet
		/// IPv4 address. The original is moved to .BAK only when no backup exists yet, so the first
		/// original is kept across runs. Returns false when no address is found or the write fails.
		/// </summary>
		static bool UpdateNat32HttpdAclFile()
		{
			bool rtrnVal = true;
			string filename = nat32Dir + "httpd.acl";
			string backupFilename = filename + ".BAK";
			string ethIpAddr = GetEthernetIpAddress;
			
			if ( ethIpAddr != null )
			{
				if ( File.Exists(filename) && !File.Exists(backupFilename) )
				{
					#region --- back up original httpd.acl file ---
					try
					{
						File.Move(filename, backupFilename);
					}
					catch { }
					#endregion
				}

				#region --- write to the nat32 httpd.acl file ---
				try
				{
					StreamWriter writer = new StreamWriter(filename, false);
					writer.Write(ethIpAddr + "\n");
					writer.Close();
					WifiManager.logIt("UpdateNat32HttpdAclFile - wrote " + ethIpAddr + " to " + filename);
					WifiManager.Indent -= 3;
				}
				catch ( Exception ex )
				{
					WifiManager.logIt("UpdateNat32HttpdAclFile exception writing " + filename + ": " + ex.Message);
					WifiManager.Indent -= 3;
					rtrnVal = false;
				}
				#endregion
			}
			else
			{
				rtrnVal = false;
			}

			return rtrnVal;
		}

		static string _ethernetIpAddr = null;
		/// <summary>
		/// Three passes, stopping after the first that finds anything: up Ethernet interfaces that
		/// have a gateway, then up Ethernet interfaces, then any Ethernet interface with an address
		/// other than IPAddress.None and the all-zero one. Each break leaves only the inner loop,
		/// so a later qualifying interface replaces an earlier one's address. A found address is
		/// cached; null is retried on the next access.
		/// </summary>
		static string GetEthernetIpAddress
		{
			get
			{
				if ( _ethernetIpAddr == null )
				{
					NetworkInterface[] networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
					for (int n = 0;  n < networkInterfaces.Length;  n += 1)
					{
						var ifn = networkInterfaces[n];
						if ( ifn.NetworkInterfaceType == NetworkInterfaceType.Ethernet && ifn.OperationalStatus == OperationalStatus.Up )
						{
							// The Where filter tests the interface's gateway count, not the
							// address, so it passes either all of the interface's addresses or
							// none.
							foreach ( UnicastIPAddressInformation ip in  ifn.GetIPProperties().UnicastAddresses.Where( x => ifn.GetIPProperties().GatewayAddresses.Count > 0 ) )
							{
								if ( ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork )
								{
									_ethernetIpAddr = ip.Address.ToString();
									WifiManager.logIt( "Ethernet IPv4 address (with gateway) identified as " + _ethernetIpAddr );
									WifiManager.Indent -= 3;
									break;
								}
							}
						}
					}

					if (_ethernetIpAddr == null)
					{	// Didn't find the "with gateway" version.  Now search for the non-gateway version.
						foreach (NetworkInterface networkInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
						{
							if ( networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet && networkInterface.OperationalStatus == OperationalStatus.Up )
							{
								foreach ( UnicastIPAddressInformation ip in  networkInterface.GetIPProperties().UnicastAddresses )
								{
									if ( ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork )
									{
										_ethernetIpAddr = ip.Address.ToString();
										WifiManager.logIt( "Ethernet IPv4 address (w/o gateway) identified as " + _ethernetIpAddr );
										WifiManager.Indent -= 3;
										break;
									}
								}
							}
						}
						
						if (_ethernetIpAddr == null)
						{	//--- consider down interface
							foreach ( NetworkInterface networkInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces() )
							{
								if ( networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet )
								{
									foreach ( UnicastIPAddressInformation ip in  networkInterface.GetIPProperties().UnicastAddresses )
									{
										if ( ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork )
										{
											if ( ip.Address != IPAddress.None  &&  !ip.Address.Equals(zeroIPAddress))
											{
												_ethernetIpAddr = ip.Address.ToString();
												WifiManager.logIt( "Ethernet IPv4 address (interface down) identified as " + _ethernetIpAddr );
												WifiManager.Indent -= 3;
												break;
											}
										}
									}
								}
							}

							if ( _ethernetIpAddr == null )
							{
								WifiManager.logIt( "Ethernet IPv4 address couldn't be determined..." );
								WifiManager.Indent -= 3;
							}
						}
					}
				}

				return _ethernetIpAddr;
			}
		}
		/// <summary>
		/// All-zero IPv4 address, compared by value in the third pass.
		/// </summary>
		static readonly IPAddress zeroIPAddress = new IPAddress(new byte[4]{0,0,0,0});

		#endregion

		#region --- delegates ---
		/// <summary>
		/// Signatures of the native device helpers; Main binds each to the 32-bit or 64-bit export
		/// matching this process.
		/// </summary>
		delegate bool SetLogFileDelegate(string path);

		delegate ulong FindDriverInfoFromDeviceInterfacesDelegate(bool use_DIGCF_PRESENT, string desc);

		delegate bool CheckDosDeviceDelegate(string vid, string pid);

		delegate bool FindAndRemoveDeviceInstanceDelegate( bool use_DIGCF_PRESENT, string vid, string pid, bool isPCI );

		delegate bool FindAndRestartDeviceInstanceDelegate(bool use_DIGCF_PRESENT, string vid, string pid, bool isPCI);

		delegate bool ScanForHardwareChangesDelegate();

		delegate bool IsDeviceInstanceEnabledDelegate(string devInstanceId);
		
		delegate bool DisableDeviceInstanceDelegate(string devInstanceId, bool isWin10);

		delegate bool EnableDeviceInstanceDelegate(string devInstanceId);

		#endregion ---delegates

		#region --- delegate declarations ---
		/// <summary>
		/// Null until Main binds them after the driver base folder check; every call to them is
		/// reached only after that binding.
		/// </summary>
		static SetLogFileDelegate				SetLogFile;
		static CheckDosDeviceDelegate			CheckDosDevice;
		static FindAndRemoveDeviceInstanceDelegate	FindAndRemoveDeviceInstance;
		static FindAndRestartDeviceInstanceDelegate	FindAndRestartDeviceInstance;
		static FindDriverInfoFromDeviceInterfacesDelegate	FindDriverInfoFromDeviceInterfaces;
		static ScanForHardwareChangesDelegate	ScanForHardwareChanges;
		static IsDeviceInstanceEnabledDelegate	IsDeviceInstanceEnabled;
		static DisableDeviceInstanceDelegate	DisableDeviceInstance;
		static EnableDeviceInstanceDelegate	EnableDeviceInstance;
		#endregion delegate declarations --- 

		#region --- runDriverInstaller ---
		/// <summary>
		/// HKLM RunOnce key used by addRunOnceValue.
		/// </summary>
		const string runOncePath = "SOFTWARE" + "\\" + "Microsoft" + "\\" + "Windows" + "\\" + "CurrentVersion" + "\\" + "RunOnce";

		/// <summary>
		/// Order: parse -b [address] and -r, settle the log location, stop if the driver base
		/// folder is missing, hand over to a 64-bit build when needed, bind the native helpers,
		/// then find the adapter and keep, replace, install or purge its driver. Bridging INI and
		/// ACL checks run last whenever the module is installed or -b was given, and their failure
		/// deletes the saved instance id. Unexpected exceptions are logged and end the run.
		/// </summary>
		static void Main(string[] args)
		{
			#region --- check args ---
			bool forceBridging = false;
			bool restartAdapter = false;
			bool sawInvalidArgs = false;
			WifiIPAddress = defaultWifiIPAddress;
			string argsMsg = string.Empty;
			// Arguments are joined into argsMsg in order so the 64-bit relaunch receives the same
			// command line; blank entries are kept there but otherwise ignored.
			for ( int i = 0; i < args.Length; i += 1)
			{
				argsMsg += (i > 0 ? " " : string.Empty) + args[i];

				if ( !string.IsNullOrWhiteSpace(args[i]) )
				{
					if ( args[i].Equals("-b") || args[i].Equals("/b") )
					{
						forceBridging = true;
						if (i < args.Length-1)
						{
							string thisArg = args[i+1];
							int dots = 0, digits = 0;
							// Shape check for the address after -b: only digits and dots, at most
							// three digits per group, no empty group, exactly three dots and a
							// non-empty last group. E.g. 1..2.3 fails at the second dot, and a
							// first group of four digits fails at its fourth digit.
							for ( int n = 0;  n < thisArg.Length;  n += 1 )
							{
								char c = thisArg[n];
								if (c >= '0' && c <= '9')
								{
									if ( (digits += 1) > 3) sawInvalidArgs = true;
								}
								else if ( c == '.' )
								{
									if (digits == 0) sawInvalidArgs = true; else digits = 0;
									dots += 1;
								}
								else
									sawInvalidArgs = true;
							}

							if ( dots != 3 || digits == 0 )
								sawInvalidArgs = true;

							// A rejected address leaves the default in place with usingDefaultIp
							// still true; sawInvalidArgs stays set for the rest of the parse.
							if ( ! sawInvalidArgs )
							{	// so far, so good...
								WifiIPAddress = thisArg;
								usingDefaultIp = false;
							}
						}
					}
					else if ( args[i].Equals("-r") || args[i].Equals("/r") )
						restartAdapter = true;
				}
			}
			#endregion

			// Without the Logs folder on the KPM_DriveLetter drive, the debug log moves to \Temp
			// on the Windows drive before the first line is written.
			if ( !Directory.Exists(KPM_DriveLetter+@"\Installer\Logs") )
				WifiManager.debugOutputFile = Win_DriveLetter+@"\Temp\" + "WifiDriverInstaller.txt";
			WifiManager.logIt(MyName + (args.Length != 0  ?  " " + argsMsg + " " : string.Empty ) + " version " + VERSION + " Win" + (IsWin10 ? "10" : "7") + (Windows_x64 ? "X64" : "X86") + " Win_DriveLetter=\"" + Win_DriveLetter + "\" KPM_DriveLetter=\"" + KPM_DriveLetter + "\"", true);
			WifiManager.Indent -= 3;
			
			if (sawInvalidArgs)
			{
				WifiManager.logIt("WifiDriverInstaller got invalid IP address as optional arg with '-b', now using " + WifiIPAddress);
				WifiManager.Indent -= 3;
			}
			else if (usingDefaultIp)
			{
				WifiManager.logIt("WifiDriverInstaller using default IP address: " + WifiIPAddress);
				WifiManager.Indent -= 3;
			}

			// Without the driver base folder nothing else runs: no adapter search, purge or
			// bridging step.
			if ( !Directory.Exists(DriverBaseFolder) )
			{
				WifiManager.logIt("WifiDriverInstaller didn't find driver base folder " + DriverBaseFolder + ", assuming developer desktop PC.");
			}
			else
			{
				if ( Windows_x64 )
				{
					// A 32-bit process on 64-bit Windows runs the _x64 executable from
					// SystemBase\bin with the same arguments. If that launch succeeds this process
					// ends whatever the exit code; if it fails, this 32-bit process carries on by
					// itself.
					if (!Executing_x64)
					{	// find and execute 64-bit installer...
						string candidate = SystemBase + @"\bin\";
						candidate += _usedNamespaceName ? "WifiDriverInstaller_x64.exe" : MyName + "_x64.exe";

						int exitCode;
						if ( runCommand(candidate, argsMsg, SystemBase, out exitCode) )
							return;
					}
				}


				// Export choice follows process bitness, not Windows bitness, matching the process
				// that loads the native library.
				if ( Executing_x64 )
				{
					SetLogFile								= new SetLogFileDelegate(USBDeviceDetection_Dll.SetLogFile_x64);
					CheckDosDevice							= new CheckDosDeviceDelegate(USBDeviceDetection_Dll.CheckDosDevice_x64);
					FindAndRemoveDeviceInstance				= new FindAndRemoveDeviceInstanceDelegate(USBDeviceDetection_Dll.FindAndRemoveDeviceInstance_x64);
					FindAndRestartDeviceInstance			= new FindAndRestartDeviceInstanceDelegate(USBDeviceDetection_Dll.FindAndRestartDeviceInstance_x64);
					FindDriverInfoFromDeviceInterfaces		= new FindDriverInfoFromDeviceInterfacesDelegate(USBDeviceDetection_Dll.FindDriverInfoFromDeviceInterfaces_x64);
					ScanForHardwareChanges					= new ScanForHardwareChangesDelegate(USBDeviceDetection_Dll.ScanForHardwareChanges_x64);
					IsDeviceInstanceEnabled					= new IsDeviceInstanceEnabledDelegate(USBDeviceDetection_Dll.IsDeviceInstanceEnabled_x64);
					DisableDeviceInstance					= new DisableDeviceInstanceDelegate(USBDeviceDetection_Dll.DisableDeviceInstance_x64);
					EnableDeviceInstance					= new EnableDeviceInstanceDelegate(USBDeviceDetection_Dll.EnableDeviceInstance_x64);
				}
				else
				{
					SetLogFile								= new SetLogFileDelegate(USBDeviceDetection_Dll.SetLogFile);
					CheckDosDevice							= new CheckDosDeviceDelegate(USBDeviceDetection_Dll.CheckDosDevice);
					FindAndRemoveDeviceInstance				= new FindAndRemoveDeviceInstanceDelegate(USBDeviceDetection_Dll.FindAndRemoveDeviceInstance);
					FindAndRestartDeviceInstance			= new FindAndRestartDeviceInstanceDelegate(USBDeviceDetection_Dll.FindAndRestartDeviceInstance);
					FindDriverInfoFromDeviceInterfaces		= new FindDriverInfoFromDeviceInterfacesDelegate(USBDeviceDetection_Dll.FindDriverInfoFromDeviceInterfaces);
					ScanForHardwareChanges					= new ScanForHardwareChangesDelegate(USBDeviceDetection_Dll.ScanForHardwareChanges);
					IsDeviceInstanceEnabled					= new IsDeviceInstanceEnabledDelegate(USBDeviceDetection_Dll.IsDeviceInstanceEnabled);
					DisableDeviceInstance					= new DisableDeviceInstanceDelegate(USBDeviceDetection_Dll.DisableDeviceInstance);
					EnableDeviceInstance					= new EnableDeviceInstanceDelegate(USBDeviceDetection_Dll.EnableDeviceInstance);
				}

				int selectedAdapter = -1;
				try
				{
					// The native helpers log to the same file as this process.
					SetLogFile.Invoke(WifiManager.debugOutputFile);
					
					WifiManager.logIt("WifiDriverInstaller searching for supported adapters...");
					// -1 means no adapter, which purges packages below; -2 means several, which
					// neither installs nor purges, though the bridging checks at the end still
					// run.
					if ((selectedAdapter = FindAdapter()) >= 0) // detect chipset...
					{
						bool devicePresent = false;
						bool installDriver = false;
						try
						{
							// When the native CheckDosDevice helper reports the adapter by VID and
							// PID, the current driver is examined; otherwise a fresh install
							// follows.
							if (CheckDosDevice.Invoke(supportedAdapters[selectedAdapter].vid, supportedAdapters[selectedAdapter].pid))
							{
								devicePresent = true;
								WifiManager.logIt("QueryDosDevice also found adapter, driver likely installed."); WifiManager.Indent -= 3+3;

								// Does mode/chipset map to a valid (i.e. not unknown) driver version, AND was version already installed?

								string curdriverVersion = "\"unknown\"";
								// curdriverVersion starts as a quoted "unknown", which matches no
								// table key, so IsDriverBestFit returns false for it and a
								// replacement follows whenever a package folder for the chipset
								// exists.
								bool driverSysFileSzIsValid = false;
								// The PCI or USB .sys name follows the adapter's bus; a size of -1
								// (missing) or 0 counts as invalid.
								long sysFileSz = ActiveSysFileSize( supportedAdapters[selectedAdapter].isPCI ? sysFilePCI : sysFileUSB );
								if ( sysFileSz > 0 )
								{
									ActiveDriverInfo drv = DriverInfoForSysFileSize(sysFileSz);
									if ( drv.version != null )
									{	// we were able to ascertain a known current driver version...
										curdriverVersion = drv.version;
										WifiManager.logIt("ActiveSysFileSize=" + sysFileSz + ", version=" + drv.version + ", havePkg=" + drv.havePkg + ", intended platform=" +
															( drv.win7X86 ? "Win7X32" : string.Empty ) + ( drv.win7X64 ? "Win7X64" : string.Empty )
															 + ( drv.win10X86 ? "Win10X32" : string.Empty ) + ( drv.win10X64 ? "Win10X64" : string.Empty ));
										WifiManager.Indent -= 3;

										// Only this size-derived path can set validity; an
										// unrecognised size leads to replacement whenever a best
										// fit exists.
										driverSysFileSzIsValid = IsDriverConfigValid(drv);
									}
									else
									{	// can't find a known driver version, though .SYS file size is > 0
										ulong ver;
										int len = supportedAdapters[selectedAdapter].names.Length;
										for ( int k = 0;  k < len;  k += 1 )
											if ( (ver = FindDriverInfoFromDeviceInterfaces.Invoke(true, supportedAdapters[selectedAdapter].names[k])) != 0)
											{
												curdriverVersion = string.Format("{0}.{1}.{2}.{3}", ver>>48 & 0xFFFF, ver>>32 & 0xFFFF, ver>>16 & 0xFFFF, ver & 0xFFFF);
												break;
											}
										WifiManager.logIt("ActiveSysFileSize reports " + sysFileSz + ", unknown configuration",
															string.Format("Found unexpected driver version for {0} {1}: {2}", supportedAdapters[selectedAdapter].make, supportedAdapters[selectedAdapter].model, curdriverVersion));
										WifiManager.Indent -= 3;
									}
								}
								else
								{
									WifiManager.logIt("ActiveSysFileSize reports " + sysFileSz + ", invalid configuration");
									WifiManager.Indent -= 3;
								}

								bool driverIsBestFit = IsDriverBestFit(selectedAdapter, curdriverVersion, out string bestFit );
								// The driver is kept only when the version is the best fit and its
								// size column suits this OS bitness.
								if ( driverIsBestFit  &&  driverSysFileSzIsValid)
								{
									//--.SYS file size is known AND driver version IS best fit
									WifiManager.logIt("Current driver " + curdriverVersion + " is best-fit and has valid sys file size for executing platform"); WifiManager.Indent -= 3;
								}
								else if ( bestFit != null )
								{
									//--driver version is not best fit OR .SYS file size is not valid for this platform

									string cause = string.Empty;
									if ( !driverIsBestFit )
										cause = "current driver is not best-fit";
									if ( !driverSysFileSzIsValid )
										cause = cause + ( driverIsBestFit ? string.Empty : "\n" ) + "current driver has invalid sys file size for executing platform";
									WifiManager.logIt("Current driver " + curdriverVersion + " will be replaced with best-fit " + bestFit + " because:", cause);
									WifiManager.Indent -= 3;

									// Order: remove the device instance, purge packages matching
									// curdriverVersion and every known version, then rescan
									// hardware; each failure is logged and the install still
									// proceeds.
									if ( !FindAndRemoveDeviceInstance( true, supportedAdapters[selectedAdapter].vid, supportedAdapters[selectedAdapter].pid, supportedAdapters[selectedAdapter].isPCI ) )
									{
										WifiManager.logIt("failed to remove " + supportedAdapters[selectedAdapter].model + ( Windows_x64 && !Executing_x64 ? " ... incorrect bitness for platform!" : string.Empty ));
										WifiManager.Indent -= 3;
									}

									PnPutil.PurgeRealtekDriverPackages(curdriverVersion);
									if ( !ScanForHardwareChanges.Invoke() )
									{
										WifiManager.logIt("unexpected failure in ScanForHardwareChanges()" + ( Windows_x64 && !Executing_x64 ? " ... incorrect bitness for platform!" : string.Empty ));
										WifiManager.Indent -= 3;
									}

									installDriver = true;
								}

								// When bestFit is null nothing was replaced, so the current driver
								// goes through this keep path even when it was judged invalid.
								if ( !installDriver )
								{	// driver version/Sys file size is OK
									string instanceId = EnforceEnableAdaptivityAndQosSetting(curdriverVersion, selectedAdapter);
									string savedInstanceId = FetchInstanceId();
									bool instanceIdChanged = false;
									// No saved id counts as a change even when the current id is
									// empty; an empty current id is not saved.
									if ( savedInstanceId == string.Empty )
									{
										if ( instanceId != string.Empty )
										SaveInstanceId(instanceId);
										instanceIdChanged = true;
									}
									else if ( !instanceId.Equals(savedInstanceId, StringComparison.OrdinalIgnoreCase) )
									{
										WifiManager.logIt("Current NetCfgInstanceId \"" + instanceId + "\" != saved \"" + savedInstanceId + "\", saving current then checking bridging");
										WifiManager.Indent -= 3;
										SaveInstanceId(instanceId);
										instanceIdChanged = true;
									}

									// Bridging is reconfigured when forced, or when the id changed
									// and the module is installed; an unchanged id leaves bridging
									// alone.
									if ( forceBridging  ||  ( instanceIdChanged  &&  IsBridgingModuleInstalled(StartupXml)) )
									{
										if ( _restartedDevice )
											Thread.Sleep(6000);	// bit of a delay to let device finish initializing previous request...
										ReconfigureWifiBridging( true );
									}

									// -r restarts the adapter unless the settings step already
									// restarted it.
									if ( restartAdapter  &&  !_restartedDevice )
										if ( !FindAndRestartDeviceInstance( true, supportedAdapters[selectedAdapter].vid, supportedAdapters[selectedAdapter].pid, supportedAdapters[selectedAdapter].isPCI ) )
										{
											WifiManager.logIt("failed to restart " + supportedAdapters[selectedAdapter].model + ( Windows_x64 && !Executing_x64 ? " ... incorrect bitness for platform!" : string.Empty ));
											WifiManager.Indent -= 3;
										}
								}
							}
						}
						catch (Exception ex)
						{
							WifiManager.logIt("Exception searching for device via QueryDosDevice: " + ex.Message); WifiManager.Indent -= 3;
						}

						// Reached for a fresh device or a replacement; an exception thrown before
						// devicePresent is set also leads here.
						if ( installDriver
						||  !devicePresent )
						{
							if (!devicePresent)
							{
								WifiManager.logIt("QueryDosDevice doesn't find adapter already installed: " + supportedAdapters[selectedAdapter].names[0]);
								WifiManager.Indent -= 3+3;
							}
								
							#region --- find and install the driver ---
							Mode mode = supportedAdapters[selectedAdapter].mode;
							VersionMapping versMap = supportedChipsets[mode];
							string[] verSet = IsWin10 ? versMap.driverVersions_Win10 : versMap.driverVersions_Win7;
							string driverVerInstalled = null;
							string driverFolder = null;
							bool haveFolder = false;
							DriverInfo driver;
							int verIndex = 0;
							// Picks the first version in the chipset's preference list whose
							// folder exists, the same rule IsDriverBestFit applies.
							do
							{
								driver = supportedDrivers[verSet[verIndex]];
								if ( Directory.Exists( driver.driverFolder ) )
								{
									driverFolder = driver.driverFolder;
									driverVerInstalled = verSet[verIndex];
									haveFolder = true;
									WifiManager.logIt( (verIndex == 0 ? "Preferred driver" : "Driver") + " version selected: " + driverVerInstalled);
									WifiManager.Indent -= 3;
									break;
								}
								WifiManager.logIt("driverFolder for " + ( verIndex == 0 ? "preferred " : string.Empty) + "version " + verSet[verIndex] + " NOT found: " + driver.driverFolder);
								WifiManager.Indent -= 3;
							}
							while ( ++verIndex < verSet.Length );
							
							if ( haveFolder )
							{
								string cmd = driverFolder + "\\setup.exe";
								// Silent install with the setup response file as -f1 and the
								// shared log as -f2.
								string cmdArgs = "/s -f1" + "\"" + driverFolder + "\\" + driver.setupISS_responseFile +  "\"" + " -f2" + "\"" + ISS_logFile + "\"";
								// true here means setup.exe ran to completion; its exit code is
								// only logged, and the follow-up steps run either way.
								if ( runCommand(cmd, cmdArgs, driverFolder, out int exitcode) )
								{
									// The batch file runs from the package folder with no
									// arguments; its result is ignored.
									if ( !string.IsNullOrEmpty( driver.stopServices ) )
									{
										cmd = driverFolder + "\\" + driver.stopServices;
										runCommand( cmd, null, driverFolder, out _);
									}

									// write info for install in logs
									#region --- write to install/uninstall log ---
									try
									{
										string tmstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
										using ( StreamWriter outfile = new StreamWriter(InstalledDriverInfo, true) )
										{
											outfile.WriteLine("\n\n{0}   Wifi driver version {1} installed for {2} {3}, ExitCode: {4}\n" +
																"                      ({5})", tmstr, driverVerInstalled, supportedAdapters[selectedAdapter].make, supportedAdapters[selectedAdapter].model, exitcode, driverFolder);
											outfile.Dispose();
										}
									}
									catch { }
									finally { }
									#endregion

										// On Win10 a USB package's INF from the Win7 subfolder
										// matching Windows bitness is also added with pnputil -i
										// -a.
										if ( IsWin10  &&  !driver.isPCI )
									{
										cmd = PnputilPath;
										cmdArgs = "-i -a " + driverFolder + Win7Subfolder + "\\" + "netrtwlanu.inf";
										if ( runCommand(cmd, cmdArgs, driverFolder, out exitcode) )
										{
											// write info for install in logs
											#region --- write to install/uninstall log ---
											try
											{
												string tmstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
												using ( StreamWriter outfile = new StreamWriter(InstalledDriverInfo, true) )
												{
													outfile.WriteLine("\n\n{0}   Realtek staged driver {1} installed for Win10, ExitCode: {2}\n" +
																		"                      ({3})", tmstr, driverVerInstalled, exitcode, driverFolder + Win7Subfolder);
													outfile.Dispose();
												}
											}
											catch { }
											finally { }
											#endregion
										}
									}

									// After a new install bridging does not wait for an id change,
									// unlike the keep path: forcing or an installed module is
									// enough.
									if ( forceBridging  ||  IsBridgingModuleInstalled(StartupXml) )
										ReconfigureWifiBridging( true );

									// The new id is saved only when one was found; an empty id
									// leaves any previous file as it was.
									string curInstanceId = EnforceEnableAdaptivityAndQosSetting(driverVerInstalled, selectedAdapter);
									if ( curInstanceId != string.Empty )
										SaveInstanceId(curInstanceId);

									if ( restartAdapter  &&  !_restartedDevice )
										if ( !FindAndRestartDeviceInstance( true, supportedAdapters[selectedAdapter].vid, supportedAdapters[selectedAdapter].pid, supportedAdapters[selectedAdapter].isPCI ) )
										{
											WifiManager.logIt("failed to restart " + supportedAdapters[selectedAdapter].model + ( Windows_x64 && !Executing_x64 ? " ... incorrect bitness for platform!" : string.Empty ));
											WifiManager.Indent -= 3;
										}
								}
								else
								{
									WifiManager.logIt("command failed, ExitCode: " + exitcode);
									WifiManager.Indent -= 3;
									// A failed install deletes the saved id, so the next
									// successful run counts its id as changed.
									SaveInstanceId(null);
								}
							}
							else
							{
								// Reached when no version in the list has a folder;
								// driverVerInstalled is still null here.
								WifiManager.logIt("Did NOT find DriverInfo for driver version: " + driverVerInstalled);
								WifiManager.Indent -= 3;
								SaveInstanceId(null);
							}
							#endregion
						} // --- if --- driver install required...
					}
					else if (selectedAdapter == -1)
					{	// no supported device found
						WifiManager.Indent -= 3;
						// No supported adapter: every known package is purged, bridging is
						// reconfigured for no dongle when the module is installed, and the saved
						// id is deleted.
						PnPutil.PurgeRealtekDriverPackages(null);
						SaveInstanceId(null);
					}

					// The old-version config repair comes before the interface-file and ACL
					// checks; all three run even when no adapter was found.
					if ( IsWin10  &&  Nat32FileVersion.Equals(oldNat32FileVersion)  &&  ( IsBridgingModuleInstalled(StartupXml)  ||  forceBridging ) )
						FixWifiBridingConfigFile();	// fixes formatting of the old nat32 version's config file

					// Either failure deletes the saved instance id, so the next run sees an id
					// change and, with the module installed, reconfigures bridging again. Because
					// of ||, the ACL file is not updated when the interface files fail.
					if ( IsBridgingModuleInstalled(StartupXml)  ||  forceBridging )
						if ( !FixWifiBridingInterfaceFiles()  ||  !UpdateNat32HttpdAclFile() )
							SaveInstanceId(null);
				}
				catch (Exception ex)
				{
					WifiManager.logIt("Unexpected exception: " + ex.Message);
					WifiManager.Indent -= 3;
				}
			}
		}
		#endregion runDriverInstaller
	}
}
