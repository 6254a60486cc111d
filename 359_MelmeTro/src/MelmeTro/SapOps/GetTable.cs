/*
 * Reads rows of an SAP table through a read-table function module and emits one item per returned
 * row. The module is RFC_READ_TABLE unless readtablefunction names another. Exec first prepares or
 * reuses an ESapClient keyed by connectionguid, sets the paging imports and calls the function. It
 * then reads the FIELDS table into column names, offsets and lengths and joins each into a
 * comma-separated string. Each DATA row comes back as one fixed-width string, so every item
 * carries that raw string plus the offsets and lengths a caller needs to slice it into columns.
 * With nodata, a single item carrying only the schema is pushed instead.
 */
using System;
using Lookups;
using nsoftware.InERP;


namespace MelmeTro.SapOps
{
	public class GetTable : SapClientBase, RSBOperation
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
				"<output name='row' desc='The row index of the current output.'/>" +
				"<output name='rawdata' desc='The full data of the WA element that comes back containing all values in a single string.'/>" +
				"<output name='colnames' desc='A comma separated list of all of the column names.'/>" +
				"<output name='coloffsets' desc='A comma separated list of all of the offsets.'/>" +
				"<output name='collengths' desc='A comma separated list of all of the lengths.'/>" +
				"</rsb:info>";
		}

		public  void Exec(RSBContext ctx) 
		{
			bool nodata = false;
			String rfcName;
			try
			{
				// True when a new setup is needed: no guid was given, or the guid is not yet in
				// connectionTable.
				bool omitheaders = Conversions.IsEmpty(ctx.GetInput("connectionguid")) || !connectionTable.ContainsKey(ctx.GetInput("connectionguid"));
				
				if (!omitheaders)
				{
					// A reused client keeps the FIELDS, OPTIONS, QUERY_TABLE and NO_DATA setup
					// from its first call, and nodata stays false on this path, so schema-only
					// output comes only from a fresh setup.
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
							// Emptying DATA drops the rows from the previous call so they are not
							// emitted again.
							SapClient1.setRowSize(0);
							break;
						}
					}
				}
				else
				{
					base.Connect(ctx);
					rfcName = "RFC_READ_TABLE";
					if (!Conversions.IsEmpty(ctx.GetInput("readtablefunction")))
					{
						rfcName = ctx.GetInput("readtablefunction");
					}
					
					SapClient1.selectFunction((rfcName));
					hasError = false;
					SapClient1.executeFunction();
					hasError = false;
					
					String[] cols = GetList(ctx, "cols");
					// "*" leaves FIELDS untouched so all columns are requested; an empty cols
					// input does the same, since GetList gives an empty array.
					if (cols != null && cols.Length == 1 && cols[0].Equals("*"))
						cols = null;

					String query = ctx.GetInput("query");

					//for each tables, 
					for (int i = 0; i < SapClient1.getTableCount(); i++)
					{
						SapClient1.setTableIndex(i);
						if (SapClient1.getCurrentTable().ToLower().Equals("fields")) 
						{
							if (cols != null && cols.Length > 0)
							{
								//Add columns here
								SapClient1.setRowSize(cols.Length);
								// Row j of FIELDS receives cols[j] in the value whose key matches
								// FIELDNAME case-insensitively.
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
								// Splits the query at spaces into OPTIONS rows that keep their
								// trailing space, e.g. "LAND1 = 'DE'" gives "LAND1 ", "= " and
								// "'DE'"; a leading space stops the split and the remainder
								// becomes one row.
								bool querySplitRemains = true;
								ColumnList list = new ColumnList();
								do
								{
									string upperQuery = query.ToUpper();
									int pos = upperQuery.IndexOf(" "); 
									if (pos > 0) 
									{
										list.Add(CertificateTextHelper.Substring(query, 0, pos + 1));
										
										query = CertificateTextHelper.Substring(query, pos + 1);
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
											// If setValue throws here, hasError is still true, so
											// the catch reports the prepared length message with
											// code 500 when rfcurl is given.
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

					// Saving the prepared client under the guid means later calls with it only
					// change the paging imports.
					if (!Conversions.IsEmpty(ctx.GetInput("connectionguid"))) 
						connectionTable.put((System.Object) ctx.GetInput("connectionguid"), SapClient1);
				}

				// Applied on both paths; with a saved client, changing rowindex and rowcount
				// between calls pages through the table.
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
				if (msg.IndexOf("DATA_BUFFER_EXCEEDED") != -1) 
				{
					msg += " You may only select limited columns at a time to avoid exceeding the SAP row buffer. Please select fewer columns and try again.";
				}

				// The prepared errorCode and errorMsg are used only when hasError is set and
				// rfcurl is given; otherwise the exception message, possibly with the buffer hint,
				// is rethrown.
				if (hasError == true && !Conversions.IsEmpty(ctx.GetInput("rfcurl")))
				{
					throw new OperationException("ERROR [" + errorCode + "] " + errorMsg);
				}
				else
				{
					throw new OperationException(msg);
				} 
			} 
			finally {
                SapClient1.close();
			}

			ColumnList fields = new ColumnList();
			int[] offsets = new int[0];
			int[] lengths = new int[0];
			ColumnList colTypes = new ColumnList();
			ColumnList colTexts = new ColumnList();
			String key = "";
			
			String currtable;
			// Each FIELDS row describes one column; its FIELDNAME, LENGTH, OFFSET, TYPE and
			// FIELDTEXT values are decoded with charset when one is set and trimmed, and LENGTH
			// and OFFSET are parsed as integers.
			for (int i = 0; i < SapClient1.getTableCount(); i++)
			{
				SapClient1.setTableIndex(i);
				currtable = SapClient1.getCurrentTable();
				if (currtable.ToLower().Equals("fields"))
				{
					// offsets and lengths are sized to the FIELDS row count and filled by row
					// index, while names are appended; the join below relies on every row having a
					// FIELDNAME so the indexes line up.
					offsets = new int[SapClient1.getRowSize()];
					lengths = new int[SapClient1.getRowSize()];
					
					for (int j = 0; j < SapClient1.getRowSize(); j++)
					{
						SapClient1.setRowIndex(j);
						for (int k = 0; k < SapClient1.getRowCount(); k++)
						{
							key = SapClient1.getValueKey(k).ToLower();
							
							if (key.Equals("fieldname"))
							{
								if (!Conversions.IsEmpty(charset))
									fields.Add(Conversions.Decode(SapClient1.getValue(k), charset).Trim()); //fieldname
								else 
									fields.Add(Conversions.Decode(SapClient1.getValue(k)).Trim()); //fieldname
							}
							else if (key.Equals("length"))
							{
								if (!Conversions.IsEmpty(charset))
									lengths[j] = int.Parse(Conversions.Decode(SapClient1.getValue(k), charset).Trim()); //length
								else
									lengths[j] = int.Parse(Conversions.Decode(SapClient1.getValue(k)).Trim());
							}
							else if (key.Equals("offset"))
							{
								if (!Conversions.IsEmpty(charset))
									offsets[j] = int.Parse(Conversions.Decode(SapClient1.getValue(k), charset).Trim()); //offset
								else
									offsets[j] = int.Parse(Conversions.Decode(SapClient1.getValue(k)).Trim());
							}
							else if (key.Equals("type"))
							{
								if (!Conversions.IsEmpty(charset))
									colTypes.Add(Conversions.Decode(SapClient1.getValue(k), charset).Trim()); //type
								else
									colTypes.Add(Conversions.Decode(SapClient1.getValue(k)).Trim());
							}
							else if (key.Equals("fieldtext"))
							{
								if (!Conversions.IsEmpty(charset))
									colTexts.Add(Conversions.Decode(SapClient1.getValue(k), charset).Trim());  //fieldtext
								else
									colTexts.Add(Conversions.Decode(SapClient1.getValue(k)).Trim());
							}
						}
					}
				}
			}

			String rOffsets = "";
			String rLengths = "";
			String rCols = "";
			// Builds parallel comma lists, e.g. NAME1 at offset 0 length 35 and LAND1 at offset 35
			// length 3 give "NAME1,LAND1", "0,35" and "35,3".
			for (int i = 0; i < fields.get_Count(); i++)
			{
				if (i > 0)
				{
					rOffsets += ",";
					rLengths += ",";
					rCols += ",";
				}
				rCols += (String) fields.get_Item(i);
				rOffsets += offsets[i];
				rLengths += lengths[i];
			}

			// Schema only: the outputs are set with an empty rawdata and one item named after the
			// table is pushed, even when no fields were read.
			if (nodata)  //just return the schema
			{
				for (int j = 0; j < fields.get_Count(); j++)
				{
					ctx.SetOutput("rawdata", "");
					ctx.SetOutput("coloffsets", rOffsets);
					ctx.SetOutput("collengths", rLengths);
					ctx.SetOutput("colnames", rCols);
				}
				ctx.PushItem(ctx.GetInput("table"), null);
			} 
			else
			{
				for (int i = 0; i < SapClient1.getTableCount(); i++)
				{
					SapClient1.setTableIndex(i);
					currtable = SapClient1.getCurrentTable();
					if (currtable.ToLower().Equals("data"))
					{
						// Each DATA row holds the whole record as value 0; it is decoded and
						// emitted with its zero-based row index, and the item is named "<table>
						// Row:<j>".
						for (int j = 0; j < SapClient1.getRowSize(); j++)
						{
							SapClient1.setRowIndex(j);
							ctx.SetOutput("row", System.Convert.ToString(j)); //row id
							String combined = "";
							if (!Conversions.IsEmpty(charset))
								combined = Conversions.Decode(SapClient1.getValue(0), charset); //data
							else
								combined = Conversions.Decode(SapClient1.getValue(0));
							ctx.SetOutput("rawdata", combined); //data
							ctx.SetOutput("coloffsets", rOffsets);
							ctx.SetOutput("collengths", rLengths);
							ctx.SetOutput("colnames", rCols);

							ctx.PushItem(ctx.GetInput("table") + " Row:" + j, null);
						}
					}
				}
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
