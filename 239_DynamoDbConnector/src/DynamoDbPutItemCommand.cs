/*
 * Inserts one item into a DynamoDB table with a PutItem request and reports any returned
 * attributes as outputs. Execute builds the JSON body either from a raw item input or from the
 * parallel item_name, item_value and item_valuetype inputs. It adds the optional expected and
 * return settings, posts the body and parses the response with a ResponseParser. The callbacks
 * share the path, rowPending and pendingException fields with Execute. OnContent sets an output
 * for each value under /json/Attributes, OnElementStart pushes a pending row when an Attributes
 * element starts, and Execute pushes the final row or rethrows a failure stored during parsing.
 */
namespace DynamoDbConnector {
    using System;
    internal class DynamoDbPutItemCommand : DynamoDbConfigurator, IConnector, IDataCallbacks, IJsonHandler {
        private ConnectorContext context;

        public string GetDescriptor() {
            return "<rsb:info desc=\'Inserts an item into a table.\'>" + AmazonItemSearch.NamespaceDeclaration + "<ns prefix=\'meta\' name=\'http://www.melmetro.com/ns?meta/\' />" + "<input name=secretkey desc=\'The Amazon Web Services access key.\' required=true source=aws_secretkey style=\'password\' />" + "<input name=accesskey desc=\'The Amazon Web Services secret key.\' required=true source=aws_accesskey />" + ConnectorInfo.CommonInputs + ConnectorInfo.ServiceInputs + "<input name=tablename      desc=\'The name of the table to insert the item into. A minimum of 3 characters and maximum of 255 characters are allowed.\' required=\'true\' />" + "<input name=expected             desc=\'The full expected section in json format.\' /><input name=item                 desc=\'The full json for the inserted item. This can be used instead of specifying each attribute individually.\' /><input name=item_name#           desc=\'An input attribute name. This should be the name of an attribute in the table.\' /><input name=item_value#          desc=\'The value to set the attribute to.\' /><input name=item_valuetype#      desc=\'Represents the data type for an attribute. Available values are: B, BS, N, NS, S, SS.\' /><input name=returnconsumedcapacity          desc=\'If set to TOTAL, the response includes ConsumedCapacity data for tables and indexes. If set to INDEXES, the response includes ConsumedCapacity for indexes. If set to NONE (the default), ConsumedCapacity is not included in the response.\' values=\'INDEXES,TOTAL,NONE\' /><input name=returnitemcollectionmetrics     desc=\'If set to SIZE, statistics about item collections, if any, that were modified during the operation are returned in the response. If set to NONE (the default), no statistics are returned.\' values=\'SIZE,NONE\' /><input name=returnvalues                    desc=\'Use ReturnValues if you want to get the item attributes as they appeared before they were updated with the PutItem request. \' values=\'NONE,ALL_OLD,UPDATED_OLD,ALL_NEW,UPDATED_NEW\' />" + "<input name=\'timeout\'           desc=\'Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.\' default=\'60\' />" + "<input name=\'proxy_server\'      desc=\'IP Address or host name of the proxy server used for the request.\' source=\'proxy_server\' /><input name=\'proxy_auto\'        desc=\'Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.\' source=\'proxy_auto\' value=\'TRUE,FALSE\' default=\'FALSE\' />" + "<input name=\'proxy_port\'        desc=\'Port number of the proxy server.\' source=\'proxy_port\' />" + "<input name=\'proxy_user\'        desc=\'User ID used to authenticate with the proxy server.\' source=\'proxy_user\' />" + "<input name=\'proxy_password\'    desc=\'Password used to authenticate with the proxy server.\' source=\'proxy_password\' />" + "<input name=\'proxy_authscheme\'  desc=\'The proxy server\'s authentication scheme.\'  values=\'BASIC, DIGEST, PROPRIETARY, NONE, NTLM\' def=\'BASIC\' /><input name=\'proxy_authtoken\'   desc=\'The proxy authentication token.\' />" + "<input name=\'proxy_ssltype\'     desc=\'The proxy server\'s SSL type.\'  values=\'AUTO, ALWAYS, NEVER, TUNNEL\' def=\'AUTO\'/><input name=\'firewall_server\'   desc=\'IP Address or host name of the firewall.\' source=\'firewall_host\' /><input name=\'firewall_port\'     desc=\'Port number of the firewall.\' source=\'firewall_port\' /><input name=\'firewall_user\'     desc=\'User ID used to authenticate with the firewall.\' source=\'firewall_user\' /><input name=\'firewall_password\' desc=\'Password used to authenticate with the firewall.\' source=\'firewall_password\' /><input name=\'firewall_type\'     desc=\'The type of the firewall.\' values=\'NONE,TUNNEL,SOCKS4,SOCKS5\' source=\'firewall_type\' default=\'NONE\'/><input name=internalconfig#     desc=\'Sets a configuration setting on component.\'/><output name=*                   desc=\'Output varies depending on the specified return* inputs.\' /></rsb:info>";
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
            // The target header selects the PutItem operation.
            request.SetOtherHeaders((("x-amz-target: DynamoDB_20120810." + "PutItem" + "\r\n")));
            JsonBuffer body = new JsonBuffer();
            body.Append("{\r\n");
            // expected is inserted verbatim as a member of the top-level object, so it must be the
            // full member text including its key. Its trailing comma is valid because TableName is
            // always written last.
            if (!ApiHelper.IsNullOrEmpty(context.GetInput("expected"))) {
                body.Append(((context.GetInput("expected") + ",") + "\r\n"));
            }
            // A raw item is inserted verbatim in the same way and takes the place of all item_*
            // inputs, which are then not read.
            if (!ApiHelper.IsNullOrEmpty(context.GetInput("item"))) {
                body.Append(((context.GetInput("item") + ",") + "\r\n"));
            }
            else {
                // The three item_* lists are matched by index, so they must have the same length,
                // and that length cannot be zero.
                if (((context.GetInputCount("item_name") == 0) || ((context.GetInputCount("item_name") != context.GetInputCount("item_value")) || (context.GetInputCount("item_name") != context.GetInputCount("item_valuetype"))))) {
                    throw ExceptionFactory.Create("PutItemException", "At least one attribute must be specified. A value and value type must be specified for each input attribute.", new Object[0]);
                }
                for (var i = 0; (i < context.GetInputCount("item_name")); i++) {
                    // The first attribute opens the Item object; each later one is preceded by a
                    // comma.
                    if ((i == 0)) {
                        body.Append("  \"Item\": {\r\n");
                    }
                    else {
                        body.Append(",\r\n");
                    }
                    body.Append((("    " + ApiHelper.QuoteJson(context.GetInputAt("item_name", i)) + ": {" + "\r\n")));
                    // Upper-casing the type lets lower-case input such as "n" through.
                    var str = context.GetInputAt("item_valuetype", i).ToUpper();
                    // Set types take the value verbatim, so item_value must already be JSON array
                    // text such as ["a","b"]. Scalar types are quoted as a JSON string, N
                    // included. Example: name id, value 42 and type n yield "id": {"N": "42"}.
                    if ((str.Equals("BS") || (str.Equals("NS") || str.Equals("SS")))) {
                        body.Append((("      " + ApiHelper.QuoteJson(str) + ": " + context.GetInputAt("item_value", i) + "\r\n")));
                    }
                    else {
                        if (str.Equals("B") || (str.Equals("S") || str.Equals("N"))) {
                            body.Append((("      " + ApiHelper.QuoteJson(str) + ": " + ApiHelper.QuoteJson(context.GetInputAt("item_value", i)) + "\r\n")));
                        }
                        else {
                            // The message shows the type exactly as it was given, before
                            // upper-casing.
                            throw ExceptionFactory.Create("PutItemException", ("The input value type of {0} is invalid. Only the value types of B, BS, S, SS, N, and NS are available."), new Object[] { context.GetInputAt("item_valuetype", i) });
                        }
                    }
                    body.Append("    }");
                }
                if ((context.GetInputCount("item_name") > 0)) {
                    // Closes the Item object with a trailing comma, since more members follow.
                    body.Append("\r\n  },\r\n");
                }
            }
            // Each optional setting ends with a comma because TableName follows as the last
            // member.
            if (!ApiHelper.IsNullOrEmpty(context.GetInput("ReturnConsumedCapacity"))) {
                body.Append((("  \"ReturnConsumedCapacity\": " + ApiHelper.QuoteJson(context.GetInput("ReturnConsumedCapacity")) + ",\r\n")));
            }
            if (!ApiHelper.IsNullOrEmpty(context.GetInput("ReturnItemCollectionMetrics"))) {
                body.Append((("  \"ReturnItemCollectionMetrics\": " + ApiHelper.QuoteJson(context.GetInput("ReturnItemCollectionMetrics")) + ",\r\n")));
            }
            if (!ApiHelper.IsNullOrEmpty(context.GetInput("ReturnValues"))) {
                body.Append((("  \"ReturnValues\": " + ApiHelper.QuoteJson(context.GetInput("ReturnValues")) + ",\r\n")));
            }
            // Written last without a comma, which closes the member list.
            body.Append((("  \"TableName\": " + ApiHelper.QuoteJson(context.GetInput("tablename")) + "\r\n")));
            body.Append("}");
            LogRequest(context, ("Putting items in " + url), "", logFile);
            if (verbosity >= 3) {
                LogRequest(context, "REQUEST", ("\r\n" + body.ToString()), logFile);
            }
            // The body is logged above only when verbosity is 3 or higher; the same text is posted
            // here.
            request.SetPostData(body.ToString());
            try {
                request.Post(url);
            }
            catch (System.Exception ex) {
                // On a failed post, the response body goes to SendJsonMessage; a non-empty result
                // becomes the error message, otherwise the transport exception's message is used.
                string str3 = this.SendJsonMessage(ApiHelper.BytesToString(request.GetTransferredData()));
                if (!ApiHelper.IsNullOrEmpty(str3)) {
                    throw new ServiceException(str3);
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
            // Values gathered after the last row push are flushed here; a push failure is recorded
            // and raised as a ServiceException.
            if (((pendingException == null) && this.rowPending)) {
                try {
                    this.context.PushRow();
                }
                catch (CallbackException ex) {
                    pendingException = ex;
                    throw new ServiceException(ApiHelper.GetExceptionMessage(pendingException));
                }
            }
            else {
                // A failure stored during parsing surfaces here, after the parser has finished.
                if ((pendingException != null)) {
                    throw new ServiceException(ApiHelper.GetExceptionMessage(pendingException));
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
            // An Attributes element starting at its own path begins a new set of returned
            // attributes, so values gathered earlier are pushed as a row first. A push failure is
            // kept for Execute, and rowPending is cleared either way.
            if ((StringUtil.Substring(path, 0).Equals(attributesPath) && (name.Equals(this.attributesName) && this.rowPending))) {
                try {
                    this.context.PushRow();
                }
                catch (CallbackException ex) {
                    pendingException = ex;
                }
                this.rowPending = false;
            }
        }
        public void OnContent(byte[] data) {
            // Once an exception is pending, later values are ignored.
            if (pendingException == null) {
                try {
                    // Only values nested below /json/Attributes become outputs; other parts of the
                    // response are skipped.
                    if (((path.IndexOf(attributesPath) > -1) && (path.GetLength() > attributesPath.Length))) {
                        var text = ApiHelper.BytesToString(data);
                        var column = GetColumnName();
                        // Surrounding quotes are stripped and JSON escapes undone before the value
                        // is written to the repeated output named from its path.
                        this.context.SetOutput((column + "#"), ApiHelper.UnescapeJson(StripQuotes(text)));
                        this.rowPending = true;
                    }
                }
                catch (System.Exception ex) {
                    pendingException = ex;
                }
            }
        }
        /// <summary>
        /// Joins the path segments after "/json/Attributes/" with underscores. Example:
        /// "/json/Attributes/id/S" gives "id_S"; at the Attributes path itself the result is an
        /// empty string.
        /// </summary>
        private string GetColumnName() {
            var column = "";
            if ((path.GetLength() > attributesPath.Length)) {
                column = StringUtil.Substring(path, (attributesPath.Length + 1));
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
        private string attributesPath = "/json/Attributes";
        private string attributesName = "Attributes";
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
