/*
 * Generates a schema script file for a SOQL query. Execute runs the query once with LIMIT 1, and
 * CollectRow gathers column names from the returned record into the shared columns field. Execute
 * then writes those names into an XML script and stores it in the Location folder as
 * "<TableName>.rsd". The query has to run before the XML is built, because both the attr list and
 * the per-column mappings are driven by columns. GetDescription returns the inputs and outputs
 * this operation advertises.
 */
using System;
using System.IO;
using System.Security;
using System.Text;

namespace SalesforceOps {
	/// <summary>
	/// Implements the CreateTableSchema operation.
	/// </summary>
	///
	internal class CreateTableSchemaCommand : BulkOperationBase, ICommand, IResultCollector {

		/// <summary>
		/// Only CollectRow adds to this list, during the query run in Execute. As an instance
		/// field, it also keeps anything added by earlier calls on the same instance.
		/// </summary>
		private StringCollection<String> columns = new StringCollection<String>();

		public void Execute(CommandContext context) {
			base.Initialize(context);

			LanguageService temp = (LanguageService)context.yc("language.service");
			ConnectionProperties temp2 = temp.yy("_connection");

			String name = context.yA("TableName");
			String soql = context.yA("SOQL");

			String path = temp2.yZ("Location");

			bool b = ConnectionUtils.xR(path);
			// When ConnectionUtils.xR is true for the Location value, the command stops with
			// ConfigurationException before any query is sent.
			if (b) {
				throw new ConfigurationException("Please set the Location connection string property. The Location is the folder where schema files are created; it must be specified to define new schemas.");
			}

			// Only the last "limit" counts, found case-insensitively. When it sits after position
			// 0, StringUtil.c(soql, 0, limit) supplies the text placed before " LIMIT 1". When it
			// is absent (-1) or at position 0, the whole query gets " LIMIT 1" appended, since one
			// row is enough to learn the columns.
			int limit = soql.ToLower().LastIndexOf("limit");
			this.Request.nD("query", limit > 0 ? StringUtil.c(soql,0,limit) + " LIMIT 1": soql + " LIMIT 1");
			Results.Clear();
			((CommandRunner)context).B(new SalesforceQueryOperation(), this.Request, this);

			// columns is filled only through CollectRow, so a query that yields no record fails
			// this test and raises ParseFailure "500" before any file is written.
			b = this.columns.nA() >= 1;
			if (!b) {
				throw new ParseFailure("500", "No results returned. Cannot build schema file.");
			}

			String description = context.yA("TableDescription");
			b = (description != null && !description.Equals(""));
			// A null or empty TableDescription falls back to this default text.
			if (!b) description = "A view for a predefined SOQL query.";

			// Ensures a trailing separator so that the folder and the file name join into a single
			// path.
			b = path.EndsWith(PathUtils.ni());
			if (!b) {
				path = path + PathUtils.ni();
			}
			String folder = path;
			path = path + name + ".rsd";
			// GetFullPath resolves segments such as "..". For example, TableName "..\other" with
			// Location "C:\schemas\" resolves to "C:\other.rsd", which no longer starts with the
			// folder, so ParseFailure is raised. The comparison ignores case.
			if (!Path.GetFullPath(path).StartsWith(Path.GetFullPath(folder), StringComparison.OrdinalIgnoreCase)) {
				throw new ParseFailure("500", "Invalid table name: " + name);
			}

			// SecurityElement.Escape turns characters such as <, >, &, ' and " into entities, so
			// these values cannot close the single-quoted attributes they are placed into.
			String nameAttr = SecurityElement.Escape(name);
			String descriptionAttr = SecurityElement.Escape(description);

			StringBuilder xml = new StringBuilder();

			xml.Append("<rsb:script xmlns:rsb='http://www.melmetro.com/ns/rsbscript/2'>\n\n");

			xml.Append("  <rsb:info title='" + nameAttr + "' desc='" + descriptionAttr + "'>\n");
			xml.Append("    <!-- You can modify the name, type, and column size here.  The name must match the values in the rsb:script block below -->\n");
			// Every column becomes a string attribute with size 2000, in the order CollectRow
			// added it. This loop and the mapping loop below read the same list, so the names in
			// both blocks line up.
			for (int i = 0; i < this.columns.nA(); i++) {
				xml.Append("    <attr name='" + this.columns.nl(i) + "' xs:type='string' columnsize='2000' />\n");
			}

			// rows@next is the paging input that ExecuteSoqlCommand checks to switch to its
			// salesforceQueryMore path.
			xml.Append("\n    <input name='rows@next' xs:type='string' desc='This is a system column used to page through the results in Salesforce.'/>\n");

			xml.Append("  </rsb:info>\n\n");
			xml.Append("  <rsb:set attr='BatchSize' value='500'/>\n");
			// BatchSize 500 is the same default ExecuteSoqlCommand lists for its BatchSize input.
			// The query is embedded after going through ConnectionUtils.xB.
			xml.Append("  <rsb:set attr='Query' value='" + ConnectionUtils.xB(soql) + "'/>\n\n");
			xml.Append("  <rsb:script method='GET'>\n  <rsb:set attr='table' value='" + nameAttr + "'/>\n");

			xml.Append("    <rsb:call op='salesforceadoExecuteSOQL' output='out'>\n");
			xml.Append("      <!-- You can modify the names of the fields here.  The attr name must match the values in the rsb:info block.  Do not modify the names in the value attribute. -->\n");
			// Each mapping reads the column under its own name, wrapped in def(''), so the attr
			// names match the rsb:info entries above.
			for (int i = 0; i < this.columns.nA(); i++) {
				xml.Append("      <rsb:set attr='" + this.columns.nl(i) + "'  value=\"[" + this.columns.nl(i) + " | def('')]\" />\n");
			}

			xml.Append("      <rsb:push/>\n");
			xml.Append("    </rsb:call>\n");

			xml.Append("\n  </rsb:script>\n");
			xml.Append("</rsb:script>");

			// The path handed over here has already passed the folder check above.
			ConnectionUtils.D(context, xml.ToString(), path, false);

			// These outputs correspond to the Result and SchemaFile outputs listed in
			// GetDescription.
			context.yl("result", "success");
			context.yl("schemafile", path);
			context.yB("Schema: " + name + ".rsd", "The schema " + path + " was created.");
		}

		public String GetDescription() {
			DescriptionBuilder sb = new DescriptionBuilder();
			sb.nE("<rsb:info title='CreateTableSchema' desc='Creates a schema file for the specified SOQL query.'>");
			sb.nE("<input name='TableName'       desc='The name of the table for which to create a schema.' required='True'/>");
			sb.nE("<input name='SOQL'             desc='The SOQL query to issue to Salesforce.' required='True'/>");
			sb.nE("<input name='TableDescription' desc='An optional description of the table.'/>");
			sb.nE("<output name='Result'          desc='Returns Success or Failure.'/>");
			sb.nE("<output name='SchemaFile'      desc='The generated schema file.'/>");
			sb.nE("</rsb:info>");

			String xml = sb.nt();

			return xml;
		}

		/// <summary>
		/// Keeps only keys with the "sf:" prefix and drops the bookkeeping keys ending in
		/// querylocator, totalrecords, done or _size. A name containing "_records_" (tested on the
		/// lowercased key) is rebuilt by StringUtil.c and StringUtil.ns from the parts around that
		/// marker before it is added.
		/// </summary>
		public void CollectRow(ConnectionProperties row) {
			ResultRecord record = ((ResultWrapper)row).nF();
			NodeDictionary fields = record.nl();
			ChildNodeCursor keys = fields.nc();
			while (keys.nw()) {
				String key = keys.nA().ToString();
				if (key.StartsWith("sf:") && (!key.EndsWith("querylocator")) && (!key.EndsWith("totalrecords")) && (!key.EndsWith("done")) && (!key.EndsWith("_size"))) {
					key = StringUtil.ns(key, "sf:".Length);
					if (key.ToLower().Contains("_records_")) {
						int index = key.IndexOf("_records_");
						this.columns.Add(StringUtil.c(key, 0, index + 1) + StringUtil.ns(key, index + "_records_".Length));
					} else {
						this.columns.Add(key);
					}
				}
			}
		}
	}
}
