/*
 * Describes and runs the logout operation. i returns the XML descriptor of the operation's inputs,
 * their defaults and its success output. O fills q with the version-specific messages namespace
 * and an empty logout body, then hands the XML returned by q.N() to an NvJ iterator that reads the
 * session status. An account id is required before anything is built. A failure whose text
 * contains SESSION_TIMED_OUT is reported through the input object instead of being thrown.
 */
using System;
using EvdeFen.NetSuite;
using EvdeFen.NetSuite.System;

namespace dno160F {
  internal class Nvv : Npp, t {
    public string i() {
      // The version input is required and defaults to "2013_1", and usesandbox defaults to false.
      // These names match the keys that O and the settings code read through xn. Npp.beo is
      // appended just before the closing tag, so that shared text also becomes part of the
      // descriptor.
      string xvsf = "<rsb:info desc='Login to NetSuite.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='success' desc='A boolean indicating if the logout was successful.' />" + Npp.beo + "</rsb:info>";
      return xvsf;
    }

    public void O(NNv a) {
      ((NB)this).I = a;
      this.E("cookies");
      this.k();

      this.q.h("logout");
      // The namespace embeds the version input; for example, version 2016_1 gives
      // urn:messages_2016_1.platform.webservices.netsuite.com. The same URI is also bound to the
      // platformMsgs prefix on the next line.
      this.q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", a.xn("version")));
      this.q.cd("platformMsgs", string.Format("urn:messages_{0}.platform.webservices.netsuite.com", a.xn("version")));

      bool negwrwfawf;
      // The flag is the negation of hy.ua on accountid, so the throw below runs exactly when hy.ua
      // holds for it. Its English text is one of the Nvo keys and so can be shown in Japanese.
      negwrwfawf = !hy.ua(a.xn("accountid"));
      if(!negwrwfawf) {
        throw Nvo.v("Logout", "An account must be specified in order to login to NetSuite.");
      }

      // Logout takes no parameters, so the body is a bare logout element.
      string envel = "    <logout/>";

      this.q.D(envel);
      this.q.k(this.A());

      this.q.D(envel);
      this.q.k(this.A());

      try {
        string xml = this.q.N();
        // Each status element under the session response becomes a result row.
        NDL<string> path = new NDL<string>(); // path to nodes that construct results rows
        path.Add(@"/envelope/body/logoutresponse/sessionresponse/status");
        // Status detail elements are taken as error information, so a failed logout that carries
        // details is reported from this path.
        NDL<string> errorPath = new NDL<string>();
        errorPath.Add("/envelope/body/logoutresponse/sessionresponse/status/statusdetail");

        // Configured with the error path and the base path before C parses the XML, so C reads
        // against those settings.
        NvJ iterator = new NvJ(a);
        iterator.t(errorPath);
        iterator.u(@"/envelope/body/logoutresponse/sessionresponse/");
        iterator.C(xml, path, null, true);
      } catch (Exception ex) {
        // Only the message text of the caught exception is examined and carried forward.
        string msg = hy.Fu(ex);
        // An already expired session counts as a completed logout: errorCode is set to
        // SESSION_TIMED_OUT through eL and mc is called, and no exception escapes.
        negwrwfawf = !msg.Contains("SESSION_TIMED_OUT");
        if(!negwrwfawf) {
          a.eL("errorCode", "SESSION_TIMED_OUT");
          a.mc();
        } else {
          // Every other failure is rethrown as he, carrying only the message text.
          throw new he(msg);
        }
      }
    }
}

}//end-package
