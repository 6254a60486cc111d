/*
 * Sends a getAsyncResult SOAP request for one job id and page index, and turns the writeResponse
 * elements of the reply into output records. GetOperationMetaData returns a fixed description of
 * the accepted inputs, with the shared error output appended. Execute runs a fixed sequence. It
 * stores the command, validates the web services URL, and sets up the logger with the default auth
 * header type and a namespace built from the version. It then adds the passport string, requires
 * an account id, appends the operation body and switches to the passport auth header type. Finally
 * it receives the response and hands it to a stream reader configured with record, status and
 * error paths.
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
  /// Represents the NetSuite Get Async Results Operation Helper class.
  /// </summary>
  class NetSuiteGetAsyncResultsOperationHelper : NetSuiteOpHelper, IOperationHelper
  {
    /// <summary>
    /// Gets the operation metadata.
    /// </summary>
    /// <returns></returns>
    public string GetOperationMetaData()
    {
      // The description is rebuilt on each call from one literal plus COMMON_ERROR_OUTPUT, so this
      // string is the only place the operation's inputs are declared. Here jobid is required and
      // pageindex defaults to 1. pusherrors defaults to true here, while the two exchange rate
      // operations declare it false.
      return "<rsb:info desc='Gets information about the results of an asynchronous request.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='jobid' desc='The id of the job to retrieve results information about.' required='true'/><input name='pageindex' desc='The index of the page to return results from.' default='1' required='true'/><input name='pusherrors' desc='A boolean indicating if error messages in the response from NetSuite should be pushed instead of thrown as an Exception. This is useful when bulk inserting.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/>" + NetSuiteOpHelper.COMMON_ERROR_OUTPUT + "</rsb:info>";
    }

    /// <summary>
    /// Executes the specified command.
    /// </summary>
    /// <param name="command">The command.</param>
    public void Execute(NetSuiteCommand command)
    {
      // The command is stored on the inherited state first. The validation and logger calls that
      // follow are given no command argument, so they depend on this assignment having already
      // run.
      this.Command = command;

      // Only webservicesurl passes through ValidateAndFlatten; jobid and pageindex are read
      // straight from the command when the body is built.
      ValidateAndFlatten("webservicesurl");

      // The logger has to exist before its header type, action and namespace are set. The header
      // type starts as the default auth type and changes to the passport type only after the
      // operation body has been added.
      this.InitializeLogger();
      this.Logger.SetHeaderValueType(GetDefaultValueAuthType());
      this.Logger.SetSoapAction("getAsyncResult");
      // The version input is embedded in the messages namespace, so with the declared default
      // 2013_1 the URN contains messages_2013_1.
      this.Logger.SetNamespaceUri(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", command.GetInputParam("version")));
      string soapPart = this.Logger.GetSoapNamespaceDefinition();

      // The request body begins with the namespace definitions followed by this command's passport
      // string, and is handed to the logger before the account check runs.
      soapPart += GetPassportString(command);
      this.Logger.SetSoapRequestBody(soapPart);

      // A missing or empty accountid throws through the shared exception builder, tagged
      // GetAsyncResults, before the operation body is added or ReceiveSoapResponse is reached.
      bool hadAccountId = !command.GetInputParam("accountid").isNullOrEmpty();
      if (!hadAccountId)
      {
        throw NetSuiteDataHandler.BuildCommonException("GetAsyncResults"
                                                     , "An account must be specified in order to login to NetSuite."
                                                     );
      }

      // The operation element repeats the versioned namespace. jobid and pageindex are placed into
      // element text exactly as supplied, so jobid 42 with pageindex 1 yields <jobId>42</jobId>
      // and <pageindex>1</pageindex>, each line ending in CRLF.
      NetSuiteXmlReqBuilder builder = new NetSuiteXmlReqBuilder();
      builder.Append(string.Format("    <getAsyncResult xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n", command.GetInputParam("version")));
      builder.Append(string.Format("      <jobId>{0}</jobId>\r\n", command.GetInputParam("jobid")));
      builder.Append(string.Format("      <pageindex>{0}</pageindex>\r\n", command.GetInputParam("pageindex")));
      builder.Append("    </getAsyncResult>\r\n");

      // The fragment is added as the action payload first, and the header type is switched to the
      // passport type afterwards, just before the response is requested.
      this.Logger.AddSoapAction(builder.ToString());
      this.Logger.SetHeaderValueType(GetPassportValueAuthType());

      // The response body comes back as a single string, and the reader is built from the same
      // command so it can see its inputs.
      string sRespBody = this.Logger.ReceiveSoapResponse();
      NetSuiteStreamReader reader = new NetSuiteStreamReader(command);

      // PushErrors is called only when pusherrors is supplied; when it is absent, the reader keeps
      // its own default. Text that toBoolean cannot read becomes false.
      bool pusherrors = false;
      if (!command.GetInputParam("pusherrors").isNullOrEmpty())
      {
        pusherrors = command.GetInputParam("pusherrors").toBoolean(false);
        reader.PushErrors(pusherrors);
      }

      // Paths are lower-case element names from the envelope root, and each writeResponse under
      // writeResponseList becomes one record.
      HashSet<string> records = new HashSet<string>();
      records.Add("/envelope/body/getasyncresultresponse/asyncresult/writeresponselist/writeresponse");

      // Status details are taken from the response-level status element, not from inside each
      // writeResponse.
      HashSet<string> status = new HashSet<string>();
      status.Add("/envelope/body/getasyncresultresponse/status/statusdetail");

      HashSet<string> errors = new HashSet<string>();
      // Errors are sought at the same writeResponse elements that make up the records.
      errors.Add("/envelope/body/getasyncresultresponse/asyncresult/writeresponselist/writeresponse");

      // Error and status paths are set on the reader before Load, which takes the response body
      // together with the record paths.
      reader.SetErrorPaths(errors);
      reader.SetStatusPaths(status);
      reader.Load(sRespBody, records);
    }
  }
}
