/*
 * Sends a getCustomizationId SOAP request for one customization type and turns each
 * customizationRef in the reply into a record. GetOperationMetaData returns a fixed input
 * description, including a wildcard output, with the shared error output appended. Execute
 * validates the URL and the customization type and prepares the logger with the default auth
 * header type and the versioned namespace. It then requires an account id and formats the type and
 * inactive flag into a fixed body. Finally it switches to the passport header type, receives the
 * response and loads it with record paths only.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Web;

using System.Xml.Serialization;

using System.Net.Mail;

using System.Data.Common;
using System.Security.Authentication;

using MelmeTro;

namespace MelmeTro
{
  /// <summary>
  /// Represents the NetSuite Get Customization Basic Information Query.
  /// </summary>
  class NetSuiteGetCustomizationBasicInformationOperationHelper : NetSuiteOpHelper, IOperationHelper
  {
    /// <summary>
    /// Gets the operation metadata.
    /// </summary>
    /// <returns></returns>
    public string GetOperationMetaData()
    {
      // customizationtype is required, defaults to crmCustomField and lists ten allowed values.
      // includeinactives defaults to false. The output is declared as a wildcard because the
      // columns depend on the chosen type.
      return "<rsb:info desc='Gets basic information such as internalids for customizations on NetSuite.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='customizationtype' desc='The type of customization to get information about.' required='true' default='crmCustomField' values='crmCustomField,customList,customRecordType,entityCustomField,itemCustomField,itemNumberCustomField,itemOptionCustomField,otherCustomField,transactionBodyCustomField,transactionColumnCustomField'/><input name='includeinactives' desc='Boolean indicating if inactive customizations should be included in the response.' default='false'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='*' desc='Outputs will vary depending on the customizationtype selected.'/>" + NetSuiteOpHelper.COMMON_ERROR_OUTPUT + "</rsb:info>";
    }

    /// <summary>
    /// Executes the specified command.
    /// </summary>
    /// <param name="command">The command.</param>
    public void Execute(NetSuiteCommand command)
    {
      // Storing the command first matters, because the later helper calls receive no command
      // argument.
      this.Command = command;

      ValidateAndFlatten("webservicesurl");
      // customizationtype is validated here along with webservicesurl, and is later placed into an
      // attribute value.
      ValidateAndFlatten("customizationtype");

      // The header type starts as the default auth type and changes to the passport type after the
      // body is added.
      this.InitializeLogger();
      this.Logger.SetHeaderValueType(GetDefaultValueAuthType());
      this.Logger.SetSoapAction("getCustomizationId");
      // The namespace carries the version input, so the default 2013_1 gives a URN containing
      // messages_2013_1.
      this.Logger.SetNamespaceUri(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", command.GetInputParam("version")));

      // A missing or empty accountid throws, tagged GetCustomizationBasicInformation, before the
      // body is added or ReceiveSoapResponse is called.
      bool hadAccountId = !command.GetInputParam("accountid").isNullOrEmpty();
      if (!hadAccountId)
      {
        throw NetSuiteDataHandler.BuildCommonException("GetCustomizationBasicInformation"
                                                     , "An account must be specified in order to login to NetSuite."
                                                     );
      }

      // Placeholder {0} fills the getCustomizationType attribute of customizationType, and {1}
      // fills includeInactives. Every element carries the platformMsgs prefix, and each line ends
      // in CRLF.
      string sendBodyfmt = "    <platformMsgs:getCustomizationId>\r\n      <platformMsgs:customizationType getCustomizationType=\"{0}\" />\r\n      <platformMsgs:includeInactives>{1}</platformMsgs:includeInactives>\r\n    </platformMsgs:getCustomizationId>\r\n";

      // The type is sent as given, so crmCustomField is sent as crmCustomField. includeinactives is
      // formatted from a bool, so it becomes true or false, and it is false when the input is
      // absent or unparsable.
      this.Logger.AddSoapAction(string.Format(sendBodyfmt
                                            , command.GetInputParam("customizationtype")
                                            , command.GetInputParam("includeinactives").toBoolean(false) ? "true" : "false"
                                            ));
      // The switch to the passport header type happens only after the action payload is in place.
      this.Logger.SetHeaderValueType(GetPassportValueAuthType());

      // The response is received as one string and parsed against the record paths set up below.
      string sRespBody = this.Logger.ReceiveSoapResponse();
      HashSet<string> records = new HashSet<string>();
      // One record is emitted per customizationRef inside customizationRefList under
      // getCustomizationIdResult.
      records.Add("/envelope/body/getcustomizationidresponse/getcustomizationidresult/customizationreflist/customizationref");

      // The reader here gets record paths only: no PushErrors call, status paths or error paths
      // are configured.
      NetSuiteStreamReader reader = new NetSuiteStreamReader(command);
      reader.Load(sRespBody, records);
    }
  }
}
