/*
 * Fetches the definitions of all customizations of one type in two phases. First it sends a
 * getCustomizationId request, built from customizationtype and includeinactives, through the
 * shared request object q, and NvJ extracts the returned customizationref nodes as rows. Then it
 * works through those rows in batches of at most 25. Each row becomes a baseRef element, and each
 * batch is sent as one getList request whose records a fresh NvJ handles. q is reused for every
 * request; its operation name, body and A() target are set again before each call to q.N().
 */
using System;
using System.Xml.XPath;
using System.Security.Cryptography.X509Certificates;

namespace dno160F {
internal class NvX : Npp, t {
  

  /// <summary>
  /// Returns the operation's description of inputs and outputs, where customizationtype is limited
  /// to the listed values and defaults to crmCustomField. beo is placed inside the rsb:info
  /// element.
  /// </summary>
  public string i() {
    string r = "<rsb:info desc='Gets information about the customizations specified from NetSuite.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='customizationtype' desc='The type of customization to get information about.' required='true' default='crmCustomField' values='crmCustomField,customList,customRecordType,entityCustomField,itemCustomField,itemNumberCustomField,itemOptionCustomField,otherCustomField,transactionBodyCustomField,transactionColumnCustomField'/><input name='includeinactives' desc='Boolean indicating if inactive customizations should be included in the response.' default='false'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='*' desc='Outputs will vary depending on the customizationtype selected.'/>" + beo + "</rsb:info>";
    return r;
  }

  
  /// <summary>
  /// Performs the lookup for input set a; every request goes through the inherited q after k() has
  /// run.
  /// </summary>
  public void O(NNv a) {
    I = a;

    E("webservicesurl");
    // Both required inputs are passed to E before any request is built.
    E("customizationtype");

    // k() is called before the first use of q here, and Q() is given to q before the operation
    // name and namespace are set.
    k();
    q.k(Q());
    q.h("getCustomizationId");
    // The message namespace embeds the version input, so version 2013_1 gives
    // urn:messages_2013_1.platform.webservices.netsuite.com.
    q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", a.xn("version")));

    // An empty accountid stops the operation with an error from Nvo.v before q.N() has been
    // called, so no request has been sent.
    if (hy.ua(a.xn("accountid"))) {
      throw Nvo.v("GetAllCustomizations", "An account must be specified in order to login to NetSuite.");
    }

    // Template for the first request body: placeholder 0 takes the customization type after hy.Op,
    // and placeholder 1 takes the includeInactives value.
    string outerXml = "    <platformMsgs:getCustomizationId>\r\n      <platformMsgs:customizationType getCustomizationType=\"{0}\" />\r\n      <platformMsgs:includeInactives>{1}</platformMsgs:includeInactives>\r\n    </platformMsgs:getCustomizationId>\r\n";
    // includeinactives is read as a boolean with false as the fallback, and it is written into the
    // XML as a lowercase schema boolean, for example "false".
    q.D(string.Format(outerXml, hy.Op(a.xn("customizationtype")), hy.r(a.xn("includeinactives"), false) ? "true" : "false"));

    q.k(A());

    // The string q.N() returns is the SOAP response, which NvJ parses against the lowercase
    // envelope paths.
    string ss = q.N();

    NDL<string> f = new NDL<string>();
    // Each customizationref node under customizationreflist becomes one row; its internalId and
    // scriptId attributes are read back in the batching loop.
    f.Add("/envelope/body/getcustomizationidresponse/getcustomizationidresult/customizationreflist/customizationref");

    NvJ dd = new NvJ(a);
    dd.C(ss, f, null, false);

    var aggregatePass = new NgF();
    // rows holds the extracted references. Each one is removed after use, so the while loop ends
    // once W() reports none left.
    var rows = dd.E();
    while (rows.W() > 0) {
      // Each pass of the while loop takes at most 25 references. With 60 references the batches
      // are 25, 25 and 10, which gives three getList requests. If rows run out partway through a
      // batch, i is set to 25 to end the inner loop.
      for (int i = 0; i < 25; i++) {

        // The first remaining row is always the one read and then removed, so references are used
        // in their original order.
        NpL nsr = (NpL)rows.o(0);
        // The type attribute repeats the customizationtype input, as read, for every ref in the
        // batch.
        aggregatePass.VH(string.Format("      <platformMsgs:baseRef xsi:type=\"platformCore:CustomizationRef\" internalId=\"{0}\" scriptId=\"{1}\" type=\"{2}\"/>\r\n", nsr.v.E("internalId"), nsr.v.E("scriptId"), a.xn("customizationtype")));

        rows.h(0);

        if (rows.W() == 0) i = 25;
      }

      // The same q is switched to the getList operation and given a new body; q.b is not called
      // again here.
      q.h("getList");
      string outerList = "    <platformMsgs:getList>\r\n" + aggregatePass.ToString() + "    </platformMsgs:getList>";
      q.D(outerList);
      q.k(A());

      ss = q.N();

      // f.Q(0) is called on the list's single entry before the readresponse record path is added
      // for reading the batch response.
      f.Q(0);
      f.Add("/envelope/body/getlistresponse/readresponselist/readresponse/record");

      // A new NvJ is created for each batch, and dd.s handles that batch's response on its own.
      dd = new NvJ(a);
      dd.s(ss, f);

      // aggregatePass is reset with l(0) after each send, so the next batch's baseRef text starts
      // empty instead of repeating earlier references.
      aggregatePass.l(0);
    }
  }
}
}
