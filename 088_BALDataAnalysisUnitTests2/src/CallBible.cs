/*
 * Writes a text file named after the unit test into its folder, with one pipe-delimited line per
 * fact: media server type, test name, fact key, then the fact's property names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Dynamic;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
	public class CallBible
	{
		public string MediaServerType { get; set; }
		public string UnitTestName { get; set; }
		public string UnitTestFolder { get; set; }
		public Dictionary<string,ExpandoObject> Facts { get; set; }

		public void Persist()
		{
			// Passing false overwrites any existing file instead of appending to it.
			using (var streamWriter = new StreamWriter(Path.Combine(UnitTestFolder, $"{UnitTestName}_CallBible.txt"), false))
			{
				var sb = new StringBuilder();
				foreach (var kv in Facts)
				{
					// Only the ExpandoObject member names go into the line; their values are not
					// written.
					var columns = ((IDictionary<String, object>)kv.Value).Keys;
					sb.AppendLine($"{MediaServerType}|{UnitTestName}|{kv.Key}|{string.Join("|", columns)}|");
				}
				streamWriter.Write(sb.ToString());
				streamWriter.Flush();
			}
		}
	}
}
