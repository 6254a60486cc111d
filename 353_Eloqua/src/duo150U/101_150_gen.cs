/*
 * Implements connector operations that obtain OAuth tokens from the login.eloqua.com token
 * endpoint, build an authorization URL, list columns and custom object tables, resolve the REST
 * base URLs, run a paged search and update an entity, plus a small flag-driven record helper, IgQ.
 * Each operation class pairs r(), which returns an rsb:info XML block naming its inputs and
 * outputs, with W(dh), which reads inputs from the context, builds a URL or request body and
 * issues the request. The IIt subclasses override oY(dh, String) to turn response text into output
 * values on the context. IgW and Igh call oY themselves, while the others pass their URL to
 * this.Y. The instance fields tokenRows and nextUrl carry state from W into oY, so on one instance
 * W runs first.
 */
using System;

namespace duo150U {
	/// <summary>
	/// Token operation: configures an IUA auth object and an IgY connection, then posts one of
	/// three grant bodies to the token endpoint and copies the parsed tokens to the outputs.
	/// </summary>
	internal class IgW : IIt, Ug {
		public string r() {
            Fe sb = new Fe();

			sb.oY("<rsb:info desc='Get access token or get new access token by refresh token.'>");
            sb.oY("<input name='OAuthClientId'       desc='The client ID.' required='true' />");
            sb.oY("<input name='OAuthClientSecret'   desc='The client secret.' required='true' />");
            sb.oY("<input name='CallbackURL'         desc='The call back url.' required='true' />");
            sb.oY("<output name='OAuthAccessToken '  desc='The access token used to be user authorization.'/>");
            sb.oY("<output name='OAuthRefreshToken '  desc='The refresh token used to be user authorization.'/>");
            sb.oY("</rsb:info>");
			String str = sb.ToString();
            return str;
		}

		/// <summary>
		/// Order matters here: authMode is validated, the auth object and session timeout are set
		/// up, the body is built for the chosen grant, the request is sent and parsed into
		/// tokenRows, and only then are outputs written from tokenRows.
		/// </summary>
		public void W(dh ic) {
			String aAuthMode = ic.pv("authMode");
			// authMode goes on only if it passes tM.eV or matches "app" under Fg.L; any other
			// value throws before any request is built.
			if (! tM.eV(aAuthMode) && ! Fg.L(aAuthMode, "app"))
				throw IIz.J("OAuth2", "OAuth2 failed: '{0}'", "AuthMode [" + aAuthMode + "] not supported.");

			String aGrantType = ic.pv("grantType");
			String aClientID = ic.pv("OAuthClientId");
			String aClientSecret = ic.pv("OAuthClientSecret");
			String aCompany = ic.pv("company");
			String callbackURL = ic.pv("CallbackURL");

			// Every setting on auth is made before the grant branches, because the "code" branch
			// hands this same object to IUR.F and then reads the code from it.
			IUA auth = IUA.vM(ic);
			auth.P("2.0");
            auth.vJ("Eloqua Authorization Successful!");
            auth.va("Eloqua Authorization Failed!");
			auth.u("https://login.eloqua.com/auth/oauth2/authorize");
			auth.L("https://login.eloqua.com/auth/oauth2/token");
			auth.a(callbackURL);
			auth.J(aClientSecret);
			auth.F(aClientID);

			tg rmgr = tg.i();
			rmgr.s(8);
			// The sessiontimeout output is the value read back from rmgr.L() after rmgr.s(8).
			ic.ph("sessiontimeout", "" + rmgr.L());

			IgY conn = new IgY(ic.oX());
            Fe sb = new Fe();
			// Client ID and secret are joined with a colon, as HTTP Basic authentication expects,
			// before tM.UT encodes the pair; e.g. id "c1" and secret "s1" give "c1:s1".
			conn.s("Basic " + tM.UT(aClientID + ":" + aClientSecret));
			conn.N("https://login.eloqua.com/auth/oauth2/token");

			// With no grantType given, the code flow is used.
			if (tM.eV(aGrantType))
				aGrantType = "code";

			// Grant names are matched after ToLower, so "Password" or "REFRESH_TOKEN" select the
			// same branches as their lower-case forms.
			if (aGrantType.ToLower().Equals("password")) {
				sb.oY(IUR.i("grant_type")).oY("=").oY(IUR.i("password")).oY("&");
				sb.oY(IUR.i("scope")).oY("=").oY(IUR.i("full")).oY("&");
				sb.oY(IUR.i("username")).oY("=").oY(IUR.i(aCompany + "\\" + ic.pv("username"))).oY("&");
				sb.oY(IUR.i("password")).oY("=").oY(IUR.i(ic.pv("password")));

				// Only the password grant sends a form body; the other two grants send JSON.
				conn.y("application/x-www-form-urlencoded");
			}
			else if (aGrantType.ToLower().Equals("code")) {
				// IUR.F is called with auth before auth.y() is read below, so the code value
				// placed in the body depends on that call.
				auth.w("unknown");
				IUR.F(auth, ic, false, 1);

				sb.oY("{");
				sb.oY(tM.eY("grant_type")).oY(":").oY(tM.eY("authorization_code")).oY(",");
				sb.oY(tM.eY("code")).oY(":").oY(tM.eY(auth.y())).oY(",");
				sb.oY(tM.eY("redirect_uri")).oY(":").oY(tM.eY(callbackURL));
				sb.oY("}");

				conn.y("application/json");
			}
			else if (aGrantType.ToLower().Equals("refresh_token")) {
				sb.oY("{");
				sb.oY(tM.eY("grant_type")).oY(":").oY(tM.eY("refresh_token")).oY(",");
				// The refresh grant takes the token from the OAuthRefreshToken input and always
				// asks for scope "full".
				sb.oY(tM.eY("refresh_token")).oY(":").oY(tM.eY(ic.pv("OAuthRefreshToken"))).oY(",");
				sb.oY(tM.eY("scope")).oY(":").oY(tM.eY("full")).oY(",");
				sb.oY(tM.eY("redirect_uri")).oY(":").oY(tM.eY(callbackURL));
				sb.oY("}");

				conn.y("application/json");
			}
			else
				throw IIz.J("OAuth2", "OAuth2 failed: '{0}'", "GrantType [" + aGrantType + "] not supported.");

			// The request is sent only when the builder holds text.
			if (sb.ot() > 0) {
				conn.i(sb.ToString());

				String responseBody = conn.C();
				try {
					// Any exception from parsing, including the empty-response error thrown by oY,
					// is rethrown with the "could not be parsed" message.
					this.oY(ic, responseBody);
				} catch (Exception e) {
					throw IIz.J("OAuth2", "The response could not be parsed. {0}", Nv.H(e));
				}
			}
			
			// Only the first parsed row is used; with no rows the three outputs stay unset and
			// ic.od() is not called.
			if (tokenRows != null && tokenRows.u() > 0) {
	            oM setter = tokenRows.D(0);
	            ic.ph("OAuthAccessToken", setter.op("OAuthAccessToken"));
	            ic.ph("TokenType", setter.op("TokenType"));
	            ic.ph("OAuthRefreshToken", setter.op("OAuthRefreshToken"));
	            ic.od();
        	}
    	}

    	/// <summary>
    	/// Maps the JSON paths /access_token, /token_type and /refresh_token to output column
    	/// names, parses the response and stores the resulting rows in tokenRows for W to read.
    	/// </summary>
    	protected internal override void oY(dh iContext, String ResultText) {
    		if (tM.eV(ResultText))
				throw IIz.J("AppendRow", "Response is empty");

            IgM lDataSetter = new IgM(iContext);

            Xo defaultNodeMap = new Xo();
            defaultNodeMap.M("/access_token", "OAuthAccessToken");
			defaultNodeMap.M("/token_type", "TokenType");
			defaultNodeMap.M("/refresh_token", "OAuthRefreshToken");

			// The node map is registered with lDataSetter.k before P parses the text, and R is
			// read after that, so the three calls run in this order.
			lDataSetter.k(defaultNodeMap, new Xk<string>(), false);
            lDataSetter.P(ResultText);

            tokenRows = lDataSetter.R();
		}

    	/// <summary>
    	/// Rows from the most recent parse; null until oY has run on this instance.
    	/// </summary>
    	private Xk<oM> tokenRows = null;
	}
	

	/// <summary>
	/// Builds the user authorization URL and returns it as the single "url" output.
	/// </summary>
	internal class IgI : Ug {
		public string r() {
            Fe sb = new Fe();

			sb.oY("<rsb:info desc='Generate user authorization url.'>");
            sb.oY("<input name='OAuthClientId'       desc='The client ID.' required='true' />");
            sb.oY("<input name='CallbackURL'         desc='The call back url.' required='true' />");
            sb.oY("<output name='url' desc='The URL used to be user authorization.'/>");
            sb.oY("</rsb:info>");
            String str = sb.ToString();
            return str;
		}

		/// <summary>
		/// A fresh IUA is created on each call, so no auth settings carry over between calls.
		/// </summary>
		public void W(dh ic) {
			IUA EloquaAuth = new IUA();
			ic.ph("url", V(EloquaAuth, ic));
			ic.od();
		}

		/// <summary>
		/// Besides the two inputs listed in r(), this also reads grantType and OAuthClientSecret
		/// from the context; all settings are applied before IUR.T builds the URL.
		/// </summary>
		public static String V(IUA iAuth, dh iContext) {
			iAuth.P("2.0");
			iAuth.w(iContext.pv("grantType"));
			iAuth.u("https://login.eloqua.com/auth/oauth2/authorize");
           	iAuth.F(iContext.pv("OAuthClientId"));
            iAuth.J(iContext.pv("OAuthClientSecret"));
            iAuth.a(iContext.pv("CallbackURL"));
			
			String url = IUR.T(iAuth, iContext, true);
			
			return url;
        }
	}
	

	/// <summary>
	/// Column listing: picks a bulk or standard URL for the element type, issues a GET and parses
	/// the fields from the response.
	/// </summary>
	internal class Igg : IIt, Ug {
		public string r() {
			Fe sb = new Fe();

			sb.oY("<rsb:info                    desc='Searches for information about the entity.'>");
            sb.oY("<input name='url'            desc='Url to the Eloqua services file.' source='eloqua_url' />");
            sb.oY(IIP.P);
            sb.oY("<input name='elementName'       desc='The element type.' required='true' />");
			sb.oY("<input name='id'                desc='Id of the entity that is being deleted.' required='false' />");
            sb.oY("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            sb.oY("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            sb.oY("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            sb.oY("<input name='logfile'           desc='The connector will log the exchange/transferred data to this file.'/>");
            sb.oY("<output name='*'             desc='Output varies depending on the type of entity.' />");
            sb.oY("<output name='id'            desc='Id of the entity.' />");

            sb.oY("</rsb:info>");
            String str = sb.ToString();
            return str;
		}

		public void W(dh ic) {
			// useBulkApi is read through tM.oS with false as the second argument, and the bulk
			// path runs only when the result is true.
			bool aUseBulkApi = tM.oS(ic.pv("useBulkApi"), false);
			String url = null;
            String elementName = ic.pv("elementName");
			if (tM.eV(elementName))
				throw IIz.J("ListColumns", "You must specify an element name.");

            if (aUseBulkApi) {
				// The bulk URL is the bulkUrl input, then D(elementName, ic), then the literal
				// "fields".
				url = ic.pv("bulkUrl") + D(elementName, ic) + "fields";
			}
			else {
				// On the standard path, every element name starting with "Custom_" is replaced by
				// "CustomObjectField" before the URL is built.
				if (elementName.StartsWith("Custom_"))
		            elementName = "CustomObjectField";
		            
				url = this.s(elementName, "get", ic);
			}
			
			try {
				// Errors from the request, and from parsing if it happens within this call, are
				// rethrown under "ListColumns".
				this.Y(ic, "get", url, null);
			} catch (Exception e) {
                throw IIz.J("ListColumns", "The columns could not be retrieved: {0}", Nv.H(e));
            }
		}


		/// <summary>
		/// Result rows may sit under /elements, /items or /fields, so all three paths are given to
		/// lDataSetter.T with no node map.
		/// </summary>
		protected internal override void oY(dh ic, String ResultText) {
            IgM lDataSetter = new IgM(ic);
			Xk<String> resultNodeList = new Xk<String>();
			resultNodeList.Add("/elements");
			resultNodeList.Add("/items");
			resultNodeList.Add("/fields");

			lDataSetter.T(ResultText, null, resultNodeList, true);
		}
	}


	/// <summary>
	/// Lists custom object tables with a GET on the "CustomObjectTable" URL and reads the rows
	/// under /elements.
	/// </summary>
	internal class IgU : IIt, Ug {
        public string r() {
            Fe sb = new Fe();

			sb.oY("<rsb:info                    desc='List custom object tables.'>");
            sb.oY("<input name='url'            desc='Url to the Eloqua services file.' source='eloqua_url' />");
            sb.oY(IIP.P);
            sb.oY("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            sb.oY("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            sb.oY("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            sb.oY("<input name='logfile'           desc='The connector will log the exchange/transferred data to this file.'/>");
            sb.oY("<output name=tableName       desc='The name of the custom object table./>");

            sb.oY("</rsb:info>");
            String str = sb.ToString();
            return str;
		}

		public void W(dh ic) {
			String aUri = this.s("CustomObjectTable", "get", ic);

			try {
				this.Y(ic, "get", aUri, null);
			} catch (Exception e) {
                throw IIz.J("ListCustomObjectTables", "Custom object tables could not be retrieved.", Nv.H(e));
            }
		}

		protected internal override void oY(dh ic, String ResultText) {
            IgM lDataSetter = new IgM(ic);
			Xk<String> resultNodeList = new Xk<String>();
			resultNodeList.Add("/elements");

			lDataSetter.T(ResultText, null, resultNodeList, true);
		}
	}
	

	/// <summary>
	/// Base URL lookup: fetches a response through a(ic, conn), then passes it straight to oY,
	/// which stores the REST URLs on the shared connection record.
	/// </summary>
	internal class Igh : IIt, Ug {
		public string r() {
            Fe sb = new Fe();
            sb.oY("<rsb:info                    desc='Get base url.'>");
            sb.oY(IIP.P);
            sb.oY("</rsb:info>");
            String str = sb.ToString();
            return str;
		}

		public void W(dh ic) {
			IgY conn = new IgY(ic.oX());
			string cResult = a(ic, conn);
			this.oY(ic, cResult);
		}

		protected internal override void oY(dh iContext, String ResultText) {
			// Login failure is signalled only when tM.eV is false for the response and the text
			// contains "Not authenticated"; any other text goes on to parsing.
			if (!(tM.eV(ResultText) || ! ResultText.Contains("Not authenticated")))	
				throw IIz.J("Login", "Login failed. Check that the values for the connection properties are correct.");

			try {
				// The URLs are written to the "_connection" record of the language service, so
				// later operations can read them from there rather than from this call's outputs.
				lv service = (lv) iContext.pe("language.service");
				oM conn = service.pX("_connection");
			
				IgM lDataSetter = new IgM(iContext);
	            Xo defaultNodeMap = new Xo();
	            // The standard REST path becomes baseUrl and the bulk path becomes bulkUrl in the
	            // first parsed row.
	            defaultNodeMap.M("/urls/apis/rest/standard", "baseUrl");
	            defaultNodeMap.M("/urls/apis/rest/bulk", "bulkUrl");
				lDataSetter.k(defaultNodeMap, new Xk<string>(), false);
	            lDataSetter.P(ResultText);

	            Xk<oM> results = lDataSetter.R();
	            if (results != null) {
	            	if (results.u() > 0) {
			            oM setter = results.D(0);
			            string baseUrl = setter.op("baseUrl");
			            string bulkUrl = setter.op("bulkUrl");
						// The "{version}" token is passed to tM.s with IIP.x for the standard URL
						// and IIP.V for the bulk URL, while _standardUrl keeps the unchanged
						// standard URL.
						conn.oW("_baseUrl", tM.s(baseUrl, "{version}", IIP.x));
						conn.oW("_bulkUrl", tM.s(bulkUrl, "{version}", IIP.V));
						conn.oW("_standardUrl", baseUrl);
					}
				}

				// This check runs even when no row was parsed, so a missing _baseUrl ends the
				// login with an error.
				if (tM.eV(conn.op("_baseUrl")))
					throw IIz.J("Login", "The base URL is null or empty.");
			} catch (Exception e) {
				throw IIz.J("Login", "The base URL could not be retrieved: {0}", Nv.H(e));
			}
		}
	}


	/// <summary>
	/// Paged search: W picks the page URL, and oY emits one output row per entity, flattening
	/// field-value pairs and setting rows@next when more pages remain.
	/// </summary>
	internal class Igs : IIt, Ug {
		public string r() {
			Fe sb = new Fe();

			sb.oY("<rsb:info                    desc='Searches for information about the entity.'>");
            sb.oY("<input name='url'            desc='Url to the Eloqua services file.' source='eloqua_url' />");
            sb.oY(IIP.P);
            sb.oY("<input name='elementName'       desc='The element type.' required='true' />");
			sb.oY("<input name='id'                desc='Id of the entity that is being deleted.' required='false' />");
            sb.oY("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            sb.oY("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            sb.oY("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            sb.oY("<input name='logfile'           desc='The connector will log the exchange/transferred data to this file.'/>");
            sb.oY("<output name='*'             desc='Output varies depending on the type of entity.' />");
            sb.oY("<output name='id'            desc='Id of the entity.' />");

            sb.oY("</rsb:info>");
			String str = sb.ToString();
            return str;
		}

		public void W(dh ic) {
			String aTargetItemType = ic.pv("elementName");
			if (tM.eV(aTargetItemType))
				throw IIz.J("Search", "You must specify an element name.");
			
			// Every element name starting with "Custom_" is searched as "CustomObject".
			if (aTargetItemType.StartsWith("Custom_"))
					aTargetItemType = "CustomObject";

			// A caller paging forward passes the previous rows@next back in; only when that check
			// fails is the first-page URL built. Either URL is kept in nextUrl for oY.
			nextUrl = ic.pv("rows@next");
			if (tM.eV(nextUrl)) {
				nextUrl = this.s(aTargetItemType, "get", ic);
			}
			
			try {
				this.Y(ic, "get", nextUrl, null);
			} catch (Exception e) {
                throw IIz.J("Search", "The entry could not be retrieved: {0}", Nv.H(e));
            }
		}

		protected internal override void oY(dh ic, String ResultText) {
			// limit and offset are read with -1 as the fallback argument, and each takes effect
			// below only when above zero.
			int iLimit = tM.oK(ic.pv("limit"), -1);
			int iOffset = tM.oK(ic.pv("offset"), -1);

			// Limit becomes an absolute end index: limit 10 with offset 20 gives 30, so rows at
			// absolute positions 20 to 29 are emitted.
			if (iLimit > 0 && iOffset > 0)
				iLimit = iLimit + iOffset;

            IgM lDataSetter = new IgM(ic);
			lDataSetter.s(true);

            // /page, /pageSize and /total are captured into placeholder columns alongside the rows
            // under /elements.
            Xo lush = new Xo();
            lush.M("/page", "__page__");
            lush.M("/pageSize", "__pageSize__");
			lush.M("/total", "__total__");
			
			Xk<String> doc = new Xk<String>();
			doc.Add("/elements");

			lDataSetter.k(lush, doc, true);
            lDataSetter.P(ResultText);

			// dateTimeColumns is split on ";" into a map from upper-case name to original name,
			// e.g. "createdAt;updatedAt" gives CREATEDAT to createdAt; the map stays null when the
			// check on the input holds.
			string aDateTimeColumns = ic.pv("dateTimeColumns");
			XA<string, string> aDateTimeHash = null;
			if (!tM.eV(aDateTimeColumns)) {
				aDateTimeHash = new XA<string, string>();
				string[] split = tM.Xj(aDateTimeColumns, ";");
				foreach (string s in split) {
					aDateTimeHash.F(s.ToUpper(), s);
				}
			}

            Xk<oM> metaData = lDataSetter.R();
            Xo lush2 = null;
            if (metaData != null) {
                // These defaults, page 1, size 1000 and total 0, are also the fallbacks passed to
                // tM.oK when the placeholder columns are read.
                int _page = 1;
                int _pageSize = 1000;
                int _total = 0;
				
				if (metaData.u() > 0) {
                    oM col = metaData.D(0);
					// The column map of the first row serves as the index map for every row on the
					// page.
					if (lush2 == null)
                        lush2 = (Xo)col.oI();
					if (col != null) {
						_page = tM.oK(col.op("__page__"), 1);
						_pageSize = tM.oK(col.op("__pageSize__"), 1000);
						_total = tM.oK(col.op("__total__"), 0);
					}

					XQ lmeta1 = new XQ();
					XQ lmeta2 = new XQ();
		            XQ lIndex1 = new XQ();
		            XQ lIndex2 = new XQ();

					// Arguments are passed in reverse order, so lIndex1 receives the key-column
					// indices and lIndex2 the value-column indices, position by position.
					CollectKeyValueIndices(lush2, lIndex2, lIndex1);
					
					XR lIterator = tM.Uj(lush2);
					while (lIterator.om()) {
						String _key = ((String) lIterator.ov()).ToLower();
						// Each plain column's lower-cased name and its index in the column map are
						// recorded at the same position in lmeta1 and lmeta2.
						if (IsPlainColumn(_key)) {
							lmeta1.Add(_key);
							lmeta2.Add(lush2.M(_key));
						}
					}

					// Absolute position of the page's first row: page 3 with size 100 gives 200.
					// With total 250 and 50 rows, 250 > 250 is false, so no next page is offered.
					int mOffset = _pageSize * (_page - 1);
					bool needNext = _total > (mOffset + metaData.u());
					// No next page is offered once the limit falls within the rows already
					// covered.
					if (iLimit > 0 && iLimit <= (mOffset + metaData.u()))
						needNext = false;

					for (int r = 0; r < metaData.u(); r++) {
						// Rows before the offset are skipped, and the loop ends at the limit; both
						// compare absolute positions mOffset + r.
						if (iOffset > 0 && mOffset + r < iOffset)
							continue;
						if (iLimit > 0 && mOffset + r >= iLimit)
							break;
						
						oM dataRow = metaData.D(r);
						XQ dVector = (XQ) dataRow.@or();
						
						for (int v = 0; v < lIndex1.s(); v++) {
							String lm = null;
							String lv = null;
							
							int _index1 = (int) lIndex1.P(v);
							int _index2 = (int) lIndex2.P(v);
							
							// A name/value pair is emitted only when both indices fall inside this
							// row's value vector and both values are non-null.
							if ((dVector.s() > _index1) && (dVector.s() > _index2)) {
								lm = (String) dVector.P(_index1);
								lv = (String) dVector.P(_index2);
							}

							if (lm != null && lv != null) {
								IIt.T(ic, aDateTimeHash, lm, lv);
							}
						}
						
						for (int v = 0; v < lmeta1.s(); v++) {
							// Columns whose index lies beyond this row's vector are skipped.
							if (dVector.s() <= (int) lmeta2.P(v)) {
								continue;
							}
							
							object rawValue = dVector.s((int) lmeta2.P(v));
							String outValue = null;
							// Nested XQ values are flattened through IIt.i, strings pass through,
							// and any other value type gives a null output value.
							if (rawValue is XQ)
								outValue = IIt.i((XQ) rawValue);
							else if (rawValue is String)
								outValue = (String) rawValue;

							IIt.T(ic, aDateTimeHash, (String) lmeta1.P(v), outValue);
						}
						
						// EloquaOffset and rows@next are written only while handling the page's
						// last row, e.g. page 2 of size 1000 with 1000 rows gives 2000. If the
						// limit breaks the loop first, or the offset skips that row, neither is
						// written.
						if (r == (metaData.u() - 1)) {
							ic.ph("EloquaOffset", "" + ((_page - 1) * _pageSize + metaData.u()));
							if (needNext)
								ic.ph("rows@next", IIt.V(nextUrl, _page + 1));
						}
						// Called once for each emitted row, after all of that row's values are
						// set.
						ic.od();
					}
				}
			}
		}
		
		/// <summary>
		/// Expects an already lower-cased name; field-value and detail columns are handled
		/// separately as name/value pairs.
		/// </summary>
		private static bool IsPlainColumn(String q) {
			return ! q.StartsWith("fieldvalues_") && ! q.StartsWith("details_") && ! q.Equals("json:repeatelementorder");
		}
		
		/// <summary>
		/// For the prefixes "fieldvalues" then "details", and the key suffixes "id" then "key",
		/// probes prefix_id, prefix_1_id, prefix_2_id and so on until one is missing. Each hit with
		/// a matching prefix_value (or prefix_n_value) adds the value index to iKeyValue1 and the
		/// key index to iKeyValue2. Probing stops at the first gap, so prefix_2_id is never seen if
		/// prefix_1_id is absent.
		/// </summary>
		private static void CollectKeyValueIndices(Xo iClassMap, XQ iKeyValue1, XQ iKeyValue2) {
			string[] lFieldValues = {"fieldvalues", "details"};
			string[] lFieldKeys = {"id", "key"};
			
			for (int alpha = 0; alpha < lFieldValues.Length; alpha++) {
				for (int delta = 0; delta < lFieldKeys.Length; delta++) {
					for (int omega = 0; ; omega++) {
						String lFieldValue = lFieldValues[alpha];
						if (omega > 0)
							lFieldValue = lFieldValue + "_" + omega;
						
						object lFieldKey = iClassMap.M(lFieldValue + "_" + lFieldKeys[delta]);
						if (lFieldKey == null)
							break; // no other indices
						
						object lFieldValue_ = iClassMap.M(lFieldValue + "_value");
						if (lFieldValue_ != null) {
							iKeyValue1.Add(lFieldValue_);
							iKeyValue2.Add(lFieldKey);
						}
					}
				}
			}
		}

		/// <summary>
		/// URL of the current page, set in W and read in oY to build rows@next.
		/// </summary>
		private string nextUrl = null;
	}


	/// <summary>
	/// Update operation: validates the id and element type, builds a body with L, sends it with PUT
	/// and reads the returned id.
	/// </summary>
	internal class Ige : IIt, Ug {
		public string r() {
			Fe sb = new Fe();
			sb.oY("<rsb:info                    desc='Updates a given entity.'>");
            sb.oY(IIP.P);
            sb.oY("<input name='elementName'         desc='The element type.' required='true' />");
			sb.oY("<input name='id'                  desc='Id or guid of the item that is being updated.' required='true' />");
            sb.oY("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            sb.oY("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            sb.oY("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            sb.oY("<input name='logfile'           desc='The connector will log the exchange/transferred data to this file.'/>");
            sb.oY("<output name='*'             desc='Output varies depending on the type of entity.' />");
            sb.oY("<output name='id'            desc='Id of the entity.' />");

            sb.oY("</rsb:info>");
			String str = sb.ToString();
            return str;
		}

		public void W(dh ic) {
			String updateItemID = ic.pv("id");
			if (tM.eV(updateItemID))
				throw IIz.J("UpdateRow", "To update, you must specify a positive number for the row count.");

			String updateItemType = ic.pv("elementName");
			if (tM.eV(updateItemType))
				throw IIz.J("UpdateRow", "You must specify an element name.");

			// The body is built outside the try, so exceptions from L are not rewrapped with the
			// "could not be updated" message.
			String lBody = L(updateItemType, ic);
			try {
				string aUri = this.s(updateItemType, "put", ic);
				this.Y(ic, "put", aUri, lBody);
			} catch (Exception e) {
                throw IIz.J("UpdateRow", "The entry could not be updated: {0}", Nv.H(e));
            }
		}


		/// <summary>
		/// Maps only /id from the response to the id output; an empty response throws.
		/// </summary>
		protected internal override void oY(dh ic, String ResultText) {
			if (tM.eV(ResultText))
				throw IIz.J("UpdateRow", "Response is empty");

            IgM lDataSetter = new IgM(ic);
			Xo defaultNodeMap = new Xo();
            defaultNodeMap.M("/id", "id");

			lDataSetter.T(ResultText, defaultNodeMap, new Xk<string>(), false);
		}
	}


	/// <summary>
	/// Record helper whose behaviour switches on the enabled flag, which is false until u(true) is
	/// called.
	/// </summary>
	internal class IgQ {
		public IgQ() {}

		protected internal void u(bool aEnabled) {
	    	this.enabled = aEnabled;
	    }

	    protected internal bool V() {
			bool r = this.enabled;
	    	return r;
	    }
	
		/// <summary>
		/// Copies the map under lower-cased keys; keys that differ only by case map to the same
		/// lower-case key.
		/// </summary>
		protected internal static XA<string, Fe> C(XA<string, Fe> hOriginalFields) {
			XA<string, Fe> hLowerCaseFields = new XA<string, Fe>();
			XR lIterator = hOriginalFields.O();
			while (lIterator.om()) {
				string key = (String) lIterator.ov();
				hLowerCaseFields.F(key.ToLower(), hOriginalFields.i(key));
			}
			return hLowerCaseFields;
		}
		
		protected internal static XA<string, XM<string>> D(XA<string, XM<string>> hOriginalFields) {
			XA<string, XM<string>> hLowerCaseFields = new XA<string, XM<string>>();
			XR lIterator = hOriginalFields.O();
			while (lIterator.om()) {
				string key = (String) lIterator.ov();
				hLowerCaseFields.F(key.ToLower(), hOriginalFields.i(key));
			}
			return hLowerCaseFields;
		}

		/// <summary>
		/// When enabled, the column map must be read from the incoming record before iRecord is
		/// reassigned to iContext.oq(), then applied to the new record. When disabled, the incoming
		/// record is ignored and iContext.oq() is returned as is.
		/// </summary>
		protected internal oM oI(dh iContext, oM iRecord) {
			Xo instanceValuesNodeMap = null;
				
			if (this.enabled)
				instanceValuesNodeMap = (Xo)iRecord.oI();
			
			iRecord = iContext.oq();
			if (this.enabled) {
				iRecord.oq(true);
				iRecord.od(instanceValuesNodeMap);
			}
			
			return iRecord;
		}

		protected internal bool i(oM oRow) {
			bool r = false;
			if (this.enabled) {
				XQ cValues = (XQ) oRow.@or();
				if (cValues.s() > 0)
					r = true;
			}
			else {
				if (oRow.oh().Length > 0)
					r = true;
			}
			return r;
		}
		
		private bool enabled = false;
	}
}
