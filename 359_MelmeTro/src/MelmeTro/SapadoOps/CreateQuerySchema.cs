/*
 * Generates an RSB script (.rsd) that presents one SAP query as a table and calls
 * sapadoExecuteQuery when run. Exec builds a request item from the inputs plus connection
 * settings, then calls sapListQueries and sapGetQueryInfo with this object as callback. FireItem
 * uses the shared call field to tell the phases apart, collecting variant names in the first and
 * QueryColumn entries in the second. Exec then checks the requested variant, writes one element
 * per column plus fixed inputs, and saves the text. The columns, variants and call fields are
 * never reset.
 */
using System;
using System.Text;
namespace MelmeTro.SapadoOps {
	public class CreateQuerySchema:RSBOperation, RSBCallback {
		/// <summary>
		/// Filled during the sapGetQueryInfo phase in callback order, which becomes the element
		/// order in the generated file.
		/// </summary>
		private Lookups.ColumnList columns = new Lookups.ColumnList();
		/// <summary>
		/// Comma-joined variant names from sapListQueries; empty means the query has none, which
		/// makes any requested Variant an error.
		/// </summary>
		private String variants = "";
		private RSBContext ctx;
		/// <summary>
		/// Operation currently being called; FireItem branches on it to know which kind of item
		/// arrived.
		/// </summary>
		private string call = "";

		/// <summary>
		/// Describes inputs and outputs as rsb:info XML; Query and UserGroup are required and
		/// Workspace defaults to Global.
		/// </summary>
		public string Info() {
			Lookups.TextBuilder sb = new Lookups.TextBuilder();
			sb.Db("<rsb:info" + 
				"                     \tdesc='Creates the schema for the tables at the location specified by the Location connection string property.'>");
			sb.Db("<input name='TableName'" + 
				"        desc='The name of the table. If empty, the query is used.'/>");
			sb.Db("<input name='Query'" + 
				"           \tdesc='The name of the query to create the schemas for.' required='true'/>");
			sb.Db("<input name='UserGroup'" + 
				"        desc='The user group the group is associated with.' required='true' />");
			sb.Db("<input name='QueryDescription'" + 
				" desc='An optional description of the table.'/>");
			sb.Db("<input name='Variant'" + 
				"          desc='The default variant to use when calling the query.'/>");
			sb.Db("<input name='Workspace'" + 
				"        desc='The workspace for the query.' default='Global' values='Global,Local'/>");
			sb.Db("<output name='Result'" + 
				" \t\t\t    desc='Returns Success or Failure.'/>");
			sb.Db("<output name='SchemaFile'" + 
				" \t\t  desc='The generated schema file.'/>");
			sb.Db("<output name='Columns'" + 
				" \t\t    desc='The number of columns found.'/>");
			sb.Db("</rsb:info>");
			return sb.WD();
		}

		/// <summary>Executes the connector operation.</summary>
		public void Exec(RSBContext ctx) {
			this.ctx = ctx;
			//*************************************
			//Input section
			//*************************************
			RSBItem piItem = ctx.CreateItem();
			// piItem is passed to both SAP calls; the inputs are copied first and the connection
			// settings are added after them.
			Lookups.Conversions.I(ctx.GetInputItem(), piItem, false);
			Connection.SetupConnection(ctx, piItem);
			string queryName = ctx.GetInput("query");
			string tableName = ctx.GetInput("tablename");
			// Without a TableName the query name names the schema, e.g. Query "ZSALES" alone gives
			// a file derived from "ZSALES".
			if (Lookups.Conversions.WA(tableName))
				tableName = queryName;
			string usergroup = ctx.GetInput("usergroup");
			// These checks run before any SAP call, so a wildcard query or a missing Location
			// fails without contacting SAP.
			if (queryName.IndexOf("*") > -1)
				throw new Lookups.OperationException("The query may not contain a '*' when creating a schema for the query!");
			string location = Connection.GetLocation(ctx);
			if (Lookups.Conversions.WA(location))
				throw new Lookups.OperationException("To define new schemas, please set the Location connection string property. The Location is the folder where schema files are created.");

			//call sapListQueries
			call = "sapListQueries";
			// Order matters: variants are gathered before columns, and call must be assigned
			// before each ctx.Call.
			ctx.Call(call, piItem, this);
			//get the available variants from the get query info callback
			call = "sapGetQueryInfo";
			ctx.Call(call, piItem, this);

			//*************************************
			//build proper SchemaFile
			//*************************************
			string qDescription = ctx.GetInput("QueryDescription");
			// A missing or empty description falls back to a sentence naming the query.
			if ((qDescription == null) || (qDescription.Equals("")))
				qDescription = "The SAP query " + queryName + ".";

			String sqlName = Lookups.Conversions.WF(tableName);
			if (sqlName.StartsWith("_"))
				sqlName = Lookups.CertificateTextHelper.DQ(sqlName, 1);
			String fileName = sqlName + ".rsd";
			// location now holds the full path reported as the schemafile output, while the write
			// below receives only fileName.
			location += fileName;

			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">\n\n");
			sb.Append("  <rsb:info title=\"" + XmlAttr(sqlName) + "\" description=\"" + XmlAttr(qDescription) + ".\">\n\n");
			sb.Append("    <!--You may add to or remove from the columns below.-->\n");
			// Adds one blank line before the first non-output column; since columns keep callback
			// order, attr and input elements may interleave.
			bool seenInput = false;
			for (int i = 0; i < columns.Dm(); i++) {
				QueryColumn c = (QueryColumn)columns.Ds(i);

				String columnSize = "";
				String other = "";
				// columnsize is omitted when Length is 0, its value when SAP sent no usable
				// length.
				if (c.Length > 0) {
					columnSize = " columnsize='" + c.Length + "'";
				}
				if (!Lookups.Conversions.WA(c.InputIndex)) {
					other = " other='" + XmlAttr(c.InputIndex) + "'";
				}
				// Only a FieldClass of exactly "output" becomes a read-only attr; any other class,
				// including empty, becomes an input element.
				if (c.FieldClass.Equals("output")) {	//the column is an output column

					String scale = "";
					// Scale is written only for double columns, which come from SAP types
					// packeddecimal or float.
					if (c.GetTypeName().Equals("double")) {
						scale = " scale='" + c.Decimals + "'";
					}
					sb.Append("    <attr name='" + XmlAttr(c.Name) + "' xs:type='" + c.GetTypeName() +
						"'" + columnSize + scale + other + " description='" + XmlAttr(c.Description.Equals("") ? c.Name : c.Description) + "' readonly='true'/>\n");
				} else {	//the column is an input column or an "any" column
					if (!seenInput) {
						sb.Append("\n");
						seenInput = true;
					}
					sb.Append("    <input name='" + XmlAttr(c.Name) + "' xs:type='" + c.GetTypeName() +
						"'" + columnSize + other + " description='" + XmlAttr(c.Description.Equals("") ? c.Name : c.Description) + "' readonly='true'/>\n");
				}
			}
			string p = "";
			// With variants "V1,V2", a requested "V1" passes, while "V3" or "v1" throws; any
			// request throws when no variants were found.
			if (!Lookups.Conversions.WA(ctx.GetInput("variant")))
				p = Lookups.Conversions.Wb(ctx.GetInput("variant"));
			if (!Lookups.Conversions.WA(p) && Lookups.Conversions.WA(variants))
				throw new Lookups.OperationException("A variant may not be specified for this query. There are no variants available for the query.");
			// The name must match one entry of the comma-joined list exactly.
			if (!Lookups.Conversions.WA(p) && Array.IndexOf(variants.Split(','), p) < 0)
				throw new Lookups.OperationException("The specified variant is not available for this query. The available variants are: " + Lookups.Conversions.Wy(variants) + ".");

			// The Workspace input becomes the generated default after escaping; a null input
			// yields an empty default.
			sb.Append("    <input name='Workspace' xs:type='string' description='The workspace to use when executing the query.' " + "values='Global,Local' default='" + XmlAttr(ctx.GetInput("Workspace")) + "'/>\n");
			// values lists every collected variant; a default is added only when a variant was
			// requested and passed the checks.
			sb.Append("    <input name='Variant' xs:type='string' description='The variant for the query.' " + "values='" + XmlAttr(variants) + "'" + (!Lookups.Conversions.WA(p) ? " default='" + XmlAttr(Lookups.Conversions.Wb(ctx.GetInput("variant"))) + "'" : "") + "/>\n");
			sb.Append("    <input name='rows@next' xs:type='string' description='This is a system column used to page through the results in SAP.'/>\n");
			sb.Append("  </rsb:info>\n\n");

			// At run time the generated GET script stores the query name and user group, calls
			// sapadoExecuteQuery and pushes each mapped result.
			sb.Append("  <rsb:set attr=\"usergroup\" value=\"" + XmlAttr(usergroup) + "\"/>");
			sb.Append("  \n\n");
			sb.Append("<rsb:script method='GET'>\n");
			sb.Append("  <rsb:set attr=\"queryname\" value=\"" + XmlAttr(queryName) + "\"/>\n");
			sb.Append("  <rsb:call op='sapadoExecuteQuery' out='outi'>\n");
			sb.Append("    <rsb:map from='outi' to='data' map='* = sap:*' />\n");
			sb.Append("    <rsb:push item='data'/>\n");
			sb.Append("  </rsb:call>\n");
			sb.Append("\n</rsb:script>\n\n\n");
			sb.Append("</rsb:script>");
			// Outputs and the pushed message are set only after r returns.
			Lookups.Conversions.r(ctx, sb.ToString(), fileName, false);

			//Done
			ctx.SetOutput("result", "success");
			ctx.SetOutput("schemafile", location);
			ctx.PushItem("Schema: " + tableName + ".rsd", "The schema " + location + " was created.");
		}

		/// <summary>
		/// SecurityElement.Escape replaces &amp;, &lt;, &gt;, quote and apostrophe with entities,
		/// so "A&amp;B" becomes "A&amp;amp;B"; null becomes an empty string.
		/// </summary>
		private static string XmlAttr(string value) {
			if (value == null)
				return "";
			return System.Security.SecurityElement.Escape(value);
		}
		internal sealed class QueryColumn {
			private string typeName = "";
			public string Description = "";
			public string Name = "";
			public string FieldClass = "";
			public string InputIndex = "";
			public int Length = 0;
			public int Decimals = 0;
			public string GetTypeName() {
				return typeName;
			}
			public void SetTypeName(string typeName) {
				// The type is converted once when set, so GetTypeName returns the converted name,
				// or "" if never set.
				this.typeName = ConvertType(typeName);
			}
			/// <summary>
			/// Lower-cases the SAP type first, so "PackedDecimal" gives "double" and "Integer"
			/// gives "integer"; any unrecognised type gives "string".
			/// </summary>
			private string ConvertType(string typeName) {
				string result = "";
				typeName = typeName.ToLower();
				if (typeName.Equals("date"))
					result = "date";
				else if (typeName.Equals("time"))
					result = "time";
				else if (typeName.Equals("integer"))
					result = "integer";
				else if (typeName.Equals("packeddecimal") || typeName.Equals("float"))
					result = "double";
				else result = "string";
				return result;
			}
		}
		public void FireItem(RSBItem item) {
			if (call.Equals("sapListQueries")) {
				// A comma is added only after the first name, so "V1" then "V2" yields "V1,V2".
				if (variants.Length > 0)
					this.variants = variants + "," + Lookups.Conversions.Wb(item.GetAttr("sap:variant"));
				else this.variants = Lookups.Conversions.Wb(item.GetAttr("sap:variant"));
			} else {
				QueryColumn c = new QueryColumn();
				c.Description = item.GetAttr("sap:fielddescription");
				c.FieldClass = item.GetAttr("sap:fieldclass");
				c.InputIndex = item.GetAttr("sap:fieldinputindex");
				// The API name wins when WA accepts it; otherwise the plain field name is used.
				if (!Lookups.Conversions.WA(item.GetAttr("sap:fieldapiname")))
					c.Name = Lookups.Conversions.WF(item.GetAttr("sap:fieldapiname"));
				else c.Name = Lookups.Conversions.WF(item.GetAttr("sap:fieldname"));
				c.SetTypeName(item.GetAttr("sap:fieldtype"));
				// Decimals and Length stay 0 when WA returns true for the sent value.
				if (!Lookups.Conversions.WA(item.GetAttr("sap:fielddecimals")))
					c.Decimals = Lookups.Conversions.Dm(item.GetAttr("sap:fielddecimals"));
				if (!Lookups.Conversions.WA(item.GetAttr("sap:fieldlength")))
					c.Length = Lookups.Conversions.Dm(item.GetAttr("sap:fieldlength"));
				columns.Add(c);
			}
		}
	}
}
