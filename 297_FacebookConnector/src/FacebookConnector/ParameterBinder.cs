/*
 * Turns the host's _connection property record into the keyed settings a request uses, and
 * resolves single values such as target, search terms, access token and page-token state. Every
 * method reaches the record the same way: it casts the context to IOperationHost, calls EV to get
 * the ConnectionScope, then calls EH("_connection"). ProcedureBase.PrepareRequest calls
 * ApplyConnectionSettings before it writes request-level values. Each copy there is guarded by a
 * ConnectorHelpers.HM test on the source value, so a property that passes HM causes no EM call.
 * GetTarget, GetSearchTerms and GetAccessToken choose between two sources and return "" when
 * neither is taken.
 */
using System;
using System.Text;
using System.Data;

namespace FacebookConnector
{
	class ParameterBinder
	{
		/// <summary>
		/// Passes each connection property to settings.EM, mostly under a renamed key:
		/// FirewallServer becomes firewall_server and oauthaccesstoken becomes accesstoken.
		/// FirewallType, ProxyAutoDetect and ProxyAuthScheme are upper-cased first. A later EM on
		/// the same key comes after an earlier one, and the client_id/client_secret block relies on
		/// that order.
		/// </summary>
		public static void ApplyConnectionSettings(IOperationContext context, IDataRow settings, bool persist)
		{
			ConnectionScope scope = ((IOperationHost)context).EV();
			IValueRecord connection = scope.EH("_connection");

			if (!ConnectorHelpers.HM(connection.EE("SSLCert")))
			{
				settings.EM("SSLCert", connection.EE("SSLCert"));
			}
			// Verbosity starts at 1 and is always passed on as a string; only the Ez result of a
			// supplied value replaces it.
			int verbosity = 1;
			if (!ConnectorHelpers.HM(connection.EE("verbosity")))
			{
				verbosity = ConnectorHelpers.Ez(connection.EE("verbosity"));
			}
			settings.EM("Verbosity", verbosity + "");
			// Logfile is passed only above verbosity 1. With the default of 1, or a supplied 1, no
			// Logfile key is set even when a path is given.
			if (!ConnectorHelpers.HM(connection.EE("logfile")) && verbosity > 1)
			{
				settings.EM("Logfile", connection.EE("logfile"));
			}
			if (!ConnectorHelpers.HM(connection.EE("FirewallServer")))
			{
				settings.EM("firewall_server", connection.EE("FirewallServer"));
			}
			if (!ConnectorHelpers.HM(connection.EE("FirewallType")))
			{
				settings.EM("firewall_type", connection.EE("FirewallType").ToUpper());
			}
			if (!ConnectorHelpers.HM(connection.EE("FirewallUser")))
			{
				settings.EM("firewall_user", connection.EE("FirewallUser"));
			}
			if (!ConnectorHelpers.HM(connection.EE("FirewallPassword")))
			{
				settings.EM("firewall_password", connection.EE("FirewallPassword"));
			}
			if (!ConnectorHelpers.HM(connection.EE("FirewallPort")))
			{
				settings.EM("firewall_port", connection.EE("FirewallPort"));
			}
			if (!ConnectorHelpers.HM(connection.EE("ProxyAutoDetect")))
			{
				settings.EM("proxy_auto", connection.EE("ProxyAutoDetect").ToUpper());
			}
			if (!ConnectorHelpers.HM(connection.EE("ProxyAuthScheme")))
			{
				settings.EM("proxy_authscheme", connection.EE("ProxyAuthScheme").ToUpper());
			}
			if (!ConnectorHelpers.HM(connection.EE("ProxySSLType")))
			{
				settings.EM("proxy_ssltype", connection.EE("ProxySSLType"));
			}
			if (!ConnectorHelpers.HM(connection.EE("ProxyServer")))
			{
				settings.EM("proxy_server", connection.EE("ProxyServer"));
			}
			if (!ConnectorHelpers.HM(connection.EE("ProxyUser")))
			{
				settings.EM("proxy_user", connection.EE("ProxyUser"));
			}
			if (!ConnectorHelpers.HM(connection.EE("ProxyPassword")))
			{
				settings.EM("proxy_password", connection.EE("ProxyPassword"));
			}
			if (!ConnectorHelpers.HM(connection.EE("ProxyPort")))
			{
				settings.EM("proxy_port", connection.EE("ProxyPort"));
			}
			if (!ConnectorHelpers.HM(connection.EE("Timeout")))
			{
				settings.EM("timeout", connection.EE("Timeout"));
			}
			if (!ConnectorHelpers.HM(connection.EE("oauthaccesstoken")))
			{
				settings.EM("accesstoken", connection.EE("oauthaccesstoken"));
			}
			// The two HM tests point opposite ways: the connection's oauthcallbackurl must fail HM
			// while the settings' own callback_url must pass it. The value already in settings
			// therefore decides whether the connection value is applied.
			if (!ConnectorHelpers.HM(connection.EE("oauthcallbackurl")) && ConnectorHelpers.HM(settings.Jz("callback_url")))
			{
				settings.EM("callback_url", connection.EE("oauthcallbackurl"));
			}

			string encryptedSecret = "ENCRYPTED_CLIENT_SECRET_PLACEHOLDER";
			byte[] keyBytes = Encoding.ASCII.GetBytes("CLIENT_KEY_PLACEHOLDER");


			string id = "YOUR_APP_ID";
			string secret = null;
			try
			{
				// Decryption runs on every call, before the client-id checks. A decryption failure
				// aborts the whole method as a JsonError carrying the IJ text of the exception,
				// even when the connection supplies its own client pair.
				secret = ConnectorHelpers.Ip(CryptoHelper.Decrypt(ConnectorHelpers.Ip(keyBytes), encryptedSecret));
			}
			catch (Exception ex)
			{
				throw new JsonError("", ConnectorHelpers.IJ(ex));
			}
			
			if (!ConnectorHelpers.HM(connection.EE("oauthclientid")))
			{
				settings.EM("client_id", connection.EE("oauthclientid"));
			}
			if (!ConnectorHelpers.HM(connection.EE("oauthclientsecret")))
			{
				settings.EM("client_secret", connection.EE("oauthclientsecret"));
			}
			// This block comes after the explicit copies, so it overwrites them. The built-in id
			// and decrypted secret are used when both oauthclientid and oauthclientsecret pass HM,
			// or when oauthclientid equals the built-in id; in that second case a supplied
			// oauthclientsecret is replaced as well.
			if ((ConnectorHelpers.HM(connection.EE("oauthclientid")) && ConnectorHelpers.HM(connection.EE("oauthclientsecret"))) || id.Equals(connection.EE("oauthclientid")))
			{
				settings.EM("client_id", id);
				settings.EM("client_secret", secret);
			}
			if (!ConnectorHelpers.HM(connection.EE("UseManagedSecurityAPI")))
			{
				settings.EM("usemanagedsecurityapi", connection.EE("UseManagedSecurityAPI"));
			}

			if (!ConnectorHelpers.HM(connection.EE("target")))
			{
				settings.EM("target", connection.EE("target"));
			}
			if (!ConnectorHelpers.HM(connection.EE("searchterms")))
			{
				settings.EM("searchterms", connection.EE("searchterms"));
			}
		}

		/// <summary>
		/// Returns the connectionobject property as read, with no HM test or fallback; LoadColumns
		/// passes it into the query settings.
		/// </summary>
		public static string GetConnectionObject(IOperationContext context)
		{
			ConnectionScope scope = ((IOperationHost)context).EV();
			IValueRecord connection = scope.EH("_connection");
			string value = connection.EE("connectionobject");
			return value;
		}

		/// <summary>
		/// Passes each name in ProcedureBase.QueryParameterNames from the request (Jd) to settings
		/// under the same key, skipping names whose request value passes HM.
		/// </summary>
		public static void CopyRequestParameters(IDataRow settings, IOperationContext context)
		{
			for (int i = 0; i < ProcedureBase.QueryParameterNames.Length; i++)
			{
				string name = ProcedureBase.QueryParameterNames[i];
				if (!ConnectorHelpers.HM(context.Jd(name)))
				{
					settings.EM(name, context.Jd(name));
				}
			}
		}

		/// <summary>
		/// The request value comes first, the connection property second, and "" otherwise;
		/// GetTarget below follows the same order.
		/// </summary>
		public static string GetSearchTerms(IOperationContext context)
		{
			ConnectionScope scope = ((IOperationHost)context).EV();
			IValueRecord connection = scope.EH("_connection");
			string value = "";
			if (!ConnectorHelpers.HM(context.Jd("searchterms")))
			{
				value = context.Jd("searchterms");
			}
			else
			{
				if (!ConnectorHelpers.HM(connection.EE("searchterms")))
				{
					value = connection.EE("searchterms");
				}
			}
			string result = value;
			return result;
		}

		public static string GetTarget(IOperationContext context)
		{
			ConnectionScope scope = ((IOperationHost)context).EV();
			IValueRecord connection = scope.EH("_connection");
			string value = "";
			if (!ConnectorHelpers.HM(context.Jd("target")))
			{
				value = context.Jd("target");
			}
			else
			{
				if (!ConnectorHelpers.HM(connection.EE("target")))
				{
					value = connection.EE("target");
				}
			}
			string result = value;
			return result;
		}

		/// <summary>
		/// Prefers oauthaccesstoken from the connection, then _persist_accesstoken; the request
		/// itself is not consulted.
		/// </summary>
		public static string GetAccessToken(IOperationContext context)
		{
			ConnectionScope scope = ((IOperationHost)context).EV();
			IValueRecord connection = scope.EH("_connection");
			string value = "";
			if (!ConnectorHelpers.HM(connection.EE("oauthaccesstoken")))
			{
				value = connection.EE("oauthaccesstoken");
			}
			else
			{
				if (!ConnectorHelpers.HM(connection.EE("_persist_accesstoken")))
				{
					value = connection.EE("_persist_accesstoken");
				}
			}
			string result = value;	
			return result;
		}

		/// <summary>
		/// Returns "new" only when a stored expiry exists and lies more than 5 minutes ahead; a
		/// missing expiry also yields "old".
		/// </summary>
		public static string GetPageAccessTokenState(IOperationContext context)
		{
			ConnectionScope scope = ((IOperationHost)context).EV();
			IValueRecord connection = scope.EH("_connection");
			string state = "old";
			if (!ConnectorHelpers.HM(connection.EE("_persist_page_access_token_expires")))
			{
				//retrieved date is in UTC time
				long expires = long.Parse(connection.EE("_persist_page_access_token_expires"));

				// Minutes elapsed since the Unix epoch in UTC, so the stored expiry is compared as
				// a minute count: expires = now + 6 gives "new", and now + 5 gives "old". The
				// long.Parse above throws on a non-numeric value.
				long now = (long)TimeSpan.FromTicks(DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1).Ticks).TotalMinutes;

				if (expires - now > 5)
				{
					state = "new";
				}
				else
				{
					state = "old";
				}
			}
			string result = state;
			return result;
		}
	}
}
