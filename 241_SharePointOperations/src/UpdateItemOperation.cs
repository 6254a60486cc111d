/*
 * Updates one list item. The table input is resolved to an internal list name. Each column from
 * the column-list query then either adds a name#, value# and format# entry for a writable column
 * that has an input, or, for a key column, supplies the item id. The entries and itemid go in cvq
 * to UpdateListItemsAction, and both lookups read the arrays that tG returns.
 */
using System;
using System.Windows.Forms;
 

namespace SharePointOperations {
	#region Update

	internal class UpdateItemOperation : ListOperationBase, IOperation {
        public void Execute(RequestContext context) {
            this.bG(context);
            LanguageService language = (LanguageService)context.tW("language.service");
            PropertyBag query = language.tt("_query");
            PropertyBag connection = language.tt("_connection");
            string idFromInputData = "";
            string tableName = context.te("table");
            // Only a null table input is rejected. With no matching table, internalTableName stays
            // null and is still written as list.
            if (tableName == null) {
                throw ErrorFactory.p("Update", "The list must be specified.");
            }
            // tablename and query:table are both set on the shared currParams, so the table and
            // column queries run with the same values.
            PropertyBag currParams = context.bd();
            currParams.bQ("connectionobject", connection.tZ("connectionobject"));
            currParams.bQ("tablename", tableName);
            currParams.bQ("query:table", tableName);
            PropertyBag[] spojTab = ((OperationHost)context).tG(new TableListQuery(), currParams);
            string internalTableName = null;
            for (int j = 0; j < spojTab.Length; j++) {
                PropertyBag recordTab = spojTab[j];
                if (recordTab.tZ("tablename").ToLower().Equals(tableName.ToLower())) {
                    internalTableName = recordTab.tZ("internaltablename");
                    break;
                }
            }
            cvq.bQ("list", internalTableName);
            PropertyBag[] ebrTab = ((OperationHost)context).tG(new ColumnListQuery(), currParams);
            for (int j = 0; j < ebrTab.Length; j++) {
                PropertyBag recordTab = ebrTab[j];
                string ebra = recordTab.tZ("ColumnName");
                string ime = CommonHelper.IL(ebra);
                // A writable column with an input is always sent as a value, even if it is a key;
                // only read-only or input-less columns reach the key check.
                if (!BooleanParser.FQ(recordTab.tZ("IsReadOnly")) && (context.te(ime) != null)) {
                    cvq.bQ("name#", recordTab.tZ("internalcolumnname"));
                    cvq.bQ("value#", context.te(ime));
                    cvq.bQ("format#", recordTab.tZ("systemdatatype"));
                } else if (CommonHelper.bK(recordTab.tZ("iskey"), false) && (!ebra.Equals("FileRef")) ) {
                    if (context.te(ime) != null) {
                        idFromInputData = context.te(ime);
                    } else {
                        throw ErrorFactory.p("Update", "Specify the {0} column  to update data in the {1} table.", ebra, tableName);
                    }
                }
            }

            // itemid stays empty when no key column qualified.
            cvq.bQ("itemid", idFromInputData);

            ((OperationHost)context).tn(new UpdateListItemsAction(), cvq);
        }

        public string GetDescription() {
            XmlBuilder ebt = new XmlBuilder();
            ebt.bs("<rsb:info                     desc='Updates a SharePoint list.'>");
            ebt.bs("<input name='Id'              desc='The Id of the list item to be updated.' />");
            ebt.bs("<input name='*'               desc='Other columns that need to be updated.' />");
            ebt.bs("<output name='*'              desc='The Id and other results from the update.' />");
            ebt.bs("</rsb:info>");
            string instTabela = ebt.bK();
            return instTabela;
        }
	}

	#endregion Update
}
