/*
 * Reads items from a list through three queries that share cvq. A table-list query resolves the
 * table input to an internal list name and turns on recurrence expansion for Events lists. A
 * column-list query groups column names and data types by internal name, and a list-items query
 * fetches the rows. Each query collects through CollectRow into base.h, which is cleared before
 * each run. BuildResultColumns then writes each matched value to cvp under every column name that
 * shares its key, trimming it by data type, and stops at the query limit.
 */
using System;
using System.Windows.Forms;
 

namespace SharePointOperations {
	#region Select

	internal class SelectOperation : ListOperationBase, IOperation, IItemCollector {
        public void Execute(RequestContext context) {
            this.bG(context);

            LanguageService language = (LanguageService)context.tW("language.service");
            PropertyBag query = language.tt("_query");
            PropertyBag connection = language.tt("_connection");

            cvq.bQ("connectionobject", connection.tZ("connectionobject"));
            cvq.bQ("tablename", context.te("table"));
            base.h.Clear();
            ((OperationHost)context).J(new TableListQuery(), cvq, this);
            for (int i = 0; i < base.h.be(); i++) {
                DataRow2 rekord = (DataRow2)base.h.bn(i);
                // The first row whose tablename matches case-insensitively gives both list and
                // query:table.
                if (rekord.bb("tablename").ToLower().Equals(context.te("Table").ToLower())) {
                    cvq.bQ("list", rekord.bb("internaltablename"));
                    cvq.bQ("query:table", rekord.bb("internaltablename"));
                    // Only a basetemplate of exactly "Events" turns on recurrence, which later
                    // changes how paging is handled in BuildResultColumns.
                    if (rekord.bb("basetemplate").Equals("Events")) {
                        cvq.bQ("expandrecurrence", "True");
                        expandRecurrence = true;
                    }
                    break;
                }
            }

            // When no table row supplied a list, the raw Table input is used for both entries.
            if (CommonHelper.IQ(cvq.tZ("list"))) {
                cvq.bQ("list", context.te("Table"));
                cvq.bQ("query:table", context.te("Table"));
            }
            if (!CommonHelper.IQ(context.te("id"))) {
                cvq.bQ("rec:id", context.te("id"));
            }
            if (!CommonHelper.IQ(cvq.tZ("rows@next"))) {
                cvq.bQ("rows@next", cvq.tZ("rows@next"));
            }
            base.h.Clear();
            ((OperationHost)context).J(new ColumnListQuery(), cvq, this);
            for (int i = 0; i < base.h.be(); i++) {
                DataRow2 rekord = (DataRow2)base.h.bn(i);
                // Columns are grouped under the lowercased result of CommonHelper.bC over
                // internalcolumnname and columnname. A repeated key appends to the existing pair
                // of lists, so columnsByName and typesByName stay parallel, index for index.
                string shortColName = CommonHelper.bC(rekord.bb("internalcolumnname"), rekord.bb("columnname"));
                if (columnsByName.ContainsKey(shortColName.ToLower())) {
                    ObjectList odgColumns = (ObjectList)columnsByName.bs(shortColName.ToLower());
                    ObjectList odgColumns2 = (ObjectList)typesByName.bs(shortColName.ToLower());
                    odgColumns.Add(rekord.bb("columnname"));
                    odgColumns2.Add(rekord.bb("DataSourceDataType"));
                } else {
                    ObjectList odgColumns = new ObjectList();
                    ObjectList odgColumns2 = new ObjectList();
                    odgColumns.Add(rekord.bb("columnname"));
                    odgColumns2.Add(rekord.bb("DataSourceDataType"));
                    columnsByName.bL(shortColName.ToLower(), odgColumns);
                    typesByName.bL(shortColName.ToLower(), odgColumns2);
                }
            }
            // All fields are requested. The filter comes from the CAMLQuery input when it passes
            // the IQ guard, and otherwise from the _query bag's CAMLQuery value.
            cvq.bQ("fields", "*");
            if (!CommonHelper.IQ(context.te("CAMLQuery"))) {
                cvq.bQ("filter", context.te("CAMLQuery"));
            } else {
                cvq.bQ("filter", query.tZ("CAMLQuery"));
            }
            if (!CommonHelper.IQ(context.te("QueryOptions"))) {
                cvq.bQ("queryoptions", context.te("QueryOptions"));
            }
            // The connection page size, when given, is sent as maxresults and is read again by
            // BuildResultColumns for its recurrence check.
            if (!CommonHelper.IQ(connection.tZ("pagesize"))) {
                cvq.bQ("maxresults", connection.tZ("pagesize"));
            }
            cvq.bQ("nextpage", cvq.tZ("rows@next"));
            // Cleared so BuildResultColumns reads only item rows, not column rows.
            base.h.Clear();
            ((OperationHost)context).J(new ListItemsOperation(), cvq, this);

            // limit must be set before BuildResultColumns runs; without a _query limit it stays
            // -1.
            if (query != null) {
                if (!CommonHelper.IQ(query.tZ("limit"))) {
                    this.limit = CommonHelper.bZ(query.tZ("limit"));
                }
            }

            this.BuildResultColumns();
        }

        /// <summary>
        /// Walks the item rows in order until stanjePetlje is set. Each name from the row's list is
        /// sliced at index 4 by StringSlicer.bs and looked up in columnsByName; unmatched names are
        /// skipped.
        /// </summary>
        public void BuildResultColumns() {
            LanguageService language = (LanguageService)cvp.tW("language.service");
            PropertyBag connection = language.tt("_connection");
            // Defaults to 1000 and is replaced by the connection pagesize when given; it is used
            // only for the recurrence check below.
            int qtyToFetch = 1000;
            bool stanjePetlje = false;
            if (!CommonHelper.IQ(connection.tZ("pagesize"))) {
                qtyToFetch = CommonHelper.bZ(connection.tZ("pagesize"));
            }
            for (int i = 0; i < base.h.be() && !stanjePetlje; i++) {
                DataRow2 xn = (DataRow2)base.h.bn(i);
                ObjectList metaPodacii = xn.bd("");
                for (int c = 0; c < metaPodacii.be(); c++) {
                    string currCol = (string)metaPodacii.bJ(c);
                    currCol = StringSlicer.bs(currCol, 4);
                    if (columnsByName.ContainsKey(currCol)) {
                        ObjectList odgColumns = (ObjectList)columnsByName.bs(currCol);
                        ObjectList odgTipova = (ObjectList)typesByName.bs(currCol);

                        string currVal = xn.bb(currCol);
                        // Every column name grouped under the key gets its own copy of the value,
                        // trimmed according to its own data type.
                        for (int q = 0; q < odgTipova.be(); q++) {
                            string currCol2 = (string)odgColumns.bn(q);
                            string tipOdgovr = (string)odgTipova.bn(q);
                            tipOdgovr = tipOdgovr.ToLower();
                            string tmpVal = currVal;
                            // For calculated or computed types, the prefixes datetime;#,
                            // boolean;#, float;# and string;# are removed wherever they appear, so
                            // "float;#3.5" becomes "3.5". A value starting with error;# ends the
                            // inner loop, so that column and any later ones under the same key get
                            // nothing from this row.
                            if (tipOdgovr.StartsWith("calculated") || tipOdgovr.StartsWith("computed")) {
                                tmpVal = tmpVal.Replace("datetime;#", "");
                                tmpVal = tmpVal.Replace("boolean;#", "");
                                tmpVal = tmpVal.Replace("float;#", "");
                                tmpVal = tmpVal.Replace("string;#", "");
                                if (tmpVal.StartsWith("error;#")) {
                                    break;
                                }
                            } else if (tipOdgovr.Equals("user") || tipOdgovr.Equals("lookup") || tipOdgovr.Equals("taxonomyfieldtype")) {
                                // The value is sliced at the first ;# only when that separator is
                                // past index 0. For example, "7;#Smith" has it at 1 and is sliced,
                                // while ";#Smith" has it at 0 and is kept whole.
                                if (tmpVal.IndexOf(";#") > 0) {
                                    tmpVal = StringSlicer.bs(tmpVal, tmpVal.IndexOf(";#") + 2);
                                }
                            } else if (tipOdgovr.Equals("user_id") || tipOdgovr.Equals("lookup_id") || tipOdgovr.Equals("taxonomyfieldtype_id")) {
                                if (tmpVal.IndexOf(";#") > 0) {
                                    tmpVal = StringSlicer.W(tmpVal, 0, tmpVal.IndexOf(";#"));
                                }
                            }

                            // Output names go through CommonHelper.IL, the same form the insert
                            // and update operations use for input keys.
                            cvp.tm(CommonHelper.IL(currCol2), tmpVal);
                        }
                    }
                }
                //handle the next page
                if (!CommonHelper.IQ(xn.bb("nextpage"))) {
                    string[] narr = CommonHelper.ba(xn.bb("nextpage"), "\n");
                    if (narr.Length == 2) {
                        int x = CommonHelper.bZ(narr[1]);
                        if (x == this.limit) {
                            stanjePetlje = true;
                        }
                    }
                } else {
                    if (this.limit == (i + 1)) {
                        stanjePetlje = true;
                    }
                }
                // rows@next is set only while the loop goes on and recurrence is off. With
                // recurrence on, no marker is written; instead, reaching a row count equal to the
                // page size, with no limit or below it, throws. For example, page size 100 and
                // limit -1 throw at i = 99.
                if (!stanjePetlje) {
                    //more pages are remaining
                    if (!expandRecurrence) {
                        cvp.tm("rows@next", xn.bb("nextpage"));
                    } else {
                        if (((this.limit <= 0) || (i + 1 < this.limit)) && (qtyToFetch == (i + 1))) {
                            throw ErrorFactory.p("SharePoint Exception", "There may be additional results to return that were missed by the query. Specify a higher page size to get all results.");
                        }
                    }
                }
                cvp.bQ();
            }
        }

        public string GetDescription() {
            XmlBuilder ebt = new XmlBuilder();
            ebt.bs("<rsb:info                     desc='Executes a stored procedure.'>");
            ebt.bs("<input name='*'               desc='Inputs may vary for various operations.' />");
            ebt.bs("<output name='id'             desc='Id of the returned entity.' />");
            ebt.bs("<output name='*'              desc='Entities may be returned with many values.' />");
            ebt.bs("</rsb:info>");
            string instTabela = ebt.bK();
            return instTabela;
        }

        public void CollectRow(PropertyBag item) {
            DataRow2 target = ((IRowProvider)item).bn();
            base.h.Add(target);
        }

        private int limit = -1;
        /// <summary>
        /// Filled by Execute and read by BuildResultColumns; both are instance fields, so entries
        /// stay for later calls on the same instance.
        /// </summary>
        private CounterDictionary columnsByName = new CounterDictionary();
        private CounterDictionary typesByName = new CounterDictionary();
        /// <summary>
        /// Set in Execute for Events lists and read only by BuildResultColumns.
        /// </summary>
        internal bool expandRecurrence = false;
	}

	#endregion Select
}
