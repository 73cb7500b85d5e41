// Stand-in for System.Management (WMI), a Windows service that Mono does not have: its
// ManagementObjectSearcher.Get() throws NotImplementedException there. It answers
// "SELECT * FROM Win32_VideoController" with one object per video controller named in the
// environment variable VIDEO_CONTROLLERS (descriptions separated by ';'), each with the
// property Description; with the variable unset there are none.
using System;
using System.Collections.Generic;

namespace System.Management
{
	public class ManagementObjectSearcher
	{
		private readonly string query;

		public ManagementObjectSearcher(string query)
		{
			this.query = query;
		}

		public List<ManagementObject> Get()
		{
			List<ManagementObject> result = new List<ManagementObject>();
			string controllers = Environment.GetEnvironmentVariable("VIDEO_CONTROLLERS");
			if (controllers == null || !query.EndsWith("FROM Win32_VideoController", StringComparison.OrdinalIgnoreCase))
				return result;
			foreach (string description in controllers.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				result.Add(new ManagementObject(new PropertyData("Description", description.Trim())));
			return result;
		}
	}

	public class ManagementObject
	{
		public ManagementObject(params PropertyData[] properties)
		{
			Properties = new List<PropertyData>(properties);
		}

		public List<PropertyData> Properties { get; private set; }
	}

	public class PropertyData
	{
		public PropertyData(string name, object value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }
		public object Value { get; private set; }
	}
}
