/*
 * Runs the asynchronous upsertList call of the NetSuite SOAP web services. i returns an XML
 * descriptor naming the inputs the operation accepts. O runs inherited setup on the stored input
 * and passes q the name asyncUpsertList, a message namespace built from the version and a header.
 * It then requires an accountid and wraps the record inputs in an asyncUpsertList element. Finally
 * it gives q.N's response to an NvJ reader, which is pointed at asyncstatusresult for rows and
 * records and at status/statusdetail for errors.
 */
namespace dno160F {
  using System;
  using System.Data.Common;

  /// <summary>
  /// Uses the members I, E, Y, k, Q, A, g and q inherited from Npp. O returns nothing; the response
  /// goes to the NvJ built from the same input.
  /// </summary>
  class NwD : Npp, t {
    /// <summary>
    /// Builds the descriptor on every call by joining fixed attribute text with Npp.beo, which is
    /// placed just before the closing rsb:info tag.
    /// </summary>
    public String i() {
      // O names webservicesurl and reads version, accountid, pusherrors and the numbered record
      // entries. The # in record# marks an input that repeats, and O walks it by index.
      String info = "<rsb:info desc='Upserts a list of records asynchronously.'>" +
                    "<ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/>" +
                    "<input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' />" +
                    "<input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' />" +
                    "<input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' />" +
                    "<input name='roleid'    desc='The id of the role for the user.' />" +
                    "<input name='accountid' desc='The account associated with the user.' />" +
                    "<input name='user'      desc='Your netsuite user name.' />" +
                    "<input name='password'  desc='Your netsuite password.' />" +
                    "<input name='consumerkey'      desc='You consumer key for the integration.' />" +
                    "<input name='consumersecret'   desc='Your consumer secret for the integration.' />" +
                    "<input name='tokenid'          desc='Your token id for the user.' />" +
                    "<input name='tokensecret'      desc='Your token secret for the user.' />" +
                    "<input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' />" +
                    "<input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' />" +
                    "<input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/>" +
                    "<input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/>" +
                    "<input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/>" +
                    "<input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/>" +
                    "<input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/>" +
                    "<input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/>" +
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
                    "<input name='record#' desc='The complete xml entry for a single record.'/>" +
                    "<input name='pusherrors' desc='A boolean indicating if error messages in the response from NetSuite should be pushed instead of thrown as an Exception. This is useful when bulk inserting.' default='false'/>" +
                    "<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>" +
                    "<input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/>" +
      Npp.beo + "</rsb:info>";
      return info;
    }
    /// <summary>
    /// Order matters: the input is stored and setup runs before q is configured, and the header is
    /// complete before the accountid check. The body reaches q.D before q.k(A()) and q.N.
    /// </summary>
    public void O(NNv input) {
      this.I = input;
      E("webservicesurl");
      Y("record", 0);
      k();
      // q.k is called twice: first with Q() here, and again with A() once the body is set, just
      // before q.N.
      q.k(Q());
      q.h("asyncUpsertList");
      // The namespace embeds the version input as given, so a version of abc yields
      // urn:messages_abc.platform.webservices.netsuite.com. The body element below uses the same
      // text.
      q.b(String.Format("urn:messages_{0}.platform.webservices.netsuite.com", input.xn("version")));
      String header = q.X();
      // The header passed to q.j is q.X()'s text with g(input)'s text appended after it.
      header = header + g(input);
      q.j(header);
      {
        // This check comes after the header is built but before the body or q.N. A missing account
        // therefore throws an Nvo error tagged UpsertListAsync without any response being read.
        if (hy.ua(input.xn("accountid"))){
          throw Nvo.v("UpsertListAsync", "An account must be specified in order to login to NetSuite.");
        }
      }
      NgF body = new NgF();
      // Body layout: the opening asyncUpsertList element with the version namespace, every record
      // entry in index order, then the closing element. Both wrapper tags end with CRLF.
      body.VH(String.Format("    <asyncUpsertList xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n", input.xn("version")));
      // Records run from index 0 to one below the count from input.xR. Each ep value is passed on
      // unchanged here, so it must already be a full XML record. With zero records the body is an
      // empty asyncUpsertList element.
      for(var index = 0; index < input.xR("record"); index ++){
        body.VH(input.ep("record",index));
      }
      body.VH("    </asyncUpsertList>\r\n");
      q.D(body.ToString());
      q.k(A());
      // The response text from q.N is held and reaches the reader only in the last call, after the
      // reader's paths are set.
      var response = q.N();
      NvJ reader = new NvJ(input);
      bool pushErrors = false;
      // reader.I is called only on this branch, with pushErrors parsed from the pusherrors input
      // and false given to hy.r as the fallback.
      if(!hy.ua(input.xn("pusherrors"))){
        pushErrors = hy.r(input.xn("pusherrors"), false);
        reader.I(pushErrors);
      }
      NDL<String> recordPaths;
      {
        recordPaths = new NDL<String>();
        // Records and rows share the asyncstatusresult path. In the synchronous upsertList, by
        // contrast, they sit under each writeresponse.
        recordPaths.Add("/envelope/body/asyncupsertlistresponse/asyncstatusresult");
      }
      NDL<String> errorPaths;
      {
        errorPaths = new NDL<String>();
        // Errors come from status/statusdetail directly under asyncupsertlistresponse. All paths
        // are lower case without namespace prefixes.
        errorPaths.Add("/envelope/body/asyncupsertlistresponse/status/statusdetail");
      }
      NDL<String> rowPaths;
      {
        rowPaths = new NDL<String>();
        rowPaths.Add("/envelope/body/asyncupsertlistresponse/asyncstatusresult");
      }
      // Row and error paths are given to the reader first; the final call hands over the response
      // together with the record paths.
      reader.s(rowPaths);
      reader.t(errorPaths);
      reader.s(response, recordPaths);
    }
  }
}
