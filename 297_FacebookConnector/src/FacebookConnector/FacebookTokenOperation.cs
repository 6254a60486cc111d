/*
 * Returns a Facebook access token. Execute builds an argument set from the context's inputs. It
 * then either echoes an accesstoken already present, together with the stored connection expiry,
 * or runs AuthorizeAction through the host's G call with this object as the sink. Each record
 * AddToken gathered into cuq is afterwards copied into a new output record.
 */
namespace FacebookConnector
{
    using System;

    /// <summary>
    /// Retrieves an access token via web flow.
    /// </summary>
    internal class FacebookTokenOperation : ProcedureBase, IApiCommand, IRowSink
    {
        /// <summary>
        /// Operation handler.
        /// </summary>
        public void Execute(IOperationContext context)
        {
            cut = context;
            cuu = context.EI();

            ConnectorHelpers.JM(context.EJ(), cuu, false);

            // Pass inputs we can't just forward entirely
            ParameterBinder.l(context, cuu, true);

            // Use the given access token, or authorize to get one
            ConnectionScope res;
            IValueRecord connection;
            // The branch depends on ConnectorHelpers.HM applied to the accesstoken argument. When
            // HM reports false, no authorization call is made, and facebook:expires is taken from
            // the connection's _persist_expires value, read through the scope returned by the
            // host's EV().
            if (!ConnectorHelpers.HM(cuu.Jz("accesstoken")))
            {
                res = ((IOperationHost)context).EV();
                connection = res.EH("_connection");

                context.Js("facebook:expires", connection.EE("_persist_expires"));
                context.Js("facebook:token", cuu.Jz("accesstoken"));
                context.EM();
            }
            else
            {
                try
                {
                    // Get access token.
                    ((IOperationHost)context).G(new AuthorizeAction(), cuu, this);
                }
                catch (System.Exception exc)
                {
                    // Any exception from the authorization call reaches the caller wrapped in
                    // ApiException.
                    throw new ApiException(exc);
                }
            }

            // Add properties discovered while getting token
            for (int i = 0; i < cuq.Ed(); i++)
            {
                // For each entry in cuq, a new record is obtained from cut.EE() and filled with
                // that entry's Es() values, and then cut.EM() is called. Each gathered record
                // therefore becomes its own output item.
                IValueRecord box = (IValueRecord)cuq.EX(i);
                IValueRecord res_element = ((IRecordSource)cut.EE()).EX();
                res_element.EM(box.Es());
                cut.EM();
            }
        }

        /// <summary>
        /// Display info for this object.
        /// </summary>
        public string GetDescription()
        {
            LineBuilder buffer = new LineBuilder();
            buffer.EC("<rsb:info" +
                "                     desc='Gets the OAuthToken from Facebook.'>");
            buffer.EC("<input name='AuthMode'        description='The authentication mode to use. Select App for getting authentication tokens via a Windows forms app. Select Web for getting authentication tokens via a Web app.' />");
            buffer.EC("<input name='Scope'           description='A comma-separated list of permissions to request from the user. Please check the Facebook API for a list of available permissions.'/>");
            buffer.EC("<input name='Callback_URL'    description='The URL the user will be redirected to after authorizing your application. Only needed when the AuthMode is Web. Note that this must match the Site URL and App Domain you have specified in your Facebook app settings.'/>");
            buffer.EC("<input name='Verifier'        description='The verifier returned from Facebook after the user has authorized your app to have access to their data. This value will be returned as a parameter to the callback URL in GetAuthURL.'/>");
            buffer.EC("<output name='Token'          description='The access token used for communication with Facebook.'/>");
            buffer.EC("<output name='Expires'        description='The remaining lifetime on the access token. A -1 denotes that it will not expire.'/>");
            buffer.EC("</rsb:info>");
            string result = buffer.El();
            return result;
        }

        /// <summary>
        /// Stores the record returned by the row's EX() in cuq. Execute copies these records out
        /// only after the authorization call returns.
        /// </summary>
        public void AddToken(IDataRow row)
        {
            IValueRecord arg = ((IRecordSource)row).EX();
            cuq.Add(arg);
        }
    }
}
