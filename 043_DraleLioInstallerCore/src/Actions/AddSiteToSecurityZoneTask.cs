/*
 * Adds a site address to an Internet Explorer security zone, or removes it, as directed by the
 * task's Zone, Address and AddEntry parameters. Process does nothing in uninstall mode, or for an
 * offline client install with an empty enterprise IP. Otherwise it reads the parameters, calls the
 * settings wrapper, and turns the returned HResult into a log entry or an error message in
 * mErrors. The finally passes those messages to ConfigureErrorDetail with Warning severity, on
 * every path past the uninstall check, including the offline early return.
 */
using DraleLio.Installer.Core.Data;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Wrappers;
using System;
using jaltaRen.Framework.Common.Security;
using System.Linq;
using jaltaRen.BAL.Settings;

namespace DraleLio.Installer.Core.Actions
{
    public class AddSiteToSecurityZoneTask : BaseActionTask
    {
        /// <summary>
        /// Injected so the zone change can be replaced in tests; the parameterless constructor uses
        /// the real wrapper.
        /// </summary>
        private readonly IInternetExplorerSettingsWrapper mInternetExplorerSettingsWrapper;

        /// <summary>
        /// Set only by InitializeParameters, on each Process call.
        /// </summary>
        ZoneType Zone { get; set; }
        string Address { get; set; }
        Boolean AddEntry { get; set; }

        public AddSiteToSecurityZoneTask(IInternetExplorerSettingsWrapper aInternetExplorerSettingsWrapper)
        {
            mInternetExplorerSettingsWrapper = aInternetExplorerSettingsWrapper;
        }

        public AddSiteToSecurityZoneTask()
            : this(new InternetExplorerSettingsWrapper())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(Level.INFO, "This task will not execute in uninstall mode.");
                return;
            }

            try
            {
                InitializeParameters();

                // if offline install & Enterprise ip not provided (link is Routed; enterprise ip is not mandatory for this case)
                if (Utility.IsOfflineClientInstall && SettingsCommonWrapper.EnterpriseIPAddress == string.Empty)
                {
                    Logger.Log(Level.INFO, "This is an offline client install and the user has chosen not to provide an IP address. Skipping adding Enterprise IP to IE Trusted Security Zone.");
                    return;
                }

                // Logs the planned change, for example "add <address> to Intranet" or "remove
                // <address> from Intranet".
                Logger.Log(Level.INFO, "Attempting to {0} {1} {2} {3}.", (AddEntry) ? "add" : "remove", Address, (AddEntry) ? "to" : "from", Zone);

                var result = mInternetExplorerSettingsWrapper.SetIEZoneMapping(@Address, Zone, AddEntry);

                // InvalidAddress and ERROR_FILE_EXISTS are both treated as the address already
                // being mapped and are only warned about; any other result that is not S_OK adds a
                // message to mErrors.
                if (result == HResult.InvalidAddress || result == HResult.ERROR_FILE_EXISTS)
                    Logger.Log(Level.WARN, "The url has already been added to a security zone.");
                else if (result != HResult.S_OK)
                {
                    LogError();
                    if (result == HResult.E_ACCESSDENIED)
                        Logger.Log(Level.ERROR, "Can't add non-SSL site to zone that requires SSL.");
                    else
                        Logger.Log(Level.ERROR, "Attempting to {0} {1} {2} {3} failed with unexpected error.", (AddEntry) ? "add" : "remove", Address, (AddEntry) ? "to" : "from", Zone);
                }
            }
            catch (Exception ex)
            {
                LogError();
                Logger.Log(Level.ERROR, "Exception caught while attempting to Add to security zone: {0}", ex);
            }
            finally
            {
                ConfigureErrorDetail(ErrorSeverity.Warning, null);
            }
        }

        /// <summary>
        /// The defaults are reapplied on each call: Intranet zone, no address, and remove rather
        /// than add. Keys are matched case-insensitively, and a repeated key overwrites the earlier
        /// value. Enum.Parse and Convert.ToBoolean throw on values they cannot read, and Process
        /// catches that and records it as an error.
        /// </summary>
        private void InitializeParameters()
        {
            foreach (var p in Parameters)
            {
                Logger.Log(this, Level.INFO, "Parameter: {0}, {1}", p.Key, p.Value);
            }
            Zone = ZoneType.Intranet;
            Address = null;
            AddEntry = false;

            foreach (var p in Parameters)
            {
                if (String.Compare(p.Key, "Zone", StringComparison.InvariantCultureIgnoreCase) == 0)
                    Zone = (ZoneType)Enum.Parse(typeof(ZoneType), p.Value, true);

                if (String.Compare(p.Key, "Address", StringComparison.InvariantCultureIgnoreCase) == 0)
                    Address = Utility.ExpandEnvironmentAndSpecialFolders(p.Value);

                if (String.Compare(p.Key, "AddEntry", StringComparison.InvariantCultureIgnoreCase) == 0)
                    AddEntry = Convert.ToBoolean(p.Value);
            }

            // A missing or empty Address throws here; the catch in Process turns it into an error
            // message.
            if (String.IsNullOrEmpty(Address))
                throw new ArgumentNullException("No Address supplied to the AddSiteToSecurityZoneTask.");
        }

        /// <summary>
        /// The message names the direction, the url and the zone, so the user can make the same
        /// change by hand.
        /// </summary>
        private void LogError()
        {
            mErrors.AppendLine(String.Format("An error was encountered while attempting to {0} the url {1} {2} {3}. Please add it manually under Internet Explorer's Internet Options.", (AddEntry) ? "add" : "remove", Address, (AddEntry) ? "to" : "from", Zone));
        }
    }
}
