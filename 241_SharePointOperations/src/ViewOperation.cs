/*
 * Runs a named view operation. CreateOperation maps the operationname input to a list, add, update
 * or delete view action, and Execute hands that action cvq after splitting a composite id input
 * into list and viewid. EmitViewIds then copies the rows that CollectRow appended to base.h into
 * cvp, tagging each with an sps:id built in the same list|viewid form, so an output id can be
 * passed back as input.
 */
using System;
using System.Windows.Forms;
 

namespace SharePointOperations {
	#region ExecView

    internal class ViewOperation : ListOperationBase, IOperation, IItemCollector {
        /// <summary>
        /// Matching is exact and case-sensitive. An unknown name throws ProviderException, and a
        /// null name throws on the first Equals.
        /// </summary>
        public static IOperation CreateOperation(string operationName) {
            IOperation operation = null;
            if (operationName.Equals("spsListViews")) {
                operation = new GetViewsAction();
            } else if (operationName.Equals("spsAddView")) {
                operation = new AddView();
            } else if (operationName.Equals("spsUpdateView")) {
                operation = new UpdateViewAction();
            } else if (operationName.Equals("spsDeleteView")) {
                operation = new DeleteViewOperation();
            } else {
                throw new ProviderException("operation", "The operation [" + operationName + "] has not been mapped.");
            }
            return operation;
        }

        public void Execute(RequestContext context) {
            base.bG(context);

            string oper = context.te("operationname");
            // Copies the rows@next value into nextpage before the view action runs.
            cvq.bQ("nextpage", cvq.tZ("rows@next"));
            if (!CommonHelper.IQ(context.te("id"))) {
                // The id input, passed through CommonHelper.ba with "|", must give exactly two
                // parts: the first is set as list and the second as viewid, and any other count
                // throws Invalid Id.
                string[] spsId = CommonHelper.ba(context.te("id"), "|");
                if (spsId.Length != 2) {
                    throw ErrorFactory.p("SharePoint Exception", "Invalid Id");
                } else {
                    cvq.bQ("list", spsId[0]);
                    cvq.bQ("viewid", spsId[1]);
                }
            }

            // Cleared so EmitViewIds reads only this action's rows; an unmapped name throws from
            // CreateOperation before the action runs.
            base.h.Clear();
            ((OperationHost)context).J(CreateOperation(oper), cvq, this);

            LanguageService language = (LanguageService)context.tW("language.service");
            PropertyBag query = language.tt("_query");
            //this can come in handy for a "business logic" limit
            if (query != null) {
                if (!CommonHelper.IQ(query.tZ("limit"))) {
                    this.limit = CommonHelper.bZ(query.tZ("limit"));
                }
            }
            EmitViewIds();
        }

        /// <summary>
        /// Each collected row is copied into a new cvp row, given an sps:id of its list and viewid
        /// joined by |, the form Execute splits, and then passed to cvp.bQ.
        /// </summary>
        public void EmitViewIds() {
            for (int i = 0; i < base.h.be(); i++) {
                DataRow2 xn = (DataRow2)base.h.bn(i);
                DataRow2 currentBulk = ((IRowProvider)cvp.bb()).bn();
                currentBulk.bQ(xn.bm());

                //add the SPSID at the record level
                cvp.tm("sps:id", xn.bb("list") + "|" + xn.bb("viewid"));

                cvp.bQ();       
            }
        }

        public string GetDescription() {
            XmlBuilder ebt = new XmlBuilder();
            ebt.bs("<rsb:info                     desc='Executes a stored procedure.'>");
            ebt.bs("<input name='operationname'   desc='The name of the operation being executed.' required='true' />");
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
	}

	#endregion ExecView
}
