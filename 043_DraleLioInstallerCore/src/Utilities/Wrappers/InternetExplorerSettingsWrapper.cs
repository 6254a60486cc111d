using System;
using jaltaRen.Framework.Common.Security;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// The installer's IInternetExplorerSettingsWrapper over the Windows internet security manager
    /// (urlmon's InternetSecurityManager object): SetZoneMapping adds the address to the zone or
    /// deletes it, and its HRESULT is handed back.
    /// </summary>
    public class InternetExplorerSettingsWrapper : IInternetExplorerSettingsWrapper
    {
        private const uint cCreate = 0;
        private const uint cDelete = 1;
        private static readonly Guid cInternetSecurityManager = new Guid("7b8a2d94-0ac9-11d1-896c-00c04fb6bfc4");

        public HResult SetIEZoneMapping(string aAddress, ZoneType aZoneType, bool aAddEntry)
        {
            var manager = (IInternetSecurityManager)Activator.CreateInstance(Type.GetTypeFromCLSID(cInternetSecurityManager, true));
            return (HResult)manager.SetZoneMapping((uint)aZoneType, aAddress, aAddEntry ? cCreate : cDelete);
        }
    }
}
