using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

namespace Velneto.Tests
{
	// Each test starts RPServices.exe under Mono, as the README does, in a fresh folder with the shipped
	// settings and sample store (PaymentAPI/, Queues/ and RBM/ are relative to that folder), and drives it over HTTP.
	public class WebServiceTests
	{
		const string Url = "http://127.0.0.1/RPServices/";

		sealed class Service : IDisposable
		{
			public readonly string Dir = Path.Combine(Path.GetTempPath(), "rpservices-" + Guid.NewGuid().ToString("N"));
			Process _p;

			public Service(params string[] oldFiles)
			{
				Directory.CreateDirectory(Path.Combine(Dir, "PaymentAPI"));
				// The heartbeat is written once the listener has started. While another run of these tests
				// holds port 80, the program exits at start: start it again.
				for (int attempt = 0; ; attempt++)
				{
					foreach (string f in oldFiles) File.WriteAllText(Path.Combine(Dir, f), "old");
					_p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RPServices.exe") + "\"")
					{ UseShellExecute = false, WorkingDirectory = Dir });
					for (int i = 0; i < 300 && !_p.HasExited && !Started; i++) Thread.Sleep(100);
					if (Started) return;
					Dispose();
					Assert.True(attempt < 60, "RPServices did not start");
					Thread.Sleep(1000);
				}
			}

			bool Started => (Read("PaymentAPI/rp_out.txt") ?? "").EndsWith("####\n");

			public string Read(string file)
			{
				string path = Path.Combine(Dir, file);
				return File.Exists(path) ? File.ReadAllText(path) : null;
			}

			public string Get(string query)
			{
				using (var wc = new WebClient { Proxy = null }) return wc.DownloadString(Url + "?" + query);
			}

			public string Post(string body)
			{
				using (var wc = new WebClient { Proxy = null })
				{
					wc.Headers["Content-Type"] = "application/x-www-form-urlencoded";
					return Encoding.UTF8.GetString(wc.UploadData(Url + "?command=paymentdetails", Encoding.UTF8.GetBytes(body)));
				}
			}

			public void Dispose()
			{
				try { _p.Kill(); } catch (InvalidOperationException) { }
				_p.WaitForExit();
			}
		}

		static string Order(int id, int status) => " <order id='" + id.ToString("0000000000") + "' status='" + status + "' />\n";

		[Fact]
		public void StartRemovesPaymentFilesAndWritesHeartbeat999()
		{
			using (var s = new Service("PaymentAPI/rp_in.txt", "PaymentAPI/rp_out.txt"))
			{
				Assert.Null(s.Read("PaymentAPI/rp_in.txt"));
				Assert.Matches("^####\n999\nRPServices\n[^\n]+\n####\n$", s.Read("PaymentAPI/rp_out.txt"));
			}
		}

		// Submitted orders: needs approval 1; approved with a product not started 3; products done but for one bound for CIS 4.
		[Fact]
		public void StatusMapsOrderStatusApprovalAndProducts()
		{
			using (var s = new Service())
			{
				Assert.Equal("<orderstatus>\n" + Order(1002, 1) + "</orderstatus>\n", s.Get("command=status&orderid=1002"));
				Assert.Equal("<orderstatus>\n" + Order(1003, 3) + "</orderstatus>\n", s.Get("command=status&orderid=1003"));
				Assert.Equal("<orderstatus>\n" + Order(1004, 4) + "</orderstatus>\n", s.Get("command=status&orderid=1004"));
				Assert.StartsWith("####\n000\nRPServices\n", s.Read("PaymentAPI/rp_out.txt"));
			}
		}

		// The status-less order is pending but not the last one (0); the last pending order waits for payment (1).
		[Fact]
		public void GetOrderPendingPaymentListsPendingOrders()
		{
			using (var s = new Service())
				Assert.Equal("<orderstatus>\n" + Order(1001, 0) + Order(1006, 1) + "</orderstatus>\n", s.Get("command=getorderpendingpayment"));
		}

		[Fact]
		public void StatusOfUnknownOrNonNumericOrderIsZero()
		{
			using (var s = new Service())
			{
				Assert.Equal("<orderstatus>\n" + Order(9999, 0) + "</orderstatus>\n", s.Get("command=status&orderid=9999"));
				Assert.Equal("<orderstatus>\n" + Order(0, 0) + "</orderstatus>\n", s.Get("command=status&orderid=abc"));
			}
		}

		// An in-file with an empty block: the last pending order answers 0 and the heartbeat is not renewed.
		[Fact]
		public void StatusWithEmptyPaymentDetailsAnswersZeroWithoutHeartbeat()
		{
			using (var s = new Service())
			{
				File.WriteAllText(Path.Combine(s.Dir, "PaymentAPI/rp_in.txt"), "####\n####\n");
				Assert.Equal("<orderstatus>\n" + Order(1006, 0) + "</orderstatus>\n", s.Get("command=status&orderid=1006"));
				Assert.StartsWith("####\n999\n", s.Read("PaymentAPI/rp_out.txt"));
			}
		}

		[Fact]
		public void ReleaseSendsApprovalOnlyForOrderNeedingApprovalAndAnswersStatus()
		{
			using (var s = new Service())
			{
				Assert.Equal("<orderstatus>\n" + Order(1004, 4) + "</orderstatus>\n", s.Get("command=release&orderid=1004"));
				Assert.Equal("<orderstatus>\n" + Order(1002, 1) + "</orderstatus>\n", s.Get("command=release&orderid=1002"));
				Assert.Equal(".\\private$\\orderapprovalwq 1002 OrderApproved 1\n", s.Read("Queues/orderapprovalwq.txt"));
			}
		}

		// Sole price per unit in cents; the complimentary line's amount is 0.
		[Fact]
		public void GetInvoiceListsPricedLines()
		{
			using (var s = new Service())
				Assert.Equal("<invoice>\n" +
					"<LineItem barcode='012345678905' id='4x6' quantity='10' price='39' />\n" +
					"<LineItem barcode='012345678912' id='5x7' quantity='2' price='149' />\n" +
					"<LineItem barcode='012345678929' id='CD' quantity='1' price='0' />\n" +
					"<LineItem barcode='012345678936' id='SVC' quantity='1' price='99' />\n" +
					"</invoice>\n", s.Get("command=getinvoice&orderid=1006"));
		}

		[Fact]
		public void GetInvoiceReportsBadAndUnknownOrders()
		{
			using (var s = new Service())
			{
				Assert.Equal("<invoice>\nBad order ID: x</invoice>\n", s.Get("command=getinvoice&orderid=x"));
				Assert.StartsWith("<invoice>\nCould not obtain line item info from order 7777\n", s.Get("command=getinvoice&orderid=7777"));
			}
		}

		[Fact]
		public void CommStatWritesFieldsAndAlertsRbmOnCodeChange()
		{
			using (var s = new Service())
			{
				Assert.Equal("<commstat>\n <Response Status='True' />\n</commstat>\n", s.Get("command=commstat&text=000;READY;Terminal%201"));
				s.Get("command=commstat&text=000;READY;Terminal%201");
				Assert.Equal("####\n000\nREADY\nTerminal 1\n####\n", s.Read("PaymentAPI/rp_out.txt"));
				s.Get("command=commstat&text=002;OFFLINE");
				string[] alerts = Directory.GetFiles(Path.Combine(s.Dir, "RBM"));
				Array.Sort(alerts);
				Assert.Equal(2, alerts.Length);
				Assert.Contains("state=\"DV_ST1\"", File.ReadAllText(alerts[0]));
				Assert.Contains("state=\"CONNECT_FAILED\"", File.ReadAllText(alerts[1]));
			}
		}

		// The error goes into the in-file, which the next status of the last pending order returns (status 5).
		[Fact]
		public void PaymentErrorWritesInFile()
		{
			using (var s = new Service())
			{
				Assert.Equal("<paymenterror>\n <Response Status='True' />\n</paymenterror>\n", s.Get("command=paymenterror&text=011;CARD%20DECLINED"));
				Assert.Equal("####\n011\nCARD DECLINED\n####\n", s.Read("PaymentAPI/rp_in.txt"));
				Assert.Equal("<orderstatus>\n" + Order(1006, 5) + "<CurrentPendingDetails>\n <Response APIData='011' />\n <Response APIData='CARD DECLINED' />\n</CurrentPendingDetails>\n</orderstatus>\n",
					s.Get("command=status&orderid=1006"));
			}
		}

		[Fact]
		public void PaymentDetailsPostWritesStatusAndReceiptAndReleasesLastOrder()
		{
			using (var s = new Service())
			{
				string body = "000;AUTH123;LOGO\n\u001b!\0 \n\u001bc0\u0002 \n....hdr TVA 12345\nCARD ****1111\nTOTAL 7.39\n----------\nsign\n";
				Assert.Equal("<paymentdetails>\n <Response Status='True' />\n</paymentdetails>\n", s.Post(body));
				Assert.Equal("####\n000\nAUTH123\n" + new string('\n', 9) + "AUTH123\n" + new string('\n', 10) + "####\nTVA 12345 \nCARD ****1111 \nTOTAL 7.39 \n--------\n####\n",
					s.Read("PaymentAPI/rp_out.txt"));
				Assert.Equal(".\\private$\\orderapprovalwq 1006 OrderApproved 1\n", s.Read("Queues/orderapprovalwq.txt"));
			}
		}

		// The whole body is read: a bare "000;" keeps its ";" and releases the last order;
		// a long receipt, which arrives in several reads, keeps its last line.
		[Fact]
		public void PaymentDetailsBareSuccessCodeReleasesLastOrder()
		{
			using (var s = new Service())
			{
				Assert.Equal("<paymentdetails>\n <Response Status='True' />\n</paymentdetails>\n", s.Post("000;"));
				Assert.Equal(".\\private$\\orderapprovalwq 1006 OrderApproved 1\n", s.Read("Queues/orderapprovalwq.txt"));
				var receipt = new StringBuilder("000;AUTH123;TVA 12345\n");
				for (int i = 0; i < 5000; i++) receipt.Append("ITEM " + i + " 0.39\n");
				s.Post(receipt + "TOTAL 7.39\n");
				Assert.EndsWith("\nITEM 4999 0.39 \nTOTAL 7.39 \n\n####\n", s.Read("PaymentAPI/rp_out.txt"));
			}
		}

		// Receipt text is logged as it is, braces included.
		[Fact]
		public void PaymentDetailsWithBracesIsLoggedAsIs()
		{
			using (var s = new Service())
			{
				Assert.Equal("<paymentdetails>\n <Response Status='True' />\n</paymentdetails>\n", s.Post("000;REF{0};TOTAL {7.39}"));
				Assert.Contains("myData before = 000;REF{0};TOTAL {7.39}", s.Read("Logs/WebServices.log"));
			}
		}

		[Fact]
		public void UnknownCommandRemovesPaymentFiles()
		{
			using (var s = new Service())
			{
				File.WriteAllText(Path.Combine(s.Dir, "PaymentAPI/rp_in.txt"), "####\n001\n####\n");
				Assert.Equal("Unknown command", s.Get("command=foo"));
				Assert.Null(s.Read("PaymentAPI/rp_in.txt"));
				Assert.Null(s.Read("PaymentAPI/rp_out.txt"));
			}
		}
	}
}
