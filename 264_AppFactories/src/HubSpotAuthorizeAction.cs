/*
 * Runs HubSpot's OAuth 2.0 authorization through one OAuthFlow object and returns the tokens it
 * ends up holding. Run sets up the flow with the client id, a portalId and scope pair set, the
 * HubSpot authenticate address, the success and failure page text, and a callback. It then passes
 * the flow and the context to OAuthRunner.u, and only after that call reads the expiry, access
 * token and refresh token back from the same flow. GetDescription returns the rsb:info markup that
 * lists these inputs and outputs.
 */
using App.Factories;

namespace App.Factories
{
  //  Requests and receives an OAuth Access Token from HubSpot.
  internal class HubSpotAuthorizeAction : IConnectorAction
  {
    /// <summary>
    /// Builds the rsb:info markup by appending one fragment per call and returning the joined text;
    /// the proxy group and the firewall group are each one concatenated fragment.
    /// </summary>
    public string GetDescription()
    {
      TextBuilder yI = new TextBuilder();
      yI.bR("<rsb:info desc='Authenticate to HubSpot. Gets the OAuth Token given the oauth client id and oauth client secret.'>");
      yI.bR("<input name='oauth_client_id' desc='The consumer key for your Intuit Partner Platform app.'/>");
      yI.bR("<input name='oauth_client_secret' desc='The consumer secret key for your Intuit Partner Platform app.'/>");
      yI.bR("<input name='portalid' desc='The HubSpot PortalId you are authenticating to.' required='true'/>");
      yI.bR("<input name='scope' desc='The scope or permissions you are requesting.'/>");
      yI.bR("<input name='callbackurl' desc='The oauth callback url.' default='http://localhost'/>");
      yI.bR("<output name='expiresin' desc='When the token will expire.'/>");
      yI.bR("<output name='oauthaccesstoken' desc='The access token.'/>");
      yI.bR("<output name='oauthrefreshtoken' desc='The refresh token.'/>");
      yI.bR("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
      yI.bR("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />" +
         "<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
         "<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />" +
         "<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />" +
         "<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />" +
         "<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
         "<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
         "<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
      yI.bR("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />" +
         "<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />" +
         "<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />" +
         "<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />" +
         "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
      yI.bR("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thunbprint or the SHA1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
      yI.bR("</rsb:info>");
      return yI.ToString();
    }

    public void Run(ActionContext uA)
    {
      OAuthFlow yI = new OAuthFlow();
      // The flow gets its version "2.0" and the "implicit" setting before the client id and extra
      // pairs are attached.
      yI.J("2.0");
      yI.s("implicit");
      yI.B(uA.xE("oauth_client_id"));

      // portalId and scope are attached to the flow as extra name/value pairs; portalId keeps
      // HubSpot's casing, although the input name is lowercase.
      NameValueCollection sA = new NameValueCollection();
      sA.M("portalId", uA.xE("portalid"));
      sA.M("scope", uA.xE("scope"));
      yI.n(sA);

      yI.k("https://app.hubspot.com/auth/authenticate/");
      yI.kR("HubSpot Authorization Successful!");
      yI.kk("HubSpot Authorization Failed!");
      bool bc = QueryHelpers.pl(uA.xE("callbackurl"));
      if (!bc) {
        yI.f(uA.xE("callbackurl"));
      } else {
        yI.f("http://localhost");
      }

      // The three result getters are read only after this call, so the outputs reflect whatever
      // OAuthRunner.u left in yI.
      OAuthRunner.u(yI, uA, true, 1);

      // The expiry value goes through string.Concat, so all three outputs are written as strings.
      uA.xi("expiresin", string.Concat((yI.AX())));
      uA.xi("oauthaccesstoken", yI.X());
      uA.xi("oauthrefreshtoken", yI.Ar());

      uA.bd();
    }
  }
}
