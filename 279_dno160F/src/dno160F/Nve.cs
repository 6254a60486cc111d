/*
 * Fetches one record with a get request whose reference element the caller supplies whole. O sets
 * up the shared request object q with the get operation and a namespace built from the version,
 * then extends q's header text with g(a). It wraps the baseref input in a platformMsgs:get element
 * and sends it. NvJ reads the response at the getresponse record path, after the optional
 * listnames, pushexactnetsuiteaggregates and pushonlist settings have been applied to it.
 */
using System.Xml.XPath;
using System.Security.Cryptography.X509Certificates;

namespace dno160F {
internal class Nve : Npp, t {
  

  /// <summary>
  /// Returns the operation's rsb:info description, where baseref is the one input this operation
  /// adds to the shared connection inputs; beo is placed inside the element.
  /// </summary>
  public string i() {
    string r = "<rsb:info desc='Executes a Get operation on NetSuite. Used to get one specified record.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='baseref' desc='The complete baseref xml used to retrieve the record.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='*' desc='Outputs may vary depending on the specified internalid and basereftype.'/>" + beo + "</rsb:info>";
    return r;
  }

  
  /// <summary>
  /// Runs the get for input set a; results come only from the final dd.s call.
  /// </summary>
  public void O(NNv a) {
    I = a;

    E("webservicesurl");
    // baseref goes through E along with webservicesurl before q is prepared.
    E("baseref");

    k();

    q.k(Q());
    q.h("get");
    // With version 2013_1 the namespace becomes
    // urn:messages_2013_1.platform.webservices.netsuite.com.
    q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", a.xn("version")));

    // The current text from q.X() has g(a) appended and is written back with q.j, so g's output is
    // added after what q already holds rather than replacing it. This happens before the body is
    // set.
    string pp = q.X();
    pp = pp + g(a);
    q.j(pp);

    // The baseref input is inserted verbatim between the get tags, so it must already be a
    // complete element; an empty value leaves the get element with no reference inside.
    string basexml = "    <platformMsgs:get>\r\n      " + a.xn("baseref") + "\r\n    </platformMsgs:get>";

    q.D(basexml);

    // q.k receives A() only after the body is set, and q.N() then returns the response string
    // parsed below.
    q.k(A());

    string ss = q.N();

    NDL<string> f = new NDL<string>();
    // Only the record under getresponse/readresponse is extracted.
    f.Add("/envelope/body/getresponse/readresponse/record");


    NDL<string> l = new NDL<string>();
    // List names are optional; the pieces NgU.o returns for the comma separator are added in
    // order, and an empty input leaves l empty.
    if (!hy.ua(a.xn("listnames"))) {
      string s = a.xn("listnames");
      string[] sa = NgU.o(s, ",");
      for (int i = 0; i < sa.Length; i++) {
        l.Add(sa[i]);
      }
    }

    NvJ dd = new NvJ(a);
    // pushexactnetsuiteaggregates is applied only when it is non-empty, with false as the fallback
    // when hy.r reads it as a boolean. When it is absent, dd.Y is not called at all.
    if (!hy.ua(a.xn("pushexactnetsuiteaggregates"))) dd.Y(hy.r(a.xn("pushexactnetsuiteaggregates"), false));
    // pushonlist is passed as text to dd.o, and only when it is non-empty.
    if (!hy.ua(a.xn("pushonlist"))) dd.o(a.xn("pushonlist"));
    dd.r(l);

    // All settings reach dd before s parses the response.
    dd.s(ss, f);
  }
}
}
