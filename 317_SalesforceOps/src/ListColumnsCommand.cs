/*
 * Describes the columns of a table. Execute requests field metadata for the tableName input (and
 * the ColumnName input), and CollectColumn turns each returned field row into one column row. That
 * row carries key, reference, type, size, scale, read-only, nullable, picklist and
 * child-relationship values. When the pseudocolumns connection setting is exactly "*=*", Execute
 * then adds SOQL and ExternalIdColumn pseudo-column rows. The child-relationship lists are built
 * once, from the first row that has any, and repeated on every later column row.
 */
using System;
using System.Text;

namespace SalesforceOps {
	/// <summary>
	/// Implements the ListColumns command.
	/// </summary>
	///
	internal class ListColumnsCommand : BulkOperationBase, ICommand, IResultCollector {

		/// <summary>
		/// Read from "_connection" in Execute and consulted again in CollectColumn for columnsize,
		/// so Execute has to set it before rows arrive.
		/// </summary>
		private ConnectionProperties connection = null;

		/// <summary>
		/// These three builders hold comma-separated lists aligned by position. An empty
		/// childTables is what triggers building them in CollectColumn.
		/// </summary>
		private StringBuilder childTables = new StringBuilder();

		private StringBuilder relationshipNames = new StringBuilder();

		private StringBuilder childFields = new StringBuilder();

		/// <summary>
		/// Kept so that CollectColumn writes into the same context Execute received.
		/// </summary>
		private CommandContext context;

		public String GetDescription() {
			String s = "";

			return s;
		}

		public void Execute(CommandContext context) {
			// Stored before Initialize, so the field is ready before any row is collected.
			this.context = context;
			LanguageService temp = (LanguageService)context.yc("language.service");
			this.connection = temp.yy("_connection");
			this.Initialize(context);
			String tablename = context.yA("tableName");
			String columnName = context.yA("ColumnName");

			this.Request.nD("objectname", tablename);
			this.Request.nD("fieldname", columnName);

			((CommandRunner)context).K(new ColumnMetadataHandler(), this.Request, this, context.nK());

			String allowPseudoColumns = this.connection.yZ("pseudocolumns");
			// Only the exact text "*=*" enables the pseudo rows; any other value, including null,
			// adds none. This block runs only after the metadata call returns.
			if (allowPseudoColumns != null && allowPseudoColumns.Equals("*=*")) {

				context.yl("ColumnName", "SOQL");
				context.yl("IsKey", "false");
				context.yl("IsNullable", "false");
				context.yl("ColumnSize", "2000");
				context.yl("NumericScale", "0");
				context.yl("SystemDataType", "String");
				context.yl("IsPseudoColumn", "true");
				context.yl("IsReadOnly", "false");
				context.yl("Description", "Specifies the SOQL query to execute against the Salesforce servers. If this pseudo column is set from the WHERE clause it will take precedence over the original query.");

				context.yB("SOQL", "SQOL");

				context.yl("ColumnName", "ExternalIdColumn");
				context.yl("IsKey", "false");
				context.yl("IsNullable", "false");
				context.yl("ColumnSize", "2000");
				context.yl("NumericScale", "0");
				context.yl("SystemDataType", "String");
				context.yl("IsPseudoColumn", "true");
				context.yl("IsReadOnly", "false");
				context.yl("Description", "Specifies the external Id column to use if performing an insert. If this value is specified, upsert will be used when the INSERT command is called.");

				context.yB("ExternalIdColumn", "ExternalIdColumn");
			}
		}

		public void CollectColumn(ConnectionProperties row) {
			// childFields is not reset here. With zero children the loop appends nothing, so for a
			// table without child relationships this block reruns on every row without growing.
			if (this.childTables.Length == 0) {
				int children = row.nQ("sf:childrelationships_childsobject");
				int names = row.nQ("sf:childrelationships_relationshipname");
				this.childTables = new StringBuilder();
				this.relationshipNames = new StringBuilder();
				for (int j = 0; j < children; j++) {
					if (j != 0) {
						this.childTables.Append(",");
						this.relationshipNames.Append(",");
						this.childFields.Append(",");
					}
					this.childTables.Append(row.nK("sf:childrelationships_childsobject", j));
					this.childFields.Append(row.nK("sf:childrelationships_field", j));
					// Commas go into all three lists even when a name is missing, which keeps
					// positions aligned. For example, 3 child tables and 2 names give "A,B,C" and
					// "r1,r2,".
					if (names > j) {
						this.relationshipNames.Append(row.nK("sf:childrelationships_relationshipname", j));
					}
				}

			}
			this.context.nn().nn(null);
			this.context.yl("relationshipnames", this.relationshipNames.ToString());
			this.context.yl("childtables", this.childTables.ToString());
			this.context.yl("childtableRelatedFields", this.childFields.ToString());
			String column = row.yZ("sf:fields_name");

			// iskey is "true" only when StringUtil.nl(column, "ID") returns true.
			if (StringUtil.nl(column, "ID")) {
				this.context.yl("iskey", "true");
			} else {
				this.context.yl("iskey", "false");
			}
			this.context.yl("columnname", column);

			int referenceto = row.nQ("sf:fields_referenceto");
			String referencetovalue = "";
			for (int j = 0; j < referenceto; j++) {
				if (j > 0) {
					referencetovalue += ",";
				}
				referencetovalue += row.nK("sf:fields_referenceto", j);
			}
			this.context.yl("referenceto", referencetovalue);
			// references is set only for a single target. "Account" becomes "Account.Id", while
			// "Account,Contact" or no target at all gives "".
			if (referencetovalue.Length > 0 && referencetovalue.IndexOf(",") == -1) {
				referencetovalue += ".Id";
				this.context.yl("references", referencetovalue);
			} else {
				this.context.yl("references", "");
			}
			String relationshipName = row.yZ("sf:fields_relationshipname");
			// A missing relationship name is output as "" rather than null.
			if (relationshipName == null) {
				relationshipName = "";
			}

			this.context.yl("relationshipName", relationshipName);

			String soaptype = row.yZ("sf:fields_soaptype");
			String sftype = row.yZ("sf:fields_type");

			this.context.yl("int_DSType", soaptype);

			this.context.yl("numericscale", "0");

			// isdbgenerated is the string form of the boolean that ConnectionUtils.nt returns for
			// sf:fields_defaultedOnCreate, with false as the fallback.
			this.context.yl("isdbgenerated", ("" + ConnectionUtils.nt(row.yZ("sf:fields_defaultedOnCreate"), false)));
			int valuecount = row.nQ("sf:fields_picklistvalues_value");
			// Each picklist index k carries four parallel entries. The count comes from the value
			// entries, so the active, default and label entries are read at those same indexes.
			for (int k = 0; k < valuecount; k++) {
				this.context.l("picklist_isactive", row.nK("sf:fields_picklistvalues_active", k), k);
				this.context.l("picklist_isdefault", row.nK("sf:fields_picklistvalues_defaultvalue", k), k);
				this.context.l("picklist_label", row.nK("sf:fields_picklistvalues_label", k), k);
				this.context.l("picklist_value", row.nK("sf:fields_picklistvalues_value", k), k);
			}

			// A non-empty columnsize connection setting overrides the field length. The double and
			// int branches below still replace it with precision or digits.
			String columnsize = this.connection.yZ("columnsize");
			if (columnsize != null && !columnsize.Equals("")) {
				this.context.yl("columnsize", columnsize);
			} else {
				this.context.yl("columnsize", row.yZ("sf:fields_length"));
			}

			// soaptype decides systemdatatype in this order: double, boolean, int, then date or
			// datetime, and string for anything else.
			if (StringUtil.nl(soaptype, "xsd:double")) {
				this.context.yl("systemdatatype", "double");
				this.context.yl("columnsize", row.yZ("sf:fields_precision"));
				this.context.yl("numericscale", row.yZ("sf:fields_scale"));
			} else {
				if (StringUtil.nl(soaptype, "xsd:boolean")) {
					this.context.yl("systemdatatype", "boolean");
				} else {
					if (StringUtil.nl(soaptype, "xsd:int")) {
						this.context.yl("systemdatatype", "int");
						this.context.yl("columnsize", row.yZ("sf:fields_digits"));
						this.context.yl("numericscale", row.yZ("sf:fields_scale"));
					} else {
						if (StringUtil.nl(soaptype, "xsd:date") || StringUtil.nl(soaptype, "xsd:datetime")) {
							this.context.yl("systemdatatype", "datetime");
						} else {
							this.context.yl("systemdatatype", "string");
							// The 255 default applies only when the connection's columnsize is
							// null. An empty setting keeps the field length set above.
							if (columnsize == null && StringUtil.nl(sftype, "picklist")) {
								this.context.yl("columnsize", "255");
							}
						}
					}
				}
			}

			String accessAttrUpdatable = row.yZ("sf:fields_updatable");
			String isNullable = row.yZ("sf:fields_nillable");
			String accessAttrCreatable = row.yZ("sf:fields_createable");

			// A field counts as writable if either updatable or createable is "true". isreadonly
			// becomes "true" only when neither is.
			if (accessAttrUpdatable != null && StringUtil.nl(accessAttrUpdatable, "true")) {
				this.context.yl("isreadonly", "false");
			}
			else if (accessAttrCreatable != null && StringUtil.nl(accessAttrCreatable, "true")) {
				this.context.yl("isreadonly", "false");
			}
			else {
				this.context.yl("isreadonly", "true");
			}

			// Any nillable value other than "true", including a missing one, yields "false".
			if (isNullable != null && StringUtil.nl(isNullable, "true")) {
				this.context.yl("isnullable", "true");
			}
			else {
				this.context.yl("isnullable", "false");
			}

			this.context.yl("description", "Label " + row.yZ("sf:fields_label") + " corresponds to this field.");
			this.context.yB(column, column);
		}
	}
}
