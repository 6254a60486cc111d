/*
 * Defines a small tree node type and the DeleteList operation, which sends a NetSuite SOAP
 * deleteList request built from caller-supplied record fragments. Execute follows a fixed
 * sequence: store the item, check inputs, configure the inherited Soap object with connection
 * settings, action, namespace and a header extended by BuildPreferences, assemble the body, apply
 * request settings, send, and parse. Each indexed record input is a complete XML fragment copied
 * into the body in index order. The parser treats each writeResponse as one row, reads its baseRef
 * as the result and its status detail as errors.
 */
using System;

namespace EvdeFen.NetSuite.Operations {
    /// <summary>
    /// One node of an XML-like tree with a Parent link back up and Children below; Children,
    /// Attributes and Namespaces start as empty collections so a new node can be filled without
    /// creating them, Name and Prefix start as empty strings, and Value and Parent start as null.
    /// </summary>
    internal sealed class RecordNode {
        public ObjectList<RecordNode> Children = new ObjectList<RecordNode>();
        public Map<string, string> Attributes = new Map<string, string>();
        public Map<string, string> Namespaces = new Map<string, string>();
        public string Value = null;
        public string Name = "";
        public string Prefix = "";
        public RecordNode Parent = null;
    }

    /// <summary>
    /// Deletes a batch of records in one synchronous call; request plumbing such as Soap, Item and
    /// the settings getters is inherited from NetSuiteOperation.
    /// </summary>
    internal class DeleteList : NetSuiteOperation, IScriptOperation {
        /// <summary>
        /// Returns a fixed rsb:info string declaring the shared connection inputs, the indexed
        /// record# input and the outputs, including baseref_internalid and a wildcard, with
        /// NetSuiteOperation.CommonInfo appended before the closing tag.
        /// </summary>
        public string GetInfo() {
            string info = "<rsb:info desc='A list of records to delete from NetSuite.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='record#' desc='The complete xml entry to delete a single record.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='pusherrors' desc='A boolean indicating if error messages in the response from NetSuite should be pushed instead of thrown as an Exception. This is useful when bulk inserting.' default='false'/><output name='baseref_internalid' desc='The id of the deleted record.'/><output name='*' desc='Other outputs may also be returned.'/>" + NetSuiteOperation.CommonInfo + "</rsb:info>";
            return info;
        }
        public void Execute(ScriptItem item) {
            // Stored first, because the inherited helpers called next take no item argument.
            Item = item;
            RequireInput("webservicesurl");
            // RequireIndexedInput is called with index 0, after the plain webservicesurl check and
            // before InitializeRequest or any Soap configuration.
            RequireIndexedInput("record", 0);
            InitializeRequest();
            // Connection settings are applied here and request settings only after the body is
            // set, the same two-stage order the other operations use.
            Soap.Configure(GetConnectionSettings());
            Soap.SetAction("deleteList");
            Soap.SetNamespace(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", item.GetValue("version")));
            string header = Soap.GetHeader();
            // Unlike CheckAsyncStatus, which appends a fixed preferences literal, the preferences
            // here are produced by BuildPreferences from the item.
            header += BuildPreferences(item);
            Soap.SetHeader(header);
            // Runs after the header is built but before the body is assembled or Send is called,
            // so a null or empty accountid throws without any request going out.
            if (Util.IsNullOrEmpty(item.GetValue("accountid"))) {
                throw ErrorFactory.Create("DeleteList", "An account must be specified in order to login to NetSuite.", new object[0]);
            }
            TextBuilder body = new TextBuilder();
            // For version 2013_1 the xmlns reads
            // urn:messages_2013_1.platform.webservices.netsuite.com, matching the namespace set on
            // Soap above.
            body.Append(string.Format("    <deleteList xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n", item.GetValue("version")));
            // GetCount is evaluated on every pass of the loop condition; with three records,
            // fragments 0, 1 and 2 follow the opening deleteList tag in that order, with nothing
            // placed between them.
            for (int index = 0; index < item.GetCount("record"); index++) {
                // Each fragment is inserted as raw XML text with no escaping or wrapping, so it
                // has to be a well-formed element on its own for the finished body to be valid
                // XML.
                body.Append(item.GetIndexedValue("record", index));
            }
            body.Append("    </deleteList>\r\n");
            Soap.SetBody(body.ToString());
            Soap.Configure(GetRequestSettings());
            // Send returns the response as a string, which the parser consumes below.
            string response = Soap.Send();
            ResponseParser parser = new ResponseParser(item);
            // SetPushErrors is only called when pusherrors is non-empty, with false as the
            // ParseBool fallback; otherwise the parser keeps the setting it was constructed with.
            if (!Util.IsNullOrEmpty(item.GetValue("pusherrors"))) {
                bool pushErrors = Util.ParseBool(item.GetValue("pusherrors"), false);
                parser.SetPushErrors(pushErrors);
            }
            ObjectList<string> resultPaths = new ObjectList<string>();
            // Results are read from baseref inside each writeresponse, which the row path below
            // treats as one row per deleted record, and errors come from the status/statusdetail
            // of that same writeresponse.
            resultPaths.Add("/envelope/body/deletelistresponse/writeresponselist/writeresponse/baseref");
            ObjectList<string> errorPaths = new ObjectList<string>();
            errorPaths.Add("/envelope/body/deletelistresponse/writeresponselist/writeresponse/status/statusdetail");
            ObjectList<string> rowPaths = new ObjectList<string>();
            rowPaths.Add("/envelope/body/deletelistresponse/writeresponselist/writeresponse");
            // Row and error paths are set before Parse is called with the result paths.
            parser.SetRowPaths(rowPaths);
            parser.SetErrorPaths(errorPaths);
            parser.Parse(response, resultPaths);
        }
    }
}
