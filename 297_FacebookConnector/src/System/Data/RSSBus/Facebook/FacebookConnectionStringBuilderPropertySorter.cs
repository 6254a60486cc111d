/*
 * Expandable converter that shows the connection builder's properties in a fixed order: OAuth
 * settings first, then caching, firewall, logging and the rest, ending with proxy, Location and
 * Tables.
 */
using System;
using System.ComponentModel;
using System.Data.Common;

namespace System.Data.RSSBus.Facebook
{
  public class FacebookConnectionStringBuilderPropertySorter: ExpandableObjectConverter
  {
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
      object value, Attribute[] attributes)
    {
      // Sort puts the listed names first in the given order and sorts any unlisted properties
      // alphabetically after them.
      PropertyDescriptorCollection p = TypeDescriptor.GetProperties(value, attributes);

      return p.Sort(new string[] {
           "OAuthClientId",
           "OAuthClientSecret",
           "OAuthAccessToken",
           "OAuthCallbackURL",
           "AuthenticateAsPage",
           "AutoCache",
           "CacheConnection",
           "CacheLocation",
           "CacheMetadata",
           "CacheProvider",
           "Offline",
           "QueryCache",
           "FirewallPassword",
           "FirewallPort",
           "FirewallServer",
           "FirewallType",
           "FirewallUser",
           "Logfile",
           "Verbosity",
           "SearchTerms",
           "Target",
           "InitiateOAuth",
           "OAuthSettingsLocation",
           "Other",
           "PseudoColumns",
           "Readonly",
           "RTK",
           "SSLCert",
           "Timeout",
           "ProxyAuthScheme",
           "ProxyAutoDetect",
           "ProxyPassword",
           "ProxyPort",
           "ProxyServer",
           "ProxySSLType",
           "ProxyUser",
           "Location",
           "Tables",
           });
    }
  }
}
