/*
 * Reads SAP tables through a configurable read-table function, lists SAP queries, tests
 * connections, translates error messages and registers the SAP operation types and database
 * options. GetTableProcedure fills the FIELDS and OPTIONS tables of a SapQuery, calls the
 * function, then rebuilds each DATA row's ColumnStr into named column values. It does this either
 * afterwards from buffered tables or while data arrives through OnDataReceived when PushType is
 * Iterate. A query can be cached under a ConnectionGuid and QueryGuid pair so a later call reuses
 * it without setting it up again. Errors go through LocalizedErrors, which maps English message
 * keys to Japanese text for the Japanese locale.
 */
using System;
using System.Data;
using System.IO.Compression;
using System.Management;
using System.Net.Security;
using System.Security.Cryptography;
using System.Text;
using System.Transactions;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using EvdeFen.Sql;
using Microsoft.VisualBasic;
using IXmlSerializable = System.Xml.Serialization.IXmlSerializable;

namespace App.SapSchemaGenerator
{
	/// <summary>
	/// Runs one table read per Execute call and keeps the column layout (names, offsets, lengths)
	/// and the column index map in fields that persist between the FIELDS metadata pass and the row
	/// output.
	/// </summary>
	internal class GetTableProcedure : RfcOperationBase, IMetadataReader
	{
		/// <summary>
		/// Returns the rsb:info XML describing the operation's inputs, with the shared
		/// RfcToolBase.CommonInputs spliced in after the opening tag.
		/// </summary>
		public string GetInfo()
		{
			string result = "<rsb:info desc='Get columns and data from a table.'>"+RfcToolBase.CommonInputs+"<input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='Table' desc='The table to retrieve from SAP.' required='true'/><input name='RowCount' desc='The number of rows to return.'/><input name='RowIndex' desc='The index of the row to start returning data.'/><input name='NoData' desc='Return only the column schema of the table.' values='true, false' default='false'/><input name='UseDelimiter' desc='Whether to use delimiter.' values='true, false' default='false'/><input name='Cols' desc='The columns that will constitute the result. These can be comma separated. Default (*) includes all columns.' default='*' required=true/><input name='Query' desc='The query string used to filter rows.'/><input name='ReadTableFunction' desc='The get table function to use in case the user wants to replace RFC_READ_TABLE.' default='RFC_READ_TABLE'/><input name='QueryGuid' desc='Optional guid that can be passed in to preserve the connection.'/><input name='ConnectionGuid' desc='Optional guid that can be passed in to preserve the connection.'/></rsb:info>";
			return result;
		}
		public void Execute(IRequestContext context)
		{
			bool noData = false;
			try
			{
				// PushType stays "Table" unless given. Only the exact value "Iterate" switches to
				// streaming rows from OnDataReceived; any other value buffers the whole result
				// first.
				if (!StringUtil.IsNullOrEmpty(context.GetInput("PushType")))
				{
					pushType = context.GetInput("PushType");
				}
				// The cached query is reused only when both guids are non-empty and the cache
				// holds an entry under ConnectionGuid that contains QueryGuid. Otherwise the full
				// setup in the else branch runs.
				if (!(StringUtil.IsNullOrEmpty(context.GetInput("QueryGuid")) || StringUtil.IsNullOrEmpty(context.GetInput("ConnectionGuid")) || !RfcOperationBase.CachedQueries.ContainsKey(context.GetInput("ConnectionGuid")) || !RfcOperationBase.CachedQueries.Get(context.GetInput("ConnectionGuid")).ContainsKey(context.GetInput("QueryGuid"))))
				{
					Query = RfcOperationBase.CachedQueries.Get(context.GetInput("ConnectionGuid")).Get(context.GetInput("QueryGuid"));
					if (!Query.IsConnected())
					{
						Query.Connect();
					}
					for (int i = 0; i < Query.TableCount(); i++)
					{
						Query.SetTableIndex(i);
						// Clearing the DATA table of the reused query drops the rows of its
						// previous call, so only fresh rows are read. The FIELDS and OPTIONS set
						// up earlier are kept.
						if (Query.GetTableName().ToLower().Equals("data"))
						{
							Query.SetRowCount(0);
							break;
						}
					}
				}
				else
				{
					ApplyConnectionSettings(context);
					string functionName = "RFC_READ_TABLE";
					if (!StringUtil.IsNullOrEmpty(context.GetInput("ReadTableFunction")))
					{
						functionName = context.GetInput("ReadTableFunction");
					}
					Query.SetFunctionName(functionName);
					hasError = false;
					// hasError is cleared around metadata loading so that a failure there is not
					// reported with a stale RFCUrl error code and message.
					Query.LoadMetadata();
					hasError = false;
					string[] columns = ReadColumnList(context, "Cols");
					// A single "*" means all columns and becomes null, so no FIELDS rows are set.
					// An empty Cols input yields an empty array, which also leaves FIELDS empty.
					if (columns != null && columns.Length == 1 && columns[0].Equals("*"))
					{
						columns = null;
					}
					string queryText = context.GetInput("Query");
					for (int i = 0; i < Query.TableCount(); i++)
					{
						Query.SetTableIndex(i);
						if (Query.GetTableName().ToLower().Equals("fields"))
						{
							// Each requested column becomes one FIELDS row with its name written
							// into the FIELDNAME column. For "MANDT, MATNR" the table gets two
							// rows.
							if (columns != null && columns.Length > 0)
							{
								Query.SetRowCount(columns.Length);
								for (int j = 0; j < columns.Length; j++)
								{
									Query.SetRowIndex(j);
									for (int k = 0; k < Query.FieldCount(); k++)
									{
										if (Query.GetFieldName(k).ToLower().Equals("fieldname"))
										{
											Query.SetFieldValue(k, columns[j]);
										}
									}
								}
							}
						}
						else if (Query.GetTableName().ToLower().Equals("options") && queryText != null && queryText.Length > 0)
						{
							// Splits the filter at each space, keeping the space at the end of
							// each piece, so each piece becomes one OPTIONS row. "MANDT = '100'"
							// becomes "MANDT ", "= " and "'100'". The test spaceIndex > 0 ends the
							// split when the rest starts with a space, so "A  B" gives "A " and "
							// B".
							bool moreTokens = true;
							ParamList tokens = new ParamList();
							do
							{
								string upperText = queryText.ToUpper();
								int spaceIndex = upperText.IndexOf(" ");
								if (spaceIndex > 0)
								{
									tokens.Add(StringHelper.Substring(queryText, 0, spaceIndex + 1));
									queryText = StringHelper.Substring(queryText, spaceIndex + 1);
								}
								else
								{
									moreTokens = false;
								}
							}
							while (moreTokens);
							tokens.Add(queryText);
							Query.SetRowCount(tokens.Count());
							for (int j = 0; j < tokens.Count(); j++)
							{
								Query.SetRowIndex(j);
								for (int k = 0; k < Query.FieldCount(); k++)
								{
									if (Query.GetFieldName(k).ToLower().Equals("text"))
									{
										// The error state is set before SetFieldValue so that, if
										// writing an over-long piece throws, the catch block
										// reports this length message when RFCUrl is set. After a
										// successful write it is cleared again.
										hasError = true;
										errorMessage = "Failed on condition \"" + (string)tokens.Get(j) + "\". The entered condition exceeds the maximum length allowed by SAP. Please enter a shorter condition. The allowed length is: " + Query.GetFieldLength(0) + ", the entered length is: " + StringUtil.GetBytes((string)tokens.Get(j)).Length + ".";
										errorCode = 500;
										Query.SetFieldValue(k, (string)tokens.Get(j));
										hasError = false;
									}
								}
							}
						}
					}
					// IncludeColumnStr makes the raw row text available through
					// Config("ColumnStr[0]"), which EmitRow splits into columns.
					Query.Config("IncludeColumnStr=True");
					Query.SetParameter("QUERY_TABLE", context.GetInput("Table").ToUpper());
					noData = StringUtil.ToBool(context.GetInput("NoData"), false);
					if (noData)
					{
						Query.SetParameter("NO_DATA", context.GetInput("NoData"));
					}
					useDelimiter = StringUtil.ToBool(context.GetInput("UseDelimiter"), false);
					if (useDelimiter)
					{
						// With DELIMITER set to NUL, SplitRow tokenizes each row on that character
						// instead of cutting it by FIELDS offsets and lengths.
						Query.SetParameter("DELIMITER", "\0");
					}
					// The configured query is stored only when both guids are given. A new inner
					// map is created for an unseen ConnectionGuid, and an existing QueryGuid entry
					// is replaced.
					if (!(StringUtil.IsNullOrEmpty(context.GetInput("ConnectionGuid")) || StringUtil.IsNullOrEmpty(context.GetInput("QueryGuid"))))
					{
						RecordMap<string, SapQuery> queries;
						if (RfcOperationBase.CachedQueries.ContainsKey(context.GetInput("ConnectionGuid")))
						{
							queries = RfcOperationBase.CachedQueries.Get(context.GetInput("ConnectionGuid"));
						}
						else
						{
							queries = new RecordMap<string, SapQuery>();
							RfcOperationBase.CachedQueries.Put(context.GetInput("ConnectionGuid"), queries);
						}
						queries.Put(context.GetInput("QueryGuid"), Query);
					}
				}
				if (pushType.Equals("Iterate"))
				{
					// In Iterate mode a first call with ROWCOUNT 1 and readingFields set collects
					// the FIELDS layout through OnDataReceived callbacks. Data rows from this call
					// are ignored because readingData is still false.
					Query.Config("ParseTables=false");
					IDataRow row = context.GetOutputRow();
					row.SetIndexed(true);
					row.SetColumnIndexes(columnIndexes);
					Query.SetParameter("ROWCOUNT", "1");
					Query.SetParameter("ROWSKIPS", "0");
					readingFields = true;
					Query.CallFunction();
					readingFields = false;
				}
				string rowCount = context.GetInput("RowCount");
				string rowIndex = context.GetInput("RowIndex");
				// Empty RowCount or RowIndex inputs pass null, clearing any value left on a reused
				// query, including the 1 and 0 set by the Iterate pass.
				if (!StringUtil.IsNullOrEmpty(rowCount))
				{
					Query.SetParameter("ROWCOUNT", rowCount);
				}
				else
				{
					Query.SetParameter("ROWCOUNT", null);
				}
				if (!StringUtil.IsNullOrEmpty(rowIndex))
				{
					Query.SetParameter("ROWSKIPS", rowIndex);
				}
				else
				{
					Query.SetParameter("ROWSKIPS", null);
				}
				hasError = false;
				Query.Config("IncludeColumnStr=True");
				readingData = true;
				Query.CallFunction();
				readingData = false;
				// Errors raised inside OnDataReceived cannot escape the callback, so they are held
				// in pendingError and rethrown here after the call returns.
				if (pendingError != null)
				{
					throw pendingError;
				}
				hasError = false;
			}
			catch (System.Exception ex)
			{
				string message = ex.Message;
				// A DATA_BUFFER_EXCEEDED error gets a hint about choosing fewer columns appended
				// to its message.
				if (message.IndexOf("DATA_BUFFER_EXCEEDED") != -1)
				{
					message += " You may only select limited columns at a time to avoid exceeding the SAP row buffer. Please select fewer columns and try again.";
				}
				// When hasError is still set and RFCUrl is given, the stored errorCode and
				// errorMessage replace the caught exception entirely.
				if (hasError && !StringUtil.IsNullOrEmpty(context.GetInput("RFCUrl")))
				{
					throw LocalizedErrors.CreateException("GetTable", "ERROR: {0}. Message: {1}", new object[]
					{
						errorCode,
						errorMessage
					});
				}
				if (base.logFile != null && base.logFile.Length > 0 && logLevel >= 5)
				{
					LogManager.GetLogger(base.logFile).Log(5, "Encountered an error during CallFunction: " + StringUtil.GetMessage(ex));
					LogManager.GetLogger(base.logFile).Log(5, StringUtil.GetStackTrace(ex));
				}
				throw new SapException(message);
			}
			finally
			{
				// Runs on success as well. The second stage below then works from the tables the
				// query already holds after Disconnect.
				Query.Config("IncludeColumnStr=False");
				Query.Disconnect();
			}
			try
			{
				// In Iterate mode rows were already pushed during CallFunction, so this buffered
				// output is skipped.
				if (!pushType.Equals("Iterate"))
				{
					string columnStr = "";
					for (int i = 0; i < Query.TableCount(); i++)
					{
						Query.SetTableIndex(i);
						if (Query.GetTableName().ToLower().Equals("fields"))
						{
							// New offset and length lists are made only for fixed-width rows. In
							// delimiter mode the earlier empty lists stay and AddFieldAttribute
							// ignores those attributes.
							if (!useDelimiter)
							{
								fieldOffsets = new RecordList<int>(Query.RowCount());
								fieldLengths = new RecordList<int>(Query.RowCount());
							}
							for (int j = 0; j < Query.RowCount(); j++)
							{
								Query.SetRowIndex(j);
								for (int k = 0; k < Query.FieldCount(); k++)
								{
									AddFieldAttribute(Query.GetFieldName(k), Query.GetFieldBytes(k));
								}
							}
						}
					}
					IDataRow dataRow = context.GetOutputRow();
					ParamSet emptyIndexes = new ParamSet();
					dataRow.SetIndexed(true);
					// The output row starts with an empty index map. The first EmitRow call
					// installs the real map built from the column names.
					dataRow.SetColumnIndexes(emptyIndexes);
					if (!noData)
					{
						for (int i = 0; i < Query.TableCount(); i++)
						{
							Query.SetTableIndex(i);
							if (Query.GetTableName().ToLower().Equals("data"))
							{
								for (int j = 0; j < Query.RowCount(); j++)
								{
									Query.SetRowIndex(j);
									columnStr = Query.Config("ColumnStr[0]");
									EmitRow(columnStr);
									// The column index map is built during the first row only, so
									// this flag stops SplitRow and EmitRow from setting it again
									// for later rows.
									needsColumnIndexes = false;
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex2)
			{
				if (base.logFile != null && base.logFile.Length > 0 && logLevel >= 5)
				{
					LogManager.GetLogger(base.logFile).Log(5, "Encountered an error during CallFunction: " + StringUtil.GetMessage(ex2));
					LogManager.GetLogger(base.logFile).Log(5, StringUtil.GetStackTrace(ex2));
				}
				throw new SapException(ex2);
			}
		}
		/// <summary>
		/// Returns an empty array for a missing or empty input. Otherwise it splits on commas and
		/// trims each part, so "A, B" gives ["A","B"]. Empty parts between commas are kept as empty
		/// strings if StringUtil.Split keeps them.
		/// </summary>
		protected internal string[] ReadColumnList(IRequestContext context, string inputName)
		{
			string text = context.GetInput(inputName);
			string[] result;
			if (text == null)
			{
				result = new string[0];
			}
			else if ("".Equals(text))
			{
				result = new string[0];
			}
			else
			{
				string[] parts = StringUtil.Split(text, ",");
				string[] trimmed = new string[parts.Length];
				for (int i = 0; i < parts.Length; i++)
				{
					trimmed[i] = parts[i].Trim();
				}
				result = trimmed;
			}
			return result;
		}
		/// <summary>
		/// Copies the collected lists into arrays for fast per-row access. The arrays are allocated
		/// only on the first call, sized by the list counts at that time, and the values are copied
		/// again for every row.
		/// </summary>
		private void CopyFieldLayout()
		{
			if (columnNames == null)
			{
				columnNames = new string[fieldNames.Count()];
				offsets = new int[fieldOffsets.Count()];
				this.lengths = new int[fieldLengths.Count()];
			}
			for (int i = 0; i < fieldNames.Count(); i++)
			{
				columnNames[i] = fieldNames.Get(i);
				if (!useDelimiter)
				{
					offsets[i] = fieldOffsets.Get(i);
					this.lengths[i] = fieldLengths.Get(i);
				}
			}
		}
		/// <summary>
		/// Takes one FIELDS cell. FIELDNAME values add a column name, while LENGTH and OFFSET
		/// values are parsed as integers only for fixed-width rows. Other attributes are ignored.
		/// Bytes are decoded with the configured charset when one is set, and int.Parse throws on
		/// non-numeric text.
		/// </summary>
		private void AddFieldAttribute(string fieldName, byte[] value)
		{
			if (StringUtil.EqualsIgnoreCase(fieldName, "fieldname"))
			{
				if (!StringUtil.IsNullOrEmpty(charset))
				{
					fieldNames.Add(StringUtil.Decode(value, charset).Trim());
					return;
				}
				fieldNames.Add(StringUtil.Decode(value).Trim());
				return;
			}
			else
			{
				if (!this.useDelimiter)
				{
					if (StringUtil.EqualsIgnoreCase(fieldName, "length"))
					{
						if (!StringUtil.IsNullOrEmpty(charset))
						{
							fieldLengths.Add(int.Parse(StringUtil.Decode(value, charset).Trim()));
							return;
						}
						fieldLengths.Add(int.Parse(StringUtil.Decode(value).Trim()));
						return;
					}
					else if (StringUtil.EqualsIgnoreCase(fieldName, "offset"))
					{
						if (!StringUtil.IsNullOrEmpty(charset))
						{
							fieldOffsets.Add(int.Parse(StringUtil.Decode(value, charset).Trim()));
							return;
						}
						fieldOffsets.Add(int.Parse(StringUtil.Decode(value).Trim()));
						return;
					}
				}
				return;
			}
		}
		/// <summary>
		/// Splits the raw row, installs the column index map on the first row only, then sets the
		/// values and pushes the row to the context.
		/// </summary>
		private void EmitRow(string columnStr)
		{
			ParamList values = SplitRow(columnStr);
			if (needsColumnIndexes)
			{
				Context.GetOutputRow().SetColumnIndexes(columnIndexes);
			}
			Context.GetOutputRow().SetValues(values);
			Context.PushRow();
		}
		/// <summary>
		/// Produces one value per column name, in FIELDS order. A row shorter than the layout
		/// yields empty strings for the missing columns in both modes.
		/// </summary>
		private ParamList SplitRow(string columnStr)
		{
			this.CopyFieldLayout();
			ParamList result = new ParamList(columnNames.Length);
			string[] parts = null;
			if (useDelimiter)
			{
				parts = StringUtil.Tokenize(columnStr, false, "\0", false);
			}
			int index = 0;
			while (index < columnNames.Length)
			{
				string text = "";
				if (useDelimiter)
				{
					// Missing trailing tokens, such as when SAP drops empty fields at the end of a
					// row, become empty strings.
					if (index < parts.Length)
					{
						text = parts[index];
					}
					else
					{
						text = "";
					}
				}
				else
				{
					int offset = offsets[index];
					int length = this.lengths[index];
					// Substring takes start and end positions. With offset 3 and length 10, a
					// 20-character row yields positions 3 to 13. If the row ends inside the field,
					// the value runs to the end of the row. If the row ends at or before the
					// offset, the value stays "".
					if (columnStr.Length > offset + length)
					{
						text = StringHelper.Substring(columnStr, offset, offset + length);
					}
					else if (columnStr.Length > offset)
					{
						text = StringHelper.Substring(columnStr, offset, columnStr.Length);
					}
				}
				if (needsColumnIndexes)
				{
					columnIndexes.Set(columnNames[index], index);
				}
				result.Add(text);
				index++;
			}
			return result;
		}
		/// <summary>
		/// Called for each received cell during CallFunction. It acts only in Iterate mode and
		/// stops after the first captured error, while the readingFields and readingData flags
		/// choose between layout collection and row output.
		/// </summary>
		protected internal override void OnDataReceived(string tableName, string fieldName, byte[] value)
		{
			if (pendingError == null && pushType.Equals("Iterate"))
			{
				try
				{
					if (readingFields && StringUtil.EqualsIgnoreCase(tableName, "fields"))
					{
						this.AddFieldAttribute(fieldName, value);
					}
					if (readingData && StringUtil.EqualsIgnoreCase(tableName, "data"))
					{
						// One callback per DATA cell reads the current raw row through ColumnStr
						// and emits it.
						string columnStr = Query.Config("ColumnStr[0]");
						this.EmitRow(columnStr);
						needsColumnIndexes = false;
					}
				}
				catch (PageException ex)
				{
					pendingError = ex;
				}
			}
		}
		private PageException pendingError = null;

		/// <summary>
		/// Maps each column name to its position in the output row. It is filled while splitting
		/// the first row.
		/// </summary>
		private ParamSet columnIndexes = new ParamSet();

		private RecordList<string> fieldNames = new RecordList<string>();

		private RecordList<int> fieldOffsets = new RecordList<int>();

		private RecordList<int> fieldLengths = new RecordList<int>();

		/// <summary>
		/// Per-row arrays filled from the lists by CopyFieldLayout. They stay null until the first
		/// row is split.
		/// </summary>
		private string[] columnNames = null;

		private int[] offsets;

		private int[] lengths = null;

		private string pushType = "Table";

		private bool useDelimiter = false;

		private bool needsColumnIndexes = true;

		private bool readingData = false;

		private bool readingFields = false;
	}
	/// <summary>
	/// Lists SAP queries that match a query name and user group pattern and pushes one output row
	/// per match.
	/// </summary>
	internal class ListQueriesProcedure : RfcConnectionSetup, IMetadataReader
	{
		public string GetInfo()
		{
			string result = "<rsb:info desc='Get columns and data from a table.'>"+RfcToolBase.CommonInputs+"<input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='Query' desc='The name of the query to return results for. The wildcard * character may be used.' default='*' /><input name='UserGroup' desc='The user group to return queries for. The wildcard * character may be used.' default='*' /><input name='Workspace' desc='The workspace to use when executing the query.' values='Global,Local' default='Global'/><output name='QueryName' desc='The name of the query.'/><output name='UserGroup' desc='The user group the query is associated with.'/><output name='Variant' desc='The variant associated with the query.'/></rsb:info>";
			return result;
		}
		public void Execute(IRequestContext context)
		{
			try
			{
				ApplyConnectionSettings(context);
				string userGroup = "*";
				string queryName = "*";
				if (!StringUtil.IsNullOrEmpty(context.GetInput("UserGroup")))
				{
					userGroup = context.GetInput("UserGroup");
				}
				if (!StringUtil.IsNullOrEmpty(context.GetInput("Query")))
				{
					queryName = context.GetInput("Query");
				}
				// A missing Workspace or "global" selects workspace 1 and "local" selects 0. Any
				// other value leaves the connection's workspace unchanged.
				if (StringUtil.IsNullOrEmpty(context.GetInput("Workspace")))
				{
					connection.SetWorkspace(1);
				}
				else if (context.GetInput("workspace").ToLower().Equals("global"))
				{
					connection.SetWorkspace(1);
				}
				else if (context.GetInput("workspace").ToLower().Equals("local"))
				{
					connection.SetWorkspace(0);
				}
				connection.SetUserGroup(userGroup);
				connection.SetQueryName(queryName);
				connection.ListQueries();
				// Each matching query becomes one pushed row with its name, user group and
				// variant.
				for (int i = 0; i < connection.QueryCount(); i++)
				{
					context.SetOutput("QueryName", connection.GetQueryName(i));
					context.SetOutput("UserGroup", connection.GetUserGroup(i));
					context.SetOutput("Variant", connection.GetVariant(i));
					context.PushRow();
				}
			}
			catch (System.Exception ex)
			{
				string text = ex.Message;
				// With RFCUrl given and hasError set, the stored code and message replace the
				// caught exception. Otherwise the message is rethrown as a SapException.
				if (base.hasError && !StringUtil.IsNullOrEmpty(context.GetInput("RFCUrl")))
				{
					throw LocalizedErrors.CreateException("ListQueries", "ERROR: {0}. Message: {1}", new object[]
					{
						errorCode,
						errorMessage
					});
				}
				throw new SapException(text);
			}
			finally
			{
				connection.Disconnect();
			}
		}
	}
	/// <summary>
	/// Holds the Japanese translations for the SAP error messages. The English text is used as the
	/// key, so callers must pass exactly these strings.
	/// </summary>
	internal class LocalizedErrors : ResourceBase
	{
		protected internal LocalizedErrors()
		{
			translations = new RecordMap<string, string>();
			translations.Put("Only single characters are supported as a column separator at this time.", "現時点では、一文字の列区切りだけがサポートされています。");
			translations.Put("ERROR: {0}. Message: {1}", "エラー: {0}. メッセージ: {1}");
			translations.Put("An error occurred while reading the selection criteria.", "選択基準の読み取り中にエラーが発生しました。");
			translations.Put("The specified parameter {0} is not recognized as a valid selection criteria.", "指定されたパラメーター{0}は、有効な選択基準として認識されません。");
			translations.Put("An equal number of input values for the table names, table columns, table values, and table rows must be specified.", "テーブル名、テーブル列、テーブル値、およびテーブル行には、同じ数の入力値を指定する必要があります。");
			translations.Put("The row count could not be determined. Make sure the custom RFC_READ_TABLE has been added.", "行数を特定できませんでした。カスタムRFC_READ_TABLEが追加されていることを確認してください。");
			translations.Put("The connection type {0} is invalid. Valid values are Netweaver, Classic, Classic_Unicode, Soap, or Jco", "接続タイプ{0}は無効です。有効な値は、Netweaver、Classic、Classic_Unicode、Soap、またはJcoです");
			translations.Put("The Host, MessageServer, or RFCURL must be specified.", "Host、MessageServer、またはRFCURLを指定する必要があります。");
			translations.Put("The Location connection property must be specified. The Location is the folder where schema files are created.", "Location接続プロパティを指定する必要があります。Locationは、スキーマファイルが作成されるフォルダーです。");
			translations.Put("The query cannot contain a '*' when creating a schema for the query.", "クエリーのスキーマを作成する場合、クエリーに'*'を含めることはできません。");
			translations.Put("A variant cannot not be specified for this query. There are no variants available for the query.", "このクエリーにバリアントは指定できません。このクエリーで使用できるバリアントはありません。");
			translations.Put("The specified variant is not available for this query. The available variants are the following: {0}.", "指定されたバリアントは、このクエリーで使用できません。使用できるバリアントは次のとおりです: {0}。");
			translations.Put("Error returned from SAP when retrieving data from {0}. {1} = {2}", "{0}からデータを取得するときにSAPからエラーが返されました。{1} = {2}");
			translations.Put("You have selected to return {0} bytes worth of data per row. However, SAP only allows 512 bytes to be returned. Select fewer columns to avoid this error. If you need to select more than 512 bytes of data, you can install the Z_CUSTOM_READ_TABLE function to SAP and update the connection to refer to it.", "1行あたり{0}バイトのデータを返すように選択されていますが、SAPは512バイトまでしか返すことができません。このエラーを避けるには、選択する列の数を減らしてください。512バイトを超えるデータを選択する必要がある場合は、Z_CUSTOM_READ_TABLE関数をSAPにインストールし、それを参照するように接続を更新します。");
			translations.Put("{0} SAP row buffer exceeded. Fewer columns must be selected.", "{0} SAP行バッファを超えました。選択する列の数を減らしてください。");
		}
		/// <summary>
		/// Returns the Japanese text only when the locale equals LocaleSetup.JapaneseLocale and the
		/// exact message is a known key. In every other case the message is returned unchanged.
		/// </summary>
		public string Translate(string locale, string message)
		{
			string text = message;
			if (locale.Equals(LocaleSetup.JapaneseLocale))
			{
				string value = translations.Get(message);
				if (value != null)
				{
					text = value;
				}
			}
			return text;
		}
		/// <summary>
		/// Both helpers route through the shared Instance so that LocaleSetup can translate the
		/// message before it fills in the placeholders.
		/// </summary>
		public static string FormatMessage(string message, params object[] args)
		{
			return LocaleSetup.Format(Instance, message, args);
		}
		public static PageException CreateException(string operation, string message, params object[] args)
		{
			return LocaleSetup.CreateException(Instance, operation, message, args);
		}
		public static LocalizedErrors Instance = new LocalizedErrors();
		private RecordMap<string, string> translations = null;
	}
	internal class SapHelpers
	{
		/// <summary>
		/// The class has only this private constructor and no other members, so it cannot be
		/// created from outside.
		/// </summary>
		private SapHelpers()
		{
		}
	}
	/// <summary>
	/// Tests a connection by applying the settings and connecting if needed. Returning without an
	/// exception means the test passed.
	/// </summary>
	internal class TestConnectionProcedure : RfcOperationBase, IMetadataReader
	{
		public string GetInfo()
		{
			string result = "<rsb:info desc='Tests the connection.'>"+RfcToolBase.CommonInputs+"<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name=internalconfig#     desc='Sets an internal configuration setting.'/></rsb:info>";
			return result;
		}
		public void Execute(IRequestContext context)
		{
			try
			{
				ApplyConnectionSettings(context);
				if (!Query.IsConnected())
				{
					Query.Connect();
				}
			}
			catch (PageException exceptionReference)
			{
				// Only a PageException is caught. When RFCUrl is set and hasError is true, it is
				// replaced by the stored error code and message, and other exception types pass
				// through unchanged.
				if (hasError && !StringUtil.IsNullOrEmpty(context.GetInput("RFCUrl")))
				{
					throw LocalizedErrors.CreateException("Test Connection", "ERROR: {0}. Message: {1}", new object[]
					{
						errorCode,
						errorMessage
					});
				}
				throw exceptionReference;
			}
			finally
			{
				// The connection is closed whether or not the test succeeded.
				Query.Disconnect();
			}
		}
	}
	internal class SapAdoOpsConfig
	{
		/// <summary>
		/// Builds a chain of IDataAccess wrappers, each wrapping the previous one, around a
		/// SchemaReader. Only Basic_Threadsafe adds the NormalizedDataAccess layer between the
		/// parameterized and output layers.
		/// </summary>
		public static IDataAccess CreateDataAccess(ProviderKind kind)
		{
			IDataAccess result;
			if (kind == ProviderKind.Basic_Threadsafe)
			{
				IDataAccess dataAccess = new SchemaReader(null);
				IDataAccess dataAccess2 = new ParameterizedDataAccess(dataAccess);
				IDataAccess dataAccess3 = new NormalizedDataAccess(dataAccess2);
				IDataAccess dataAccess4 = new OutputDataAccess(dataAccess3);
				result = dataAccess4;
			}
			else
			{
				IDataAccess dataAccess = new SchemaReader(null);
				IDataAccess dataAccess2 = new ParameterizedDataAccess(dataAccess);
				IDataAccess dataAccess4 = new OutputDataAccess(dataAccess2);
				result = dataAccess4;
			}
			return result;
		}
		/// <summary>
		/// Sets the shared database options once: default normalizations, the yyyy-MM-dd format, no
		/// table-alias prefix, the three schema set scripts and COUNT as an ignored keyword. It
		/// then maps each upper-case procedure name to the type that implements it.
		/// </summary>
		static SapAdoOpsConfig()
		{
			procedureTypes = new RecordMap<string, Type>();
			fallbackProcedures = null;
			optionBuilder = new DbOptionBuilder();
			optionBuilder.Config(DbOptions.NormalizationOptions, new object[]
			{
				NormalizationOption.DEFAULT_NORMALIZATIONS
			});
			optionBuilder.Config(DbOptions.Format, new object[]
			{
				"yyyy-MM-dd"
			});
			optionBuilder.Config(DbOptions.ADOOpsTableAliasAsPrefix, new object[]
			{
				false
			});
			optionBuilder.Config(DbOptions.SchemaSets, new object[]
			{
				"CreateTableSchema.RSB",
				"CreateQuerySchema.RSB",
				"CreateFunctionSchema.RSB"
			});
			optionBuilder.Config(DbOptions.IgnoreKeywords, new object[]
			{
				"COUNT"
			});
			procedureTypes.Put("MELMETRO.SAPADOOPS.CLOSECONNECTION", typeof(RfcReadTableExecutor));
			procedureTypes.Put("MELMETRO.SAPADOOPS.CREATEFUNCTIONSCHEMA", typeof(FunctionSchemaWriter));
			procedureTypes.Put("MELMETRO.SAPADOOPS.CREATEQUERYSCHEMA", typeof(QuerySchemaWriter));
			procedureTypes.Put("MELMETRO.SAPADOOPS.CREATESCHEMA", typeof(CreateQuerySchemaOperation));
			procedureTypes.Put("MELMETRO.SAPADOOPS.EXECUTEABAP", typeof(AbapCodeOperation));
			procedureTypes.Put("MELMETRO.SAPADOOPS.EXECUTEFUNCTION", typeof(FunctionExecutionOperation));
			procedureTypes.Put("MELMETRO.SAPADOOPS.EXECUTEOPERATION", typeof(OperationDispatcher));
			procedureTypes.Put("MELMETRO.SAPADOOPS.EXECUTEQUERY", typeof(QueryExecutor2));
			procedureTypes.Put("MELMETRO.SAPADOOPS.RFCGETTABLE", typeof(TableReader));
		}

		/// <summary>
		/// Keys are full dotted procedure names in upper case, filled by the static constructor.
		/// </summary>
		public static RecordMap<string, Type> procedureTypes;

		/// <summary>
		/// The static constructor leaves this as null.
		/// </summary>
		public static RecordMap<string, Type> fallbackProcedures;

		public static DbOptionBuilder optionBuilder;
	}
}
