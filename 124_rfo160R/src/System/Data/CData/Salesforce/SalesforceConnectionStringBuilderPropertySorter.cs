/*
 * Expandable converter that shows connection string properties in a fixed, grouped order in a
 * property grid, unless the grid is set to sort alphabetically.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace System.Data.CData.Salesforce
{
	public class SalesforceConnectionStringBuilderPropertySorter : System.ComponentModel.ExpandableObjectConverter
	{
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
		{
			// Property descriptors are read for the given instance and filtered by the requested
			// attributes before any ordering is applied.
			PropertyDescriptorCollection coll = TypeDescriptor.GetProperties(value, attributes);

			// The editor service is tested as a Control so that its parent grid's sort mode can be
			// read; when there is no such grid, the fixed order applies.
			Control ctrl = context.GetService(typeof(IWindowsFormsEditorService)) as Control;

			if (ctrl != null && ctrl.Parent is PropertyGrid)
			{
				if (((PropertyGrid) ctrl.Parent).PropertySort == PropertySort.Alphabetical)
				{
					return coll;
				}
			}

			// Properties named in the list come first, in this order, grouped by area such as
			// credentials, SSL, caching, firewall, logging, OAuth, proxy and SSO; any property not
			// named follows in the collection's default order.
			return coll.Sort(new string[] { "User", "Password", "SecurityToken", "UseSandbox", "SSLClientCert", "SSLClientCertType", "SSLClientCertPassword", "SSLClientCertSubject", "AutoCache", "CacheConnection", "CacheLocation", "CacheMetadata", "CacheProvider", "CacheQueryResult", "CacheTolerance", "Offline", "QueryCache", "FirewallPassword", "FirewallPort", "FirewallServer", "FirewallType", "FirewallUser", "Logfile", "MaxLogFileSize", "Verbosity", "AllOrNone", "APIVersion", "Other", "PseudoColumns", "Readonly", "RTK", "SessionTimeout", "SSLServerCert", "Timeout", "UseBulkAPI", "CallbackURL", "InitiateOAuth", "OAuthAccessToken", "OAuthClientId", "OAuthClientSecret", "OAuthRefreshToken", "OAuthServerUrl", "OAuthSessionExpiresIn", "OAuthSettingsLocation", "ProxyAuthScheme", "ProxyAutoDetect", "ProxyPassword", "ProxyPort", "ProxyServer", "ProxySSLType", "ProxyUser", "Location", "Tables", "Views", "SSOLoginUrl", "SSOProperties", "SSOTokenUrl" });
		}
	}
}
