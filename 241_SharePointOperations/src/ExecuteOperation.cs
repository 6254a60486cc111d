/*
 * Runs a named list, role, user or document operation. CreateOperation maps the operationname
 * input to an IOperation, and Execute first adjusts the library and list entries in cvq through
 * table-list queries before running that operation. Each query gets this object as its collector,
 * and CollectRow appends what it receives to base.h, which is cleared before every query so each
 * loop reads only that query's rows. After the main operation, the _query limit is read and
 * FetchAllPages copies the collected rows to cvp, stopping early on a page marker that matches the
 * limit.
 */
using System;
using System.Windows.Forms;
 

namespace SharePointOperations {
	#region Exec

    internal class ExecuteOperation : ListOperationBase, IOperation, IItemCollector {
        /// <summary>
        /// Matching uses string.Equals, so it is exact and case-sensitive. An unknown name throws
        /// ProviderException and a null name throws on the first Equals, so null is never returned.
        /// </summary>
        public static IOperation CreateOperation(string operationName) {
            IOperation operation = null;
            if (operationName.Equals("spsListDocuments")) {
                operation = new LibraryDocumentsOperation();
            } else if (operationName.Equals("spsListItems")) {
                operation = new ListItemsOperation();
            } else if (operationName.Equals("spsListLists")) {
                operation = new GetListsAction();
            } else if (operationName.Equals("spsListRoles")) {
                operation = new GetRolesAction();
            } else if (operationName.Equals("spsAddRoles")) {
                operation = new RoleCreator();
            } else if (operationName.Equals("spsUpdateRoles")) {
                operation = new UpdateRoleAction();
            } else if (operationName.Equals("spsDeleteRoles")) {
                operation = new DeleteRolesOperation();
            } else if (operationName.Equals("spsUpdateItem")) {
                operation = new UpdateListItemsAction();
            } else if (operationName.Equals("spsUploadDocument")) {
                operation = new UploadDocumentAction();
            } else if (operationName.Equals("spsDownloadDocument")) {
                operation = new DownloadDocumentOperation();
            } else if (operationName.Equals("spsListUsers")) {
                operation = new GetUsersAction();
            } else if (operationName.Equals("spsAddUsersToGroup")) {
                operation = new UserGroupAdder();
            } else if (operationName.Equals("spsAddUsersToRole")) {
                operation = new AddUsersToRole();
            } else if (operationName.Equals("spsUpdateUser")) {
                operation = new UpdateUserAction();
            } else if (operationName.Equals("spsDeleteUser")) {
                operation = new DeleteUserOperation();
            } else if (operationName.Equals("spsDeleteUserFromGroup")) {
                operation = new DeleteUserFromGroupOperation();
            } else if (operationName.Equals("spsDeleteUserFromRole")) {
                operation = new DeleteUserFromRoleOperation();
            } else {
                throw new ProviderException("operation", "The operation [" + operationName + "] has not been mapped.");
            }
            return operation;
        }

        public void Execute(RequestContext context) {
            base.bG(context);

            LanguageService language = (LanguageService)context.tW("language.service");
            PropertyBag query = language.tt("_query");
            PropertyBag connection = language.tt("_connection");

            // A missing library input becomes an empty string so the slash checks below can run.
            string library = context.te("library") == null ? "" : context.te("library");
            string subFolder = "";
            // Splits only when the first slash is neither at index 0 nor the last character:
            // "Docs/Sub" has it at 4 of length 8 and is split, while "/Docs" and "Docs/" are left
            // whole.
            if ((library.IndexOf("/") > 0) && (library.IndexOf("/") < library.Length - 1)) {
                subFolder = StringSlicer.bs(library, library.IndexOf("/") + 1);
                library = StringSlicer.W(library, 0, library.IndexOf("/"));
            }
            
            if (!CommonHelper.IQ(library)) {
                cvq.bQ("connectionobject", connection.tZ("connectionobject"));
                // Cleared before the query because CollectRow only appends to base.h.
                base.h.Clear();
                ((OperationHost)context).J(new TableListQuery(), cvq, this);
                for (int i = 0; i < base.h.be(); i++) {
                    DataRow2 rekord = (DataRow2)base.h.bn(i);
                    string wotlTabName = rekord.bb("tablename");
                    // Names are compared case-insensitively. The loop stops at the first match
                    // even when that list is not a document library, and then cvq gets no new
                    // library value.
                    if (wotlTabName.ToLower().Equals(library.ToLower())) {
                        if ("DocumentLibrary".Equals(rekord.bb("basetemplate")) && !CommonHelper.IQ(rekord.bb("defaultviewurl"))) {
                            string defVwUrl = rekord.bb("defaultviewurl");
                            // Without a /Forms/ segment past index 0 in the default view URL, cvq
                            // also gets no new library value.
                            if (defVwUrl.IndexOf("/Forms/") > 0) {
                                library = StringSlicer.W(defVwUrl, 1, defVwUrl.IndexOf("/Forms"));
                                // The slice of the URL from index 1 up to /Forms is passed again
                                // through StringSlicer.bs, from just past its last slash, only
                                // when it holds a slash and does not end with one.
                                if ((library.IndexOf("/") > -1) && !library.EndsWith("/")) {
                                    library = StringSlicer.bs(library, library.LastIndexOf("/") + 1);
                                }
                                // A subfolder split off above is appended back after the resolved
                                // library name, joined by a slash.
                                if (subFolder.Length > 0) {
                                    library = library + "/" + subFolder;
                                }
                                cvq.bQ("library", library);
                            }
                        }
                        break;
                    }
                }
            }

            // The list input is resolved the same way: the first case-insensitive tablename match
            // gives its internaltablename as cvq's list, and without a match no list value is
            // written here.
            string zbrForIzvršiti = context.te("list");
            if (!CommonHelper.IQ(zbrForIzvršiti)) {
                cvq.bQ("connectionobject", connection.tZ("connectionobject"));
                cvq.bQ("table", zbrForIzvršiti);
                base.h.Clear();
                ((OperationHost)context).J(new TableListQuery(), cvq, this);
                for (int i = 0; i < base.h.be(); i++) {
                    DataRow2 rekord = (DataRow2)base.h.bn(i);
                    if (rekord.bb("tablename").ToLower().Equals(zbrForIzvršiti.ToLower())) {
                        cvq.bQ("list", rekord.bb("internaltablename"));
                        break;
                    }
                }
            }

            string oper = context.te("operationname");
            // Copies the rows@next value into nextpage before the named operation runs.
            cvq.bQ("nextpage", cvq.tZ("rows@next"));
            // Cleared so FetchAllPages reads only the rows collected for the named operation. An
            // unmapped name throws from CreateOperation before anything runs.
            base.h.Clear();
            ((OperationHost)context).J(CreateOperation(oper), cvq, this);

            // limit is read after the operation but must be set before FetchAllPages, which
            // compares page markers against it. With no _query limit it stays -1.
            if (query != null) {
                if (!CommonHelper.IQ(query.tZ("limit"))) {
                    this.limit = CommonHelper.bZ(query.tZ("limit"));
                }
            }

            FetchAllPages();
        }

        /// <summary>
        /// Each collected row is copied into a new cvp row, which is given rows@next from the row's
        /// nextpage before cvp.bQ is called. A nextpage with exactly two newline-separated parts
        /// whose second part, through CommonHelper.bZ, equals limit ends the loop instead. That row
        /// is still passed to cvp.bQ, but without rows@next, and the later rows are dropped. For
        /// example, with limit 50 a marker whose second part gives 50 stops the loop, while a
        /// marker with three parts goes through normally.
        /// </summary>
        public void FetchAllPages() {
            for (int i = 0; i < base.h.be(); i++) {
                DataRow2 source = (DataRow2)base.h.bn(i);
                DataRow2 target = ((IRowProvider)cvp.bb()).bn();
                target.bQ(source.bm());

                //handle the next page
                if (!CommonHelper.IQ(source.bb("nextpage"))) {
                    string[] narr = CommonHelper.ba(source.bb("nextpage"), "\n");
                    if (narr.Length == 2) {
                        int x = CommonHelper.bZ(narr[1]);
                        if (x == this.limit) {
                            cvp.bQ();        //push this record before breaking out.
                            break;
                        }
                    }
                }
                cvp.tm("rows@next", source.bb("nextpage"));

                cvp.bQ();
            }
        }

        /// <summary>
        /// Returns a fixed rsb:info block describing the operationname input and the id and
        /// wildcard outputs; no state is read.
        /// </summary>
        public string GetDescription() {
            XmlBuilder sb = new XmlBuilder();
            sb.bs("<rsb:info                     desc='Executes a stored procedure.'>");
            sb.bs("<input name='operationname'   desc='The name of the operation being executed.' required='true' />");
            sb.bs("<input name='*'               desc='Inputs may vary for various operations.' />");
            sb.bs("<output name='id'             desc='Id of the returned entity.' />");
            sb.bs("<output name='*'              desc='Entities may be returned with many values.' />");
            sb.bs("</rsb:info>");
            string instTabela = sb.bK();
            return instTabela;
        }

        public void CollectRow(PropertyBag item) {
            DataRow2 target = ((IRowProvider)item).bn();
            base.h.Add(target);
        }

        /// <summary>
        /// Stays -1 until Execute reads a _query limit; FetchAllPages compares page markers against
        /// it.
        /// </summary>
        private int limit = -1;
	}

	#endregion Exec
}
