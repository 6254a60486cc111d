/*
 * Counts the rows of an SAP table by calling a read-table function module and reading its
 * TABLE_ROWS export. The module is RFC_READ_TABLE unless the readtablefunction input names
 * another. Exec either prepares a fresh call, or reuses a client that connectionguid already names
 * in connectionTable. A fresh call connects, fills FIELDS from cols, splits the query into OPTIONS
 * rows and sets QUERY_TABLE and NO_DATA. A reused client keeps its earlier setup and gets an
 * emptied DATA table. Both paths then apply ROWCOUNT and ROWSKIPS, make the call, close the client
 * and output one count item.
 */
using System;
using MelmeTro;
using Lookups;
using nsoftware.InERP;

namespace MelmeTro.SapOps
{
	public class GetRowCount : SapClientBase, RSBOperation
	{
		public string Info() 
		{
			return "<rsb:info desc='Get columns and data from a table.'>"+SapBase.NS+SapBase.CONNECTION+SapBase.IN_PROXY+SapBase.IN_FIREWALL+COMMON_INPUTS+InputNameConstants.AUTHPARAMLIST+
                "<input name='table' desc='The table to retrieve from SAP.' required='true'/>" +
				"<input name='rowcount' desc='The number of rows to return.'/>" + 
				"<input name='rowindex' desc='The index of the row to start returning data.'/>" +
				"<input name='nodata' desc='Return only the column schema of the table.' values='true, false' default='false'/>" +
				"<input name='cols' desc='The columns that will constitute the result. These can be comma separated. Default (*) includes all columns.' default='*' required=true/>" +
                "<input name='query' desc='The query string used to filter rows.'/>" +
                "<input name='readtablefunction' desc='The get table function to use in case the user wants to replace RFC_READ_TABLE.' default='RFC_READ_TABLE'/>" + 
				"<input name='connectionguid' desc='Optional guid that can be passed in to preserve the connection.'/>" +
				"<output name='count' desc='The number of rows.'/>" +
				"</rsb:info>";
		}

		public void Exec(RSBContext ctx) 
		{
			bool nodata = false;
			String rfcName;
			try
			{
				// A new setup is built when no guid is given or the guid is not yet stored;
				// otherwise the stored client is reused, so table, cols, query and nodata only
				// take effect on the first call for a given guid.
				if (Conversions.IsEmpty(ctx.GetInput("connectionguid")) || !connectionTable.ContainsKey(ctx.GetInput("connectionguid")))
				{
					base.Connect(ctx);
					rfcName = "RFC_READ_TABLE";
					if (!Conversions.IsEmpty(ctx.GetInput("readtablefunction")))
					{
						rfcName = ctx.GetInput("readtablefunction");
					}

					SapClient1.selectFunction(rfcName);
					hasError = false;
					SapClient1.executeFunction();
					hasError = false;

					String[] cols = this.GetList(ctx, "cols");
					// "*" leaves the FIELDS table untouched, so every column is requested; an
					// empty cols input does the same because GetList returns an empty array.
					if (cols != null && cols.Length == 1 && cols[0].Equals("*"))
						cols = null;

					String query = ctx.GetInput("query");

					//for each tables, 
					for (int i = 0; i < SapClient1.getTableCount(); i++)
					{
						SapClient1.setTableIndex(i);
						if (SapClient1.getCurrentTable().ToLower().Equals("fields")) 
						{
							// One FIELDS row per requested column: row j gets cols[j] written into
							// the value whose key matches FIELDNAME case-insensitively.
							if (cols != null && cols.Length > 0)
							{
								//Add columns here
								SapClient1.setRowSize(cols.Length);
								for (int j = 0; j < cols.Length; j++)
								{
									SapClient1.setRowIndex(j);

									for (int k = 0; k < SapClient1.getRowCount(); k++)
									{
										if (SapClient1.getValueKey(k).ToLower().Equals("fieldname")) 
										{
											SapClient1.setValue(k, cols[j]);
										}
									}
								}
							}
						}
						else if (SapClient1.getCurrentTable().ToLower().Equals("options")) 
						{
							if (query != null && query.Length > 0)
							{
								// The query is cut at each space into pieces that keep their
								// trailing space, e.g. "MANDT = '100'" becomes "MANDT ", "= " and
								// "'100'", each going to its own OPTIONS row's TEXT value; a space
								// at index 0 stops the cutting and the rest becomes one piece.
								bool querySplitRemains = true;
								ColumnList list = new ColumnList();
								do
								{
									string upperQuery = query.ToUpper();
									int pos = upperQuery.IndexOf(" "); 
									if (pos > 0) 
									{
										list.Add(query.Substring(0, pos+1));
										query = query.Substring(pos+1);
									}
									else
									{
										querySplitRemains = false;
									}
								}
								while (querySplitRemains);

								list.Add(query);

								SapClient1.setRowSize(list.get_Count());

								for (int j = 0; j < list.get_Count(); j++)
								{
									SapClient1.setRowIndex(j);

									for (int k = 0; k < SapClient1.getRowCount(); k++)
									{
										if (SapClient1.getValueKey(k).ToLower().Equals("text")) 
										{
											// hasError stays true only if setValue throws, in
											// which case the catch block can report the prepared
											// length message with code 500 instead of the raw
											// exception text.
											hasError = true;
											errorMsg = "Failed on condition \"" + (String) list.get_Item(j) + "\". The entered condition exceeds the maximum length allowed by SAP. Please enter a shorter condition. The allowed length is: " + SapClient1.getValueSize(0) + ", the entered length is: " + Conversions.ToBytes((String) list.get_Item(j)).Length + ".";
											errorCode = 500;
											SapClient1.setValue(k, (String) list.get_Item(j));
											hasError = false; //.. no exceptions when option has exceed length limit
										}
									}
								}
							}
						}
					}
					SapClient1.setImportValue("QUERY_TABLE", ctx.GetInput("table"));
					nodata = Conversions.ToBoolean(ctx.GetInput("nodata"), false);
					if (nodata == true) //return the schema only
					{
						SapClient1.setImportValue("NO_DATA", ctx.GetInput("nodata"));
					}

					// Storing the prepared client under the guid lets a later call with the same
					// guid skip all of the setup above.
					if (!Conversions.IsEmpty(ctx.GetInput("connectionguid")))
						connectionTable.put(ctx.GetInput("connectionguid"), SapClient1);
				}
				else
				{
					SapClient1 = (ESapClient) connectionTable.get_Item(ctx.GetInput("connectionguid"));
					if (!SapClient1.isConnected())
					{
						SapClient1.connect();
					}

					for (int i = 0; i < SapClient1.getTableCount(); i++)
					{
						SapClient1.setTableIndex(i);
						if (SapClient1.getCurrentTable().ToLower().Equals("data"))
						{
							// Emptying DATA clears rows left from the previous call on this client
							// before it is called again.
							SapClient1.setRowSize(0);
							break;
						}
					}
				}

				// Applied on both paths, so repeated calls with one guid can page through the
				// table by changing rowindex and rowcount.
				if (!Conversions.IsEmpty(ctx.GetInput("rowcount")))
					SapClient1.setImportValue("ROWCOUNT", ctx.GetInput("rowcount"));

				if (!Conversions.IsEmpty(ctx.GetInput("rowindex")))
					SapClient1.setImportValue("ROWSKIPS", ctx.GetInput("rowindex"));
				

	
				hasError = false;
				SapClient1.call();
				hasError = false;
			}
			catch (Exception e)
			{
				string msg = e.Message;
				// A DATA_BUFFER_EXCEEDED failure gets a hint to request fewer columns.
				if (msg.IndexOf("DATA_BUFFER_EXCEEDED") != -1) 
				{
					msg += " You may only select limited columns at a time to avoid exceeding the SAP row buffer. Please select fewer columns and try again.";
				}

                // The prepared errorCode and errorMsg are reported only when hasError is set and
                // an rfcurl input is present; otherwise the exception message is rethrown.
                if (hasError == true && !Conversions.IsEmpty(ctx.GetInput("rfcurl")))
                {
                    throw new OperationException("ERROR [" + errorCode + "] " + errorMsg);
                }
                else
                {
                    throw new OperationException(msg);
                }
			} finally {
				SapClient1.close();
			}

			bool found = false;
			// Export names are compared upper-cased; only the first TABLE_ROWS export is used, and
			// a single item carrying count is pushed.
			for(int i = 0; i < SapClient1.getExportCount(); i++) 
			{
				
				String key = SapClient1.getExportName(i).ToUpper();
				if (key.Equals("TABLE_ROWS"))
				{
					ctx.SetOutput("count", Conversions.ToInt(SapClient1.getExportValue(i)));
					ctx.PushItem();
					found = true;
					break;
				}			
			}

			if (found == false) 
			{
				throw new OperationException("Unable to find the row count! Please make sure the custom RFC_READ_TABLE has been added correctly.");
			}
		}

		/// <summary>
		/// Splits a comma-separated input with Conversions.SplitOutside and trims each piece, e.g.
		/// "MANDT, NAME1" gives ["MANDT", "NAME1"]; a null or empty input gives an empty array.
		/// </summary>
		protected internal String[] GetList(RSBContext ctx, String name) 
		{
			String p = ctx.GetInput(name);
			if (p == null) return new String[0];
			if ("".Equals(p)) return new String[0];
			String[] vals = Conversions.SplitOutside(p, ",");
			String[] ret = new String[vals.Length];
			for (int i  = 0; i < vals.Length; i++) 
			{
				ret[i] = vals[i].Trim();
			}
			return ret;
		}


	}
}
