using System;
using System.Text.RegularExpressions;

namespace jaltaRen.Framework.Common.Data
{
	/// <summary>
	/// Runs a SQL script, such as a stored procedure's creation script, batch by batch: the batches
	/// are split at lines that hold only GO, as the SQL tools do, and run in order on one connection.
	/// </summary>
	public static class SqlScriptHelper
	{
		public static void ExecuteScript(string script, string connectionString)
		{
			using (var connection = new System.Data.SqlClient.SqlConnection(connectionString))
			{
				connection.Open();
				foreach (string batch in Regex.Split(script ?? string.Empty, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
				{
					if (batch.Trim().Length != 0)
						connection.ExecuteNonQuery(batch);
				}
			}
		}
	}
}
