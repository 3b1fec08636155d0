/*
 * Runs the Wi-Fi installer end to end through a bash start script against a per-test folder tree
 * under root, whose C: and E: folders hold the Windows and installer paths and whose registry
 * folder holds key values. A devices.txt file describes the installed driver and the plugged-in
 * devices. Run writes that file, starts the script with root, the devices file and any switches,
 * and returns only the log text the run appended. Tests that call Run several times therefore see
 * each run separately, while files from earlier runs stay in place. Tests check the log,
 * devices.txt, registry values.xml files and installed files, and Dispose removes the tree.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Velneto.Tests
{
	// Each test runs the installer's Main under Mono through the README's start script
	// (stubs/wintools/start-wifi.sh) on a device-state file, then reads what the program wrote.
	public class WifiInstallerTests : IDisposable
	{
		/// <summary>
		/// One device line in devices.txt: the kind, the instance id with vendor 13B1 and product
		/// 003F, then the adapter name, which the BestFit log echoes.
		/// </summary>
		const string Linksys = "net USB\\VID_13B1&PID_003F\\0123456789AB Linksys WUSB6300\n";
		static readonly string TestBin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
		/// <summary>
		/// Four levels up from the test output folder, where stubs/ and the installer's bin/ folder
		/// are found.
		/// </summary>
		static readonly string Repo = Path.GetFullPath(TestBin + "/../../../..");
		/// <summary>
		/// Unique for each test instance, so tests never share files; xUnit creates a new instance
		/// for each test.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "wifi-" + Guid.NewGuid().ToString("N"));
		string Devices => root + "/devices.txt";
		string Win => root + "/C:/Windows";
		string Nat32 => root + "/C:/NAT32v2/";
		string Logs => root + "/E:/Installer/Logs/";
		/// <summary>
		/// Left null except in the PCI test; when set, it is passed to the script as
		/// WINDOWS_VERSION.
		/// </summary>
		string windowsVersion;

		// Runs the start script and returns what this run added to the log.
		string Run(string devices, params string[] args)
		{
			Directory.CreateDirectory(root);
			// Passing null keeps the devices file from the previous run, including whatever that
			// run wrote back to it; on a first run it means no file exists.
			if (devices != null) File.WriteAllText(Devices, devices);
			// Prefers the log already under Logs and otherwise uses the C:/Temp one; the length
			// read here is the offset where this run's text begins.
			string log = File.Exists(Logs + "WifiDriverInstaller.txt") ? Logs + "WifiDriverInstaller.txt" : root + "/C:/Temp/WifiDriverInstaller.txt";
			int before = File.Exists(log) ? File.ReadAllText(log).Length : 0;
			var psi = new ProcessStartInfo("bash", $"\"{Repo}/stubs/wintools/start-wifi.sh\" \"{root}\" \"{Devices}\" " + string.Join(" ", args))
			{ UseShellExecute = false, RedirectStandardOutput = true };
			// The test output folder's name is passed as CONFIGURATION; MinusB uses the same name
			// to reach the installer's bin folder.
			psi.EnvironmentVariables["CONFIGURATION"] = Path.GetFileName(TestBin);
			if (windowsVersion != null) psi.EnvironmentVariables["WINDOWS_VERSION"] = windowsVersion;
			// Standard output is drained before waiting so a full pipe cannot block the script;
			// the run must end within 120 s.
			using (var p = Process.Start(psi)) { p.StandardOutput.ReadToEnd(); Assert.True(p.WaitForExit(120000)); }
			// If neither log existed before and the C:/Temp one is still missing, the run wrote to
			// Logs, so before is 0 and the whole file is returned.
			if (!File.Exists(log)) log = Logs + "WifiDriverInstaller.txt";
			return File.ReadAllText(log).Substring(before);
		}

		/// <summary>
		/// Deletes the whole per-test tree after each test, whatever the runs created in it.
		/// </summary>
		public void Dispose() => Process.Start("rm", $"-rf \"{root}\"").WaitForExit();

		/// <summary>
		/// Reads values.xml for one subkey, such as 0001, under the network adapter class key; the
		/// path is lower case here, while the log shows it in upper case.
		/// </summary>
		string Registry(string key) => File.ReadAllText(root + "/registry/LocalMachine/system/currentcontrolset/control/class/{4d36e972-e325-11ce-bfc1-08002be10318}/" + key + "/values.xml");

		[Fact]
		public void DeveloperPcRunLogsDefaultIpAndNoDriverFolder()
		{
			// Only C:/Windows and C:/Temp exist, so no E: driver folder is present and the log
			// lands in C:/Temp.
			Directory.CreateDirectory(Win);
			Directory.CreateDirectory(root + "/C:/Temp");
			string log = Run(null);
			Assert.Contains("WifiDriverInstaller using default IP address: 10.182.206.130", log);
			Assert.Contains("didn't find driver base folder " + root + "/E:\\Installer\\WifiDongleDrivers\\, assuming developer desktop PC.", log);
		}

		[Fact]
		public void NoAdapterPurgesRealtekDriversAndTurnsBridgingOff()
		{
			// A driver line with no net lines, so no adapter is present.
			string log = Run("driver 1030.36.604.2018\n");
			Assert.Contains("FindAdapter: no adapters found.", log);
			Assert.Contains("Realtek package 1030.36.604.2018 uninstalled, ExitCode: 0", log);
			Assert.Contains("Realtek staged driver 1030.36.604.2018 (oem0.inf) uninstalled, ExitCode: 0", log);
			Assert.Contains("nat32.exe ad\" to exit", log);
			// These files are gone after the purge, and no instance id is saved.
			Assert.False(File.Exists(Win + "/INF/oem0.inf"));
			Assert.False(File.Exists(Win + "/System32/drivers/rtwlanu.sys"));
			Assert.False(File.Exists(Logs + "WifiDongleInstanceId.txt"));
		}

		// A failed WMI query is logged and the run goes on as if no adapter were plugged in.
		[Fact]
		public void WmiFailureIsLoggedAndTheRunGoesOn()
		{
			// No devices file was written, and the assertions show the run taking the WMI error
			// path.
			string log = Run(null);
			Assert.Contains("Exception getting list of attached PnP devices: ", log);
			Assert.Contains("FindAdapter: no adapters found.", log);
			Assert.DoesNotContain("Unexpected exception", log);
		}

		// Best fit: registry tuned and device restarted, new instance id saved, bridging with the
		// ndisrd replacement; then steady state with -r; then bridging again once the id changed.
		[Fact]
		public void BestFitDriverTunesRegistryAndBridgesWhenTheInstanceIdChanges()
		{
			// First run: the installed driver is already the best fit for the Linksys adapter.
			string log = Run("driver 1030.36.604.2018\n" + Linksys);
			Assert.Contains("Current driver 1030.36.604.2018 is best-fit and has valid sys file size for executing platform", log);
			Assert.Contains("changed QoS from 1 to 0 for HKLM\\SYSTEM\\CurrentControlSet\\Control\\Class\\{4D36E972-E325-11CE-BFC1-08002BE10318}\\0001\\QoS", log);
			Assert.Contains("<value name=\"QoS\"\ntype=\"string\">0</value>", Registry("0001"));
			Assert.Contains("FindAndRestartDeviceInstance(13B1, 003F) -> 1", log);
			string id = File.ReadAllText(Logs + "WifiDongleInstanceId.txt");
			Assert.Contains("type=\"string\">" + id + "</value>", Registry("0001"));
			Assert.Contains("ReconfigureWifiBridging - replacing WinPkFilter (ndisrd.sys \"3.2.7.1\" -> \"3.2.8.0\")", log);
			Assert.Contains("Ndisrd staged driver 3.2.7.0 (oem1.inf) uninstalled, ExitCode: 0", log);
			Assert.Equal("3.2.8.0", FileVersionInfo.GetVersionInfo(Win + "/System32/drivers/ndisrd.sys").FileVersion);
			Assert.Contains("nat32.exe aLw cd\" to exit", log);

			// Second run keeps the devices file and saved id and passes -r, so the device is
			// restarted but nothing is changed or re-bridged.
			log = Run(null, "-r");
			Assert.DoesNotContain("ReconfigureWifiBridging", log);
			Assert.DoesNotContain("changed ", log);
			Assert.Contains("FindAndRestartDeviceInstance(13B1, 003F) -> 1", log);

			// Saving an id that differs from the registry's makes the third run detect a change.
			File.WriteAllText(Logs + "WifiDongleInstanceId.txt", "{00000000-0000-0000-0000-000000000000}");
			log = Run(null);
			Assert.Contains("Current NetCfgInstanceId \"" + id + "\" != saved \"{00000000-0000-0000-0000-000000000000}\", saving current then checking bridging", log);
			Assert.Contains("ReconfigureWifiBridging - have correct WinPkFilter (ndisrd.sys \"3.2.8.0\")", log);
			// The saved id is set back to the registry's value.
			Assert.Equal(id, File.ReadAllText(Logs + "WifiDongleInstanceId.txt"));
		}

		[Fact]
		public void WrongDriverIsRemovedPurgedAndReplacedByTheBestFit()
		{
			// 1030.34.403.2018 is not the best fit, so the device is removed, its staged package
			// uninstalled, hardware rescanned and the best fit installed.
			string log = Run("driver 1030.34.403.2018\n" + Linksys);
			Assert.Contains("Current driver 1030.34.403.2018 will be replaced with best-fit 1030.36.604.2018 because:", log);
			Assert.Contains("FindAndRemoveDeviceInstance(13B1, 003F) -> 1", log);
			Assert.Contains("Realtek staged driver 1030.34.403.2018 (oem0.inf) uninstalled, ExitCode: 0", log);
			Assert.Contains("ScanForHardwareChanges() -> 1", log);
			Assert.Contains("Wifi driver version 1030.36.604.2018 installed for Linksys WUSB6300, ExitCode: 0", log);
			Assert.Contains("Realtek staged driver 1030.36.604.2018 installed for Win10, ExitCode: 0", log);
			Assert.Equal(9293392, new FileInfo(Win + "/System32/drivers/rtwlanu.sys").Length);
			// The installer rewrote the driver line of devices.txt to the new version.
			Assert.StartsWith("driver 1030.36.604.2018\n", File.ReadAllText(Devices));
		}

		[Fact]
		public void AdapterWithoutDriverGetsTheBestFitInstalled()
		{
			// The adapter is present, but no driver is installed.
			string log = Run("driver none\n" + Linksys);
			Assert.Contains("QueryDosDevice doesn't find adapter already installed: Linksys WUSB6300", log);
			Assert.Contains("Preferred driver version selected: 1030.36.604.2018", log);
			Assert.Contains("Wifi driver version 1030.36.604.2018 installed for Linksys WUSB6300, ExitCode: 0", log);
			Assert.Contains("ResultCode=0", File.ReadAllText(root + "/C:/wifiDongleLog.txt"));
			// The installed oem0.inf is a copy of the Win7X64 inf in the best-fit folder, whose
			// name pads one version field to 0604.
			Assert.Equal(File.ReadAllText(root + "/E:/Installer/WifiDongleDrivers/1030.36.0604.2018/RTWLANU_Driver/Win7X64/netrtwlanu.inf"), File.ReadAllText(Win + "/INF/oem0.inf"));
			// The registry's NetCfgInstanceId equals the id saved to WifiDongleInstanceId.txt.
			Assert.Contains("<value name=\"NetCfgInstanceId\"\ntype=\"string\">" + File.ReadAllText(Logs + "WifiDongleInstanceId.txt") + "</value>", Registry("0001"));
		}

		// The install record carries setup's exit code, not the stop-services script's.
		[Fact]
		public void FailedSetupIsRecordedWithItsExitCode()
		{
			// A first run without an adapter leaves the E: driver tree in place, so the next line
			// can delete the Win7X64 folder from it.
			Run("driver none\n");
			Directory.Delete(root + "/E:/Installer/WifiDongleDrivers/1030.36.0604.2018/RTWLANU_Driver/Win7X64", true);
			string log = Run("driver none\n" + Linksys);
			// With that folder gone, setup fails, and its exit code 3 is the one recorded.
			Assert.Contains("Wifi driver version 1030.36.604.2018 installed for Linksys WUSB6300, ExitCode: 3", log);
		}

		// -b with an address forces bridging: old nat32's NAT32.INI fixed, the private interface
		// moved onto that address, httpd.acl given the Ethernet address.
		[Fact]
		public void MinusBForcesBridgingWithTheGivenAddress()
		{
			// Installs the driver first so the second run has an adapter to bridge.
			Run("driver none\n" + Linksys);
			File.Copy(Repo + "/003_RallaNexWifiDriverInstaller/bin/" + Path.GetFileName(TestBin) + "/stand-ins/nat32-2.2.25.1.exe", Nat32 + "nat32.exe", true);
			// -b and the address are joined into the script's command line without quoting.
			string log = Run(null, "-b", "10.1.2.3");
			Assert.Contains("ReconfigureWifiBridging ON, folder: " + root + "/C:\\NAT32v2 (nat32.exe \"2.2.25.1\")", log);
			Assert.Contains("nat32.exe alwv cd\" to exit", log);
			Assert.Contains("FixWifiBridingConfigFile - made 2 corrections to: ", log);
			// After the two corrections, NAT32.INI holds no empty quoted values.
			Assert.DoesNotContain("\"\"", File.ReadAllText(Nat32 + "NAT32.INI"));
			string ifn2 = File.ReadAllText(Nat32 + "IFN2.INI");
			Assert.Contains("IP Addr = 10.1.2.3\n", ifn2);
			Assert.Contains("Special Address = 10.1.2.21\n", ifn2);
			Assert.Contains("Special Address = 127.0.0.232\n", File.ReadAllText(Nat32 + "IFN1.INI"));
			// Interface 2 is recorded, matching IFN2.INI receiving the given address.
			Assert.Equal("2", File.ReadAllText(Logs + "WifiDongleInterfaceId.txt"));
			Assert.Contains("UpdateNat32HttpdAclFile - wrote " + File.ReadAllText(Nat32 + "httpd.acl").Trim() + " to ", log);
		}

		[Fact]
		public void TwoAdaptersAreTooMany()
		{
			// Two net lines, Linksys and TP-Link: the run stops at FindAdapter, before any DOS
			// device check or uninstall.
			string log = Run("driver 1030.36.604.2018\n" + Linksys + "net USB\\VID_2357&PID_0115\\5 TP-Link Wireless MU-MIMO USB Adapter\n");
			Assert.Contains("FindAdapter: too many adapters found.", log);
			Assert.DoesNotContain("CheckDosDevice", log);
			Assert.DoesNotContain("uninstalled", log);
		}

		// The Wi-Fi interface of the SparkLAN USB combo is matched by DeviceInstanceID and its
		// companion Bluetooth interface is disabled.
		[Fact]
		public void SparkLanBluetoothInterfaceIsDisabled()
		{
			// Interface MI_00 of the same USB device as the Wi-Fi interface MI_02, sharing the
			// instance path 6&1A2B&0.
			string bt = "USB\\VID_0BDA&PID_B82C&MI_00\\6&1A2B&0&0000";
			string log = Run("driver none\nnet USB\\VID_0BDA&PID_B82C&MI_02\\6&1A2B&0&0002 Realtek 8822BU Wireless LAN 802.11ac USB NIC\npnp " + bt + " Realtek Bluetooth Adapter\n");
			Assert.Contains("ConvertWifiDevInstanceToBluetooth: USB\\VID_0BDA&PID_B82C&MI_02\\6&1A2B&0&0002 -> " + bt, log);
			Assert.Contains("DisableDeviceInstance(" + bt + "): True", log);
			// The disable is written back to devices.txt as a disabled line.
			Assert.Contains("disabled " + bt + "\n", File.ReadAllText(Devices));
		}

		// On Windows 7, the PCI card is found by its device id (no interface suffix) and gets its
		// driver, which the next start finds by its .sys size and keeps.
		[Fact]
		public void PciCardIsFoundAndGetsItsDriver()
		{
			// Stays set for both runs of this test.
			windowsVersion = "6.1.7601";
			// PCI instance id for vendor 10EC and device C822, which the log reports as SparkLAN
			// WNFT-237ACN.
			string log = Run("driver none\nnet PCI\\VEN_10EC&DEV_C822&SUBSYS_C82210EC&REV_00\\4&2F0B5E1&0&00E4 Realtek 8822CE Wireless LAN 802.11ac PCI-E NIC\n");
			Assert.Contains("FindAdapter: found adapter SparkLAN WNFT-237ACN", log);
			Assert.Contains("Wifi driver version 2024.0.9.103 installed for SparkLAN WNFT-237ACN, ExitCode: 0", log);
			Assert.Equal(11541800, new FileInfo(Win + "/System32/drivers/rtwlane.sys").Length);
			// Second run with the same devices file: the driver is found and kept, and nothing is
			// installed.
			log = Run(null);
			Assert.Contains("Current driver 2024.0.9.103 is best-fit", log);
			Assert.DoesNotContain("installed for", log);
		}
	}
}
