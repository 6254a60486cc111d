/*
 * Reads table rows page by page and converts each value before returning it. Execute reads
 * connection settings for logging, initial values, language codes and page size. It works out the
 * start index and page size from the offset, the limit and any rows@next input. Through a
 * SapQueryTranslator it builds the select list, the where clause and the column metadata of the
 * selected columns. It then calls the runner with GetTableProcedure, and then DefaultRowReader, or
 * with ReadHandler in count-only mode. AddRow shares columns, count, rowIndex, pageSize and the
 * offsets with Execute. queryConnections is static and keyed by the parser's hash code, so later
 * pages of the same query reuse one stored connection value.
 */
using System;
using System.Windows.Forms;

using System.Data.Sql;
using EvdeFen.Sql;

namespace App.SapSchemaGenerator {
	internal class TableReader : RfcTableBase, IMetadataReader, IRowReceiver {
		/// <summary>
		/// Returns fixed descriptive markup that does not depend on any instance state.
		/// </summary>
		public string GetInfo() {
			TextBuilder sb = new TextBuilder();
			sb.oT("<rsb:info                     desc='Reads rows using the RFC_READ_TABLES.'>");
			sb.oT("<input name='table'           desc='The name of the table.' />");
			sb.oT("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.oT("<output name='id'             desc='Id of the returned row.' />");
			sb.oT("<output name='*'              desc='Rows may be returned with many values.' />");
			sb.oT("</rsb:info>");
			
			return sb.ToString();
		}
		
		public void Execute(IRequestContext context) {
			this.InitializeConnection(context);
			EvdeFen.Sql.SqlParser parser = (EvdeFen.Sql.SqlParser)context.Cf("query"); 
			
			// The counts are returned along with the actual rows in SAP, this hack allows us to return only counts 
			this.countResults = new ResultList<string>(); 
			// countResults stays an empty list unless both the parser and its statement are
			// present.
			if (parser != null && parser.GetStatement() != null) { 
				this.countResults = RfcMetadataLoader.s("count", parser.GetStatement()); 
			} 
			
			Properties.qg("domain", context.Cv("table"));
			
			this.logFile = Connection.GetConnectionProperty("logfile");
			if (!StringUtil.jc(Connection.GetConnectionProperty("verbosity"))) { 
				// Verbosity is read only when the property is non-empty; otherwise it keeps its
				// default of 1.
				this.verbosity = Connection.c("verbosity", 1);
			} 
			
			this.ignoreInvalidDates = Connection.Q("IgnoreInvalidDates", false); 

			this.initialValueMode = Connection.GetConnectionProperty("InitialValueMode"); 
			
			// The mode is lower-cased, and an empty value becomes "null". Either way the later
			// "null" comparisons in AddRow match, so "Null" and an unset property behave alike.
			if (!StringUtil.jc(this.initialValueMode)) 
				this.initialValueMode = this.initialValueMode.ToLower(); 
			else 
				this.initialValueMode = "null"; 
			
			if (!StringUtil.jc(Connection.GetConnectionProperty("LangCodeFormat"))) { 
				this.langCodeFormat = Connection.GetConnectionProperty("LangCodeFormat"); 
				// Upper-casing and removing spaces let a setting like "iso 639-1" become
				// "ISO639-1", which is one of the two values AddRow checks for.
				this.langCodeFormat = this.langCodeFormat.ToUpper().Replace(" ", ""); 
			} 
			
			if (!StringUtil.jc(Connection.GetConnectionProperty("Pagesize"))) { 
				// A positive Pagesize is used as given. Zero or a negative value is kept only when
				// a ReadTableFunction other than RFC_READ_TABLE is set; otherwise the page size
				// becomes 0. When Pagesize is unset, the default 50000 stays.
				int size = NumberParser.Y(Connection.GetConnectionProperty("Pagesize")); 
				
				if (size > 0) {
					this.pageSize = size; 
				} else if (!StringUtil.jc(Connection.GetConnectionProperty("ReadTableFunction")) && !StringUtil.D(Connection.GetConnectionProperty("ReadTableFunction"), "RFC_READ_TABLE")) {
					this.pageSize = size; 
				} else { 
					this.pageSize = 0; 
				} 
			} 
			
			// Over SOAP a page size of 20000 is cut to 5000. Zero or negative sizes are left as
			// they are.
			if (!StringUtil.jc(Connection.GetConnectionProperty("ConnectionType")) && (Connection.GetConnectionProperty("ConnectionType").ToLower().Equals("soap")) && (this.pageSize > soapMaxPagesize)) {
				this.pageSize = soapMaxPagesize; 
			} 
			
			// With an offset, reading starts at that index. A non-empty rows@next input below then
			// replaces the start index.
			if (parser.GetSelect().GetOffset() > 0) { 
				this.parseOffset = parser.GetSelect().GetOffset(); 
				this.rowIndex = this.parseOffset; 
			} 
			
			if (context.Cv("rows@next") != null && !context.Cv("rows@next").Equals("")) { 
				this.rowIndex = NumberParser.Y(context.Cv("rows@next")); 
			} 
			Properties.qg("RowIndex", "" + this.rowIndex); 
			
			// rowOffset holds the query limit, not an offset; 0 means no limit.
			this.rowOffset = parser.GetSelect().GetLimit(); 
			SapQueryTranslator translator = new SapQueryTranslator(); 
			
			if (!StringUtil.jc(Connection.GetConnectionProperty("ReadTableFunction"))) { 
				translator.SetTableName(Connection.GetConnectionProperty("ReadTableFunction")); 
			} 
			translator.SetNullAsLiteral(StringUtil.D(this.initialValueMode, "Null")); 
			
			this.table = RfcTableBase.ResolveTable(context, parser.GetSelect().GetTableName()); 
			translator.SetTableInfo(this.table); 
			translator.Analyze(parser.GetSelect()); 
			
			if (StringUtil.D(translator.GetCountMode(), "CountOnly") && !StringUtil.D(Connection.GetConnectionProperty("ReadTableFunction"), "RFC_READ_TABLE")) { 
				// count is handled when reading if using RFC_READ_TABLE 
				// COUNT(*) with filter requires seperate queries with seperate count values 
				Properties.qg("RowCount", "-1"); 
				this.rowIndex = 1; 
				this.rowOffset = 1; 
				this.countOnly = true; 
			} else { 
				this.countOnly = false; 
				// The page shrinks to what is left of the limit. Example: offset 10, rows@next 60,
				// limit 100, page size 100: 110 < 160, so the page size becomes 100 - (60 - 10) =
				// 50. With a page size of 50: 110 < 110 fails and 50 stays.
				if ((this.rowOffset + this.parseOffset < this.rowIndex + this.pageSize || this.pageSize <= 0) && this.rowOffset > 0) { 
					this.pageSize = this.rowOffset - (this.rowIndex - this.parseOffset); 
				} 
				Properties.qg("RowCount", "" + this.pageSize); 
			} 
			
			this.countAlias = translator.GetCountAlias(); 
			string selectList = translator.GetSelectList(); 
			this.rowValues = new ParamList(this.table.l() + 1);
			
			ResultList<string> selectedColumns = translator.GetSelectedColumns(); 
			for (int i = 0; i < this.table.l(); i++) {
				string other = this.table.a(i, "other"); 
				// A column whose "other" value has a comma after its first character stops the
				// whole read before any column metadata is built.
				if (!StringUtil.jc(other) && other.IndexOf(',') > 0) { 
					throw new SapException("The table schema for " + context.Cv("table") + " is no longer supported. Please run the CreateTableSchema stored procedure again to generate a new one."); 
				} 
				
				
				// An empty selected-column list keeps every column. Otherwise only columns whose
				// alias is listed are kept, in table order.
				if (selectedColumns.c() > 0 && !selectedColumns.Contains(RfcTableBase.GetColumnAlias(this.table.U(i)))) {
					continue; 
				} 
				
				ColumnMetadata column = new ColumnMetadata(); 
				
				column.ColumnName = this.table.P(i).ToUpper(); 
				// The internal name falls back to the "properties" value, then to the column name
				// as stored. Unlike ColumnName, that last fallback is not upper-cased.
				column.InternalName = this.table.a(i, "other:internalname");  
				if (StringUtil.jc(column.InternalName)) { 
					column.InternalName = this.table.a(i, "properties"); 
				} 
				if (StringUtil.jc(column.InternalName)) { 
					column.InternalName = this.table.P(i); 
				} 
				column.ValueType = this.table.J(i); 
				// Upper-cased so that AddRow's check for "LANG" matches whatever case the schema
				// uses.
				column.DataTypeName = this.table.a(i, "other:datatype").ToUpper(); 
				column.InitialValue = this.table.U(i).GetExtraInfo("other:initialvalue"); 
				
				this.columns.Add(column); 
			} 
			
			Properties.qg("Cols", selectList); 
				
			string query = ""; 
			// With UseRawFilter on, the original query text from the statement is sent instead of
			// the translated where clause.
			if (!StringUtil.jc(Connection.GetConnectionProperty("UseRawFilter")) && Connection.Q("UseRawFilter", false)) { 
				EvdeFen.Sql.IDataStatement statement = (IDataStatement)context.Cf("statement"); 
				EvdeFen.Sql.SqlParser original = statement.GetQuery(); 
				query = original.GetOriginal(); 
			} else { 
				query = translator.GetWhereClause();
			} 
			Properties.qg("Query", query);
			
			// The filter is logged only when reading starts at index 0 with no offset or
			// rows@next, and only when a filter exists.
			if (this.rowIndex == 0 && !StringUtil.jc(query)) {
				Connection.y("Querying SAP with filter: " + query, this.verbosity); 
			} 
			
			// The first call for a parser stores Connection.nI() under its hash code. Later calls
			// with the same parser reuse that stored value as ConnectionGuid.
			if (!queryConnections.ContainsKey(parser.GetHashCode())) {
				queryConnections.W(parser.GetHashCode(), Connection.nI()); 
			} 
			Properties.qg("ConnectionGuid", "" + queryConnections.l(parser.GetHashCode())); 
			Properties.qg("QueryGuid", "" + parser.GetHashCode()); 
			
			if (!this.countOnly) { 
				this.resultRow = context.ou(); 
				this.resultRow.oh(true); 
				
				((RequestRunner)context).a(new GetTableProcedure(), Properties, this); 
				
				// count starts at 1 and rises once for each non-count row that AddRow handles.
				// Example: start index 0 and limit 100, with no offset: after 100 rows count is
				// 101, 101 >= 100, and DefaultRowReader runs.
				if (this.rowIndex + this.count >= this.rowOffset + this.parseOffset) { 
					((RequestRunner)context).a(new DefaultRowReader(), Properties, this); 
					queryConnections.i(parser.GetHashCode()); 
				} 
			} else { 
				// SELECT COUNT(*) requires seperate query with seperate count values 
				((RequestRunner)context).a(new ReadHandler(), Properties, this); 
			} 
		} 
		
		public void AddRow(IDataRow row) { 
			if (this.countOnly) { 
				// In count-only mode, each incoming Count value goes to RfcMetadataLoader.l with
				// countResults, and no column conversion runs.
				RfcMetadataLoader.l(this.countResults, row.oq("Count"), Context.ou());
				Context.oq();
			} else {
				TextBuilder sb = new TextBuilder(); 
				
				ParamList result = (ParamList)row.@or(); 
				
				// Columns not yet mapped all hold ValueIndex 0. The first two sharing 0 is taken
				// to mean the mapping has not been done, and it is then built from the row's
				// offsets.
				if (this.columns.i() > 1) { 
					ColumnMetadata first = this.columns.k(0); 
					ColumnMetadata second = this.columns.k(1); 
					
					if (first.ValueIndex == 0 && second.ValueIndex == 0) { 
						RecordList<ColumnMetadata> ordered = new RecordList<ColumnMetadata>(); 
						ParamSet positions = new ParamSet(); 
						
						ParamSet offsets = (ParamSet)row.ob(); 
						ParamIterator keys = StringUtil.OO(offsets); 
						
						// Each offset key that equals a column's InternalName gives that column
						// its value index. The column moves into ordered in key order, and its
						// lower-cased name is recorded at its new position. Columns whose
						// InternalName matches no key are left out once columns is replaced.
						while (keys.oz()) { 
							string key = (string)keys.oa(); 
							int offset = int.Parse("" + offsets.l(key)); 
							for (int j = 0; j < this.columns.i(); j++) { 
								ColumnMetadata column = this.columns.k(j); 
								
								if (key.Equals(column.InternalName)) { 
									column.ValueIndex = offset; 
									positions.W(column.ColumnName.ToLower(), ordered.i()); 
									ordered.Add(column); 
									this.columns.A(j); 
									j--; 
									break; 
								} 
							} 
						} 
						this.columns = ordered; 
						
						// rows@next takes the position just after the last column, matching the
						// extra value appended to every row below.
						positions.W("rows@next", ordered.i()); 
						this.resultRow.oI(positions); 
						
						this.columns = ordered; 
					} 
				} else if (this.columns.i() == 1 && this.resultRow.ob().Count != 2) { 
					ColumnMetadata column = this.columns.k(0); 
					
					ParamSet positions = new ParamSet(); 
					positions.W(column.ColumnName.ToLower(), 0); 
					
					positions.W("rows@next", 1); 
					this.resultRow.oI(positions); 
				} 
				
				this.rowValues = new ParamList(this.rowValues.F()); 
				
				for (int c = 0; c < this.columns.i(); c++) { 
					ColumnMetadata column = this.columns.k(c); 
					
					// A missing value is treated as an empty string, so the comparisons and trims
					// below never see null.
					string value = (string)result.V(column.ValueIndex); 
					
					if (value == null) { 
						value = ""; 
					} 
					
					// An initial value that contains a space is compared with the untrimmed value;
					// any other is compared with the trimmed one. Example: initial "0000" and raw
					// "0000  " match after trimming, so null is stored.
					if (column.InitialValue != null && ( StringUtil.jc(this.initialValueMode) || this.initialValueMode.Equals("null"))) { 
						if (column.InitialValue.IndexOf(' ') > -1) { 
							if (column.InitialValue.Equals(value)) { 
								rowValues.Add(null); 
								continue; 
							} 
						} else { 
							if (column.InitialValue.Equals(value.Trim())) { 
								rowValues.Add(null); 
								continue; 
							} 
						} 
					} 
					
					value = value.Trim(); 
					
					if (column.ValueType == 16) { 
						if (column.DataTypeName.Equals("LANG")) { 
							// A one-character code found in EncodingAlphabet is replaced by the
							// LanguageCodes entry at the same index. A longer code, or one not
							// found, stays as it is.
							if (langCodeFormat.Equals("ISO639") || langCodeFormat.Equals("ISO639-1")) { 
								if (!StringUtil.jc(value) && value.Length == 1) { 
									char code = value[0]; 
									for (int i = 0; i < RfcTableBase.EncodingAlphabet.Length; i++)  { 
										if (RfcTableBase.EncodingAlphabet[i] == code) { 
											value = RfcTableBase.LanguageCodes[i]; 
											break; 
										} 
									} 
									// do nothing if not found 
								} 
							} 
						} 
					} else if (column.ValueType == 8 || column.ValueType == 11 || column.ValueType == 7) { 
						value = this.NormalizeSign(value); 
					} else if (RfcTableBase.IsDigitsOnly(value)) { 
						if (column.ValueType == 5 && value.Length >= 8) { 
							value = ConvertSapDate(value, 0, 0); 
							if (value == null) { 
								rowValues.Add(value); 
								continue; 
							} 
							// Date conversions are collected as NAME=value pairs, joined by
							// commas, and logged once per row when a log file is set and verbosity
							// is above 4.
							if (!StringUtil.jc(logFile) && this.verbosity > 4) { 
								if (sb.t() > 0) { 
									sb.oT(","); 
								} 
								sb.oT(column.ColumnName + "=" + value); 
							} 
						} else if (column.ValueType == 17 && value.Length >= 6) { 
							value = this.ConvertSapTime(value); 
							if (value == null) { 
								rowValues.Add(null); 
								continue; 
							} 
						} else {
							// continue, invalid date but ignore 
							if ((column.ValueType == 5 || column.ValueType == 17) && this.ignoreInvalidDates) { 
								rowValues.Add(null); 
								continue; 
							} 
						} 
					} else { 
						// continue, invalid date but ignore 
						if ((column.ValueType == 5 || column.ValueType == 17) && this.ignoreInvalidDates) { 
							rowValues.Add(null); 
							continue; 
						} 
					} 
					
					// A value that is empty after conversion becomes null when the mode is unset
					// or "null". Under any other mode the empty string is kept.
					if (value.Equals("") && (StringUtil.jc(this.initialValueMode) || this.initialValueMode.Equals("null"))) { 
						rowValues.Add(null); 
					} else { 
						value = value.Trim(); 
						rowValues.Add(value); 
					} 
				} 
				
				string next = null; 
				// Only the row where count equals the page size carries a next index. Example:
				// start 0, page size 50, limit 100: row 50 gets "50" because 0 + 50 < 100. With
				// limit 50, 50 < 50 fails and next stays null.
				if (this.count == this.pageSize) {
					if (this.rowOffset > 0) { 
						if (this.rowIndex + this.count < this.rowOffset + this.parseOffset) {
							next = "" + (this.rowIndex + this.count); 
						} 
					} else {
						next = "" + (this.rowIndex + this.count);
					}
				}
				// Every row gets this trailing value, usually null, in the rows@next position
				// recorded above.
				this.rowValues.Add(next); 
				
				this.resultRow.ob(this.rowValues); 
				
				this.count++; 
				
				if (!StringUtil.jc(logFile) && this.verbosity > 4 && sb.t() > 0) {
					LogManager.J(logFile).H(5, sb.ToString()); 
				}
				
				Context.oq(); 
			} 
		} 
		
		private string countAlias = "count"; 
		private string initialValueMode = ""; 
		/// <summary>
		/// With the default "SAP", language codes pass through unchanged, because only the ISO639
		/// settings trigger the lookup.
		/// </summary>
		private string langCodeFormat = "SAP"; 
		private string logFile = ""; 
		private int verbosity = 1; 
		
		// pagesize is simply a hueristic used to break the query into multiple parts 
		private int rowOffset = 0; 
		/// <summary>
		/// The first row index sent as RowIndex. It is set from the offset or rows@next, and forced
		/// to 1 in count-only mode.
		/// </summary>
		private int rowIndex = 0; 
		/// <summary>
		/// The query offset, used with rowOffset to find where the limit ends.
		/// </summary>
		private int parseOffset = 0; 
		private int pageSize = 50000; 
		/// <summary>
		/// Starts at 1, so count equals pageSize on the pageSize-th row of a page.
		/// </summary>
		private int count = 1; 
		
		private bool countOnly = false; 
		private bool ignoreInvalidDates = false; 
		
		private ColumnSet table = null; 
		
		private RecordList<ColumnMetadata> columns = new RecordList<ColumnMetadata>(); 
		private ResultList<string> countResults = new ResultList<string>();
		
		private ParamList rowValues = new ParamList(); 
		
		private IDataRow resultRow = null; 
		
		// SOAP endpoints have a 5000 record limit 
		private const int soapMaxPagesize = 5000; 
		
		/// <summary>
		/// Static, so it is shared by every TableReader instance and holds one entry per parser
		/// hash code.
		/// </summary>
		private static ParamSet queryConnections = new ParamSet(); 
	}
	
	/// <summary>
	/// ValueIndex defaults to 0, which AddRow takes to mean the column has not yet been mapped to a
	/// position in the row.
	/// </summary>
	internal sealed class ColumnMetadata { 
		public int ValueType = 16; 
		public string ColumnName = ""; 
		public string InternalName = ""; 
		public string InitialValue = null; 
		public string DataTypeName = ""; 
		public int ValueIndex = 0; 
	} 
	
	internal class ConnectorPlaceholder { 
		public ConnectorPlaceholder() { 
		} 
	} 
}
