using System;
using System.IO;
using System.Reflection;
using Microsoft.ApplicationBlocks.UIProcess;
using Xunit;
using static Velneto.Tests.KioskMenuTests;

namespace Velneto.Tests
{
	[Collection("WinForms")]
	public class KioskProductScreensTests
	{
		// Runs a job of this class in the kiosk's own folder (its settings, data store, graph and
		// media), as the start command does: a domain whose base is that folder.
		public class Runner : MarshalByRefObject
		{
			public string Run(string job)
			{
				try { typeof(KioskProductScreensTests).GetMethod(job, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null); return null; }
				catch (TargetInvocationException e) { return e.InnerException.ToString(); }
			}
		}

		static void InKiosk(string job)
		{
			string kiosk = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../001_VelnetoPMViewsProducts/bin/Debug"));
			AppDomain domain = AppDomain.CreateDomain("kiosk", null, new AppDomainSetup { ApplicationBase = kiosk });
			try
			{
				Runner runner = (Runner)domain.CreateInstanceFromAndUnwrap(typeof(Runner).Assembly.Location, typeof(Runner).FullName);
				string failure = runner.Run(job);
				Assert.True(failure == null, failure);
			}
			finally { AppDomain.Unload(domain); }
		}

		static void Packages()
		{
			Sta(() =>
			{
				Navigator navigator = new Navigator(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NavigationGraph.xml"));
				navigator.Start();
				navigator.Navigate("printScan");
				Assert.Equal("printScan", navigator.CurrentView);
				Console.Error.WriteLine("base " + AppDomain.CurrentDomain.BaseDirectory);
			});
		}

		[Fact]
		public void PackagesOfferTheCategoriesProducts() { InKiosk(nameof(Packages)); }
	}
}
