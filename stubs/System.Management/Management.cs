// Stand-in for WMI (System.Management): only the members the Wi-Fi installer calls. It answers
// Win32_PnPEntity from the device-state file named by WIFI_DEVICE_STATE ("net" and "pnp" lines:
// DeviceID, then Description); a missing file makes the query fail, as WMI would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
	public class ManagementBaseObject
	{
		readonly Dictionary<string, object> properties;
		internal ManagementBaseObject(Dictionary<string, object> properties) { this.properties = properties; }
		/// <summary>
		/// An unknown name throws KeyNotFoundException here, whereas System.Management throws
		/// ManagementException.
		/// </summary>
		public object GetPropertyValue(string propertyName) => properties[propertyName];
	}

	public class ManagementObject : ManagementBaseObject
	{
		internal ManagementObject(Dictionary<string, object> properties) : base(properties) { }
	}

	public class ManagementObjectCollection : IEnumerable, IDisposable
	{
		readonly List<ManagementBaseObject> objects;
		internal ManagementObjectCollection(List<ManagementBaseObject> objects) { this.objects = objects; }
		public ManagementObjectEnumerator GetEnumerator() => new ManagementObjectEnumerator(objects);
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		public void Dispose() { }

		public class ManagementObjectEnumerator : IEnumerator, IDisposable
		{
			readonly List<ManagementBaseObject> objects;
			int index = -1;
			internal ManagementObjectEnumerator(List<ManagementBaseObject> objects) { this.objects = objects; }
			public ManagementBaseObject Current => objects[index];
			object IEnumerator.Current => Current;
			public bool MoveNext() => ++index < objects.Count;
			public void Reset() { index = -1; }
			public void Dispose() { }
		}
	}

	public class ManagementObjectSearcher : IDisposable
	{
		readonly string query;
		public ManagementObjectSearcher(string queryString) { query = queryString; }

		public ManagementObjectCollection Get()
		{
			var found = new List<ManagementBaseObject>();
			// Only the word after From is read. A WHERE clause is ignored, and any class but
			// Win32_PnPEntity gives an empty collection, unlike WMI.
			string className = query.Split(' ').SkipWhile(w => !w.Equals("From", StringComparison.OrdinalIgnoreCase)).ElementAtOrDefault(1);
			if ("Win32_PnPEntity".Equals(className, StringComparison.OrdinalIgnoreCase))
				foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("WIFI_DEVICE_STATE")))
				{
					string[] f = line.Split(new[] { ' ' }, 3);
					if (f.Length > 1 && (f[0] == "net" || f[0] == "pnp"))
						found.Add(new ManagementObject(new Dictionary<string, object>
							{ { "DeviceID", f[1] }, { "PNPDeviceID", f[1] }, { "Description", f.Length > 2 ? f[2] : string.Empty } }));
				}
			return new ManagementObjectCollection(found);
		}

		public void Dispose() { }
	}
}
