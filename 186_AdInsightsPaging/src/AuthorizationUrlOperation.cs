/*
 * Builds the Graph API OAuth dialog URL for user authorization. Execute creates an OAuthRequest
 * from the request, passes the URL from BuildAuthorizationUrl to request.vn under "url" and then
 * calls request.lm(); AccessTokenOperation also calls BuildAuthorizationUrl in app mode.
 */
namespace AdInsightsPaging
{
    using System.Linq;

    internal class AuthorizationUrlOperation : IOperation
    {

        public string Describe()
        {
            TextBuilder sbr = new TextBuilder();
            sbr.Up("<rsb:info desc='Generate user authorization url.'>");
            sbr.Up("<input name='Scope' desc='The specific permissions request from the user.'/>");
            sbr.Up("<input name='Auth_Type' desc='An optional parameter to pass Facebook. Set the value to rerequest to request the same permissions again if the user declined some of them.'/>");
            sbr.Up("<input name='client_id' required='true' desc='The client id.'/>");
            sbr.Up("<input name='callback_url' desc='The callback URL.'/>");
            sbr.Up("<input name='grant_type' values='Code,Implicit' default='Code' desc='Authorization grant type. Only available for OAUTH v2.0.'/>");

            sbr.Up("<output name='url' desc='The URL used to be user authorization.'/>");

            sbr.Up("</rsb:info>");
            return sbr.ToString();
        }

        public void Execute(OperationRequest request)
        {
            OAuthRequest config = OAuthRequest.iV(request);

            request.vn("url", BuildAuthorizationUrl(config, request));

            request.lm();
        }

        /// <summary>
        /// Sets "2.0" through config.T and the dialog endpoint through config.H, so config is
        /// changed as well as read, and callers that reuse config keep these values.
        /// </summary>
        public static string BuildAuthorizationUrl(OAuthRequest config, OperationRequest request)
        {
            config.T("2.0");
            string version = !StringUtil.UY(request.lc("version")) ? request.lc("version") : "2.2";

            config.H("https://www.facebook.com/v" + version + "/dialog/oauth");

            // scope and auth_type are put into config.qV() only when present, before
            // OAuthUrlBuilder.M builds the URL from config.
            if (StringUtil.UY(request.lc("Scope")) == false)
            {
                config.qV().r("scope", request.lc("Scope"));
            }

            if (StringUtil.UY(request.lc("Auth_Type")) == false)
            {
                config.qV().r("auth_type", request.lc("Auth_Type"));
            }

            string url = OAuthUrlBuilder.M(config, request, true);

            return url;
        }

    }
}
