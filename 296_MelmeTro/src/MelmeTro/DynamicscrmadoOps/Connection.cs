/*
 * Copies connection settings from the language service's "_connection" item onto an operation
 * item, then prepares authentication tokens and pricing precision for that item. SetupConnection
 * renames most keys on the way, for example FirewallServer to firewall_server and defaultprecision
 * to pricingdecimalprecision, and upper-cases a few values. SetupAuthentication and
 * SetupDefaultPrecision treat the connection item passed to them as a cache. Tokens and a
 * looked-up precision are stored there under underscore-prefixed names and read back on later
 * calls, so remote work is skipped when the cached values suffice. The crmversion string, matched
 * against the constants below, decides which lookups and token checks apply.
 */
namespace MelmeTro.DynamicscrmadoOps {
public class Connection {
		public static string Attribute_UseNameForPickListValue = "UseNameForPickListValue";

		/// <summary>
		/// Values of crmversion that the setup methods recognise; they are compared with string
		/// Equals, so a value in another case matches none of them.
		/// </summary>
		public static string Attribute_CRMVersion = "CRMVersion";
		public static string Attribute_CRMVersion_CRMV4 = "CRM4.0";
		public static string Attribute_CRMVersion_CRMV4IFD = "CRM4.0IFD";
		public static string Attribute_CRMVersion_CRM2011 = "CRM2011";
		public static string Attribute_CRMVersion_CRM2013 = "CRM2013";
		public static string Attribute_CRMVersion_CRM2011IFD = "CRM2011IFD";
		public static string Attribute_CRMVersion_CRM2013IFD = "CRM2013IFD";
		public static string Attribute_CRMVersion_CRMOnline = "CRMOnline";
		public static string Attribute_CRMVersion_CRMOnlineWLID = "CRMOnlineWLID";
		public static string Attribute_CRMVersion_CRMOnlineOffice365 = "CRMOnlineOffice365";
		
		/// <summary>
		/// Each setting is written to item only when StringHelper.Hc returns false for the
		/// connection's value; otherwise item keeps whatever it already had for that key. Passing
		/// skipAuthenticationSettings as true skips the credential, url, device, caller id and
		/// lookup-field settings but not the proxy, firewall, timeout or STS settings.
		/// </summary>
		public static void SetupConnection(RSBContext ctx, RSBItem item, string crmversion, bool skipAuthenticationSettings) 
		{
			RSBLanguageService languageService = (RSBLanguageService) ctx.GetService("language.service");
			RSBItem connection = languageService.GetItem("_connection");
			if (!skipAuthenticationSettings) {
				// Keys are read with the connection's spelling and written with the item's, and
				// several pairs differ only in case (AuthScheme read, authscheme written).
				if (!StringHelper.Hc(connection.GetAttr("user")))
					item.SetAttr("user", connection.GetAttr("user"));
				if (!StringHelper.Hc(connection.GetAttr("password")))
					item.SetAttr("password", connection.GetAttr("password"));
				if (!StringHelper.Hc(connection.GetAttr("url")))
					item.SetAttr("url", connection.GetAttr("url"));
				if (!StringHelper.Hc(connection.GetAttr("AuthScheme")))
					item.SetAttr("authscheme", connection.GetAttr("AuthScheme"));
				if (!StringHelper.Hc(connection.GetAttr("organizationname")))
					item.SetAttr("organizationname", connection.GetAttr("organizationname"));
				if (!StringHelper.Hc(connection.GetAttr("RecordToFile")))
					item.SetAttr("recordtofile", connection.GetAttr("RecordToFile"));
				if (!StringHelper.Hc(connection.GetAttr("CaseSensitiveTableNames")))
					item.SetAttr("CaseSensitiveTableNames", connection.GetAttr("CaseSensitiveTableNames"));
				if (!StringHelper.Hc(connection.GetAttr("devicename")))
					item.SetAttr("devicename", connection.GetAttr("devicename"));
				if (!StringHelper.Hc(connection.GetAttr("devicepassword")))
					item.SetAttr("devicepassword", connection.GetAttr("devicepassword"));
				// A callerId input on the context takes precedence over the connection's callerid.
				// The connection value is used only when StringHelper.Hc returns true for the
				// input.
				string callerid = connection.GetAttr("callerid");
				string cId = ctx.GetInput("callerId");
				
				if (!StringHelper.Hc(cId))
				{
					item.SetAttr("callerid", cId);				
				}
				else if ( !StringHelper.Hc( callerid ) ) {
					item.SetAttr("callerid", callerid);									
				}
				if (!StringHelper.Hc(connection.GetAttr("GetLookUpFields")))
					item.SetAttr("getlookupfields", connection.GetAttr("getlookupfields"));
			}
			
			// From here on, settings are copied whatever skipAuthenticationSettings is.
			if (!StringHelper.Hc(connection.GetAttr("defaultprecision")))
				item.SetAttr("pricingdecimalprecision", connection.GetAttr("defaultprecision"));
			if (!StringHelper.Hc(connection.GetAttr("devicecredentiallocation")))
				item.SetAttr("devicecredentiallocation", connection.GetAttr("devicecredentiallocation"));
			if (!StringHelper.Hc(connection.GetAttr("devicecredentialpassword")))
				item.SetAttr("devicecredentialpassword", connection.GetAttr("devicecredentialpassword"));
			if (!StringHelper.Hc(connection.GetAttr("pagesize")))
				item.SetAttr("pagesize", connection.GetAttr("pagesize"));

			// crmversion is also what decides below whether an STS lookup may run.
			if (!StringHelper.Hc(crmversion))
				item.SetAttr("crmversion", crmversion);

			// A charset of "default", in any case, is never copied, so item keeps any charset it
			// already had.
			if (!StringHelper.Hc(connection.GetAttr("Charset")) && !connection.GetAttr("Charset").ToLower().Equals("default")) 
			{
				item.SetAttr ("charset", connection.GetAttr ("charset"));
			}
			// The "other" setting is parsed by AttributeParser.o. Only keys that TextHelper.UT
			// matches against "CRM 4.0 Services" are used, and their value goes to usev4services,
			// which SetupAuthentication checks for CRM2011. Any exception raised here is rethrown
			// as a ConnectorException built from StringHelper.Hg of the original.
			if (!StringHelper.Hc(connection.GetAttr("other"))) {
				try {
					AttributeTable properties = AttributeParser.o(connection.GetAttr("other"));
					RecordEnumerator keys = properties.HW();
					while (keys.Uy())
					{
						string key = (string) keys.Ug();
						if (TextHelper.UT(key, "CRM 4.0 Services"))
							item.SetAttr("usev4services", properties.Uf(key).ToString());
					}
				} catch (System.Exception ex) {
					throw new ConnectorException(StringHelper.Hg(ex));
				}
			}
			if (!StringHelper.Hc(connection.GetAttr("SSLCert")))
				item.SetAttr("SSLCert", connection.GetAttr("SSLCert"));

			// Verbosity defaults to 1, and logfile is copied only above 1. With no verbosity
			// setting, Verbosity is written as "1" and a configured logfile is ignored; with a
			// setting whose StringHelper.Ug result is 3, both are written.
			int verbosity = 1;
			if (!StringHelper.Hc(connection.GetAttr("verbosity")))
				verbosity = StringHelper.Ug(connection.GetAttr("verbosity"));
			item.SetAttr("Verbosity", "" + verbosity);
			if (!StringHelper.Hc(connection.GetAttr("logfile")) && (verbosity > 1))
				item.SetAttr("Logfile", connection.GetAttr("logfile"));

			if (!StringHelper.Hc(connection.GetAttr("FirewallServer")))
				item.SetAttr("firewall_server", connection.GetAttr("FirewallServer"));

			// FirewallType, ProxyAutoDetect and ProxyAuthScheme are upper-cased before copying;
			// the other firewall and proxy values are copied as given.
			if (!StringHelper.Hc(connection.GetAttr("FirewallType")))
				item.SetAttr("firewall_type", connection.GetAttr( "FirewallType").ToUpper());

			if (!StringHelper.Hc(connection.GetAttr( "FirewallUser")))
				item.SetAttr("firewall_user", connection.GetAttr("FirewallUser"));

			if (!StringHelper.Hc(connection.GetAttr( "FirewallPassword")))
				item.SetAttr("firewall_password", connection.GetAttr("FirewallPassword"));

			if (!StringHelper.Hc(connection.GetAttr("FirewallPort")))
				item.SetAttr("firewall_port", connection.GetAttr( "FirewallPort"));

			if (!StringHelper.Hc(connection.GetAttr( "ProxyAutoDetect")))
				item.SetAttr("proxy_auto", connection.GetAttr("ProxyAutoDetect").ToUpper());

			if (!StringHelper.Hc(connection.GetAttr("ProxyAuthScheme")))
				item.SetAttr("proxy_authscheme", connection.GetAttr("ProxyAuthScheme").ToUpper());

			if (!StringHelper.Hc(connection.GetAttr("ProxySSLType")))
				item.SetAttr("proxy_ssltype", connection.GetAttr("ProxySSLType"));

			if (!StringHelper.Hc(connection.GetAttr("ProxyServer")))
				item.SetAttr("proxy_server", connection.GetAttr("ProxyServer"));

			if (!StringHelper.Hc(connection.GetAttr("ProxyUser")))
				item.SetAttr("proxy_user", connection.GetAttr("ProxyUser"));

			if (!StringHelper.Hc(connection.GetAttr("ProxyPassword")))
				item.SetAttr("proxy_password", connection.GetAttr("ProxyPassword"));

			if (!StringHelper.Hc(connection.GetAttr("ProxyPort")))
				item.SetAttr("proxy_port", connection.GetAttr("ProxyPort"));

			if (!StringHelper.Hc (connection.GetAttr ("Timeout"))) {
				item.SetAttr ("timeout", connection.GetAttr ("Timeout"));
			}


			// The RALRANOR URL comes from the first available source: the explicit setting, then the
			// cached "_persist_stsurl", then a lookup for online and IFD versions only.
			if (!StringHelper.Hc(connection.GetAttr("stsurl")))
				item.SetAttr("stsurl", connection.GetAttr("stsurl"));
			else if (!StringHelper.Hc(connection.GetAttr("_persist_stsurl")))
				item.SetAttr("stsurl", connection.GetAttr("_persist_stsurl"));
			else if (!StringHelper.Hc(crmversion)) 
			{
				// CRM4.0 IFD is not in this list, so it never triggers a lookup.
				// ExtraActions.GetRalranorUrl fills extraActions.stsurl, and writing it to
				// _persist_stsurl on the shared connection item lets the next call take the cached
				// branch above without a new lookup.
				if (crmversion.Equals (Attribute_CRMVersion_CRMOnline) ||
				    crmversion.Equals (Attribute_CRMVersion_CRMOnlineWLID) ||
				    crmversion.Equals (Attribute_CRMVersion_CRMOnlineOffice365) ||
				    crmversion.Equals (Attribute_CRMVersion_CRM2011IFD) ||
                    crmversion.Equals(Attribute_CRMVersion_CRM2013IFD))
				{
					ExtraActions extraActions = new ExtraActions ();
					extraActions.GetRalranorUrl (ctx, item);
					connection.SetAttr ("_persist_stsurl", extraActions.stsurl);
					item.SetAttr ("stsurl", extraActions.stsurl);
				}
			}

			// Copied under the same attribute name on both items, unlike most settings above.
			string encryptionKey = connection.GetAttr( AttributeNames.xp );
			if (!StringHelper.Hc(encryptionKey))
				item.SetAttr(AttributeNames.xp, encryptionKey);
		}

		/// <summary>
		/// Decides from the tokens cached on connectionItem whether to log in again, then writes
		/// the tokens onto item either way. The branches are tried in order, and the first one that
		/// matches sets needAuthentication.
		/// </summary>
		public static void SetupAuthentication( RSBContext ctx, RSBItem item, RSBItem connectionItem, string crmversion ) 
		{
			bool needAuthentication = false;
			string expiredTime = connectionItem.GetAttr("_expiredtime");
			string crmTicket = connectionItem.GetAttr("_crmticket");
			string securityData = connectionItem.GetAttr("_securitydata");
			string assertionId = connectionItem.GetAttr("_assertionid");
			string proofToken = connectionItem.GetAttr ("_proofToken");
			
			// Current time in the same shape as the cached expiry. The check below compares
			// strings, so it follows time order only when _expiredtime uses this exact format.
			string currentTime = Clock.HH().b("yyyy-MM-dd'T'HH:mm:ss") + "Z";
			
			// The expiry check applies to every CRM version, including unknown ones.
			if (StringHelper.Hc(expiredTime) || (currentTime.CompareTo(expiredTime) > 0)) 
			{
				needAuthentication = true;
			}
			else if (crmversion.Equals(Attribute_CRMVersion_CRMV4IFD)
			         && StringHelper.Hc(crmTicket)) 
			{
				needAuthentication = true;
			}
			else if ((crmversion.Equals(Attribute_CRMVersion_CRMOnline) || crmversion.Equals(Attribute_CRMVersion_CRMOnlineWLID) || crmversion.Equals (Attribute_CRMVersion_CRMOnlineOffice365) ||
			          crmversion.Equals(Attribute_CRMVersion_CRM2011) || crmversion.Equals(Attribute_CRMVersion_CRM2013))
			         && (StringHelper.Hc(securityData) || StringHelper.Hc(expiredTime))) 
			{
				needAuthentication = true;
			}
			else if ((crmversion.Equals(Attribute_CRMVersion_CRM2011IFD) || crmversion.Equals(Attribute_CRMVersion_CRM2013IFD))
			         && (StringHelper.Hc(securityData) 
			    || StringHelper.Hc(assertionId) 
			    || StringHelper.Hc(proofToken) 
			    || StringHelper.Hc(expiredTime))) 
			{
				needAuthentication = true;
			}
			else if (crmversion.Equals (Attribute_CRMVersion_CRMV4))
			{
				needAuthentication = true;
			}
			else if (crmversion.Equals (Attribute_CRMVersion_CRM2011)
			         && StringHelper.Hc(item.GetAttr ("usev4services"), false)) 
			{
				needAuthentication = true;
			}
			
			// All five cached values on connectionItem are overwritten with whatever ExecuteLogin
			// returned, so the next call checks the new expiry.
			if (needAuthentication) 
			{
				ExecuteLogin executeLogin = new ExecuteLogin ();
				executeLogin.Authenticate (ctx, item);
				expiredTime = executeLogin.expiredTime;
				crmTicket = executeLogin.crmTicket;
				securityData = executeLogin.securityData;
				assertionId = executeLogin.assertionId;
				proofToken = executeLogin.proofToken;
				
				connectionItem.SetAttr("_securitydata", securityData);
				connectionItem.SetAttr("_assertionid", assertionId);
				connectionItem.SetAttr("_expiredtime", expiredTime);
				connectionItem.SetAttr("_crmticket", crmTicket);
				connectionItem.SetAttr( "_proofToken", proofToken );
			}
			// item receives the tokens whether they came from the cache or from a new login.
			item.SetAttr("expiredtime", expiredTime);
			item.SetAttr("securitydata", securityData);
			item.SetAttr("assertionid", assertionId);
			item.SetAttr("expiredtime", expiredTime);
			item.SetAttr("crmticket", crmTicket);
			item.SetAttr("prooftoken", proofToken);
		}

		/// <summary>
		/// Precision comes from the first of these sources that StringHelper.Hc passes: the cached
		/// _defaultprecision, then the defaultprecision setting, and otherwise "2". Example: with
		/// defaultprecision set to "Auto" and nothing cached, ExecuteDescribeOrganization supplies,
		/// say, "4", which is written to item and to _defaultprecision. The next call finds "4"
		/// cached and takes the else branch with no lookup. Either branch replaces any
		/// pricingdecimalprecision that SetupConnection copied.
		/// </summary>
		public static void SetupDefaultPrecision( RSBContext ctx, RSBItem item, RSBItem connectionItem )
		{
			string defaultPrecision = connectionItem.GetAttr( "_defaultprecision" );
			if ( StringHelper.Hc( defaultPrecision ) )
			{
				defaultPrecision = connectionItem.GetAttr( "defaultprecision" );
				if ( StringHelper.Hc( defaultPrecision ) )
				{
					defaultPrecision = "2";
				}
			}
			if ( defaultPrecision.ToLower().Equals( "auto" ) )
			{
				ExecuteDescribeOrganization describeOrganization = new ExecuteDescribeOrganization();
				describeOrganization.GetOrganizationMetadata( ctx, item );
				defaultPrecision = describeOrganization.defaultPrecision;
				item.SetAttr( "pricingdecimalprecision", defaultPrecision );
				connectionItem.SetAttr( "_defaultprecision", defaultPrecision );
			}
			else
			{
				item.SetAttr( "pricingdecimalprecision", defaultPrecision );
			}
		}
	}
}
