/*
 * Inserts one list item. The table input is resolved to an internal list name through a table-list
 * query. The column list is then scanned, and every writable column that has a matching input adds
 * a name#, value# and format# entry to cvq before ListItemAdder runs. Both lookups read the arrays
 * that tG returns instead of collecting rows.
 */
using System;
using System.Windows.Forms;
 

namespace SharePointOperations {
	#region Insert

	internal class InsertItemOperation : ListOperationBase, IOperation {
        public void Execute(RequestContext context) {
            bG(context);
            LanguageService language = (LanguageService)context.tW("language.service");
            PropertyBag query = language.tt("_query");
            PropertyBag connection = language.tt("_connection");
            string itemId = context.te("id");
            string tableName = context.te("table");
            // Only a null table input is rejected here; an empty one goes on to the lookups.
            if (tableName == null) {
                throw ErrorFactory.p("Insert", "The list in which the item is to be inserted must be specified.");
            }

            PropertyBag currParams = context.bd();
            currParams.bQ("connectionobject", connection.tZ("connectionobject"));
            currParams.bQ("query:table", tableName);
            // currParams comes from context.bd and is shared by both lookups, so the column query
            // sees the same connection and query:table entries.
            PropertyBag[] spojTab = ((OperationHost)context).tG(new TableListQuery(), currParams);
            string internalTableName = null;
            for (int j = 0; j < spojTab.Length; j++) {
                PropertyBag recordTab = spojTab[j];
                // The first case-insensitive match wins. With no match, internalTableName stays
                // null and is still written to cvq as list.
                if (recordTab.tZ("tablename").ToLower().Equals(tableName.ToLower())) {
                    internalTableName = recordTab.tZ("internaltablename");
                    break;
                }
            }
            // The id input is passed on as given, including null.
            cvq.bQ("id", itemId);
            cvq.bQ("list", internalTableName);
            PropertyBag[] ebraTab2 = ((OperationHost)context).tG(new ColumnListQuery(), currParams);
            for (int j = 0; j < ebraTab2.Length; j++) {
                PropertyBag recordTab = ebraTab2[j];
                string ebra = recordTab.tZ("ColumnName");
                // Inputs are looked up under the CommonHelper.IL form of ColumnName, not under
                // ColumnName itself.
                string ime = CommonHelper.IL(ebra);
                // Read-only columns and columns with no input are skipped. The same name#, value#
                // and format# keys are written for each remaining column, in the order the column
                // query returns them.
                if (!BooleanParser.FQ(recordTab.tZ("IsReadOnly")) && (context.te(ime) != null)) {
                    cvq.bQ("name#", recordTab.tZ("internalcolumnname"));
                    cvq.bQ("value#", context.te(ime));
                    cvq.bQ("format#", recordTab.tZ("systemdatatype"));
                }
            }

            ((OperationHost)context).tn(new ListItemAdder(), cvq);
        }

        public string GetDescription() {
            XmlBuilder sb = new XmlBuilder();
            sb.bs("<rsb:info                     desc='Insert an item in the SharePoint list.'>");
            sb.bs("<input name='*'               desc='The columns to be updated.' />");
            sb.bs("<output name='*'              desc='The Id and other results from the insert.' />");
            sb.bs("</rsb:info>");
            string instTabela = sb.bK();
            return instTabela;
        }
	}

	#endregion Insert
}
