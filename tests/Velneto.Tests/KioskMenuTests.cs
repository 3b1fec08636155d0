using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.ApplicationBlocks.UIProcess;
using Xunit;

namespace Velneto.Tests
{
	// WinForms under Mono keeps one set of open forms: the WinForms tests run one at a time.
	[Collection("WinForms")]
	public class KioskMenuTests
	{
		// Runs WinForms work on an STA thread and hands its failure back to the test.
		internal static void Sta(Action action)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try { action(); }
				catch (Exception e) { failure = e; }
				finally { foreach (Form f in new System.Collections.ArrayList(Application.OpenForms)) if (!f.InvokeRequired) f.Dispose(); }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null)
				throw new Exception(failure.Message, failure);
		}

		// The kiosk's output folder of the same configuration as the tests' (bin/<configuration>).
		private static readonly string KioskFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
			"..", "..", "..", "..", "001_VelnetoPMViewsProducts", "bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Name));

		// Runs a static job in a domain whose base is the kiosk's own folder (the program with its
		// settings, data store, graph and media), as the start command runs it; with sta, through Sta.
		public class Runner : MarshalByRefObject
		{
			public string Run(string type, string job, bool sta)
			{
				try
				{
					Action action = (Action)Delegate.CreateDelegate(typeof(Action), Type.GetType(type).GetMethod(job, BindingFlags.NonPublic | BindingFlags.Static));
					if (sta)
						Sta(action);
					else
						action();
					return null;
				}
				catch (Exception e)
				{
					return e.ToString();
				}
			}
		}

		// With rows, the job runs on a copy of the kiosk's folder whose product store also has them.
		internal static void InKiosk(Action job, bool sta = false, string rows = null)
		{
			string kiosk = KioskFolder;
			if (rows != null)
			{
				string copy = Path.Combine(Path.GetTempPath(), "kiosk-" + Guid.NewGuid().ToString("N"));
				foreach (string file in Directory.GetFiles(kiosk, "*", SearchOption.AllDirectories))
				{
					string to = copy + file.Substring(kiosk.Length);
					Directory.CreateDirectory(Path.GetDirectoryName(to));
					File.Copy(file, to);
				}
				kiosk = copy;
				string store = Path.Combine(kiosk, "KioskProducts.xml");
				File.WriteAllText(store, File.ReadAllText(store).Replace("</KioskProducts>", rows + "</KioskProducts>"));
			}
			AppDomain domain = AppDomain.CreateDomain("kiosk", null, new AppDomainSetup { ApplicationBase = kiosk });
			try
			{
				Runner runner = (Runner)domain.CreateInstanceFromAndUnwrap(typeof(Runner).Assembly.Location, typeof(Runner).FullName);
				string failure = runner.Run(job.Method.DeclaringType.AssemblyQualifiedName, job.Method.Name, sta);
				Assert.True(failure == null, failure);
			}
			finally
			{
				AppDomain.Unload(domain);
				if (rows != null)
					Directory.Delete(kiosk, true);
			}
		}

		// Runs the UI thread's queued work (the controllers' events, the thumbnails rendered in the
		// background) until the condition holds.
		internal static void WaitFor(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.ElapsedMilliseconds < 20000)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(condition(), "timed out");
		}

		internal static Control Find(Navigator navigator, string name)
		{
			return navigator.CurrentForm.Controls.Find(name, true)[0];
		}

		// A touch: the control raises its Click as it does for a tap on the screen.
		internal static void Touch(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		// What the control paints in one step of its painting (OnPaintBackground, OnPaint), in a bitmap of its size.
		internal static Bitmap Painted(Control control, string step)
		{
			Bitmap image = new Bitmap(control.Width, control.Height);
			using (Graphics g = Graphics.FromImage(image))
				typeof(Control).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new PaintEventArgs(g, control.ClientRectangle) });
			return image;
		}

		internal static bool Shows(Bitmap image, Color color)
		{
			for (int x = 0; x < image.Width; x++)
				for (int y = 0; y < image.Height; y++)
					if (image.GetPixel(x, y).ToArgb() == color.ToArgb())
						return true;
			return false;
		}

		internal static void Touch(Navigator navigator, string name)
		{
			Touch(Find(navigator, name));
		}

		// A touch on a part of a cell or tab (the first part when unnamed), as the parts take the touches.
		internal static void TouchIn(Navigator navigator, string cell, string part)
		{
			Touch(part == null ? Find(navigator, cell).Controls[0] : Find(navigator, cell).Controls.Find(part, true)[0]);
		}

		// The shipped kiosk (the graph in the domain's folder), started on its menu.
		internal static Navigator Shipped()
		{
			Navigator navigator = new Navigator(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NavigationGraph.xml"));
			navigator.Start();
			return navigator;
		}

		// The shipped kiosk led from its menu by a touch on the item with the navigate value.
		internal static Navigator Shipped(string navigateValue)
		{
			Navigator navigator = Shipped();
			Touch(navigator, "button" + (Array.IndexOf(navigator.GetAttribute("NavValues", "").Split(','), navigateValue) + 1));
			return navigator;
		}

		internal static Navigator Graph(string views)
		{
			string file = Path.Combine(Path.GetTempPath(), "graph-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(file, "<navigationGraph startView=\"menu\">" + views + "</navigationGraph>");
			return new Navigator(file);
		}

		// A menu's items: their navigate values, label keys and button keys, each comma-separated.
		internal static string Items(string navValues, string labelKeys, string buttonKeys)
		{
			return "<attribute name=\"NavValues\" value=\"" + navValues + "\"/><attribute name=\"LabelKeys\" value=\"" + labelKeys + "\"/><attribute name=\"ButtonKeys\" value=\"" + buttonKeys + "\"/>";
		}

		internal static string Menu(string name, string items, string navigates)
		{
			return "<view name=\"" + name + "\" form=\"Velneto.PM.Views.Products.Form12ButtonsXL\" controller=\"Velneto.PM.Views.Products.Form12ButtonsController\">" + items + navigates + "</view>";
		}

		// The shipped menu reads the kiosk's settings and product store beside the program: the job
		// runs in a domain based in the kiosk's folder.
		static void ShippedMenu()
		{
			Sta(() =>
			{
				string graph = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NavigationGraph.xml");
				XmlDocument doc = new XmlDocument();
				doc.Load(graph);
				string first = doc.SelectSingleNode("//view[@name='menu']/attribute[@name='NavValues']/@value").Value.Split(',')[0];
				string view = doc.SelectSingleNode("//view[@name='menu']/navigate[@value='" + first + "']/@view").Value;
				Navigator navigator = Shipped();
				Form menu = navigator.CurrentForm;
				Assert.Equal("menu", navigator.CurrentView);
				Assert.True(menu.Visible);
				Assert.True(Find(navigator, "button1").Visible);

				Touch(navigator, "button1");

				Assert.Equal(view, navigator.CurrentView);
				Assert.True(navigator.CurrentForm.Visible);
				Assert.False(menu.Visible);
			});
		}

		[Fact]
		public void ShippedMenuShowsTheTouchedItemsView() { InKiosk(ShippedMenu); }

		[Fact]
		public void ThirteenItemsPageToASecondPageWhoseTouchSelectsItemThirteen()
		{
			Sta(() =>
			{
				StringBuilder values = new StringBuilder(), labels = new StringBuilder();
				for (int i = 0; i < 13; i++)
				{
					values.Append(i == 0 ? "" : ",").Append(i == 12 ? "last" : "other");
					labels.Append(i == 0 ? "" : ",").Append("L" + i);
				}
				Navigator navigator = Graph(Menu("menu",
					Items(values.ToString(), labels.ToString(), labels.ToString()),
					"<navigate value=\"other\" view=\"other\"/><navigate value=\"last\" view=\"last\"/>")
					+ Menu("other", "", "") + Menu("last", "", ""));
				navigator.Start();
				Assert.True(Find(navigator, "nextButton").Visible && Find(navigator, "nextButton").Enabled);
				Assert.False(Find(navigator, "prevButton").Enabled);
				Assert.True(Find(navigator, "button12").Visible);

				Touch(navigator, "nextButton");

				Assert.Equal("L12", ((Velneto.RetailPlatform.Gui.WinForm.ImageButton)Find(navigator, "button1")).TextDatabaseKey);
				Assert.False(Find(navigator, "button2").Visible);
				Assert.False(Find(navigator, "nextButton").Enabled);
				Assert.True(Find(navigator, "prevButton").Enabled);

				Touch(navigator, "button1");

				Assert.Equal("last", navigator.CurrentView);
			});
		}
	}
}
