/*
 * Runs an update through the same steps as the insert operation, but dispatches a PostToWall.
 * Execute copies each supplied column into fieldname#, fieldtype# and fieldvalue# entries of cuu,
 * using the column's metadata record. It replaces accesstoken with a page token when the
 * connection names a page, clears cuq and calls G with this object as the row sink. CollectResult
 * appends each returned row's column record to cuq.
 */
using FacebookConnector;
namespace FacebookConnector
{
    // Summary:
    //     Update operation for the Facebook connector. Derives from ProcedureBase.
    internal class UpdateOperation : ProcedureBase, IApiCommand, IRowSink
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

                // A column for which HM(cuu.Jz(column)) is true adds no triple, so only the values
                // given are sent, in enumerator order.
                if (!ConnectorHelpers.HM(cuu.Jz(column)))
                {
                    int index = (int)cur.EC(column);
                    // The metadata is looked up by the index that cur.EC gives for the column
                    // name, and supplies the internal name and the data type.
                    IValueRecord curCol = (IValueRecord)this.E.EG(index);
                    cuu.EM("fieldname#", curCol.EE("other:internalcolumnname"));
                    cuu.EM("fieldtype#", curCol.EE("datatype"));
                    cuu.EM("fieldvalue#", cuu.Jz(column));
                }
            }

            string pageId = connection.Jz("authenticateaspage");
            // Any authenticateaspage value other than "" swaps in the page token, and this happens
            // after the field triples are built.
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
                ((IOperationHost)context).G(new PostToWall(), cuu, this);
            }
            catch (ApiException e)
            {
                // Only ApiException is rewrapped; other exceptions propagate unchanged, and Ef()
                // is skipped whenever G throws.
                throw new ApiException(e);
            }
            this.Ef();

        }

        // Summary:
        //     Returns the rsb metadata of the operation.
        public string GetDescription()
        {
            LineBuilder meta = new LineBuilder();

            meta.EC("<rsb:info                     desc='Performs a FacebookOps operation.'>");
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
