/*
 * Tests the Twitter connection settings by making one real request. It reads the credentials and
 * the app-only flag from the connection, then calls twitterStatusHomeTimeline or twitterSearch, or
 * throws when neither case fits. Returned rows are discarded because FireItem is empty, so success
 * means only that the call returned without an exception.
 */
using System;
using CertStore;

namespace MelmeTro.TwitteradoOps
{

    // An operation begins with a derived RSBOperation class.
    public class TestConnection : Core, RSBOperation, RSBCallback
    {
        // Operations's must implmenent an Exec() method
        public void Exec(RSBContext ctx)
        {
            // Create a RSBItem that will be given to the callee.
            RSBItem input = ctx.CreateItem();
            // Unlike Operation, the input item is built here and handed to
            // Connection.SetupConnection instead of going through CommonSetup.
            Connection.SetupConnection(ctx, input);
            string accessToken = Connection.GetAccessToken(ctx);
            string secret = Connection.GetSecretKey(ctx);

            RSBLanguageService ls = (RSBLanguageService)ctx.GetService("language.service");

            //Determine if using Application Authentication
            RSBItem connection = ls.GetItem("_connection");
            Boolean useAppOnlyAuthentication = false;
            if(!AttributeHelpers.Hc(connection.GetAttr("useapponlyauthentication")))
            useAppOnlyAuthentication = AttributeHelpers.HE(connection.GetAttr("useapponlyauthentication"), false);

            // User-auth case: Hc is false for both accessToken and secret and app-only is off. Any
            // failure is rethrown as an OperationException carrying the HO text of the exception.
            if (!AttributeHelpers.Hc(accessToken) && !AttributeHelpers.Hc(secret) && !useAppOnlyAuthentication)
            {
                //This call will fail without user authentication.
                try
                {
                    input.SetAttr("user", "");
                    input.SetAttr("password", "");
                    ctx.Call("twitterStatusHomeTimeline", input, this);
                }
                catch (Exception e)
                {
                    throw new OperationException("Could not authenticate to Twitter: " + AttributeHelpers.HO(e));
                }
            }
            else if (useAppOnlyAuthentication && !AttributeHelpers.Hc(accessToken))
            {
                input.SetAttr("searchterms", "melmetro");
                ctx.Call("twitterSearch", input, this);
            }
            else
                throw new OperationException("Could not authenticate to Twitter. Please enter your user credentials to authenticate.");
        }//end exec()


        public string Info()
        {
            InfoBuilder sb = new InfoBuilder();
            sb.GB("<rsb:info                     desc='Tests the connection to Twitter.'>");
            sb.GB("<input name='*'               desc='No input should be necessary.' />");
            sb.GB("<output name='*'              desc='No output should be necessary.' />");
            sb.GB("</rsb:info>");
            string xmlDesc = sb.HG();

            return xmlDesc;
        }

        /// <summary>
        /// Left empty because only whether the call succeeds matters.
        /// </summary>
        public void FireItem(RSBItem item)
        {
        }//end FireItem()

    }//end TestConnection class


}//end namespace
