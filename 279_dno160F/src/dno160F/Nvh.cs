/*
 * Lists all records of one type through a getAll request, for record types the info text says
 * cannot be searched. O prepares the shared request object q with the getAll operation and a
 * message namespace built from the version. It appends g(a) to q's header text and stops without
 * an accountid. The body names the record type and repeats the version in its own xmlns. NvJ reads
 * the response at the getall record path, with the getallresult path set as the base.
 */
using System.Xml.XPath;
using System.Security.Cryptography.X509Certificates;

namespace dno160F {
internal class Nvh : Npp, t {
  

  /// <summary>
  /// Returns the operation's rsb:info description, where recordtype is the only input specific to
  /// this operation; beo is placed inside the element.
  /// </summary>
  public string i() {
    string r = "<rsb:info desc='Performs a GetAll request against NetSuite to get all records in a type of list that cannot be searched.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='recordtype' desc='The type of record to return all results from.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='*' desc='Outputs will vary depending on the record being returned.'/>" + beo + "</rsb:info>";
    return r;
  }

  
  /// <summary>
  /// Runs the getAll for input set a; output comes from the final dd.s call.
  /// </summary>
  public void O(NNv a) {
    I = a;

    E("webservicesurl");
    // recordtype goes through E as well, alongside webservicesurl.
    E("recordtype");

    k();
    q.k(Q());
    q.h("getAll");
    q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", a.xn("version")));

    string pp = q.X();
    // As in the single-record get, g(a) is appended to the current q.X() text and written back,
    // before the accountid check and the body.
    pp = pp + g(a);
    q.j(pp);

    // An empty accountid raises an error from Nvo.v labelled GetAll. This happens after q is
    // prepared but before q.N() is called, so no request has been sent.
    if (hy.ua(a.xn("accountid"))) {
      throw Nvo.v("GetAll", "An account must be specified in order to login to NetSuite.");
    }

    // Placeholder 0 is the version, so the getAll element carries the same message namespace given
    // to q.b; placeholder 1 is the recordtype after hy.Op.
    string basexml = "    <getAll xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n      <record recordType=\"{1}\"/>\r\n    </getAll>\r\n";

    q.D(string.Format(basexml, a.xn("version"), hy.Op(a.xn("recordtype"))));

    // A() is given to q only after the body is set, and q.N() returns the response string.
    q.k(A());

    string ss = q.N();

    NvJ dd = new NvJ(a);
    NDL<string> f = new NDL<string>();
    f.Add("/envelope/body/getallresponse/getallresult/recordlist/record");

    // The base path ends with a slash and points at getallresult, the parent of the recordlist
    // that the record path below goes into.
    dd.u("/envelope/body/getallresponse/getallresult/");
    // dd.s parses the response with the single record path once the base path is set.
    dd.s(ss, f);
  }
}
}
