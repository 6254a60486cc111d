/*
 * Creates the COM admin catalog by resolving its COM class from a fixed CLSID, activating it, and
 * casting it to the strongly typed wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace jaltaRen.Framework.Common.ComAdmin
{
    public class COMAdminCatalogFactory : ICOMAdminCatalogFactory
    {
        public ComAdminStrong.ICOMAdminCatalog Create()
        {
            var catalog = (ComAdminStrong.COMAdminCatalog) Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("F618C514-DFB8-11D1-A2CF-00805FC79235")));
            return catalog;
        }
    }
}
