/*
 * Produces the text a formatter will parse. The text can come from the text input, from the bytes
 * FormatterHelpers.W returns for a URI without a host, or from a request sent through
 * ConnectionCloser. Bytes from FormatterHelpers.W lose a leading three-byte prefix equal to utfBOM
 * before UTF-8 decoding. For URIs with a host, ReadContentSkippingBom builds a query string or
 * body from paramname/paramvalue pairs or the data input. It adds an OAuth Authorization header
 * when version is 1.0 or 2.0, runs the request and returns the string from conn.g(). The two
 * static strings hold input declarations in rsb:info input markup.
 */
namespace RssFormatters {
    using System;
    using System.Text;

    internal class BomXmlRequestBase {
        public static string PathSeparator = "/";
        /// <summary>
        /// Declares timeout, proxy, firewall, custom header, logfile, internalconfig and Kerberos
        /// inputs as one run of input elements that can be concatenated into an Info() descriptor.
        /// </summary>
        public static string ProxyInputDeclarations = "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=header:name#            desc='The name for each custom header to pass with the request.' /><input name=header:value#           desc='The value for each custom header to pass with the request.' /><input name='logfile'           desc='The connector will log the exchange/transferred data to this file.'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>";
        /// <summary>
        /// The version values Disabled, 1.0 and 2.0 line up with the exact, case-sensitive
        /// "1.0"/"2.0" checks that switch OAuth signing on in ReadContentSkippingBom.
        /// </summary>
        public static string OAuthInputDeclarations = "<input name='version' values='Disabled,1.0,2.0' default='Disabled' desc='The OAuth version. Use OAuth to authorize requests.'/><input name='token' desc='The request token for OAuth.'/><input name='token_secret' desc='The request token secret. OAuth 1.0 only.'/><input name='sign_method' values='HMAC-SHA1,PLAINTEXT' default='HMAC-SHA1' desc='The signature method used to calculate the signature for OAuth 1.0.' /><input name='client_id' desc='The client Id. OAuth 1.0 only.'/><input name='client_secret' desc='The client secret. OAuth 1.0 only.'/><input name='other_options' desc='Other options to control the behavior of OAuth.'/>";
        /// <summary>
        /// A non-empty uri always wins over text; text is returned unchanged only when uri is
        /// empty. With both empty, a FormatterException is thrown before any I/O. method defaults
        /// to GET and is upper-cased, so "post" behaves like "POST".
        /// </summary>
        protected internal string ReadContentSkippingBom(MelmeTro.RSBContext context) {
            string uri = context.GetInput("uri");
            string text_data = context.GetInput("text");
            string method = context.GetInput("method");
            if (!string.IsNullOrEmpty(method)) {
                method = method.ToUpper();
            } else {
                method = "GET";
            }

            string version = context.GetInput("version");
            if (!string.IsNullOrEmpty(uri) || !string.IsNullOrEmpty(text_data)) {
            } else {
                throw new FormatterException("The uri or text attribute must be specified.");
            }

            bool use_uri_as_text = false;
            // A URI counts as remote only when System.Uri parses it and yields a non-empty Host. A
            // file URI with a local path has an empty Host, and a bare relative name such as
            // feed.xml makes the constructor throw, so both take the byte-reading branch.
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
                    byte[] utfBOM = { 0xEF, 0xBB, 0xBF };
                    byte[] content = FormatterHelpers.W(context, uri);
                    try {
                        // On a match, decoding starts at offset 3 and covers Length - 3 bytes, so
                        // the prefix never reaches the parser; otherwise every byte is decoded.
                        if (content[0] == utfBOM[0] && content[1] == utfBOM[1] && content[2] == utfBOM[2]) {
                            text_data = System.Text.Encoding.UTF8.GetString(content, 3, content.Length - 3);
                        }
                        else {
                            text_data = System.Text.Encoding.UTF8.GetString(content);
                        }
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
                    // Parameters are built only when data is empty; when data is present, the
                    // paramname/paramvalue inputs are ignored. Their counts must match exactly, or
                    // the call fails before any request is made.
                    if (string.IsNullOrEmpty(data)) {
                        if (context.GetInputCount("paramname") > 0) {
                            int num_parameters = context.GetInputCount("paramname");
                            int num_parameterValues = context.GetInputCount("paramvalue");
                            if (num_parameters != num_parameterValues) {
                                throw new FormatterException("Mismatch between paramname and paramvalue parameters.");
                            }

                            for (int ii = 0; ii < num_parameters; ++ii) {
                                string key = context.GetInput("paramname", ii);
                                string value = context.GetInput("paramvalue", ii);
                                if (ii > 0) {
                                    data_item.vf("&");
                                }

                                data_item.vf(key);
                                data_item.vf("=");
                                // Because && binds tighter than ||, this reads as "version empty,
                                // or neither 1.0 nor 2.0", meaning OAuth is off. Values then go
                                // through FormatterHelpers.VL, and through OAuthFlow.k when OAuth
                                // is on.
                                if (string.IsNullOrEmpty(version) || !version.Equals("1.0") && !version.Equals("2.0")) {
                                    data_item.vf(FormatterHelpers.VL(value));
                                } else {
                                    data_item.vf(OAuthFlow.k(value));
                                }
                            }
                        }
                    }

                    // GET and DELETE carry the parameters in the URI, and conn.g then receives the
                    // URI with the query attached.
                    if (method.Equals("GET") || method.Equals("DELETE")) {
                        if (data_item.d() > 0) {
                            // Joins with '&' when a '?' appears after the first character, and
                            // otherwise starts a query. For example, "/feed?a=1" plus b=2 becomes
                            // "/feed?a=1&b=2".
                            if (uri.IndexOf('?') > 0) {
                                uri = uri + "&" + data_item.ToString();
                            } else {
                                uri = uri + "?" + data_item.ToString();
                            }
                        }

                        conn.g(uri);
                    }
                    else if (method.Equals("POST") || method.Equals("PUT")) {
                        // When data is empty, the body is the parameter string built above, which
                        // may also be empty.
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

                        conn.R(data_item.ToString());
                    }

                    conn.E(contenttype);
                    try {
                        // Signing follows the body and content-type steps because OAuthClient is
                        // given conn.E() when data_item.d() is positive, and OAuthFlow.Q is given
                        // conn.l(). The Authorization header is set before conn.V runs the method.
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

                    // The message names the original uri input, not the URI with any query string
                    // appended.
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
}
