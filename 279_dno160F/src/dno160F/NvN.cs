/*
 * Runs a caller-supplied SOAP request against the web services endpoint and turns the response
 * into output. i() describes the accepted inputs as an rsb:info document, and O() does the work. O
 * takes the soaprequest text and makes sure it carries an XML declaration. It posts the request
 * through an NX built from the inputs, with the given SOAPAction header, and keeps the response
 * string. If any entityxpath or exceptionxpath entries were given, an NvJ is set up with them plus
 * the optional basexpath and listnames, and parses the response; otherwise the raw response is
 * pushed as a single responsesoap value.
 */
using System;
using System.Xml.XPath;
using System.Security.Cryptography.X509Certificates;

namespace dno160F {
internal class NvN : Npp, t {
  

  /// <summary>
  /// Builds the self-description returned to callers: each input name with its description and
  /// defaults, then the output spec. The inherited beo text goes just before the closing rsb:info
  /// tag, so it ends up inside the element.
  /// </summary>
  public string i() {
    string r = "<rsb:info desc='Performs a search on NetSuite.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='soaprequest'     desc='The complete SOAP request. This must include the Envelope, Header, and Body.' required='true'/><input name='soapaction'      desc='The soap action to take. For instance, search.' required='true'/><input name='basexpath'       desc='An XPath for pushing globaly useful information such as pagesize and totalrecords. For instance, /envelope/body/searchresponse/searchresult/recordlist/record.'/><input name='entityxpath#'    desc='A list of XPaths to entities that should be pushed on. For instance, /envelope/body/searchresponse/searchresult/.'/><input name='exceptionxpath#' desc='A list of XPaths to exception messages to throw if found. For instance, /envelope/body/searchresponse/searchresult/status/statusdetail.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='*' desc='Outputs will vary depending on the query.'/>" + beo + "</rsb:info>";
    return r;
  }

  
  /// <summary>
  /// Runs the operation for the input set a and returns nothing; results reach the caller only
  /// through calls on a (eL, mc) or through NvJ.
  /// </summary>
  public void O(NNv a) {
    I = a;
    E("webservicesurl");

    string i = a.xn("soaprequest");
    // The check looks for "<?xml" anywhere in the text, not only at its start, so a request that
    // contains a declaration further in is left as it is. Otherwise a UTF-8 declaration, matching
    // the charset given to ai.E below, is put in front.
    if (i.IndexOf("<?xml") == -1) {
      i = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + i;
    }
    // The NX is built from a.mi(), then given version "1.0", a text/xml UTF-8 content type, the
    // request body, and a SOAPAction header taken directly from the soapaction input.
    NX ai = new NX(a.mi());
    ai.u("1.0");
    ai.E("text/xml; charset=utf-8");
    ai.r(i);
    ai.o("SOAPAction", a.xn("soapaction"));

    string ss;
    try {
      // ai.A is given the result of the inherited A() and returns the response text that every
      // later step reads.
      ss = ai.A(A());
    }
    finally {
      // Because this is in finally, it runs whether or not ai.A throws; ai.r() is called only when
      // ai.u() reports false.
      if (!ai.u()) ai.r();
    }

    // The structured path is taken when at least one entityxpath or exceptionxpath entry exists.
    // With both counts at zero, the response is passed through unparsed.
    if (a.xR("entityxpath") > 0 || a.xR("exceptionxpath") > 0) {
      NDL<string> f = new NDL<string>();
      // Indexed inputs are read from 0 up to count-1, so each list keeps the order of the input
      // indexes.
      for (int j = 0; j < a.xR("entityxpath"); j++) {
        f.Add(a.ep("entityxpath", j));
      }

      NDL<string> ex = new NDL<string>();
      for (int j = 0; j < a.xR("exceptionxpath"); j++) {
        ex.Add(a.ep("exceptionxpath", j));
      }
      NDL<string> l = new NDL<string>();
      // listnames is optional; when hy.ua reports it empty, l stays an empty list and is still
      // passed to dd.r.
      if (!hy.ua(a.xn("listnames"))) {
        string s = a.xn("listnames");
        // Each element of the array NgU.o returns for the "," separator becomes one list name,
        // added in array order.
        string[] sa = NgU.o(s, ",");
        for (int j = 0; j < sa.Length; j++) {
          l.Add(sa[j]);
        }
      }

      NvJ dd = new NvJ(a);
      // The exception paths are handed to dd before C parses the response, and so are the base
      // path and list names set below.
      dd.t(ex);
      if (!hy.ua(a.xn("basexpath"))) {
        string b = a.xn("basexpath");
        // A trailing slash is added when missing, so "/envelope/body/searchresponse/searchresult"
        // is passed on as "/envelope/body/searchresponse/searchresult/", the same ending form as
        // the base path given in the GetAll operation.
        if (!b.EndsWith("/")) b += "/";
        dd.u(b);
      }
      dd.r(l);
      // The last argument here is true, while the first parse in the customization lookup passes
      // false; null fills the third parameter in both.
      dd.C(ss, f, null, true);
    } else {
      // When there are no XPaths, the whole response string is stored under the single name
      // responsesoap and a.mc() is called once.
      a.eL("responsesoap", ss);
      a.mc();
    }
  }
}
}
