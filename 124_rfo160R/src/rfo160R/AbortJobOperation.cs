/*
 * Describes and runs an abort request for an asynchronous data-load job. j returns the markup
 * listing the operation's inputs and outputs. h gets a session through EnsureSession, builds a job
 * URL from the stored server URL and the job id, and sends a jobInfo document whose state is
 * Aborted. It then parses the reply and hands it to BuildResults, which emits the fields under
 * /jobInfo. EnsureSession must run before the URL is built, because the URL and the session header
 * both read the sessionId and serverUrl fields it fills.
 */
using System;

namespace rfo160R
{
  /// <summary>
  /// Reuses the session fields and result flattening of SoapOperation, but sends its own XML body
  /// instead of going through Perform.
  /// </summary>
  internal class AbortJobOperation : SoapOperation, DS
  {
    /// <summary>
    /// Returns fixed markup: the shared connection inputs, the required job id, the output
    /// descriptions, and SoapOperation.SslOutputs appended before the closing tag.
    /// </summary>
    public string j()
    {
      // Only the id input is marked required; session, proxy and firewall inputs come from mapX at
      // run time.
      string info = "<rsb:info desc='Aborts a job. When a job is aborted, no more records are processed. Changes to data may already have been committed and aren't rolled back.'>" +
        "<ns prefix='sf' name='http://www.ops.example/ns?SfOps/v1/'/>" +
        "<input name='serverurl' desc='Server URL from the login response. Needed if providing sessionid, otherwise provide loginurl, user and password.' />" +
        "<input name='loginurl'  desc='URL to the Salesforce server used for logging in. Needed if providing user and password to this call.' default='https://www.salesforce.com/services/Soap/c/21.0' source='sf_loginurl' />" +
        "<input name='sessionid' desc='Session ID from the login response. If this is unknown, enter your user and password in the respective fields to login.' />" +
        "<input name='user'      desc='Your Salesforce user name. This is required if no serverurl and sessionid have been provided.' source='sf_user' />" +
        "<input name='password'  desc='Your Salesforce password. This is required if no serverurl and sessionid have been provided.' source='sf_password' />" +
        "<input name='accesstoken'  desc='Your Salesforce access token. This can optionally be appended to your password instead of being input separately. It can be obtained via your personal information on salesforce.com.' source='sf_accesstoken'/>" +
        "<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>" +
        "<input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/>" +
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
        "<input name=internalconfig#     desc='Sets an internal configuration setting.'/>" +
        "<input name='id' desc='The id of the job.' required='true' />" +
        "<output name='done' desc='Boolean that indicates if all of the records have been returned. If false, the querylocator value can be passed to subsequent calls to &apos;salesforceQueryMore&apos;.' />" +
        "<output name='querylocator' desc='Server-side query identifier for calls to &apos;salesforceQueryMore&apos;. Use this value for the first call to &apos;salesforceQueryMore&apos;.' />" +
        "<output name='totalrecords' desc='The total number of records matching the query.' />" +
        "<output name='*' desc='Further output varies dependent upon the query.' />" +
        SoapOperation.SslOutputs + "</rsb:info>";

      return info;
    }


    /// <summary>
    /// Aborts the job named by the id input; any failure from the login, the request or the parsing
    /// propagates to the caller.
    /// </summary>
    public void h(DDX mapX)
    {
      if (iu.U())
      {
        iu.sa(mapX, null);
      }

      // C is assigned before EnsureSession and BuildResults run, so both work against this call's
      // inputs.
      this.C = mapX;

      string jobId = this.C.by("id");

      // Either keeps a stored session, takes the sessionid and serverurl inputs, or logs in;
      // afterwards sessionId and serverUrl are both set, or an exception has been thrown.
      this.EnsureSession(mapX);

      // The only change sent is the state element, so the job's other settings stay as they are.
      string xmlstr =
          "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
          "<jobInfo xmlns=\"http://www.force.com/2009/06/asyncapi/dataload\">" +
          "<state>Aborted</state>" +
          "</jobInfo>";

      Dg soap = new Dg(mapX.bj());
      // The finally block calls the parameterless B on the client, so it runs whether the request
      // or the parsing succeeds or throws.
      try
      {
        soap.B(xmlstr);

        soap.a("1.0");

        soap.J("application/xml; charset=UTF-8");

        // Bulk-style endpoints take the session in this header rather than in a SOAP
        // SessionHeader.
        soap.s("X-SFDC-Session", this.sessionId);

        string url = DHR.k(this.serverUrl, 0, this.serverUrl.IndexOf("/Soap/")) + "/async/" + DHR.k(this.serverUrl, this.serverUrl.IndexOf("/c/") + 3, this.serverUrl.LastIndexOf("/")) + "/job/" + jobId;

        string results = soap.D(url);

        //	parse & build resultset.
        fcl node = new fcl();
        node.Qg(results);

        // "/jobInfo" is both the starting path and the root path, so its direct children become
        // outputs named after the elements, for example state.
        this.BuildResults(mapX, node, "/jobInfo");
      }
      finally { soap.B(); }
    }
  }
}
