/*
 * Adds records of any named object type. j describes the inputs: field values come as new:*
 * inputs, explicit nulls as null:* inputs, plus the shared connection settings. h checks that
 * objectname is given and then hands the work to SoapOperation.Perform with the "add" action,
 * which sends a SOAP create call. For each result record, Perform either collects errors or passes
 * the record on, depending on the throwsoaperrors input.
 */
using System;

namespace rfo160R
{
  /// <summary>
  /// Has no state of its own; the session and error fields it uses are inherited from
  /// SoapOperation.
  /// </summary>
  internal class AddOperation : SoapOperation, DS
  {
    /// <summary>
    /// Returns fixed description markup. The throwsoaperrors and allornone inputs listed here are
    /// read by Perform, which builds the AllOrNoneHeader and decides whether collected record
    /// errors are thrown.
    /// </summary>
    public string j()
    {
      // new:* inputs carry a value per field, or one value per row when several rows are sent.
      // null:* inputs mark which empty values should be nulled on the server rather than left out,
      // so that an empty value and a missing one can be told apart.
      string info = "<rsb:info desc='Generic add applicable to all objects in your Salesforce account.'>" +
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
        "<input name='objectname' desc='Name of the object to be updated (i.e. Account, Campaign, Event, etc.).' required='true'/>" +
        "<input name='new:*' desc='Field values for the new entry.'/>" +
        "<input name='null:*' desc='Null values for new entries. Since these can be input as arrays, we need a separate input for values that are null so that we can distinguish between ones that are being set to empty and ones that are not input in the first place.'/>" +
        "<input name='throwsoaperrors' desc='Boolean indicating if soap errors should be checked for and thrown. It is best to set this to false when multiple entities are added since some may be inserted without error and some may error.' values='true,false'/>" +
        "<input name='allornone' desc='An optional header indicating if you would like all items in the request to fail if even one fails.' default='false'/>" +
        "<output name='id' desc='ID of the object created.' />" +
        "<output name='success' desc='True if the object was created, false otherwise.' />" +
        SoapOperation.SslOutputs + "</rsb:info>";
      return info;
    }

    /// <summary>
    /// Validates the object name first, so a missing name fails with QueryException before any
    /// login or network traffic.
    /// </summary>
    public void h(DDX mapX)
    {
      if (iu.U())
      {
        iu.sa(mapX, null);
      }

      string objname = mapX.by("objectname");

      // The message says objectname must be specified; the exception is thrown with no format
      // arguments.
      if (iu.Up(objname))
        throw DwT.J("QueryException", "The 'objectname' input attribute must be specified.", new object[0]);

      // Assigning C before Perform makes the inherited members see this call's inputs.
      this.C = mapX;

      // "add" picks the create branch in Perform. That branch sends several sObjects when any
      // new:* input has more than one entry, XMLBatchContent when it is given, and otherwise a
      // single object. objectname is read from mapX again here; it is the same value checked
      // above.
      this.Perform(mapX, "add", mapX.by("objectname"));
    }

  }
}
