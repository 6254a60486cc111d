/*
 * Four SAP operations share one pattern in Exec: copy the caller's inputs into a new item, set up
 * the connection, then run a named operation through ctx.Call with the instance itself as the
 * callback, so results arrive in FireItem during that call. CreateSchema turns
 * DDIF_FIELDINFO_GET's DFIES_TAB rows into ColumnInfo entries and then writes an .rsd script that
 * declares those columns. ExecuteABAP and ExecuteOperation buffer every callback row in
 * pushResults and replay them as outputs once the call returns. ExecuteQuery first calls
 * sapadoGetTableColumns to map column names to SAP names, then turns the query's filters into
 * indexed range parameters before running sapExecuteQuery.
 */
namespace MelmeTro.SapadoOps
{
	using MelmeTro;
	using System;
	using System.Data;
	using System.Text;

	/// <summary>
	/// Creates the schema file for an SAP table.
	/// </summary>
	public class CreateSchema : Core, RSBOperation, RSBCallback
	{
		/// <summary>
		/// Set at the start of each Exec and read later in Exec for the description input and the
		/// outputs.
		/// </summary>
		RSBContext context;
		#region RSBOperation Implementation

		public string Info()
		{
			Lookups.TextBuilder rssbScriptBuilder = new Lookups.TextBuilder ();
			rssbScriptBuilder.Db("<rsb:info                     \tdesc='Creates the schema for the tables at the location specified by the Location connection string property.'>");
			rssbScriptBuilder.Db("<input name='Table'           \tdesc='The name of the table to create the schemas for.' />");
			rssbScriptBuilder.Db("<input name='TableDescription' desc='An optional description of the table.'/>");
			rssbScriptBuilder.Db("<output name='Result' \t\t\t  desc='Returns Success or Failure.'/>");
			rssbScriptBuilder.Db("<output name='SchemaFile' \t\tdesc='The generated schema file.'/>");
			rssbScriptBuilder.Db("<output name='Columns' \t\t  desc='The number of columns found.'/>");
			rssbScriptBuilder.Db("</rsb:info>");
			return rssbScriptBuilder.WD ();
		}

		public void Exec(RSBContext ctx)
		{
			context = ctx;
			
			RSBItem item = ctx.CreateItem();
			//push in passed input
			Lookups.Conversions.I (ctx.GetInputItem(), item, false);
			
			Connection.SetupConnection(ctx, item);

			//set requested table
			string table = ctx.GetInput("table");
			item.SetAttr("param:tabname",table);
			
			// The DFIES_TAB rows of this function's result come back through FireItem, which
			// builds one ColumnInfo per row.
			item.SetAttr("function","DDIF_FIELDINFO_GET");

			// Replaced on every run, so columns read for an earlier table on the same instance do
			// not leak into this schema.
			columns = new Lookups.ColumnList();

			RSBLanguageService rls = (RSBLanguageService)ctx.GetService("language.service");
			RSBItem cItem = rls.GetItem("_connection");
			string location =  cItem.GetAttr("location");
			// The location is checked before the SAP call, so a missing folder stops the operation
			// before any call is made.
			if (Lookups.Conversions.WA(location)) {
				throw new Lookups.OperationException("Please set the Location connection string property. The Location is the folder where schema files are created and it must be specified to define new schemas.");
			}
			// When this returns, FireItem has filled columns, and everything after this line reads
			// that list.
			ctx.Call("sapFunctionCall",item,this);
			
			//Create Schema Here.
			string description = context.GetInput("TableDescription");
			// A null or empty description becomes, for table MARA, "The SAP table MARA"; the info
			// line below then appends a period.
			if (description == null || description.Equals ("")) {
				description = "The SAP table "+table;
			}
			// The separator is added only when it is missing, so the file name joins the folder
			// without a doubled separator.
			if (!location.EndsWith(Lookups.DirectorySeparator.WA())) {
				location+=Lookups.DirectorySeparator.WA();
			}
			string tableName = Lookups.Conversions.WF(table);
			if (tableName.StartsWith("_"))
				tableName = Lookups.CertificateTextHelper.DQ(tableName,1);
			// The file is named from tableName, while the raw table input is still used in the
			// script body and in the pushed item label.
			string schemaFilename = tableName+".rsd";
			location += schemaFilename;

			bool hasLength = false;
			// hasLength is true only when readtablefunction passes the check and names something
			// other than RFC_READ_TABLE; it switches column sizes and initial-value lengths from
			// LENG to OUTPUTLEN.
			if (!Lookups.Conversions.WA(cItem.GetAttr("readtablefunction")) && !cItem.GetAttr("readtablefunction").Equals("RFC_READ_TABLE")) {
				hasLength = true;
			}
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">\n\n");
			sb.Append("  <rsb:info title=\""+tableName+"\" description=\""+System.Security.SecurityElement.Escape(description)+".\">\n\n");
			string extraRowAttr="";
			bool foundNext = false;
			// Each attribute fragment below starts with a quote that closes the previous value and
			// leaves its own value open, so the fragments must be joined in this order and the
			// final literal supplies the closing quote.
			for (int i=0;i<columns.Dm();i++) {
				string keydef="";
				ColumnInfo col = (ColumnInfo)columns.Ds(i);
				// Size defaults to INTLEN. With hasLength it becomes OUTPUTLEN unless the ABAP
				// type is s or b. Without hasLength, C and N columns use LENG. For example, a P
				// column keeps INTLEN unless hasLength is set.
				int size = col.size;
				if (hasLength && !(col.abapType.Equals("s") || col.abapType.Equals("b"))) {
					size = col.outputlen;
				} else if (col.abapType.Equals("C") || col.abapType.Equals("N")) {
					size = col.leng;
				}
				// The type name from col.GetType() decides the extra attributes: string gets
				// columnsize only, int, double and decimal get columnsize and scale, and any other
				// type gets none.
				if ("string".Equals (col.GetType())) {
					extraRowAttr = "' columnsize='"+size;
				} else if ("int".Equals (col.GetType()) || "double".Equals (col.GetType()) || "decimal".Equals (col.GetType())) {
					extraRowAttr = "' columnsize='"+size+"' scale='"+col.GetScale()+"";
				} else {
					extraRowAttr = "";
				}
				// rows@next is written just before the first non-key column, so key columns stay
				// above it and the remaining columns below it.
				if (col.iskey) {
					keydef="' key='true";
				} else {
					if (!foundNext) {
						sb.Append("    <input name='rows@next' xs:type='string' description='This is a system column used to page through the results in SAP.'/>\n\n\n");

						sb.Append("    <!--You may add to or remove from the columns below.-->\n");
						foundNext=true;
					}
				}
				string initialValue="";
				// Key columns get no initial value. SAP data types are tested before ABAP types,
				// so a DATS field gets eight zeros even if its ABAP type is D.
				if (!col.iskey) {
					//Initial value of this colum for inserts.
					if (col.sapType.Equals("QUAN") || col.sapType.Equals("DEC")) {
						// With scale 2 the loop yields "0.00"; with scale 0 it stays "0".
						initialValue="0";
						for (int zz=0;zz<col.GetScale();zz++) {
							if (zz==0)
								initialValue+=".";
							initialValue+="0";
						}
					} else if (col.GetType().Equals("int")) {
						initialValue+="0";	
					} else if (col.sapType.Equals("TIMS")) {
						initialValue="000000";	
					} else if (col.sapType.Equals("DATS")) {
						initialValue="00000000";	
					} else if (col.abapType.Equals("N") || col.abapType.Equals("P") || col.abapType.Equals("N") || col.abapType.Equals("X") || col.abapType.Equals("D") || col.abapType.Equals("T") ) {
						int length = col.leng;
						if (hasLength)
							length = col.outputlen;
						for (int zz=0;zz<length;zz++) {
							initialValue+="0";
						}
					} else if (col.abapType.Equals("C")) {
						int length = col.leng;
						if (hasLength)
							length = col.outputlen;
						for (int zz=0;zz<length;zz++) {
							initialValue+=" ";
						}
					} else if (col.abapType.Equals("F")) {
						initialValue = "0.000000000E+00";	
					}
				}
				// string.Concat over objects turns the int fields into text; the pieces follow the
				// same open-quote stitching as extraRowAttr.
				object[] colAttrParts = new object[10];
				colAttrParts[0] = "' other:datatype='";
				colAttrParts[1] = col.sapType;
				colAttrParts[2] = "' other:abaptype='";
				colAttrParts[3] = col.abapType;
				colAttrParts[4] = "' other:leng='";
				colAttrParts[5] = col.leng;
				colAttrParts[6] = "' other:outputlen='";
				colAttrParts[7] = col.outputlen;
				colAttrParts[8] = "' other:initialvalue='";
				colAttrParts[9] = initialValue;
				string extraColAttrs = string.Concat(colAttrParts);
				// fieldname is non-null only when ValidName changed the SAP name, so only those
				// columns carry a properties attribute holding the original name.
				if (col.fieldname == null)
					sb.Append("    <attr name='"+col.parameter+"' xs:type='"+col.GetType()+extraRowAttr+keydef+"' description='"+ (col.desc.Equals ("") ? col.parameter : col.desc) + "' readonly='true" + extraColAttrs + "'/>\n");
				else 
					sb.Append("    <attr name='"+col.parameter+"' xs:type='"+col.GetType()+extraRowAttr+keydef+"' description='"+ (col.desc.Equals ("") ? col.parameter : col.desc) + "' properties='"+col.fieldname+"' readonly='true" + extraColAttrs + "'/>\n");
			}

			// A table in which every column is a key never reaches the branch at the top of the
			// loop, so rows@next is appended after all columns instead.
			if (!foundNext) {
				sb.Append("    <input name='rows@next' xs:type='string' description='This is a system column used to page through the results in SAP.'/>\n");
			}

			sb.Append("  </rsb:info>\n\n\n\n");

			// The GET script escapes the raw table input and passes the script's input through the
			// push to sapadoRFCGetTable.
			sb.Append("<rsb:script method='GET'>\n  <rsb:set attr='table' value='"+System.Security.SecurityElement.Escape(table)+"'/>\n");
			sb.Append("  <rsb:call op='sapadoRFCGetTable'>\n");
			sb.Append("    <rsb:push/>\n");							
			sb.Append("  </rsb:call>\n");	
			sb.Append("\n</rsb:script>\n\n\n");

			sb.Append (@"</rsb:script>");
			
			// The generated text is handed over with the bare file name, while the schemafile
			// output reports the full location path.
			Lookups.Conversions.r(context, sb.ToString(), schemaFilename, false);

			context.SetOutput("result","success");
			context.SetOutput("schemafile",location);
			context.SetOutput("columns",""+columns.Dm());
			context.PushItem("Schema: "+table+".rsd","The schema "+location+" was created.");

		}
		#endregion
		#region RSBCallback Implementation
		/// <summary>
		/// Only items whose sap:table is DFIES_TAB are used; each carries parallel sap:name and
		/// sap:value attributes addressed by index i.
		/// </summary>
		public void FireItem(RSBItem item)
		{
			if (!Lookups.Conversions.WA (item.GetAttr("sap:table")) && "DFIES_TAB".Equals(item.GetAttr("sap:table"))) {
				for (int i=0;i<item.GetAttrCount("sap:name");i++) {
					// Pairs are written to the column of currentRow. When the item's sap:row
					// differs, currentRow moves to it, and later matching pairs fill that row's
					// column.
					if (Lookups.Conversions.Dm (item.GetAttr ("sap:row")) == currentRow) {
						if ("FIELDNAME".Equals(item.GetAttr("sap:name",i))) {
							ColumnInfo column = GetColumn(currentRow);
							string fname = item.GetAttr("sap:value",i);
							string pname = Core.ValidName(fname);
							string field = null;
							// The original SAP name is kept only when ValidName altered it;
							// parameter always holds the valid form.
							if (!fname.Equals(pname)) {
								field=fname;
							}
							column.parameter=pname;
							column.fieldname=field;
						}
						if ("INTLEN".Equals(item.GetAttr("sap:name",i))) {
							ColumnInfo column = GetColumn(currentRow);
							column.size=Lookups.Conversions.Dm(item.GetAttr("sap:value",i));
						}
						if ("LENG".Equals(item.GetAttr("sap:name",i))) {
							ColumnInfo column = GetColumn(currentRow);
							column.leng=Lookups.Conversions.Dm(item.GetAttr("sap:value",i));
						}
						if ("OUTPUTLEN".Equals(item.GetAttr("sap:name",i))) {
							ColumnInfo column = GetColumn(currentRow);
							column.outputlen=Lookups.Conversions.Dm(item.GetAttr("sap:value",i));
						}
						if ("INTTYPE".Equals(item.GetAttr("sap:name",i))) {
							ColumnInfo column = GetColumn(currentRow);
							column.abapType=item.GetAttr ("sap:value",i);
						}
						if ("DATATYPE".Equals(item.GetAttr("sap:name",i))) {
							ColumnInfo column = GetColumn(currentRow);
							column.sapType=item.GetAttr ("sap:value",i);
						}
						if ("FIELDTEXT".Equals(item.GetAttr("sap:name",i))) {
							ColumnInfo column = GetColumn(currentRow);
							column.desc=item.GetAttr ("sap:value",i);
						}
						if ("DECIMALS".Equals(item.GetAttr("sap:name",i))) {
							ColumnInfo column = GetColumn(currentRow);
							column.orginalDecimals=item.GetAttr ("sap:value",i);
						}
						if ("KEYFLAG".Equals(item.GetAttr("sap:name",i))) {
							ColumnInfo column = GetColumn(currentRow);
							// Only the exact value "X" marks a key; any other value, including an
							// empty one, clears it.
							if (item.GetAttr ("sap:value",i).Equals("X")) {
								column.iskey = true;
							} else {
								column.iskey = false;
							}
						}
					} else {
						currentRow=Lookups.Conversions.Dm(item.GetAttr("sap:row"));
					}
				}
			}
		}
		#endregion
		#region Implementation
		public CreateSchema ()
		{
		}
		
		private Lookups.ColumnList columns = new Lookups.ColumnList();
		int currentRow = 0;

		bool foundFieldName=false;

		/// <summary>
		/// Returns the entry already stored at index h when the comparison shows the list reaches
		/// past h. Otherwise it adds a new ColumnInfo and returns it, so a row's fields land on the
		/// entry created when that row first appears.
		/// </summary>
		private ColumnInfo GetColumn(int h) {
			ColumnInfo ret;
			if (columns.Dm()>h) {
				ret = (ColumnInfo)columns.Ds(h);
			} else {
				ret = new ColumnInfo();
				columns.Add(ret);
			}
			return ret;
		}
		#endregion
	}
}

namespace MelmeTro.SapadoOps
{
	using MelmeTro;
	using System;
	using System.Data;

	/// <summary>
	/// Executes the entered ABAP code.
	/// </summary>
	public class ExecuteABAP : RSBOperation, RSBCallback
	{
		#region RSBOperation Implementation

		public string Info()
		{
			Lookups.TextBuilder rssbScriptBuilder = new Lookups.TextBuilder ();
			rssbScriptBuilder.Db("<rsb:info                     \tdesc='Executes the entered ABAP code.'>");
			rssbScriptBuilder.Db("<input name='abapcode'         desc='The full text of the ABAP code.' required='true' />");
			rssbScriptBuilder.Db("<input name='columnseparator' desc='The single character column separator to use. Defaults to a comma.' default=',' />");
			rssbScriptBuilder.Db("<input name='rowseparator'    desc='The row separator to use. Defaults to newline.' />");
			rssbScriptBuilder.Db("<output name='sap:column#' \t\tdesc='Individual columns of data.'/>");
			rssbScriptBuilder.Db("</rsb:info>");
			return rssbScriptBuilder.WD ();
		}

		RSBContext context;

		public void Exec(RSBContext ctx)
		{
			context = ctx;
			
			RSBItem item = ctx.CreateItem();
			//push in passed input
			Lookups.Conversions.I (ctx.GetInputItem(), item, false);
			
			Connection.SetupConnection(ctx, item);

			// Cleared before the call so rows buffered by an earlier Exec on this instance are not
			// replayed.
			pushResults.Clear();

			ctx.Call("sapExecuteABAP",item,this);	

			this.PushStoredProc();			
		}
		#endregion
		#region Implementation
		/// <summary>
		/// Runs after ctx.Call returns. For each buffered row it applies that row to the context's
		/// output item and makes one PushItem call, so outputs keep callback order.
		/// </summary>
		public void PushStoredProc() {
			for (int i=0;i<pushResults.Dm();i++) {
				Lookups.DataRow ri = (Lookups.DataRow)pushResults.Do(i);
				Lookups.DataRow RSBItemi = ((Lookups.ItemAdapter)context.GetOutputItem ()).DE();
				RSBItemi.Dp(ri.DZ());
				context.PushItem();
			}
		}
		#endregion
		#region RSBCallback Implementation
		private Lookups.ColumnList pushResults = new Lookups.ColumnList();

		/// <summary>
		/// Rows are only buffered here; nothing is pushed until the call has finished.
		/// </summary>
		public void FireItem(RSBItem item)
		{
			Lookups.DataRow ri = ((Lookups.ItemAdapter)item).DE ();
			pushResults.Add(ri);
		}
		#endregion
	}
}

namespace MelmeTro.SapadoOps
{
	using MelmeTro;
	using System;
	using System.Data;
	
	/// <summary>
	/// Calls the named operation and returns its output.
	/// </summary>
	public class ExecuteOperation : RSBOperation, RSBCallback
	{
		#region RSBOperation Implementation

		public string Info()
		{
			Lookups.TextBuilder rssbScriptBuilder = new Lookups.TextBuilder ();
			rssbScriptBuilder.Db("<rsb:info                     \tdesc='Executes the entered ABAP code.'>");
			rssbScriptBuilder.Db("<input name='operationname'    desc='The name of the operation to call.' required='true' />");
			rssbScriptBuilder.Db("<input name='*'                desc='All inputs are passed directly to the op.'/>");
			rssbScriptBuilder.Db("<output name='*'                desc='All outputs are returned from the op.' />");
			rssbScriptBuilder.Db("</rsb:info>");
			return rssbScriptBuilder.WD ();
		}


		RSBContext context;

		public void Exec(RSBContext ctx)
		{
			context = ctx;
			

			RSBItem item = ctx.CreateItem();
			//push in passed input
			Lookups.Conversions.I (ctx.GetInputItem(), item, false);

			Connection.SetupConnection(ctx, item);

			pushResults.Clear();
			// The operation to run comes from the operationname input, and every input, including
			// operationname itself, is forwarded to it.
			ctx.Call(ctx.GetInput("operationname"),item,this);

			this.PushStoredProc();
		}
		#endregion
		#region Implementation
		public void PushStoredProc() {
			for (int i=0;i<pushResults.Dm();i++) {
				Lookups.DataRow ri = (Lookups.DataRow)pushResults.Do(i);
				Lookups.DataRow RSBItemi = ((Lookups.ItemAdapter)context.GetOutputItem ()).DE();
				RSBItemi.Dp(ri.DZ());
				context.PushItem();
			}
		}
		#endregion
		#region RSBCallback Implementation
		private Lookups.ColumnList pushResults = new Lookups.ColumnList();

		public void FireItem(RSBItem item)
		{
			Lookups.DataRow ri = ((Lookups.ItemAdapter)item).DE ();
			pushResults.Add(ri);
		}
		#endregion
	}
}

namespace MelmeTro.SapadoOps
{
	using MelmeTro;
	using System;
	using System.Data;

	/// <summary>
	/// Executes a query.
	/// </summary>
	public class ExecuteQuery : RSBOperation, RSBCallback
	{
		#region RSBOperation Implementation

		public string Info()
		{
			Lookups.TextBuilder rssbScriptBuilder = new Lookups.TextBuilder ();
			rssbScriptBuilder.Db("<rsb:info                     \tdesc='Executes a query.'>");
			rssbScriptBuilder.Db("<input name='UserGroup'        desc='The user group the group is associated with.' required='true' />");
			rssbScriptBuilder.Db("<input name='QueryName'        desc='The user group the group is associated with.' required='true' />");
			rssbScriptBuilder.Db("<output name='*' \t\t\t        desc='Output may vary depending on the query being executed.'/>");
			rssbScriptBuilder.Db("</rsb:info>");
			return rssbScriptBuilder.WD ();
		}


		RSBContext context;

		public void Exec(RSBContext ctx)
		{
			context = ctx;			

			RSBItem item = ctx.CreateItem();
			// Copies each input attribute by name with its value from GetInput.
			CopyFromInput (ctx, item);
			
			Connection.SetupConnection(ctx, item);
			
			// Must run before the filter loop, which looks up inputParamIndexes, and before the
			// Clear below, because it shares pushResults.
			BuildInputMap ();

			RSBLanguageService rls = (RSBLanguageService)ctx.GetService("language.service");
			RSBItem cItem = rls.GetItem("_query");

			// The three arrays are read in parallel by index i, so the loop expects the operators
			// and values to have at least as many entries as the columns.
			string[] in_ = Lookups.Conversions.Wu(cItem.GetAttr("SAPQueryColumns"),"\r\n");
			string[] in_op = Lookups.Conversions.Wu(cItem.GetAttr("SAPQueryOperators"),"\r\n");
			string[] in_values = Lookups.Conversions.Wu(cItem.GetAttr("SAPQueryValues"),"\r\n");
			cItem.GetAttr("SAPClearQueryInfo");

			for (int i=0;i<in_.Length;i++) {
				string parname = in_[i];
				// Only columns that BuildInputMap mapped to a SAP name become parameters; any
				// other column is ignored unless it is named variant.
				if (inputParamIndexes.ContainsKey(parname)) {
					string ii = (string)inputParamIndexes.Db(parname);
					string op = GetOperator(in_op[i]);
					string value = in_values[i];

					item.SetAttr("paramindex#", ii);
					// Upper and lower limits get the same value; with GetOperator, a filter Plant
					// = 1000 becomes range option EQ on both limits.
					item.SetAttr("paramupperlimit#", value);
					item.SetAttr("paramlowerlimit#", value);
					item.SetAttr("paramrangeoption#", op);
					item.SetAttr("paramname#",parname);
				} else {
					//Test against variant.
					if (parname.ToLower().Equals("variant")) {
						// The name test ignores case, so Variant or VARIANT also sets the variant
						// attribute.
						item.SetAttr ("variant", in_values[i]);
					}
				}
			}

			//Limit
			int Limit = 1000; //Default					
			// If the max-rows value passes the check, a positive number becomes the limit and zero
			// or below becomes -1; if it does not pass, the default of 1000 stays. For example,
			// "250" gives 250 and "0" gives -1.
			if (!Lookups.Conversions.WA(Connection.GetMaxRows(ctx)))
				if (RSBUtils.GetAsInt(Connection.GetMaxRows(ctx)) > 0) {
					Limit = RSBUtils.GetAsInt(Connection.GetMaxRows(ctx));
				}
				else {
					Limit =  -1;
				}
			
			// A non-empty limit on the query overrides the connection value; with max rows 250 and
			// a query limit of 50, the limit is 50.
			if (!(cItem.GetAttr("limit")==null) && !cItem.GetAttr("limit").Equals(""))
				Limit = RSBUtils.GetAsInt(cItem.GetAttr("limit"));
			
			// A limit of -1 or 0 sends no limit attribute at all.
			if (Limit > 0)
				item.SetAttr("limit",""+Limit);
			

			// Clears the column rows that BuildInputMap left, so only query results are replayed.
			pushResults.Clear();
			ctx.Call("sapExecuteQuery",item,this);
			
			this.PushStoredProc();
		}
		
		protected internal void CopyFromInput(RSBContext ctx, RSBItem item) {
			string[] ins = ctx.GetInputItem ().ListAttrs ();
			for (int i=0;i<ins.Length;i++) {
				item.SetAttr (ins[i], ctx.GetInput (ins[i]));
			}
		}

		#endregion
		#region Implementation
		/// <summary>
		/// Calls sapadoGetTableColumns for the query's table with pseudo columns listed; FireItem
		/// buffers one row per column. Each columnname is then mapped to its other value when that
		/// value passes the check.
		/// </summary>
		public void BuildInputMap() {
			pushResults.Clear ();
			RSBLanguageService rls = (RSBLanguageService)context.GetService("language.service");
			RSBItem cItem = rls.GetItem("_query");
			RSBItem item = context.CreateItem();
			item.SetAttr("query:table", cItem.GetAttr("table"));
			item.SetAttr("sysresults", "FALSE");
			item.SetAttr("connectionobject", Connection.GetConnectionHashcode(context));
			item.SetAttr("listpseudocolumns", "TRUE");
			context.Call("sapadoGetTableColumns",item,this);
			for (int i=0;i<pushResults.Dm();i++) {
				Lookups.DataRow ri = (Lookups.DataRow)pushResults.Do(i);
				string name = ri.Ds ("columnname");
				string sapname = ri.Ds ("other");
				if (!Lookups.Conversions.WA(sapname)) {
					inputParamIndexes.Dc(name, sapname);
				}
			}
		}
		/// <summary>
		/// The test is case-sensitive and exact: "LIKE" maps to CP, while "like", "&lt;&gt;" or any
		/// unlisted symbol falls back to EQ.
		/// </summary>
		public string GetOperator(string opsymbol) {
			string ret = "EQ";
			if (opsymbol.Equals("=")) {
				ret = "EQ";
			} else if (opsymbol.Equals("!=")) {
				ret = "NE";
			} else if (opsymbol.Equals("<")) {
				ret =  "LT";
			} else if (opsymbol.Equals(">")) {
				ret = "GT";
			} else if (opsymbol.Equals(">=")) {
				ret =  "GE";
			} else if (opsymbol.Equals("<=")) {
				ret = "LE";
			} else if (opsymbol.Equals("LIKE")) {
				ret = "CP";
			} else if (opsymbol.Equals("NOTLIKE")) {
				ret = "NP";
			} else if (opsymbol.Equals("BETWEEN")) {
				ret = "BT";
			} else if (opsymbol.Equals("NOTBETWEEN")) {
				ret = "NB";
			} else {
				ret = "EQ";
			}
			return ret;
		}
		public void PushStoredProc() {
			for (int i=0;i<pushResults.Dm();i++) {
				Lookups.DataRow ri = (Lookups.DataRow)pushResults.Do(i);
				Lookups.DataRow RSBItemi = ((Lookups.ItemAdapter)context.GetOutputItem ()).DE();
				RSBItemi.Dp(ri.DZ());
				context.PushItem();
			}
		}
		#endregion
		#region RSBCallback Implementation
		private Lookups.ColumnList pushResults = new Lookups.ColumnList();
		Lookups.ColumnMap inputParamIndexes = new Lookups.ColumnMap();
		int count = 0;
		bool inData = false;
		
		/// <summary>
		/// Serves both calls in Exec, so pushResults first holds table columns and, after the
		/// Clear, the query's result rows.
		/// </summary>
		public void FireItem(RSBItem item)
		{
			Lookups.DataRow ri = ((Lookups.ItemAdapter)item).DE ();
			pushResults.Add (ri);
		}
		#endregion
	}
}
