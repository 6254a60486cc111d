/*
 * Runs an OAuth 2.0 authorization for a Salesforce connected app and turns the outcome into
 * outputs. h configures the auth helper with the client id, secret, callback URL and the token and
 * authorize endpoints, choosing the test or production host from loginurl. It runs the flow in web
 * or app mode and copies every returned token entry into the outputs. It then calls the identity
 * URL found in the "id" entry, using the access token, and reads the enterprise URL from the JSON
 * reply. The version placeholder in that URL is filled in to produce oauthserverurl, and a session
 * lifetime in seconds is added as ExpiresIn.
 */
using System;

namespace rfo160R
{
  /// <summary>
  /// Unlike the SOAP operations, it keeps no session fields and does not derive from SoapOperation.
  /// </summary>
  internal class OAuthOperation : DS
  {
    /// <summary>
    /// Returns fixed description markup. callbackurl and both client credentials are marked
    /// required; api_version defaults to 29.0 and sessiontimeout to 120 minutes.
    /// </summary>
    public string j()
    {
      string info = "<rsb:info desc='Authenticate to Salesforce service. Gets the XAuth Token and Secret key associated with the User and Password provided.'>" +
        "<ns prefix='sf' name='http://www.ops.example/ns?SfOps/v1/'/>" +
        "<input name='callbackurl' desc='The callback url of the salesforce app, this must match the value in the Callback URL field in the remote access application definition exactly.' required='true'/>" +
        "<input name='oauth_client_id'     desc='The consumer key for your salesforce app.' required='true'/>" +
        "<input name='oauth_client_secret' desc='The consumer secret key for your salesforce app.' required='true'/>" +
        "<input name='scope'           desc='The specific permissions request from the user. Refer to: http://help.salesforce.com/help/doc/en/remoteaccess_oauth_scopes.htm'/>" +
        "<input name='state'           desc='Any value that you wish to be sent with the callback.'/>" +
        "<input name='api_version'     desc='The version of salesforce api.' default='29.0'/>" +
        "<input name='verifier'        desc='The verifier code.'/>" +
        "<input name='authmode'        desc='The mode to get auth request.' values='APP,WEB' def='APP'/>" +
        "<input name='sessiontimeout'  desc='The Session Timeout defined in the salesforce Security Controls in minutes.' values='15,30,60,120,240,480,720' default='120' />" +
        "<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />" +
        "<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' />" +
        "<input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
        "<input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' />" +
        "<input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' />" +
        "<input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' />" +
        "<input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
        "<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
        "<input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>" +
        "<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' />" +
        "<input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' />" +
        "<input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' />" +
        "<input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' />" +
        "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>" +
        "<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>" +
        "<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>" +
        "</rsb:info>";
      return info;
    }

    /// <summary>
    /// Outputs are added to map under the names below; the last step, bg, is called once after all
    /// of them are set.
    /// </summary>
    public void h(DDX map)
    {
      String url2 = map.by("loginurl");

      Dne auth = Dne.sX(map);
      auth.M(map.by("oauth_client_id"));
      auth.L(map.by("oauth_client_secret"));
      auth.Wq(map.by("callbackurl"));
      auth.B("2.0");

      // The match is made on a lower-cased copy, so any letter case of test.salesforce.com selects
      // the sandbox endpoints. Any other or missing loginurl falls back to the production login
      // host.
      if (!iu.Up(url2) && (url2.ToLower().Contains("test.salesforce.com")))
      {
        auth.q("https://test.salesforce.com/services/oauth2/token");
        auth.s("https://test.salesforce.com/services/oauth2/authorize");
      }
      else
      {
        auth.q("https://login.salesforce.com/services/oauth2/token");
        auth.s("https://login.salesforce.com/services/oauth2/authorize");
      }

      auth.Wn("Salesforce Authorization Successful!");
      auth.WE("Salesforce Authorization Failed!");

      // "App" is the fallback argument when authmode gives nothing. If the mode matches neither
      // "web" nor "app", DnS.R is not called, but the token map is still read and copied below.
      string mode = iu.Z(map.by("authmode"), "App");

      if (DHR.e(mode, "web"))
      {
        DnS.R(auth, map, true, 0);
      }
      else if (DHR.e(mode, "app"))
      {
        string scope = map.by("scope");
        // Scope and state are added to the token map only in app mode, and only when given, before
        // the flow runs.
        if (!iu.Up(scope)) auth.cD().i("scope", scope);

        string state = map.by("state");
        if (!iu.Up(state)) auth.cD().i("state", state);

        DnS.R(auth, map, true, 1);
      }

      DHi tMap = auth.cD();

      // Each key of the token map becomes an output. refresh_token is matched case-insensitively
      // and renamed to oauthrefreshtoken; every other key keeps its own name.
      DHv keys = tMap.N();
      while (keys.bZ())
      {
        Object key = keys.bI();
        if (key.ToString().ToLower().Equals("refresh_token"))
          map.nA("oauthrefreshtoken", tMap.H(key).ToString());
        else
          map.nA(key.ToString(), tMap.H(key).ToString());
      }

      map.nA("oauthaccesstoken", auth.z());

      //	This is done in case the user whishes to use the ServerUrl in their own Softwares code.
      //	Having the ServerUrl be set internally would just end with the same problem no matter what,
      //	Because it would have to be set in the value or header, and then allow the user to obtain it
      //	To use in their own code.

      Dg client = new Dg(map.bj());
      try
      {
        // The identity request is authorized with the access token just obtained, sent as "OAuth
        // <token>".
        client.M("OAuth " + auth.z());

        // The token map's "id" entry holds the identity URL that is fetched here.
        string results = client.H(tMap.H("id").ToString());

        // The JSON reply is parsed and /json/urls/enterprise is selected. That URL contains a
        // {version} placeholder, which is filled in below.
        Di jG = new Di();
        jG.D(true);
        jG.o(results);
        jG.e("/json/urls/enterprise");
        String url = jG.a();

        if (!iu.Up(url))
        {
          //	This strips out 2 double quotes /" " we get back as a json string.
          if (url.Length > 2 && url.StartsWith("\"") && url.EndsWith("\""))
            url = DHR.k(url, 1, url.Length - 1);

          String api_version = map.by("api_version");

          // This matches the api_version default in the info markup, so a missing input gives the
          // same URL as the default one.
          if (iu.Up(api_version))
            api_version = "29.0";

          //	Replace {version} with the correct api_version.
          url = url.Replace("{version}", api_version);

          //	Output the Salesforce ServerUrl for the user.
          map.nA("oauthserverurl", url);
        }

        // 120 is the fallback argument, matching the declared default.
        int sTimeout = iu.f(map.by("sessiontimeout"), 120);

        // Minutes become seconds: the default 120 gives 7200.
        map.nA("ExpiresIn", iu.BC(sTimeout*60)); 

        map.bg();
      }
      finally { client.B(); }
    }
  }
}
