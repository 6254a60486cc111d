/*
 * Runs an insert. Execute walks the column enumerator from cur and, for each column whose cuu
 * value passes the HM check, adds the internal column name, data type and value under fieldname#,
 * fieldtype# and fieldvalue#. It then swaps in a page token when the connection names a page and
 * dispatches a GenericInsert with this object as the row sink. CollectResult appends each returned
 * row's column record to cuq, which is cleared before dispatch.
 */
using FacebookConnector;
namespace FacebookConnector
{
    // Summary:
    //     Insert operation for the Facebook connector. Derives from ProcedureBase.
    internal class InsertOperation : ProcedureBase, IApiCommand, IRowSink
    {
        // Summary:
        //     Executes the operation.
        //
        // Parameters:
        //   context:
        //     Provides access to the inputs, the connection settings and the services of the
        //     current operation.
        public void Execute(IOperationContext context)
        {
            Ek(context);
            this.Ew(this);

            ConnectionService service = (ConnectionService)context.JR("language.service");
            IDataRow connection = service.JJ("_connection");
            IParamEnumerator columns = cur.ER();

            while (columns.Ew())
            {
                string column = (string)columns.Ed();

                // Columns for which HM is true are skipped, so only supplied values become name,
                // type and value triples, added in enumerator order.
                if (!ConnectorHelpers.HM(cuu.Jz(column)))
                {
                    int index = (int)cur.EC(column);
                    // The column's metadata record is found by the index that cur.EC returns for
                    // the column name.
                    IValueRecord curCol = (IValueRecord)this.E.EG(index);
                    cuu.EM("fieldname#", curCol.EE("other:internalcolumnname"));
                    cuu.EM("fieldtype#", curCol.EE("datatype"));
                    cuu.EM("fieldvalue#", cuu.Jz(column));
                }
            }

            string pageId = connection.Jz("authenticateaspage");
            // The test is against "" rather than HM. Any other value replaces accesstoken in cuu
            // with the page token after the field loop has run.
            if (!pageId.Equals(""))
            {
                PageAccessTokenResolver resolver = new PageAccessTokenResolver();
                string pageToken = resolver.GetPageAccessToken(context, cuu, pageId);
                cuu.EM("accesstoken", pageToken);
            }

            cus = cut.EI();

            try
            {
                cuq.Clear();
                ((IOperationHost)context).G(new GenericInsert(), cuu, this);
            }
            catch (ApiException e)
            {
                // Only ApiException is caught and rewrapped; Ef() runs only after G returns
                // without throwing.
                throw new ApiException(e);
            }
            this.Ef();

        }

        // Summary:
        //     Returns the rsb metadata of the operation.
        public string GetDescription()
        {
            LineBuilder meta = new LineBuilder();

            meta.EC("<rsb:info                     desc='Performas a FacebookOps operation.'>");
            meta.EC("<input name='*'               desc='There may be many inputs specified for many different column names.' />");
            meta.EC("<output name='id'             desc='Id of the returned entity.' />");
            meta.EC("<output name='*'              desc='Entities may be returned with many values.' />");
            meta.EC("</rsb:info>");

            string rv = meta.El();
            return rv;
        }

        // Summary:
        //     Collects the column metadata of a returned row.
        //
        // Parameters:
        //   row:
        //     The returned row.
        public void CollectResult(IDataRow row)
        {
            IValueRecord col = ((IRecordSource)row).EX();
            cuq.Add(col);
        }

    }

}
