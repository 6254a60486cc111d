/*
 * Produces a user authorization URL for an OAuth 1.0 flow and returns it as a single output item,
 * together with the request token and its secret. Unlike the other operations here, it does not
 * derive from Core. It builds its own TwitterOAuthContext from the request context.
 */
using MelmeTro.oputils.oauth;
using CertStore;

namespace MelmeTro.TwitterOps
{
    public class GetUserAuthorizationURL : RSBOperation
    {
        public string Info()
        {
            InfoBuilder info = new InfoBuilder();
            info.Append("<rsb:info desc='Generate user authorization url. Only available for OAUTH v1.0.'>");
            info.Append(Core.NS);
            info.Append(Core.COMMOM_INPUTS);
            info.Append("<input name='callbackurl' desc='For OAuth 1.0a compliance, The value you specify here will be used as the URL a user is redirected to should they approve your application&apos;s access to their account.' />");
            info.Append("<input name='oauth_client_id' desc='The consumer key for your twitter app.'/>");
            info.Append("<input name='oauth_client_secret' desc='The consumer secret key for your twitter app.'/>");
            info.Append("<output name='url' desc='The URL used to be user authorization.'/>");
            info.Append("<output name='token' desc='The request token.'/>");
            info.Append("<output name='secret_key' desc='The request token secret.'/>");
            info.Append("</rsb:info>");

            return info.Build();
        }

        public void Exec(RSBContext ctx)
        {
            TwitterOAuthContext context = new TwitterOAuthContext(ctx);
            // The URL is built through the same context object whose token and secret are read
            // below.
            string url = OAuthBase.GetUserAuthorizationURL(context, ctx, true);
            string _oauth_client_id = ctx.GetInput("oauth_client_id");
            string _oauth_client_secret = ctx.GetInput("oauth_client_secret");

            // A missing client ID or client secret stops the operation before any output is set or
            // pushed.
            if(AttributeHelpers.IsNullOrEmpty(_oauth_client_id) || AttributeHelpers.IsNullOrEmpty(_oauth_client_secret))            
                throw new OperationException("A Client ID and Client Secret must be specified.");
          
            ctx.SetOutput("url", url);
            // The token and secret come from the context after the URL call. All three values go
            // out as one item.
            ctx.SetOutput("token", context.GetToken());
            ctx.SetOutput("secret_key", context.GetTokenSecret());
            ctx.PushItem();
        }
    }
}
