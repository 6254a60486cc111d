/*
 * Internal contract of six parameterless operations: register, remove, save, reload, a
 * registration check that alone returns a value, and a topology refresh.
 */
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Security.Principal;
using jaltaRen.Framework.Common.Diagnostics;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    internal interface ILyncPowerShell
    {
        void Register();
        void Remove();
        void Save();
        void Reload();
        bool IsRegistered();
        void RefreshTopology();
    }


}
