using System;
using FacebookConnector;
namespace FacebookConnector
{
    // Summary:
    //     Connection test operation for the Facebook connector. Derives from ProcedureBase.
    internal class TestConnectionOperation : ProcedureBase, IApiCommand, IRowSink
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
            // The connection scope and record are fetched but not used below.
            ConnectionScope fac = ((IOperationHost)context).EV();
            IValueRecord con = fac.EH("_connection");

            IDataRow conn = context.EI();
            // The connection settings are bound into a fresh row so the test leaves the caller's
            // inputs unchanged.
            ParameterBinder.l(context, conn, true);

            // Without a token the test fails at once, with no request sent.
            if (!ConnectorHelpers.HM(conn.Jz("accesstoken")))
            {
                try
                {
                    // One wall item is enough to show the token works while keeping the response
                    // small.
                    conn.EM("relationtype", "wall");
                    conn.EM("limit", "1");
                    ((IOperationHost)context).G(new RelationshipQuery(), conn, this);
                }
                catch (Exception e)
                {
                    // Any failure, including network errors, is reported as a failed sign-in with
                    // the original message appended.
                    throw new ApiException("Could not authenticate to Facebook: " + ConnectorHelpers.IJ(e));
                }
            }
            else
            {
                throw new ApiException("Could not authenticate to Facebook. Please see the included help file for instructions on authenticating to Facebook.");
            }
        }

        // Summary:
        //     Returns the rsb metadata of the operation.
        public string GetDescription()
        {
            LineBuilder meta = new LineBuilder();
            meta.EC("<rsb:info                     desc='Tests the connection to Facebook.'>");
            meta.EC("<input name='*'               desc='No input should be necessary.' />");
            meta.EC("<output name='*'              desc='No output should be necessary.' />");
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
