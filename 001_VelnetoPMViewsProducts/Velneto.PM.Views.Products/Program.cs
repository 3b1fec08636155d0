using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;

namespace Velneto.PM.Views.Products
{
	public static class Program
	{
		/// <summary>Shows the first view of the navigation graph shipped beside the program.</summary>
		[STAThread]
		public static void Main()
		{
			Navigator navigator = new Navigator(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NavigationGraph.xml"));
			navigator.Start();
			Application.Run();
		}
	}
}
