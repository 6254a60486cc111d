/*
 * Lists the option-set choices of a table's columns, one output row per option with the column's
 * metadata repeated on each row. J uses the same pattern as the other operations: take the read
 * lock, prepare the connection, retry once on an expired token, and release the lock in finally.
 * ListOptionSetValues reads the cached table metadata and parses each column's Values text.
 */
using System;
using EvdeFen.Sql;

namespace alreza
{
	internal class bpC : bFV, by, eV
	{
		private buy results = new buy();

		public void J(bau input)
		{
			this.Y(input);
			try {
				bFV.u.V();
				if (!Cr.KY(this.b)) {
					aq.d(this.b).R(2, "[Connection: {0}] Acquired read lock", m.oE("connectionid"));
				}
				this.w();
				this.ListOptionSetValues(input, this.o);
			} catch (rs ex) {
				if (Cr.Wv (ex.d (), "The security context token is expired or is not valid")) {
					this.e.SetConnectionProperty ("_expiredtime", "");
					this.X (true);
					this.ListOptionSetValues (input, this.o);
				} else {
					throw bgM.T ("CoreException", Cr.wI (ex), new object[0]);
				}
			} finally {
				bFV.u.X ();
				if (!Cr.KY(this.b)) {
					aq.d(this.b).R(2, "[Connection: {0}] Released read lock", m.oE("connectionid"));
				}
			}
		}

		/// <summary>
		/// Columns without Values text are skipped. An empty columnname input lists every column
		/// that has options; otherwise only the matching column is listed.
		/// </summary>
		private void ListOptionSetValues(bau input, boC service)
		{
			string columnName = input.ov ("columnname");
			string tname = this.q.O (input.ov ("tablename"));
			eI dInfo = uL.W (this.e, this.e.GetCatalogName (), this.e.GetSchemaName (), tname);
			for (int i = 0; i < dInfo.e (); i++) {
				EvdeFen.Sql.ColumnInfo ci = dInfo.X (i);
				string values = ci.GetExtraInfo ("Values");
				if (!Cr.KY(values)) {
					if (Cr.KY(columnName) || Cr.Wv (columnName, ci.GetColumnName ())) {
						// Each line looks like name, tab, value, and may have a further
						// tab-separated part. For "Active\t1\tx" the name is "Active" and the
						// value "1", because the value is cut at its own first tab. Lines without
						// a tab produce no row.
						string[] lines = Cr.Wg (values, "\n");
						for (int j = 0; j < lines.Length; j++) {
							string line = lines [j];
							if (!Cr.KY(line)) {
								if (line.IndexOf ("\t") > -1) {
									// The column fields are written again before each option, so
									// every row emitted by oA carries the full column description.
									this.AddColumnInfo (ci, input);
									string optionName = buq.k (line, 0, line.IndexOf ("\t"));
									string optionValue = buq.k (line, line.IndexOf ("\t") + 1, line.Length);
									if (optionValue.IndexOf ("\t") > 0) {
										optionValue = buq.k (optionValue, 0, optionValue.IndexOf ("\t"));
									}
									input.Pi ("OptionSetString", optionName);
									input.Pi ("OptionSetInt", optionValue);
									input.oA ();
								}
							}
						}
					}
				}
			}
		}

		public string h()
		{
			bIa info = new bIa ();
			info.tx ("<rsb:info                     desc='Executes a stored procedure.'>");
			info.tx ("<input name='table'           desc='The name of the table being used.' required='true' />");
			info.tx ("<input name='callerid'        desc='Caller Id.' />");
			info.tx ("<output name='*'              desc='Entities may be returned with many values.' />");
			info.tx ("</rsb:info>");
			string result = info.ToString ();
			return result;
		}

		/// <summary>
		/// Keeps each item passed back by a service call in results.
		/// </summary>
		public void vQ(bCy item)
		{
			this.results.Add (item);
		}

		private void AddColumnInfo(ColumnInfo columnInformation, bau input)
		{
			input.Pi ("TableName", input.ov ("tablename"));
			input.Pi ("IsReadOnly", columnInformation.GetExtraInfo ("ISREADONLY"));
			input.Pi ("ColumnName", columnInformation.GetExtraInfo ("COLUMNNAME"));
			input.Pi ("Description", columnInformation.GetExtraInfo ("Description"));
			input.Pi ("DataType", columnInformation.GetExtraInfo ("SYSTEMDATATYPE"));
			input.Pi ("APIColumnName", columnInformation.GetExtraInfo ("SOURCECOLUMNNAME"));
			input.Pi ("DataSourceDataType", columnInformation.GetExtraInfo ("DATASOURCEDATATYPE"));
		}
	}
}
