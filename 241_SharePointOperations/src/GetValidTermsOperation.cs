/*
 * Looks up a taxonomy column by name, takes its term store, term set and anchor ids, and runs a
 * term-set query with them, then copies the returned rows to cvp. Both queries collect through
 * CollectRow into this.h, which is cleared before each one so the second pass reads only term
 * rows. A missing term store or term set id stops the call with an error before the second query
 * runs.
 */
using System;
using System.Windows.Forms;
 

namespace SharePointOperations {
	#region GetValidTerms
	internal class GetValidTermsOperation : ListOperationBase, IOperation, IItemCollector {
        public void Execute(RequestContext context) {
            this.bG(context);
            string columnName = context.te("columnname");

            this.h.Clear();
            ((OperationHost)context).J(new ColumnQueryHandler(), cvq, this);

            string termStoreId = "";
            string termSetId = "";
            string taxontermid = "";
            for (int i = 0; i < this.h.be(); i++) {
                DataRow2 rekord = (DataRow2)this.h.bn(i);
                    // Column names are matched case-insensitively and only the first match is
                    // read. If any row is present, a null columnname input makes the ToLower call
                    // throw.
                    if (rekord.bb("sps:name").ToLower().Equals(columnName.ToLower())) {
                        if (!CommonHelper.IQ(rekord.bb("sps:termstoreid"))) {
                            termStoreId = rekord.bb("sps:termstoreid");
                        }
                        if (!CommonHelper.IQ(rekord.bb("sps:termsetid"))) {
                            termSetId = rekord.bb("sps:termsetid");
                        }
                        if (!CommonHelper.IQ(rekord.bb("sps:anchorid"))) {
                            taxontermid = rekord.bb("sps:anchorid");
                        }
                        break;
                    }
            }
            //only throw an exception if the termstoreid and termsetid attributes are empty
            if (termStoreId.Equals("") || termSetId.Equals("")) {
                // Also raised when no column matched, since both ids then keep their empty
                // starting values.
                throw ErrorFactory.p("SharePoint Exception", "A taxonomy field with the name {0} could not be located.", columnName);
            }

            cvq.bQ("termstoreid", termStoreId);
            cvq.bQ("termsetid", termSetId);
            //Specifies the GUID of a taxonomy term, or zeros to reference the top level.
            if ((taxontermid.IndexOf("0000") == -1) && (taxontermid.IndexOf("0-0") == -1)) {
                cvq.bQ("termid", taxontermid);
            }
            // lcid is copied from the localeid input as given, without any check.
            cvq.bQ("lcid", context.te("localeid"));

            // Cleared so EmitTermIds reads only the term-set rows.
            this.h.Clear();
            ((OperationHost)context).J(new GetTermSetsOperation(), cvq, this);

            this.EmitTermIds();
        }

        /// <summary>
        /// Each collected row that passes the CommonHelper.IQ guard is copied into a new cvp row,
        /// and cvp.bQ is called for it; the other rows are skipped.
        /// </summary>
        public void EmitTermIds() {
            for (int i = 0; i < this.h.be(); i++) {
                DataRow2 source = (DataRow2)this.h.bn(i);
                if (!CommonHelper.IQ(source.bb(""))) {
                    DataRow2 target = ((IRowProvider)cvp.bb()).bn();
                    target.bQ(source.bm());
                    cvp.bQ();
                }
            }
        }

        public string GetDescription() {
            string instTabela = "";
            return instTabela;
        }

        public void CollectRow(PropertyBag item) {
            DataRow2 target = ((IRowProvider)item).bn();
            this.h.Add(target);
        }

        public GetValidTermsOperation() {
        }
	}

	#endregion GetValidTerms
}
