using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Velneto.Tests
{
	public class WifiInstallerTests
	{
		// Runs the installer's Main under Mono with the program's own fallbacks (SystemRoot, SystemBase)
		// pointing into a folder tree that has no driver folder.
		[Fact]
		public void DeveloperPcRunLogsDefaultIpAndNoDriverFolder()
		{
			string root = Path.Combine(Path.GetTempPath(), "wifi-devpc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(root, "C:", "Windows"));
			Directory.CreateDirectory(Path.Combine(root, "C:", "Temp"));
			Directory.CreateDirectory(Path.Combine(root, "E:", "KPM"));
			var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WifiDriverInstaller.exe") + "\"")
			{ UseShellExecute = false, WorkingDirectory = root };
			psi.EnvironmentVariables["SystemRoot"] = Path.Combine(root, "C:", "Windows");
			psi.EnvironmentVariables["SystemBase"] = Path.Combine(root, "E:", "KPM");
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (var p = Process.Start(psi)) Assert.True(p.WaitForExit(60000));

			string log = File.ReadAllText(Path.Combine(root, "C:", "Temp", "WifiDriverInstaller.txt"));
			Assert.Contains("WifiDriverInstaller using default IP address: 10.182.206.130", log);
			Assert.Contains("didn't find driver base folder " + root + "/E:\\Installer\\WifiDongleDrivers\\, assuming developer desktop PC.", log);
		}
	}
}
