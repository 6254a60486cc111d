/*
 * Fetches XML text and turns it into pushed items. XmlRequestBase.ReadContent obtains the document
 * from the text input, from FormatterHelpers.W bytes for a host-less URI, or from a
 * ConnectionCloser request with optional OAuth signing. Its static declaration strings are
 * concatenated into XmlGetOperation's Info descriptor. XmlGetOperation.Exec calls ReadContent,
 * then configures an XmlQueryBuilder with paired path/name maps, prefixes, a delimiter and repeat
 * elements. Only then does it hand doc.k the text and check the results for a configured result
 * code or error message.
 */
namespace RssFormatters {
    using System;
    using System.Text;

    internal class XmlRequestBase {
        public static string ProtocolName = "pxml";
        /// <summary>
        /// Placed directly after the opening rsb:info tag in XmlGetOperation.Info.
        /// </summary>
        public static string NamespaceDeclaration = "<ns name=http://www.xmlops.example/ns?XmlOps/v2/>";
        public static string UriInputDeclaration = "<input name=uri desc='The URI of the XML resource to retrieve and parse.'/>";
        public static string TextInputDeclaration = "<input name=text desc='XML text.'/>";
        public static string RootPath = "/";
        /// <summary>
        /// Concatenated verbatim into XmlGetOperation.Info, so any edit here changes the inputs
        /// that operation advertises.
        /// </summary>
        public static string ProxyInputDeclarations = "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=header:name#            desc='The name for each custom header to pass with the request.' /><input name=header:value#           desc='The value for each custom header to pass with the request.' /><input name='logfile'           desc='The connector will log the exchange/transferred data to this file.'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>";
        public static string OAuthInputDeclarations = "<input name='version' values='Disabled,1.0,2.0' default='Disabled' desc='The OAuth version. Use OAuth to authorize requests.'/><input name='token' desc='The request token for OAuth.'/><input name='token_secret' desc='The request token secret. OAuth 1.0 only.'/><input name='sign_method' values='HMAC-SHA1,PLAINTEXT' default='HMAC-SHA1' desc='The signature method used to calculate the signature for OAuth 1.0.' /><input name='client_id' desc='The client Id. OAuth 1.0 only.'/><input name='client_secret' desc='The client secret. OAuth 1.0 only.'/><input name='other_options' desc='Other options to control the behavior of OAuth.'/>";
        /// <summary>
        /// Follows the same source rules as ReadContentSkippingBom, except that bytes from
        /// FormatterHelpers.W are decoded whole and no leading prefix is removed. A non-empty uri
        /// always takes precedence over text.
        /// </summary>
        protected internal string ReadContent(MelmeTro.RSBContext context) {
            string uri = context.GetInput("uri");
            string text_data = context.GetInput("text");
            string method = context.GetInput("method");
            // Upper-casing lets the exact comparisons below accept any casing of GET, DELETE, POST
            // or PUT.
            if (!string.IsNullOrEmpty(method)) {
                method = method.ToUpper();
            } else {
                method = "GET";
            }

            string version = context.GetInput("version");
            // The empty if body means only the else matters: the single failing case is both uri
            // and text empty.
            if (!string.IsNullOrEmpty(uri) || !string.IsNullOrEmpty(text_data)) {
            } else {
                throw new FormatterException("The uri or text attribute must be specified.");
            }

            bool use_uri_as_text = false;
            // Remote means System.Uri accepts the string and reports a non-empty Host. A local
            // file URI has an empty Host, and a relative name throws in the constructor, so both
            // are read through FormatterHelpers.W instead.
            if (!string.IsNullOrEmpty(uri)) {
                try {
                    System.Uri uri_object = new System.Uri(uri);
                    string the_host = uri_object.Host;
                    if (the_host != null && !"".Equals(the_host)) {
                        use_uri_as_text = false;
                    } else {
                        use_uri_as_text = true;
                    }
                }
                 catch (System.Exception) {
                    use_uri_as_text = true;
                }

                if (use_uri_as_text == true) {
                    // The whole array is decoded as UTF-8, and any exception here is reported with
                    // the fixed message below.
                    byte[] content = FormatterHelpers.W(context, uri);
                    try {
                        text_data = System.Text.Encoding.UTF8.GetString(content);
                    }
                     catch (System.Exception ue1) {
                        throw new FormatterException("UTF-8 Encoding is not supported by the current system.");
                    }
                }
                else {
                    ConnectionCloser conn = new ConnectionCloser(context.GetInputItem());
                    conn.g(uri);
                    string contenttype = context.GetInput("contenttype");
                    string data = context.GetInput("data");
                    TextBuilder data_item = new TextBuilder();
                    // Encoding the parameter pairs is skipped whenever data is given, even for
                    // GET. A count mismatch between paramname and paramvalue aborts before the
                    // connection is used.
                    if (string.IsNullOrEmpty(data)) {
                        if (context.GetInputCount("paramname") > 0) {
                            int num_parameters = context.GetInputCount("paramname");
                            int num_parameterValues = context.GetInputCount("paramvalue");
                            if (num_parameters != num_parameterValues) {
                                throw new FormatterException("Mismatch between paramname and paramvalue parameters.");
                            }

                            // Pair ii is emitted as key=value, with '&' before every pair except
                            // the first. Keys are appended as given; only values pass through an
                            // encoder. For example, names a,b with values 1,2 give "a=" + encoded
                            // 1 + "&b=" + encoded 2.
                            for (int ii = 0; ii < num_parameters; ++ii) {
                                string key = context.GetInput("paramname", ii);
                                string value = context.GetInput("paramvalue", ii);
                                if (ii > 0) {
                                    data_item.vf("&");
                                }

                                data_item.vf(key);
                                data_item.vf("=");
                                // && binds tighter than ||, so this branch is taken when OAuth is
                                // off. OAuthFlow.k replaces VL when version is exactly 1.0 or 2.0.
                                if (string.IsNullOrEmpty(version) || !version.Equals("1.0") && !version.Equals("2.0")) {
                                    data_item.vf(FormatterHelpers.VL(value));
                                } else {
                                    data_item.vf(OAuthFlow.k(value));
                                }
                            }
                        }
                    }

                    // For GET and DELETE, parameters travel in the URI and never in a body.
                    if (method.Equals("GET") || method.Equals("DELETE")) {
                        if (data_item.d() > 0) {
                            // A '?' at index 0 is treated as absent. For example, "/list?x=1" with
                            // parameter y=2 becomes "/list?x=1&y=2", while "/list" becomes
                            // "/list?y=2".
                            if (uri.IndexOf('?') > 0) {
                                uri = uri + "&" + data_item.ToString();
                            } else {
                                uri = uri + "?" + data_item.ToString();
                            }
                        }

                        conn.g(uri);
                    }
                    else if (method.Equals("POST") || method.Equals("PUT")) {
                        if (string.IsNullOrEmpty(contenttype)) {
                            contenttype = "application/x-www-form-urlencoded";
                        }

                        if (!string.IsNullOrEmpty(data)) {
                            if (contenttype.Equals("application/x-www-form-urlencoded")) {
                                if (string.IsNullOrEmpty(version) || !version.Equals("1.0") && !version.Equals("2.0")) {
                                    data_item.vf(FormatterHelpers.VL(data));
                                } else {
                                    data_item.vf(OAuthFlow.k(data));
                                }
                            } else {
                                data_item.vf(data);
                            }
                        }

                        // For any other method, such as MERGE from the declared values, neither
                        // branch runs, and data_item is not attached to the request here.
                        conn.R(data_item.ToString());
                    }

                    // Runs for every method, so GET and DELETE pass contenttype as given, null
                    // included.
                    conn.E(contenttype);
                    try {
                        // The signature is computed after the URI and body are set because
                        // OAuthClient receives conn.E() when data_item.d() is positive, and
                        // OAuthFlow.Q receives conn.l() and the method. The header must be added
                        // before conn.V.
                        if (!string.IsNullOrEmpty(version) && (version.Equals("1.0") || version.Equals("2.0"))) {
                            OAuthClient oauth = OAuthClient.mx(context);
                            oauth.z(contenttype);
                            if (data_item.d() > 0) {
                                oauth.j(conn.E());
                            }

                            conn.y("Authorization", OAuthFlow.Q(oauth, method, conn.l()));
                        }

                        conn.V(method);
                    }
                     catch (System.Exception e) {
                        if (conn.g() != null && !conn.g().Equals("")) {
                            throw new FormatterException(conn.g());
                        }
                        else {
                            throw new FormatterException(e);
                        }
                    }

                    // A null from conn.g() after a completed call is reported with the original
                    // uri input, not the URI carrying the query string.
                    if (conn.g() == null) {
                        throw new FormatterException("Unable to do a " + method + " on " + context.GetInput("uri"));
                    }

                    text_data = conn.g();
                }

            }
            else {
                text_data = text_data;
            }

            string return_value = text_data;

            return return_value;
        }

    }

    /// <summary>
    /// Exposes GET/PUT/POST of an XML resource as an operation, inheriting ReadContent and the
    /// declaration strings from XmlRequestBase.
    /// </summary>
    internal class XmlGetOperation : XmlRequestBase, MelmeTro.RSBOperation {
        /// <summary>
        /// The seven parts are joined in order: the opening tag, namespace, proxy inputs, OAuth
        /// inputs, uri, text, and then this operation's own inputs. The last part must stay last
        /// because it carries the closing rsb:info tag.
        /// </summary>
        public string Info() {
            string return_value;
            string[] temp;
            temp = new string[7];
            temp[0] = "<rsb:info desc='Get, put, or post a XML file using the specified URI.'> ";
            temp[1] = XmlRequestBase.NamespaceDeclaration;
            temp[2] = XmlRequestBase.ProxyInputDeclarations;
            temp[3] = XmlRequestBase.OAuthInputDeclarations;
            temp[4] = XmlRequestBase.UriInputDeclaration;
            temp[5] = XmlRequestBase.TextInputDeclaration;
            temp[6] = "<input name=user                     desc='The username used for authentication.' /><input name=password                 desc='The password used for authentication.' /><input name=authscheme               desc='The authorization method to use. Only relevant if user and password are provided.' values='BASIC,DIGEST,NONE,NTLM,NEGOTIATE' default='BASIC' /><input name=paramname#               desc='The name for each parameter to pass with the request.'/><input name=paramvalue#              desc='The value for each parameter to pass with the request.'/><input name=cookie:*                 desc='Any cookies that should be added to the request.' /><input name=method                   desc='The HTTP method to use.' values='GET, POST, PUT, DELETE, MERGE' default='GET'/><input name=data                     desc='Data to include in the put or the post. To post a file use a file:// URI.' default='' /><input name=contenttype              desc='The content type of the post. Relevant only if data is specified.' default='' /><input name=repeatelement#           desc='The path to the element that you want to use as a row that is repeated in the document (for example, /rss/channel/item).' default='/' /><input name=subrepeatelement         desc='XPath of sub-repeat element.'/><input name=indexparentnodes         desc='Multiple occurrences of the same element will be indexed if this is set to true.  If set to false, multiple occurrences will be combined into an array.' default='TRUE' values='TRUE, FALSE'/><input name=getallrepeatelementtags  desc='Gets all elements under repeatelement regardless of whether or not they're specified in the elementmap or elementarraymap.' default='TRUE' values='TRUE, FALSE'/><input name=elementmappath#          desc='The XPath to the subelement that you want to specify as columns within your chosen row. This can be relative to the item (for example, title) or absolute (for example, /rss/@version).'  default='' /><input name=elementmapname#          desc='The name of the chosen elementmappath. The elementmapname input can be used to give a name to the XPath chosen in elementmappath.'  default='' /><input name=elementarraymappath#     desc='The XPath to the element that you want to specify as an array.'/><input name=elementarraymapname#     desc='The name of the chosen elementarraymappath.  The elementarraymapname input can be used to give a name to the XPath chosen in elementarraymappath.'/><input name=aggregateformat          desc='The format to use with aggregate values.' values='json, xml' default='xml'/><input name=aggregatepath#           desc='The XPath to the element that you want to return as an aggregate.'/><input name=aggregatename#           desc='The name of the chosen aggregate.  The aggregatename input can be used to give a name to the aggregate XPath chosen in aggregatexpath.'/><input name=delimitedpath#           desc='The XPath to the element that you want to return as a delimited list.'/><input name=delimitedname#           desc='The name of the chosen delimited list.  The delimitedname input can be used to give a name to the delimited list XPath chosen in delimitedxpath.'/><input name=fielddelimiter           desc='The field delimiter to use when creating a delimited list. default=','/><input name=pushprefix               desc='The prefix to be prepended to each item attr that is pushed.'  default=''/><input name=outputprefix             desc='Specifies whether the prefix should be output with each attr of an item pushed.' default='FALSE' values='TRUE, FALSE'/><input name=resultcodexpath          desc='XPath of the result code element in the response.'/><input name=resultsuccesscode        desc='Success code of the value located at 'resultcodexpath' that is used to verify and identify the request as being successful.'/><input name=errormsgxpath            desc='XPath of the error message returned in the response.'/><output name='*'                     desc='The elements and the attributes found within each item element.' /></rsb:info>";
            return_value = string.Concat(temp);
            return return_value;
        }
        /// <summary>
        /// Order matters here. The text is read first, so request failures surface before any
        /// mapping input is checked. Every setter on doc runs before doc.k receives the text, and
        /// results are read only after doc.H.
        /// </summary>
        public void Exec(MelmeTro.RSBContext context) {
            string xml_text = ReadContent(context);
            XmlQueryBuilder doc = new XmlQueryBuilder(context);
            doc.c(FormatterHelpers.l(context.GetInput("pushprefix"), ""));
            doc.x(FormatterHelpers.B(context.GetInput("outputprefix"), false));
            HashAccumulator elemmap = new HashAccumulator();
            // Each path/name family must have equal counts; otherwise an RSBException names the
            // family. For example, two elementmappath values with one elementmapname fail here.
            if (context.GetInputCount("elementmappath") != context.GetInputCount("elementmapname")) {
                throw new MelmeTro.RSBException("XMLGetOps", "You must specify an elementmappath for each elementmapname, and vice versa.");
            }

            for (int x = 0; x < context.GetInputItem().GetAttrCount("elementmappath"); x++) {
                // Pair x maps elementmappath[x] to elementmapname[x] in elemmap through j, keeping
                // path and name aligned by index.
                elemmap.j(context.GetInput("elementmappath", x), context.GetInput("elementmapname", x));
            }

            HashAccumulator elemarraymap = new HashAccumulator();
            if (context.GetInputCount("elementarraymappath") != context.GetInputCount("elementarraymapname")) {
                throw new MelmeTro.RSBException("XMLGetOps", "You must specify an elementarraymappath for each elementarraymapname, and vice versa.");
            }

            for (int x = 0; x < context.GetInputCount("elementarraymappath"); x++) {
                elemarraymap.j(context.GetInput("elementarraymappath", x), context.GetInput("elementarraymapname", x));
            }

            // The array, aggregate and delimited maps are handed to doc as soon as each is filled.
            // elemmap is kept back because the result-code entries are still added to it below.
            doc.l(elemarraymap);
            HashAccumulator aggregateElemMap = new HashAccumulator();
            if (context.GetInputCount("aggregatepath") != context.GetInputCount("aggregatename")) {
                throw new MelmeTro.RSBException("XMLGetOps", "You must specify an aggregatepath for each aggregatename, and vice versa.");
            }

            for (int x = 0; x < context.GetInputCount("aggregatepath"); x++) {
                aggregateElemMap.j(context.GetInput("aggregatepath", x), context.GetInput("aggregatename", x));
            }

            doc.k(aggregateElemMap);
            // aggregateformat is passed through FormatterHelpers.l together with
            // XmlQueryBuilder.bki, and fielddelimiter together with ",".
            doc.R(FormatterHelpers.l(context.GetInput("aggregateformat"), XmlQueryBuilder.bki));
            HashAccumulator delimitedElemMap = new HashAccumulator();
            if (context.GetInputCount("delimitedpath") != context.GetInputCount("delimitedname")) {
                throw new MelmeTro.RSBException("XMLGetOps", "You must specify an delimitedpath for each delimitedname, and vice versa.");
            }

            for (int x = 0; x < context.GetInputCount("delimitedpath"); x++) {
                delimitedElemMap.j(context.GetInput("delimitedpath", x), context.GetInput("delimitedname", x));
            }

            doc.o(delimitedElemMap);
            doc.Q(FormatterHelpers.l(context.GetInput("fielddelimiter"), ","));
            // Each of the three optional inputs, when non-empty, is added to elemmap with its
            // input name as the mapped name. This lets the results be looked up by
            // "resultcodexpath" and "errormsgxpath" after parsing.
            if (!string.IsNullOrEmpty(context.GetInput("resultcodexpath"))) {
                elemmap.j(context.GetInput("resultcodexpath"), "resultcodexpath");
            }

            if (!string.IsNullOrEmpty(context.GetInput("resultsuccesscode"))) {
                elemmap.j(context.GetInput("resultsuccesscode"), "resultsuccesscode");
            }

            if (!string.IsNullOrEmpty(context.GetInput("errormsgxpath"))) {
                elemmap.j(context.GetInput("errormsgxpath"), "errormsgxpath");
            }

            // Repeat elements keep their input order.
            ItemList<string> repeatelements = new ItemList<string>();
            for (int x = 0; x < context.GetInputItem().GetAttrCount("repeatelement"); x++) {
                repeatelements.Add(context.GetInput("repeatelement", x));
            }

            // indexparentnodes is passed together with true. subrepeatelement reaches doc only
            // when non-empty, so an empty value leaves doc's own setting alone.
            doc.S(FormatterHelpers.B(context.GetInput("indexparentnodes"), true));
            if (!string.IsNullOrEmpty(context.GetInput("subrepeatelement"))) {
                doc.y(context.GetInput("subrepeatelement"));
            }

            // getallrepeatelementtags is passed together with true, the same value the Info
            // descriptor declares as its default.
            doc.k(xml_text, elemmap, repeatelements, FormatterHelpers.B(context.GetInput("getallrepeatelementtags"), true));
            ResultMap<string, ResultValues<string>> results = doc.H();
            // With a result code mapped, its first value is compared case-insensitively with
            // resultsuccesscode, so "ok" matches "OK". Any difference raises an RSBException.
            if (results.ContainsKey("resultcodexpath")) {
                if (!results.d("resultcodexpath").S(0).ToLower().Equals(context.GetInput("resultsuccesscode").ToLower())) {
                    throw new MelmeTro.RSBException("XMLGetOps", results.d("").S(0));
                }
            }
            else if (results.ContainsKey("errormsgxpath")) {
                throw new MelmeTro.RSBException("XMLGetOps", results.d("").S(0));
            }
        }
    }
}
