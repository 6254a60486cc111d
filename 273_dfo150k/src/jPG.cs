/*
 * Produces the XML text for a tap from one of three sources: the text input, a uri without a host
 * that is read locally through ch.R, or a remote HTTP request. m reads the tap's uri, text,
 * method, version, data, contenttype and paired paramname/paramvalue inputs. For a remote uri it
 * builds a query string or request body, can add an OAuth Authorization header, sends the request
 * through a jtw object and returns the response text. The static strings are input description
 * fragments that derived taps such as jPI join into their own type descriptions.
 */
using System;
using System.Text;
using System.Net;

namespace dfo150k {
	/// <summary>
	/// A base class for taps that retrieve XML from a URI, a local file or 
	/// inline text. 
	/// <p>Remote URIs are requested with the HTTP methods GET, POST, PUT 
	/// or DELETE, optionally authorized with OAuth. The content of the 
	/// response is returned.</p>
	/// </summary>
	class jPG {

		/// <summary>Helper to perform an HTTP post, put, get, or delete operation.</summary>
		protected internal string m(bD t) {
			string uri = t.Ih("uri");
			string text = t.Ih("text");

			// A non-empty method is upper-cased, so the comparisons with GET, DELETE, POST and PUT
			// below match any case.
			string method = t.Ih("method");
			if (!ch.fq(method)) {
				method = method.ToUpper();
			}

			// Only the exact values 1.0 and 2.0 turn on OAuth signing and jte.k encoding; any
			// other value, such as Disabled, uses ch.fM encoding and adds no Authorization header.
			string OAuthVersion = t.Ih("version");

			if (ch.fq(uri) && ch.fq(text)) {
				throw new cD("The uri or text attribute must be specified.");
			}

			bool inline = false;
			if (!ch.fq(uri)) {
				// Check if the Uri is an inline URI with the o.
				try {
					Uri u = new Uri(uri);
					string o = u.Host;
					if (o == null || "".Equals(o)) {
						inline = true;
					} else {
						inline = false;
					}
				} catch (Exception e1) {
					inline = true;
				}

				// Inline content is read as bytes through ch.R, decoded as UTF-8 and replaces any
				// text input.
				if (inline) {
					// Inline.
					byte[] cBuf = ch.R(t, uri);
					try {
						text = System.Text.Encoding.UTF8.GetString(cBuf);
					} catch (Exception e2) {
						throw new cD("UTF-8 Encoding is not supported by the current system.");
					}
				} else {
					// External Uri.
					jtw ttqu = new jtw(t.Wv());
					ttqu.q(uri);
					string contenttype = t.Ih("contenttype");
					string databuf = t.Ih("data");

					// paramstring holds the query string or the request body. It stays empty when
					// data is given or when there are no paramname inputs.
					FL paramstring = new FL();

					if (ch.fq(databuf) && t.IE("paramname") > 0) {
						int pnum = t.IE("paramname");
						int pvnum = t.IE("paramvalue");
						// paramname and paramvalue pair by index, so their counts must match. The
						// pairs are joined as name=value separated by &, and only the values are
						// encoded.
						if (pnum != pvnum) {
							throw new cD("Mismatch between paramname and paramvalue parameters.");
						}
						for (int i = 0; i < pnum; i++) {
							string paramname = t.In("paramname", i);
							string paramvalue = t.In("paramvalue", i);
							if (i > 0) {
								paramstring.Wd("&");
							}
							paramstring.Wd(paramname);
							paramstring.Wd("=");
							if (!ch.fq(OAuthVersion) && (OAuthVersion.Equals("1.0") || OAuthVersion.Equals("2.0"))) {
								paramstring.Wd(jte.k(paramvalue));
							} else {
								paramstring.Wd(ch.fM(paramvalue));
							}
						}
					}

					if (method.Equals("GET") || method.Equals("DELETE")) {
						if (paramstring.k() > 0) {
							if (uri.IndexOf('?') > 0) {
								uri = uri + "&" + paramstring.ToString();
							} else {
								uri = uri + "?" + paramstring.ToString();
							}
						}
						ttqu.q(uri);
					} else if (method.Equals("POST") || method.Equals("PUT")) { 
						
						// An empty contenttype defaults to form encoding, and data is encoded only
						// for that type; other types send data unchanged. When data is empty, the
						// body is the paramname pairs built above.
						if (ch.fq(contenttype)) {
							contenttype = "application/x-www-form-urlencoded";
						}

						if (!ch.fq(databuf)) {
							if (contenttype.Equals("application/x-www-form-urlencoded")) {
								if (!ch.fq(OAuthVersion) && (OAuthVersion.Equals("1.0") || OAuthVersion.Equals("2.0"))) {
									paramstring.Wd(jte.k(databuf));
								} else {
									paramstring.Wd(ch.fM(databuf));
								}
							} else {
								paramstring.Wd(databuf);
							}
						}
						ttqu.B(paramstring.ToString());
					}

					ttqu.w(contenttype);

					try {
						if (!ch.fq(OAuthVersion) && (OAuthVersion.Equals("1.0") || OAuthVersion.Equals("2.0"))) {
							// OAuth
							jtI ttiu = jtI.vy(t);
							ttiu.vX(contenttype);
							if (paramstring.k() > 0) {
								ttiu.vF(ttqu.V());
							}
							ttqu.O("Authorization", jte.m(ttiu, method, ttqu.m()));
						}

						ttqu.f(method);
					} catch (Exception e) {
						// If the call fails but a non-empty response was received, that response
						// becomes the error message; otherwise the exception is wrapped in cD.
						if (ttqu.y() != null && !ttqu.y().Equals("")) {
							throw new cD(ttqu.y());
						}
						throw new cD(e);
					}

					// A completed call with a null response also fails, and the message uses the
					// uri input rather than the uri with the appended query.
					if (ttqu.y() == null) {
						throw new cD("Unable to do a " + method + " on " + t.Ih("uri"));
					}

					text = ttqu.y();
				}
			} else {
				// Text has been specified so just exchange the text 
				// into the output of the tap.
			}

			// When only text was given, it is returned unchanged and no request is made.
			return text;
		}

		/// <summary>The default XML namespaces.</summary>
		public static string S = "pxml";
		/// <summary>A string of the namespaces that will be recognized in the Parsed Input.</summary>
		public static string K = "<ns name=http://www.xmlops.example/ns?XmlOps/v2/>";
		/// <summary>The URI input</summary>
		public static string P = "<input name=uri desc='The URI of the XML resource to retrieve and parse.'/>";
		/// <summary>The data input.</summary>
		public static string L = "<input name=text desc='XML text.'/>";
		/// <summary>The default options.</summary>
		public static string F = "/";
		/// <summary>The optional inputs.</summary>
		public static string G = "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />"
				+ "<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />"
				+ "<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />"
				+ "<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />"
				+ "<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />"
				+ "<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />"
				+ "<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />"
				+ "<input name='proxy_authtoken'   desc='The proxy authentication token.' />"
				+ "<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>"
				+ "<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />"
				+ "<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />"
				+ "<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />"
				+ "<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />"
				+ "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>"
				+ "<input name=header:name#            desc='The name for each custom header to pass with the request.' />"
				+ "<input name=header:value#           desc='The value for each custom header to pass with the request.' />"
				+ "<input name='logfile'           desc='The connector will log the exchange/transferred data to this file.'/>"
				+ "<input name=internalconfig#     desc='Sets a configuration setting on component.'/>"
				+ "<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/>"
				+ "<input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>";
		/// <summary>The OAuth inputs.</summary>
		public static string R = "<input name='version' values='Disabled,1.0,2.0' default='Disabled' desc='The OAuth version. Use OAuth to authorize requests.'/>"
				+ "<input name='token' desc='The request token for OAuth.'/>"
				+ "<input name='token_secret' desc='The request token secret. OAuth 1.0 only.'/>"
				+ "<input name='sign_method' values='HMAC-SHA1,PLAINTEXT' default='HMAC-SHA1' desc='The signature method used to calculate the signature for OAuth 1.0.' />"
				+ "<input name='client_id' desc='The client Id. OAuth 1.0 only.'/>"
				+ "<input name='client_secret' desc='The client secret. OAuth 1.0 only.'/>"
				+ "<input name='other_options' desc='Other options to control the behavior of OAuth.'/>";
	}
}
