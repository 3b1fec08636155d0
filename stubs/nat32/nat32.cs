// Stand-in for NAT32 (nat32.exe), the Wi-Fi bridging program. Built twice (OLD: the 2.2.25.1 build
// that writes NAT32.INI entries in its old format). "aLw cd" / "alwv cd" (re)configure the bridge
// and write NAT32.INI, IFN1.INI (internet side) and IFN2.INI (private side) into the working
// folder; "ad" takes the Wi-Fi bridge down and writes nothing.
using System.IO;
using System.Reflection;

#if OLD
[assembly: AssemblyFileVersion("2.2.25.1")]
#else
[assembly: AssemblyFileVersion("2.3.1.0")]
#endif

static class Nat32
{
	static int Main(string[] args)
	{
		if (args.Length != 2 || args[1] != "cd" || (args[0] != "aLw" && args[0] != "alwv"))
			return args.Length == 1 && args[0] == "ad" ? 0 : 1;
#if OLD
		const string entry = "0  0 0 0 \"\"";
#else
		const string entry = "0 ---- 0 0 0";
#endif
		File.WriteAllText("NAT32.INI", "[Interfaces]\n1 " + entry + "\n2 " + entry + "\n");
		File.WriteAllText("IFN1.INI", "IP Addr = 192.168.1.10\nMask = 255.255.255.0\nGateway 1 = 192.168.1.1\n" +
			"Main Internet Ifn = true\nMain Private  Ifn = false\nSpecial Address = 192.168.1.232\n");
		File.WriteAllText("IFN2.INI", "IP Addr = 172.20.2.20\nMask = 255.255.255.0\nGateway 1 = 0.0.0.0\n" +
			"Main Internet Ifn = false\nMain Private  Ifn = true\nSpecial Address = 172.20.2.21\n");
		return 0;
	}
}
