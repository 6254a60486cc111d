/*
 * Discovers a table's columns and their DynamoDB type tags by scanning items and emitting one row
 * per distinct attribute and type pair. Execute posts one Scan request per page and hands each
 * response to a ResponseParser. The parser's callbacks (OnElementStart, OnContent, OnElementEnd)
 * share the path, columns, lastEvaluatedKey and scannedCount fields with Execute. They record each
 * attribute as "name_type", rebuild the response's LastEvaluatedKey as JSON text and capture
 * ScannedCount. Execute then emits rows for newly found columns and sends the rebuilt key as
 * ExclusiveStartKey on the next page. Paging goes on only while a key comes back, the page scanned
 * items and the limit is still above the running scanned total.
 */
namespace DynamoDbConnector {
    using System;
    internal class DynamoDbColumnsCommand : DynamoDbConfigurator, IConnector, IDataCallbacks, IJsonHandler {
        private ConnectorContext context;
        public string GetDescriptor() {
            return "<rsb:info desc=\'Lists columns available in a given table. DynamoDB is schemaless, so this operation just returns the available columns in the first number of rows returned.\'>" + AmazonItemSearch.NamespaceDeclaration + "<ns prefix=\'meta\' name=\'http://www.melmetro.com/ns?meta/\' />" + "<input name=secretkey desc=\'The Amazon Web Services access key.\' required=true source=aws_secretkey style=\'password\' />" + "<input name=accesskey desc=\'The Amazon Web Services secret key.\' required=true source=aws_accesskey />" + ConnectorInfo.CommonInputs + ConnectorInfo.ServiceInputs + "<input name=tablename           desc=\'The name of the table to return columns from. A minimum of 3 characters and maximum of 255 characters are allowed.\' required=\'true\' />" + "<input name=limit               desc=\'The maximum number of items to evaluate (not necessarily the number of matching items).\' />" + "<input name=\'timeout\'           desc=\'Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.\' default=\'60\' />" + "<input name=\'proxy_server\'      desc=\'IP Address or host name of the proxy server used for the request.\' source=\'proxy_server\' /><input name=\'proxy_auto\'        desc=\'Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.\' source=\'proxy_auto\' value=\'TRUE,FALSE\' default=\'FALSE\' />" + "<input name=\'proxy_port\'        desc=\'Port number of the proxy server.\' source=\'proxy_port\' />" + "<input name=\'proxy_user\'        desc=\'User ID used to authenticate with the proxy server.\' source=\'proxy_user\' />" + "<input name=\'proxy_password\'    desc=\'Password used to authenticate with the proxy server.\' source=\'proxy_password\' />" + "<input name=\'proxy_authscheme\'  desc=\'The proxy server\'s authentication scheme.\'  values=\'BASIC, DIGEST, PROPRIETARY, NONE, NTLM\' def=\'BASIC\' /><input name=\'proxy_authtoken\'   desc=\'The proxy authentication token.\' />" + "<input name=\'proxy_ssltype\'     desc=\'The proxy server\'s SSL type.\'  values=\'AUTO, ALWAYS, NEVER, TUNNEL\' def=\'AUTO\'/><input name=\'firewall_server\'   desc=\'IP Address or host name of the firewall.\' source=\'firewall_host\' /><input name=\'firewall_port\'     desc=\'Port number of the firewall.\' source=\'firewall_port\' /><input name=\'firewall_user\'     desc=\'User ID used to authenticate with the firewall.\' source=\'firewall_user\' /><input name=\'firewall_password\' desc=\'Password used to authenticate with the firewall.\' source=\'firewall_password\' /><input name=\'firewall_type\'     desc=\'The type of the firewall.\' values=\'NONE,TUNNEL,SOCKS4,SOCKS5\' source=\'firewall_type\' default=\'NONE\'/><input name=internalconfig#     desc=\'Sets a configuration setting on component.\'/><output name=columnname            desc=\'The name of a column in the table.\' /><output name=type                  desc=\'The type of column in the table.\' /></rsb:info>";
        }
        public void Execute(ConnectorContext context) {
            this.context = context;
            HttpClientRequest request = new HttpClientRequest();
            request.SetCallbacks(this);
            // When the helper reports this condition, the request is switched to the platform HTTP
            // client before ConfigureRequest applies the shared connection settings.
            if (ApiHelper.IsPlatformHttpClientUnsupported()) {
                ApiHelper.ApplyPlatformHttpClient(context, null);
                request.SetConfig("UsePlatformHTTPClient=true");
            }
            ConfigureRequest(context, request);
            // -1 stands for no limit and is also the fallback value handed to ParseInt.
            int limit = -1;
            if (!ApiHelper.IsNullOrEmpty(context.GetInput("limit"))) {
                limit = ApiHelper.ParseInt(context.GetInput("limit"), limit);
            }
            int scanned = 0;
            int pushed = 0;
            // The first pass runs because lastEvaluatedKey starts empty on a fresh instance. A
            // later pass needs a key from the previous page, a positive scanned total and a limit
            // above that total. With no limit, -1 is never above a positive total, so only one
            // page is read. Example: with limit 100, a first page that scans 40 items and returns
            // a key leads to a second Scan with Limit 60.
            while ((lastEvaluatedKey.GetLength() == 0) || ((lastEvaluatedKey.GetLength() > 0) && ((scanned > 0) && (limit > scanned)))) {
                JsonBuffer body;
                // The target header selects the Scan operation and is set again on every page.
                request.SetOtherHeaders((("x-amz-target: DynamoDB_20120810." + "Scan" + "\r\n")));
                body = new JsonBuffer();
                body.Append("{\r\n");
                if (lastEvaluatedKey.GetLength() > 0) {
                    // The rebuilt key text starts with its own "LastEvaluatedKey" member name, so
                    // everything before the first "{" is dropped, leaving the bare key object.
                    string str = StringUtil.Substring(lastEvaluatedKey, lastEvaluatedKey.IndexOf("{"));
                    body.Append((("  \"ExclusiveStartKey\": " + str + ",\r\n")));
                }
                if (limit > -1) {
                    // Only the remaining budget is requested, so the pages together ask for no
                    // more than limit items.
                    body.Append((("  \"Limit\": " + (limit - scanned) + ",\r\n")));
                }
                body.Append((("  \"Select\": \"ALL_ATTRIBUTES\",\r\n")));
                // TableName is written last without a comma, so every earlier member can end with
                // one.
                body.Append((("  \"TableName\": " + ApiHelper.QuoteJson(context.GetInput("tablename")) + "\r\n")));
                body.Append("}");
                LogRequest(context, ("Listing columns in " + url), "", logFile);
                if (verbosity >= 3) {
                    LogRequest(context, "REQUEST", ("\r\n" + body.ToString()), logFile);
                }
                // Both are cleared before posting so that the parse callbacks fill them from this
                // response only; a response without LastEvaluatedKey leaves the key empty and ends
                // paging.
                lastEvaluatedKey.SetLength(0);
                scannedCount = 0;
                request.SetPostData(body.ToString());
                try {
                    request.Post(url);
                }
                catch (System.Exception ex) {
                    // On a failed post, the response body goes to SendJsonMessage; a non-empty
                    // result becomes the error message, otherwise the transport exception's
                    // message is used.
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
                // Only entries added during this page (index pushed onward) are emitted, so a
                // column seen on several pages yields one row.
                for (int j = pushed; j < columns.Count(); j++) {
                    string column = (string) columns.Get(j);
                    // Entries have the form name_type; the length arithmetic reduces to the index
                    // of the last underscore, which keeps underscores inside attribute names.
                    // Example: "unit_price_N" has its last "_" at index 10, giving type "N" from
                    // index 11 and column "unit_price" from the first 10 characters.
                    string type = StringUtil.Substring(column, column.Length - (column.Length - (column.LastIndexOf("_") + 1)));
                    column = StringUtil.Substring(column, 0, column.Length - (column.Length - column.LastIndexOf("_")));
                    context.SetOutput("columnname", column);
                    context.SetOutput("type", type);
                    context.PushRow();
                }
                pushed = columns.Count();
                scanned += scannedCount;
                // Stops when the page returned no key or scanned nothing, whatever the loop
                // condition would allow.
                if ((lastEvaluatedKey.GetLength() == 0) || (scannedCount == 0)) {
                    break;
                }
            }
        }

        public void OnElementEnd(string name) {
            int num;
            // This check runs before the path is shortened, while the ScannedCount element is
            // still current; if parsing throws, scannedCount keeps its earlier value.
            if (StringUtil.Substring(this.path, 0).StartsWith("/json/ScannedCount") && !name.Equals("")) {
                try {
                    scannedCount = ApiHelper.ParseInt(this.scannedCountText, 0);
                }
                catch (System.Exception) {
                }
            }
            if (!name.Equals("")) {
                // Removes "/" plus the name, undoing the append in OnElementStart; unnamed
                // elements neither add nor remove anything.
                num = this.path.GetLength() - (name.Length + 1);
                this.path.SetLength(num);
            }
            // After the trim, the remaining depth picks the bracket to close. lastIndexOf("/") of
            // 0 means LastEvaluatedKey itself ended and the path is back at "/json", which the
            // second clause matches. 5 means one key attribute ended. 22 is the length of
            // "/json/LastEvaluatedKey", so it means a set-typed value under an attribute ended.
            if ((!name.Equals("") && (StringUtil.Substring(this.path, 0).StartsWith("/json/LastEvaluatedKey") || (StringUtil.Substring(this.path, 0).Equals("/json") && name.Equals("LastEvaluatedKey"))))) {
                if ((StringUtil.Substring(this.path, 0).LastIndexOf("/") == 0)) {
                    lastEvaluatedKey.Append("\r\n  }");
                }
                else {
                    if ((StringUtil.Substring(this.path, 0).LastIndexOf("/") == 5)) {
                        lastEvaluatedKey.Append("}");
                    }
                    else {
                        if (((StringUtil.Substring(this.path, 0).LastIndexOf("/") == 22) && (name.Equals("NS") || (name.Equals("SS") || name.Equals("BS"))))) {
                            lastEvaluatedKey.Append("]");
                        }
                    }
                }
            }
            // Cleared after every element end so that only text directly inside ScannedCount is
            // parsed.
            this.scannedCountText = "";
        }

        public void OnElementStart(string name) {
            // Cleared at every element start so that text from earlier elements is not taken as
            // the count.
            this.scannedCountText = "";
            if (!name.Equals("")) {
                // An item's attributes appear directly under itemsPath, and the first child of an
                // attribute is its type tag, so the pair is stored as "attribute_type". Example:
                // in {"Price": {"N": "9"}}, entering Price records "Price", and entering N adds
                // "Price_N" and clears attributeName so that deeper elements are ignored.
                if ((!ApiHelper.IsNullOrEmpty(attributeName) && this.path.ToString().Equals((this.itemsPath + ("/" + attributeName))))) {
                    // The same attribute under a different type becomes a separate entry, such as
                    // Price_N and Price_S.
                    if (!columns.Contains((attributeName + "_" + name))) {
                        columns.Add((attributeName + "_" + name));
                    }
                    attributeName = "";
                }
                else {
                    if (this.path.ToString().Equals(this.itemsPath)) {
                        attributeName = name;
                    }
                    else {
                        attributeName = "";
                    }
                }
                this.path.Append(("/" + name));
            }
            // Rebuilds LastEvaluatedKey as JSON text. The path already includes this element, so
            // lastIndexOf("/") is 5 for LastEvaluatedKey itself, 22 for one of its attributes and
            // above 22 for the type tag under an attribute.
            if ((StringUtil.Substring(this.path, 0).StartsWith("/json/LastEvaluatedKey") && !name.Equals(""))) {
                // When the buffer ends in "}", a key attribute has just closed, so a comma and an
                // indent separate it from the next one.
                if ((lastEvaluatedKey.LastIndexOf("}") == (lastEvaluatedKey.GetLength() - 1))) {
                    lastEvaluatedKey.Append(",\r\n    ");
                }
                if ((lastEvaluatedKey.GetLength() == 0)) {
                    lastEvaluatedKey.Append("  ");
                }
                lastEvaluatedKey.Append((ApiHelper.QuoteJson(name) + ": "));
                if ((StringUtil.Substring(this.path, 0).LastIndexOf("/") == 5)) {
                    lastEvaluatedKey.Append("{\r\n    ");
                }
                else {
                    if ((StringUtil.Substring(this.path, 0).LastIndexOf("/") == 22)) {
                        lastEvaluatedKey.Append(" {");
                    }
                    else {
                        // The set types NS, SS and BS open a JSON array, which OnElementEnd closes
                        // with "]".
                        if (((StringUtil.Substring(this.path, 0).LastIndexOf("/") > 22) && (name.Equals("NS") || (name.Equals("SS") || name.Equals("BS"))))) {
                            lastEvaluatedKey.Append("[");
                        }
                    }
                }
            }
        }
        public void OnContent(byte[] data) {
            // Keeps only the latest ScannedCount text; OnElementEnd turns it into a number.
            if (StringUtil.Substring(this.path, 0).StartsWith("/json/ScannedCount")) {
                this.scannedCountText = ApiHelper.BytesToString(data);
            }
            else {
                if (StringUtil.Substring(this.path, 0).StartsWith("/json/LastEvaluatedKey")) {
                    // Consecutive quoted values, as in a string set, are separated by a comma.
                    if ((lastEvaluatedKey.LastIndexOf("\"") == (lastEvaluatedKey.GetLength() - 1))) {
                        lastEvaluatedKey.Append(",");
                    }
                    lastEvaluatedKey.Append(ApiHelper.BytesToString(data));
                }
            }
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
        /// <summary>
        /// Distinct name_type entries collected across all pages; Execute tracks how many of them
        /// it has already emitted.
        /// </summary>
        private NodeList columns = new NodeList();
        /// <summary>
        /// Slash-joined names of the currently open named elements, such as "/json/Items/Price".
        /// </summary>
        private JsonBuffer path = new JsonBuffer();
        /// <summary>
        /// JSON text of the current page's LastEvaluatedKey; it stays empty when the response has
        /// none.
        /// </summary>
        private JsonBuffer lastEvaluatedKey = new JsonBuffer();
        private string scannedCountText = "";
        private string itemsPath = "/json/Items";
        /// <summary>
        /// Attribute just entered under itemsPath and still waiting for its type tag; empty
        /// otherwise.
        /// </summary>
        private string attributeName = "";
        /// <summary>
        /// Items scanned in the current page; reset before each request.
        /// </summary>
        private int scannedCount = 0;
    }
}
