/*
 * Sends a NetSuite SOAP checkAsyncStatus request for a single job id and hands the response to a
 * ResponseParser. GetInfo only returns descriptive metadata for the script host, while Execute
 * does the work. Execute stores the item on the inherited state, checks inputs, configures the
 * shared Soap object with connection settings, action, namespace and header, assembles a
 * one-element body, applies request settings, sends, and then sets up the parser before parsing.
 * The configuration calls on Soap happen in a fixed order, with request settings applied only once
 * the body is in place.
 */
using System;

namespace EvdeFen.NetSuite.Operations {
    /// <summary>
    /// Implements IScriptOperation with two entry points; request plumbing such as Soap, Item,
    /// InitializeRequest and the settings getters is inherited from NetSuiteOperation.
    /// </summary>
    internal class CheckAsyncStatus : NetSuiteOperation, IScriptOperation {
        /// <summary>
        /// Returns a fixed rsb:info XML string listing the accepted inputs with descriptions and
        /// defaults, with NetSuiteOperation.CommonInfo appended just before the closing tag so the
        /// shared entries end up inside the same rsb:info element.
        /// </summary>
        public string GetInfo() {
            // jobid is declared required and version defaults to 2013_1; the version value is what
            // Execute later writes into the SOAP namespace and the body element's xmlns.
            string info = "<rsb:info desc='Checks the status of a given job.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='jobid' desc='The id of the job to retrieve results information about.' required='true'/><input name='pusherrors' desc='A boolean indicating if error messages in the response from NetSuite should be pushed instead of thrown as an Exception. This is useful when bulk inserting.' default='false'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/>" + NetSuiteOperation.CommonInfo + "</rsb:info>";
            return info;
        }
        public void Execute(ScriptItem item) {
            // Stored first, ahead of the inherited helper calls below, none of which take the item
            // as an argument.
            Item = item;
            // webservicesurl is checked before InitializeRequest and before any Soap configuration
            // is applied.
            RequireInput("webservicesurl");
            InitializeRequest();
            // Soap is configured in two stages: connection settings here, before the action,
            // namespace and header are set, and request settings only after the body is in place.
            Soap.Configure(GetConnectionSettings());
            Soap.SetAction("checkAsyncStatus");
            // With version 2013_1 this namespace reads
            // urn:messages_2013_1.platform.webservices.netsuite.com; the identical string is
            // repeated as the xmlns on the checkAsyncStatus body element.
            Soap.SetNamespace(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", item.GetValue("version")));
            string header = Soap.GetHeader();
            // The preferences block is a fixed literal rather than one built from the item, so
            // this request always carries ignoreReadOnlyFields set to true regardless of the
            // ignoreReadOnlyFields input.
            header += "    <platformMsgs:preferences>\r\n      <platformMsgs:ignoreReadOnlyFields>true</platformMsgs:ignoreReadOnlyFields>\r\n    </platformMsgs:preferences>\r\n";
            Soap.SetHeader(header);
            // The account check comes after the header is built but before the body is assembled
            // or Send is called, so a null or empty accountid throws without any request going
            // out.
            if (Util.IsNullOrEmpty(item.GetValue("accountid"))) {
                throw ErrorFactory.Create("CheckAsyncStatus", "An account must be specified in order to login to NetSuite.", new object[0]);
            }
            TextBuilder body = new TextBuilder();
            body.Append(string.Format("    <checkAsyncStatus xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n", item.GetValue("version")));
            // jobid becomes the element text exactly as given; for example jobid ABC123 produces
            // <jobId>ABC123</jobId> inside the checkAsyncStatus element.
            body.Append(string.Format("      <jobId>{0}</jobId>\r\n", item.GetValue("jobid")));
            body.Append("    </checkAsyncStatus>\r\n");
            Soap.SetBody(body.ToString());
            Soap.Configure(GetRequestSettings());
            // Send returns the response as a string, which is handed to the parser below.
            string response = Soap.Send();
            ResponseParser parser = new ResponseParser(item);
            // SetPushErrors is only called when pusherrors is non-empty; otherwise the parser
            // keeps the setting it was constructed with. ParseBool is given false as its fallback
            // value.
            if (!Util.IsNullOrEmpty(item.GetValue("pusherrors"))) {
                bool pushErrors = Util.ParseBool(item.GetValue("pusherrors"), false);
                parser.SetPushErrors(pushErrors);
            }
            ObjectList<string> resultPaths = new ObjectList<string>();
            // The same asyncstatusresult node serves as both result path and row path, while
            // errors are read from status/statusdetail directly under the response element; all
            // paths are written with lowercase element names.
            resultPaths.Add("/envelope/body/checkasyncstatusresponse/asyncstatusresult");
            ObjectList<string> errorPaths = new ObjectList<string>();
            errorPaths.Add("/envelope/body/checkasyncstatusresponse/status/statusdetail");
            ObjectList<string> rowPaths = new ObjectList<string>();
            rowPaths.Add("/envelope/body/checkasyncstatusresponse/asyncstatusresult");
            // Row and error paths are set on the parser before Parse is called with the result
            // paths.
            parser.SetRowPaths(rowPaths);
            parser.SetErrorPaths(errorPaths);
            parser.Parse(response, resultPaths);
        }
    }
}
