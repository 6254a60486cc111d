/*
 * Runs the synchronous upsertList call of the NetSuite SOAP web services. i reports the accepted
 * inputs as an rsb:info XML string. O stores the input, runs inherited setup, gives q the
 * upsertList name, the version-based message namespace and a header, and insists on an accountid.
 * It then passes q an upsertList body built from the record entries and gives q.N's reply to NvJ.
 * Rows, record references and errors are all read per writeresponse inside writeresponselist.
 */
namespace dno160F {
  using System;
  using System.Data.Common;

  /// <summary>
  /// Has the same shape as NwD; only the action name, the wrapper element, the error tag and the
  /// response paths differ.
  /// </summary>
  class NwX : Npp, t {
    /// <summary>
    /// The descriptor is rebuilt on every call and ends with Npp.beo's text inside rsb:info.
    /// </summary>
    public String i() {
      // The record# entry declares the repeating input that O loops over. version is required and
      // also shapes the namespace built in O.
      String info = "<rsb:info desc='Upserts a list of records.'>" +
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
    /// Steps run in a fixed order: setup on the stored input, header, account check, body, then
    /// q.k(A()) and q.N. The reader is configured before the response is handed over.
    /// </summary>
    public void O(NNv input) {
      this.I = input;
      E("webservicesurl");
      Y("record", 0);
      k();
      // Q() goes to q.k before the action and namespace are set; A() goes to q.k again after the
      // body.
      q.k(Q());
      q.h("upsertList");
      // With version abc the namespace is urn:messages_abc.platform.webservices.netsuite.com, and
      // the upsertList element in the body repeats it.
      q.b(String.Format("urn:messages_{0}.platform.webservices.netsuite.com", input.xn("version")));
      String header = q.X();
      // g(input) is appended to q.X()'s text, and the combined string goes to q.j.
      header = header + g(input);
      q.j(header);
      {
        // Throws an Nvo error tagged UpsertList before the body exists, so q.N is not reached when
        // accountid is missing.
        if (hy.ua(input.xn("accountid"))){
          throw Nvo.v("UpsertList", "An account must be specified in order to login to NetSuite.");
        }
      }
      NgF body = new NgF();
      // The body is the upsertList wrapper around the raw record entries; the wrapper tags carry
      // four leading spaces and CRLF endings.
      body.VH(String.Format("    <upsertList xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n", input.xn("version")));
      // input.xR gives the number of record entries, and indexes 0 through that count minus one
      // are read with ep. Three records give indexes 0, 1 and 2, in that order.
      for(var index = 0; index < input.xR("record"); index ++){
        body.VH(input.ep("record",index));
      }
      body.VH("    </upsertList>\r\n");
      q.D(body.ToString());
      q.k(A());
      var response = q.N();
      NvJ reader = new NvJ(input);
      bool pushErrors = false;
      // reader.I receives a value only when this branch runs; hy.r gets false as its fallback for
      // pusherrors.
      if(!hy.ua(input.xn("pusherrors"))){
        pushErrors = hy.r(input.xn("pusherrors"), false);
        reader.I(pushErrors);
      }
      NDL<String> recordPaths;
      {
        recordPaths = new NDL<String>();
        // Records come from the baseref inside each writeresponse of writeresponselist.
        recordPaths.Add("/envelope/body/upsertlistresponse/writeresponselist/writeresponse/baseref");
      }
      NDL<String> errorPaths;
      {
        errorPaths = new NDL<String>();
        // Errors are read from status/statusdetail inside each writeresponse, not from a status
        // directly under upsertlistresponse.
        errorPaths.Add("/envelope/body/upsertlistresponse/writeresponselist/writeresponse/status/statusdetail");
      }
      NDL<String> rowPaths;
      {
        rowPaths = new NDL<String>();
        // Each writeresponse is a row. All paths are lower case with no namespace prefixes.
        rowPaths.Add("/envelope/body/upsertlistresponse/writeresponselist/writeresponse");
      }
      // reader.s is called with the row paths, then reader.t with the error paths, and only then
      // reader.s with the response and record paths.
      reader.s(rowPaths);
      reader.t(errorPaths);
      reader.s(response, recordPaths);
    }
  }
}
