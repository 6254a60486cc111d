/*
 * Runs a saved query and writes back its rows with some values converted. Execute builds its
 * filters with a SapQueryTranslator against the resolved table. It places the variant, workspace,
 * query name, user group, limit and the filters into Properties, then builds the column list with
 * LoadColumns. It clears rows and calls h on the context as a RequestRunner, passing an
 * RfcQueryReader, Properties and this. AddRow appends each row it is handed to rows, which
 * ConvertRowValues then walks.
 */
using System;
using System.Windows.Forms;

using System.Data.Sql;
using EvdeFen.Sql;

namespace App.SapSchemaGenerator {
	/// <summary>
	/// Runs a saved query. VARIANT and WORKSPACE filters become the variant and workspace; every other filter
	/// becomes a numbered parameter range.
	/// </summary>
	internal class QueryExecutor2 : RfcTableBase, IMetadataReader, IRowReceiver {
		/// <summary>
		/// Returns fixed descriptive markup built with TextBuilder; it does not depend on any state
		/// of the instance.
		/// </summary>
		public string GetInfo() {
			TextBuilder sb = new TextBuilder();
			sb.oT("<rsb:info                     \tdesc='Executes a query.'>");
			sb.oT("<input name='UserGroup'        desc='The user group the group is associated with.' required='true' />");
			sb.oT("<input name='QueryName'        desc='The user group the group is associated with.' required='true' />");
			sb.oT("<output name='*' \t\t\t        desc='Output may vary depending on the query being executed.'/>");
			sb.oT("</rsb:info>");
			
			return sb.ToString();
		}
		
		public void Execute(IRequestContext context) {
			this.InitializeConnection(context);
			EvdeFen.Sql.SqlParser parser = (EvdeFen.Sql.SqlParser)context.Cf("query"); 
			SapQueryTranslator translator = new SapQueryTranslator(); 
			// The translator needs the table info before AnalyzeFilters runs, because the filters
			// are read against that table.
			translator.SetTableInfo(RfcTableBase.ResolveTable(context, parser.GetStatement().GetTable().GetName())); 
			translator.SetNullAsLiteral(StringUtil.D(Connection.GetConnectionProperty("InitialValueMode"), "Null")); 
			translator.AnalyzeFilters(parser.GetSelect()); 
			ResultList<QueryParameter2> filters = translator.GetFilters();
			
			Properties.qg("Variant", context.Cv("variant")); 
			Properties.qg("Workspace", context.Cv("workspace")); 
			Properties.qg("Queryname", context.Cv("queryname")); 
			Properties.qg("UserGroup", context.Cv("usergroup")); 
			
			// A limit of zero or less sets no limit value, so the query runs without one.
			if (parser.GetSelect().GetLimit() > 0) { 
				Properties.qg("Limit", "" + parser.GetSelect().GetLimit()); 
			} 
			
			// Each non-variant filter adds one index, upper, lower, option and name group, keyed
			// with "#". A later VARIANT or WORKSPACE filter overrides the variant or workspace taken
			// from the input.
			for (int i = 0; i < filters.c(); i++) { 
				QueryParameter2 param = filters.qw(i); 
				if (StringUtil.D("VARIANT", param.ParamName)) { 
					Properties.qg("Variant", param.UpperLimit); 
				} else if (StringUtil.D("WORKSPACE", param.ParamName)) { 
					Properties.qg("Workspace", param.UpperLimit); 
				} else { 
					Properties.qg("ParamIndex#", "" + param.Index); 
					Properties.qg("ParamUpperLimit#", param.UpperLimit); 
					Properties.qg("ParamLowerLimit#", param.LowerLimit); 
					Properties.qg("ParamRangeOption#", param.RangeOption); 
					Properties.qg("ParamName#", param.ParamName); 
				} 
			} 
			
			if (parser.GetSelect().GetLimit() > 0) { 
				Properties.qg("limit", "" + parser.GetSelect().GetLimit()); 
			} 
			
			LoadColumns();
			
			// Cleared before the runner call so that rows kept from an earlier Execute on this
			// instance are not converted a second time.
			rows.Clear();
			((RequestRunner)context).h(new RfcQueryReader(), Properties, this, context.oS());
			
			ConvertRowValues();
		}
		
		/// <summary>
		/// Reads the parser from this.Context, not from a passed context, so it relies on Context
		/// already holding the "query" value used in Execute.
		/// </summary>
		public void LoadColumns() { 
			EvdeFen.Sql.SqlParser parser = (EvdeFen.Sql.SqlParser)this.Context.Cf("query"); 
			
			EvdeFen.Sql.ColumnInfo[] infos = RfcTableBase.GetColumnInfos(this.Context, parser.GetStatement().GetTable().GetName()); 
			
			// The array is replaced as a whole, with one descriptor per column info, in the same
			// order as the infos.
			this.columns = new ColumnDescriptor[infos.Length]; 
			for (int i = 0; i < infos.Length; i++) { 
				ColumnDescriptor column = new ColumnDescriptor(); 
				
				column.ColumnName = infos[i].GetColumnName(); 
				column.DataType = infos[i].GetDataType(); 
				
				this.columns[i] = column; 
			} 
		} 
		
		/// <summary>
		/// Each column of each row is written through Context.Sb by column name. Context.oq is
		/// called once per row, after all of that row's columns.
		/// </summary>
		public void ConvertRowValues() {
			for (int r = 0; r < rows.i(); r++) {
				IDataRow row = rows.D(r);
				
				for (int i = 0; i < columns.Length; i++) { 
					
					string value = row.oq(columns[i].ColumnName);

					// Types 8, 11 and 7 go through NormalizeSign, with no length or null check.
					if (columns[i].DataType == 8 || columns[i].DataType == 11 || columns[i].DataType == 7) {
						value = this.NormalizeSign(value);
						
						Context.Sb(columns[i].ColumnName, value);
					} else if (columns[i].DataType == 5 && value != null && value.Length >= 8) {
						value = ConvertSapDate(value, 0, 0);
						
						Context.Sb(columns[i].ColumnName, value);
					} else if (columns[i].DataType == 17 && value != null && value.Length >= 6) {
						value = this.ConvertSapTime(value);
						
						Context.Sb(columns[i].ColumnName, value);
					} else {
						
						Context.Sb(columns[i].ColumnName, value);
					}
				}
				
				Context.oq();
			}
		}
		
		/// <summary>
		/// Only appends the row; conversion waits until ConvertRowValues runs after the runner call
		/// returns.
		/// </summary>
		public void AddRow(IDataRow row) {
			rows.Add(row); 
		} 
		
		/// <summary>
		/// Starts empty, so until LoadColumns runs, each row writes no columns and only reaches
		/// Context.oq.
		/// </summary>
		private ColumnDescriptor[] columns = new ColumnDescriptor[0];
		private RecordList<IDataRow> rows = new RecordList<IDataRow>();
	}
	
	/// <summary>
	/// Defaults to type 16, which matches none of the converted types, so an unfilled descriptor is
	/// written through unchanged.
	/// </summary>
	internal sealed class ColumnDescriptor {
		public int DataType = 16; 
		public string ColumnName = ""; 
	}
}
