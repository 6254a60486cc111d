/*
 * Turns the connection settings that the language service holds under the item "_connection" into
 * attributes the connector reads. SetupConnection copies each configured setting onto a
 * caller-supplied item, mostly under lowercase or underscore-separated names, and adds a few
 * derived values. CreateQuerySchema runs it on its request item before any ctx.Call, so the called
 * operations receive the connection along with the inputs. The four getters each read one raw
 * attribute of the same item and return it unconverted. Every method fetches "_connection" afresh,
 * so nothing is cached between calls.
 */
using System;
namespace MelmeTro.SapadoOps {
	
	/// <summary>The Connection contains methods that are used to convert the configured connection into a set of properties that the connector can understand.</summary>
	public class Connection {
		/// <summary>Used by operations to convert the configured connection into a set of properties that the connector can understand.</summary>
		/// <param name="item">This item is populated with details about the connection</param>
		public static void SetupConnection(RSBContext ctx, RSBItem item) {
			// Look up configured technical information about the SAP connection passed in.
			RSBLanguageService languageService = (RSBLanguageService) ctx.GetService("language.service");
			// Every value below comes from this one item; the target item only gains attributes
			// here and none is removed.
			RSBItem connItem = languageService.GetItem("_connection");
			// Store the technical information at the appropriate place in the context.
			if (!Lookups.Conversions.WA(connItem.GetAttr("Client")))
				item.SetAttr("client", connItem.GetAttr("client"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("User")))
				item.SetAttr("user", connItem.GetAttr("User"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("Password")))
				item.SetAttr("password", connItem.GetAttr("Password"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("host")))
				item.SetAttr("host", connItem.GetAttr("host"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("DestinationHost")))
				item.SetAttr("destinationhost", connItem.GetAttr("destinationhost"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("GatewayHost")))
				item.SetAttr("gatewayhost", connItem.GetAttr("gatewayhost"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("GatewayService")))
				item.SetAttr("gatewayservice", connItem.GetAttr("gatewayservice"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("SystemNumber")))
				item.SetAttr("systemnumber", connItem.GetAttr("systemnumber"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("Group")))
				item.SetAttr("group", connItem.GetAttr("group"));			
			if (!Lookups.Conversions.WA(connItem.GetAttr("MessageServer")))
				item.SetAttr("messageserver", connItem.GetAttr("messageserver"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("SystemID")))
				item.SetAttr("systemid", connItem.GetAttr("systemid"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("SncMode")))
				item.SetAttr("sncmode", connItem.GetAttr("SncMode"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("SncName")))
				item.SetAttr("sncname", connItem.GetAttr("SncName"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("SncQop")))
				item.SetAttr("sncqop", connItem.GetAttr("SncQop"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("SncPartnerName")))
				item.SetAttr("sncpartnername", connItem.GetAttr("SncPartnerName"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("SncLibPath")))
				item.SetAttr("snclibpath", connItem.GetAttr("SncLibPath"));
			// Charset is also skipped when its value is "default" in any letter case, such as
			// "Default" or "DEFAULT", so no charset attribute is written in that case.
			if (!Lookups.Conversions.WA(connItem.GetAttr("Charset")) && !(connItem.GetAttr("Charset").ToLower().Equals("default")))
				item.SetAttr("charset", connItem.GetAttr("charset"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("connectiontype")))
				item.SetAttr("connectiontype", connItem.GetAttr("connectiontype"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("endiantype")))
				item.SetAttr("endiantype", connItem.GetAttr("endiantype"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("readtablefunction")))
				item.SetAttr("readtablefunction", connItem.GetAttr("readtablefunction"));
			// This block must stay after the connectiontype copy: a configured RFCUrl forces
			// connectiontype to "SOAP" and overwrites any value copied above. Moved earlier, the
			// configured connectiontype would win instead.
			if (!Lookups.Conversions.WA(connItem.GetAttr("RFCUrl"))) {
				item.SetAttr("rfcurl", connItem.GetAttr("rfcurl"));
				item.SetAttr("connectiontype", "SOAP");
			}
			if (!Lookups.Conversions.WA(connItem.GetAttr("language")))
				item.SetAttr("language", connItem.GetAttr("language"));
			// Only use Logfile attribute for verbosity above 1
			int verbosity = 1;
			// verbosity starts at 1, so Verbosity is written as "1" even when nothing is
			// configured.
			if (!Lookups.Conversions.WA(connItem.GetAttr("verbosity")))
				verbosity = Lookups.Conversions.Dm(connItem.GetAttr("verbosity"));
			// The numeric value is what the Logfile check compares. When a verbosity is
			// configured, a later block replaces this attribute with the configured text.
			item.SetAttr("Verbosity", Convert.ToString(verbosity));
			// Logfile is copied only when verbosity exceeds 1; with no configured verbosity it
			// stays 1 and a configured logfile is ignored.
			if (!Lookups.Conversions.WA(connItem.GetAttr("logfile")) && verbosity > 1)
				item.SetAttr("Logfile", connItem.GetAttr("logfile"));
			// The attribute keeps the exact configured text, while the number only decided the
			// Logfile step above.
			if (!Lookups.Conversions.WA(connItem.GetAttr("verbosity")))
				item.SetAttr("Verbosity", connItem.GetAttr("verbosity"));			
			if (!Lookups.Conversions.WA(connItem.GetAttr("Recordtofile")))
				item.SetAttr("recordtofile", connItem.GetAttr("Recordtofile"));
			// the firewall settings
			if (!Lookups.Conversions.WA(connItem.GetAttr("FirewallServer")))
				item.SetAttr("firewall_server", connItem.GetAttr("FirewallServer"));
			// The firewall type is upper-cased before storing, so "http" becomes "HTTP"; the other
			// firewall values are copied as entered.
			if (!Lookups.Conversions.WA(connItem.GetAttr("FirewallType")))
				item.SetAttr("firewall_type", connItem.GetAttr("FirewallType").ToUpper());
			if (!Lookups.Conversions.WA(connItem.GetAttr("FirewallUser")))
				item.SetAttr("firewall_user", connItem.GetAttr("FirewallUser"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("FirewallPassword")))
				item.SetAttr("firewall_password", connItem.GetAttr("FirewallPassword"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("FirewallPort")))
				item.SetAttr("firewall_port", connItem.GetAttr("FirewallPort"));
			// the proxy settings
			if (!Lookups.Conversions.WA(connItem.GetAttr("ProxyAutoDetect")))
				item.SetAttr("proxy_auto", connItem.GetAttr("ProxyAutoDetect").ToUpper());
			// As with proxy_auto, the auth scheme is upper-cased; SSL type, server, user, password
			// and port are copied unchanged.
			if (!Lookups.Conversions.WA(connItem.GetAttr("ProxyAuthScheme")))
				item.SetAttr("proxy_authscheme", connItem.GetAttr("ProxyAuthScheme").ToUpper());
			if (!Lookups.Conversions.WA(connItem.GetAttr("ProxySSLType")))
				item.SetAttr("proxy_ssltype", connItem.GetAttr("ProxySSLType"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("ProxyServer")))
				item.SetAttr("proxy_server", connItem.GetAttr("ProxyServer"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("ProxyUser")))
				item.SetAttr("proxy_user", connItem.GetAttr("ProxyUser"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("ProxyPassword")))
				item.SetAttr("proxy_password", connItem.GetAttr("ProxyPassword"));
			if (!Lookups.Conversions.WA(connItem.GetAttr("ProxyPort")))
				item.SetAttr("proxy_port", connItem.GetAttr("ProxyPort"));
			// Add timeout
			if (!Lookups.Conversions.WA(connItem.GetAttr("Timeout")))
				item.SetAttr("timeout", connItem.GetAttr("Timeout"));
		}

		/// <summary>Return the hashcode for the connection object</summary>
		public static string GetConnectionHashcode(RSBContext ctx) {
			// Look up configured technical information about the SAP connection passed in.
			RSBLanguageService languageService = (RSBLanguageService)ctx.GetService("language.service");
			// No hash is computed; the stored "connectionobject" value is returned as it is.
			RSBItem item = languageService.GetItem("_connection");
			string connectionHashcode = item.GetAttr("connectionobject");
			return connectionHashcode;
		}

		/// <summary>
		/// maxrows comes back as text with no parsing or range check, so callers convert it
		/// themselves.
		/// </summary>
		public static string GetMaxRows(RSBContext ctx) {
			// Look up configured technical information about the SAP connection passed in.
			RSBLanguageService languageService = (RSBLanguageService)ctx.GetService("language.service");
			RSBItem item = languageService.GetItem("_connection");
			string maxrows = item.GetAttr("maxrows");
			return maxrows;
		}

		/// <summary>
		/// Same readtablefunction setting that SetupConnection copies onto the request item.
		/// </summary>
		public static string GetReadTableFunction(RSBContext ctx) {
			// Look up configured technical information about the SAP connection passed in.
			RSBLanguageService languageService = (RSBLanguageService)ctx.GetService("language.service");
			RSBItem item = languageService.GetItem("_connection");
			string readTableFunction = item.GetAttr("readtablefunction");
			return readTableFunction;
		}

		/// <summary>
		/// CreateQuerySchema requires this value and appends the file name to it by plain string
		/// concatenation, so any trailing separator must already be part of the configured value.
		/// </summary>
		public static string GetLocation(RSBContext ctx) {
			// Look up configured technical information about the SAP connection passed in.
			RSBLanguageService languageService = (RSBLanguageService)ctx.GetService("language.service");
			RSBItem item = languageService.GetItem("_connection");
			string location = item.GetAttr("location");
			return location;
		}
	}
}
