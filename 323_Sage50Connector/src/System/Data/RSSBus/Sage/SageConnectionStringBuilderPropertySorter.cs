/*
 * Expandable converter that shows a connection-string builder's properties in the property grid in
 * a fixed order rather than alphabetically.
 */
using System;
using System.ComponentModel;

namespace System.Data.RSSBus.Sage
{
	public class SageConnectionStringBuilderPropertySorter : ExpandableObjectConverter
	{
		// Methods
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value, attributes);
			// Names listed here come first, in exactly this order;
			// PropertyDescriptorCollection.Sort places any property not named after them, sorted
			// by name, so a new setting needs adding here to get a set position.
			return properties.Sort(new string[] { "AutoCache", "CacheConnection", "CacheLocation", "CacheMetadata", "CacheProvider", "Offline", "QueryCache", "ApplicationId", "CompanyName", "FirewallPassword", "FirewallPort", "FirewallServer", "FirewallType", "FirewallUser", "Logfile", "Verbosity", "Other", "PseudoColumns", "Readonly", "RTK", "SSLCert", "Timeout", "ProxyAuthScheme", "ProxyAutoDetect", "ProxyPassword", "ProxyPort", "ProxyServer", "ProxySSLType", "ProxyUser", "Location", "Tables" });
		}
	}
}
