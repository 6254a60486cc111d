/*
 * Exposes application settings as name-value pairs behind an interface.
 */
using System.Collections.Specialized;

namespace DraleLio.Installer.Core.Utilities.SystemConfiguration
{
    public interface IConfigurationManagerWrapper
    {
        NameValueCollection AppSettings { get; }
    }
}
