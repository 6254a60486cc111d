/*
 * Lists DynamoDB tables with one ListTables request and turns the JSON response into output
 * values. Execute builds the body from the optional tablestartname and limit inputs, posts it and
 * feeds the response to a ResponseParser. The parser's callbacks share the path, rowPending and
 * pendingException fields with Execute. OnContent writes each value found below /json to a
 * repeated output named from its path. OnElementStart pushes a pending row when a new top-level
 * json element starts, and Execute pushes the last row after parsing. Failures from setting
 * outputs or pushing rows are kept in pendingException and rethrown as a ServiceException once
 * parsing ends.
 */
namespace DynamoDbConnector {
    using System;
    internal class DynamoDbListTablesCommand : DynamoDbConfigurator, IConnector, IDataCallbacks, IJsonHandler {
        private ConnectorContext context;

        public string GetDescriptor() {
            return "<rsb:info desc=\'Lists the available tables in a DynamoDB instance.\'>" + AmazonItemSearch.NamespaceDeclaration + "<ns prefix=\'meta\' name=\'http://www.melmetro.com/ns?meta/\' />" + "<input name=secretkey desc=\'The Amazon Web Services access key.\' required=true source=aws_secretkey style=\'password\' />" + "<input name=accesskey desc=\'The Amazon Web Services secret key.\' required=true source=aws_accesskey />" + ConnectorInfo.CommonInputs + ConnectorInfo.ServiceInputs + "<input name=tablestartname      desc=\'The table name to start listing tables at. Useful for paging.\' />" + "<input name=limit               desc=\'The maximim number of tables to return.\' />" + "<input name=\'timeout\'           desc=\'Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.\' default=\'60\' />" + "<input name=\'proxy_server\'      desc=\'IP Address or host name of the proxy server used for the request.\' source=\'proxy_server\' /><input name=\'proxy_auto\'        desc=\'Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.\' source=\'proxy_auto\' value=\'TRUE,FALSE\' default=\'FALSE\' />" + "<input name=\'proxy_port\'        desc=\'Port number of the proxy server.\' source=\'proxy_port\' />" + "<input name=\'proxy_user\'        desc=\'User ID used to authenticate with the proxy server.\' source=\'proxy_user\' />" + "<input name=\'proxy_password\'    desc=\'Password used to authenticate with the proxy server.\' source=\'proxy_password\' />" + "<input name=\'proxy_authscheme\'  desc=\'The proxy server\'s authentication scheme.\'  values=\'BASIC, DIGEST, PROPRIETARY, NONE, NTLM\' def=\'BASIC\' /><input name=\'proxy_authtoken\'   desc=\'The proxy authentication token.\' />" + "<input name=\'proxy_ssltype\'     desc=\'The proxy server\'s SSL type.\'  values=\'AUTO, ALWAYS, NEVER, TUNNEL\' def=\'AUTO\'/><input name=\'firewall_server\'   desc=\'IP Address or host name of the firewall.\' source=\'firewall_host\' /><input name=\'firewall_port\'     desc=\'Port number of the firewall.\' source=\'firewall_port\' /><input name=\'firewall_user\'     desc=\'User ID used to authenticate with the firewall.\' source=\'firewall_user\' /><input name=\'firewall_password\' desc=\'Password used to authenticate with the firewall.\' source=\'firewall_password\' /><input name=\'firewall_type\'     desc=\'The type of the firewall.\' values=\'NONE,TUNNEL,SOCKS4,SOCKS5\' source=\'firewall_type\' default=\'NONE\'/><input name=internalconfig#     desc=\'Sets a configuration setting on component.\'/><output name=lastevaluatedtablename       desc=\'The value of the last tablename that was returned if there are further Tables beyond this one.\' /><output name=tablenames#                  desc=\'The returned table names from dynamodb\' /></rsb:info>";
        }
        public void Execute(ConnectorContext context) {
            this.context = context;
            HttpClientRequest request = new HttpClientRequest();
            request.SetCallbacks(this);
            if (ApiHelper.IsPlatformHttpClientUnsupported()) {
                ApiHelper.ApplyPlatformHttpClient(context, null);
                request.SetConfig("UsePlatformHTTPClient=true");
            }
            ConfigureRequest(context, request);
            // The target header selects the ListTables operation.
            request.SetOtherHeaders((("x-amz-target: DynamoDB_20120810." + "ListTables" + "\r\n")));
            string str = ("{" + "\r\n");
            if (!ApiHelper.IsNullOrEmpty(context.GetInput("tablestartname"))) {
                str = str + (("  \"ExclusiveStartTableName\": " + ApiHelper.QuoteJson(context.GetInput("tablestartname")) + ",\r\n"));
            }
            if (!ApiHelper.IsNullOrEmpty(context.GetInput("limit"))) {
                // The limit input is inserted unquoted, as a JSON number, and ends without a
                // comma.
                str = str + (("  \"Limit\": " + context.GetInput("limit") + "\r\n"));
            }
            // Only the start-name member can leave a trailing comma, and removing it keeps the
            // body valid JSON. Example: with tablestartname "Orders" and no limit, the body
            // becomes {"ExclusiveStartTableName": "Orders"} spread over separate lines.
            if (str.EndsWith(",\r\n")) {
                str = str.Substring(0, str.Length - 3) + "\r\n";
            }
            str = str + "}";
            LogRequest(context, ("Listing tables at " + url), "", logFile);
            if (verbosity >= 3) {
                LogRequest(context, "REQUEST", ("\r\n" + str), logFile);
            }
            request.SetPostData(str);
            try {
                request.Post(url);
            }
            catch (System.Exception ex) {
                // On a failed post, the response body goes to SendJsonMessage; a non-empty result
                // becomes the error message, otherwise the transport exception's message is used.
                string str2 = this.SendJsonMessage(ApiHelper.BytesToString(request.GetTransferredData()));
                if (!ApiHelper.IsNullOrEmpty(str2)) {
                    throw new ServiceException(str2);
                }
                throw new ServiceException(ApiHelper.GetExceptionMessage(ex));
            }
            byte[] buffer = request.GetTransferredData();
            string s = ApiHelper.BytesToString(buffer);
            if (verbosity >= 3) {
                LogRequest(context, "RESPONSE", ("\r\n" + s), logFile);
            }
            ResponseParser parser = new ResponseParser(this);
            parser.SetHandler(this);
            parser.SetValidate(false);
            parser.Parse(s);
            // Values gathered after the last row push are flushed here; a failure is recorded and
            // then raised as a ServiceException.
            if (((this.pendingException == null) && this.rowPending)) {
                try {
                    this.context.PushRow();
                }
                catch (CallbackException ex) {
                    this.pendingException = ex;
                    throw new ServiceException(ApiHelper.GetExceptionMessage(ex));
                }
            }
            else {
                // A failure stored during parsing surfaces here, after the parser has finished.
                if ((this.pendingException != null)) {
                    throw new ServiceException(ApiHelper.GetExceptionMessage(this.pendingException));
                }
            }
        }
        public void OnElementEnd(string name) {
            int num;
            if (!name.Equals("")) {
                // Removes "/" plus the name, undoing the append in OnElementStart; unnamed
                // elements leave the path unchanged.
                num = path.GetLength() - (name.Length + 1);
                path.SetLength(num);
            }
        }
        public void OnElementStart(string name) {
            if (!name.Equals("")) {
                path.Append(("/" + name));
            }
            // A json element starting at the root marks a new response object, so values gathered
            // for the previous one are pushed first. A push failure is kept for Execute, and
            // rowPending is cleared either way so that the same row is not pushed twice.
            if ((StringUtil.Substring(path, 0).Equals(rootPath) && (name.Equals(this.rootName) && this.rowPending))) {
                try {
                    this.context.PushRow();
                }
                catch (CallbackException ex) {
                    this.pendingException = ex;
                }
                this.rowPending = false;
            }
        }
        public void OnContent(byte[] data) {
            // Once an exception is pending, later values are ignored.
            if (this.pendingException == null) {
                try {
                    // Only values nested below the root are recorded; content at "/json" itself is
                    // skipped.
                    if (((path.IndexOf(rootPath) > -1) && (path.GetLength() > rootPath.Length))) {
                        var text = ApiHelper.BytesToString(data);
                        var column = GetColumnName();
                        // Surrounding quotes are stripped and JSON escapes undone. The "#" suffix
                        // writes to the repeated output named after the path, as with tablenames#
                        // in the descriptor.
                        this.context.SetOutput((column + "#"), ApiHelper.UnescapeJson(StripQuotes(text)));
                        this.rowPending = true;
                    }
                }
                catch (System.Exception ex) {
                    this.pendingException = ex;
                }
            }
        }
        /// <summary>
        /// Joins the path segments after "/json/" with underscores. Example: "/json/TableNames"
        /// gives "TableNames" and "/json/A/B" gives "A_B"; at the root itself the result is an
        /// empty string.
        /// </summary>
        private string GetColumnName() {
            var column = "";
            if ((path.GetLength() > rootPath.Length)) {
                column = StringUtil.Substring(path, (rootPath.Length + 1));
                if ((column.IndexOf('/') != -1)) {
                    var parts = StringUtil.Split(column, "/");
                    column = parts[0];
                    for (var i = 1; (i < parts.Length); i++) {
                        column = (column + ("_" + parts[i]));
                    }
                }
            }
            return column;
        }
        public void OnStartObject(string name) {
        }
        public void OnStartArray(int index, string name) {
        }
        public void OnNumber(string name, int index, string value) {
        }
        public void OnStringValue(int index, string value) {
        }
        public void OnProperty(string name, string value, string type, bool flag) {
        }
        public void OnNull(string name) {
        }
        public void OnRaw(int index, string value) {
        }
        public void OnStringArray(string name, string[] values) {
        }
        public void OnPair(string name, string value) {
        }
        public void OnKey(string name) {
        }
        public void OnComment(string text) {
        }
        public void OnWarning(string message) {
        }
        public void OnBooleanArray(string name, bool[] values) {
        }
        public void OnBinary(byte[] data, string name, string value, string type, bool[] flags) {
        }
        public void OnFailure(string message) {
        }
        public void OnRecord(string first, string second, string third, string fourth, string fifth, bool flag) {
        }
        public void OnAttribute(string name, string value) {
        }
        public void OnValueSet(string name, string value, string type, bool flag) {
        }
        public void OnNamedValue(string name, string value) {
        }
        public void OnIndexedValue(string name, int index, string value) {
        }
        private JsonBuffer path = new JsonBuffer();
        private string rootPath = "/json";
        private string rootName = "json";
        /// <summary>
        /// Set once a value has been written for the current row and cleared when that row is
        /// pushed.
        /// </summary>
        private bool rowPending = false;
        /// <summary>
        /// First failure seen while parsing; Execute rethrows it after the parse.
        /// </summary>
        internal System.Exception pendingException = null;
    }
}
