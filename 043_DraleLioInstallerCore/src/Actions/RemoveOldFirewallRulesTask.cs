/*
 * Deletes Windows Firewall rules that belong to the product. A rule belongs to the product if its
 * program path is under the install directory, its service is one whose executable lives there, or
 * its name contains one of a fixed set of older name fragments. The firewall state helper is
 * initialised and enabled before the rules are removed, and put back afterwards. That restore also
 * runs from the catch block when an exception interrupts the work. Every problem, including being
 * unable to reach the firewall, is reported at warning severity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

using DraleLio.Installer.Core.Data;
using NetFwTypeLib;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.Collections;

namespace DraleLio.Installer.Core.Actions
{
    public class RemoveOldFirewallRulesTask : BaseActionTask
    {
        #region Constructor(s)
        public RemoveOldFirewallRulesTask()
        { }

        /// <summary>
        /// Injected managers are used directly. The parameterless constructor leaves both fields
        /// null so that InitializeTask creates them.
        /// </summary>
        public RemoveOldFirewallRulesTask(
            INetFwPolicy2 policyManager,
            INetFwMgr firewallManager)
        {
            mPolicyManager = policyManager;
            mFirewallStateHelper = new FirewallStateHelper(firewallManager, policyManager);
        }
        #endregion

        #region Overrides of BaseTask
        public override void Process()
        {
            Logger.Log(Level.Info, "Begun RemoveOldFirewallRulesTask");

            ClearErrorDetail();
            Boolean restorePending = false;
            try
            {
                // InitializeTask fills in only the missing managers and logs any failure, leaving
                // the fields null. The check below then records an error and returns early; the
                // finally block still reports that error as a warning.
                InitializeTask();

                if (mPolicyManager == null || mFirewallStateHelper == null)
                {
                    mErrors.AppendLine("An error occurred while attempting to remove deprecated firewall rules. The firewall service is not running or did not respond. See log for more details.");
                    return; 
                }

                mFirewallStateHelper.Initialize();
                // The flag is set before SetStateEnabled, so if enabling throws, the catch still
                // restores the state captured by Initialize.
                restorePending = true;
                mFirewallStateHelper.SetStateEnabled();

                // ToList gathers every matching rule before the first Remove, so no rule is
                // removed while the Rules collection is still being enumerated. Each removal has
                // its own try, so one failing rule does not stop the rest.
                mPolicyManager.Rules.OfType<INetFwRule2>().Where(IsDraleLioFirewallRule).ToList().ForEach(rule => {
                    try
                    {
                        mPolicyManager.Rules.Remove(rule.Name);
                        // This is logged after Remove, so it appears only for rules that were
                        // removed without an exception.
                        Logger.Log(Level.Info, "Removing firewall rule {0} on port {1}", rule.Name, rule.LocalPorts);
                    }
                    catch (Exception exception)
                    {
                        mErrors.AppendLine(string.Format("Error removing firewall rule {0} on port {1}.", rule.Name, rule.LocalPorts));
                        Logger.Log(Level.Error, "Error removing firewall rule {0} on port {1}. -- Exception: {2}", rule.Name, rule.LocalPorts, exception);
                    }
                });

                // Per-rule failures do not throw, so execution still reaches the restore below;
                // the Retry hint is added only when some removal failed.
                if (mErrors.Length > 0)
                {
                    mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
                }

                // When an exception reaches the catch first, the catch puts the earlier state back.
                restorePending = false;
                // The flag is cleared first, so if this restore throws, the catch does not attempt
                // a second restore.
                mFirewallStateHelper.RestorePreviousState();
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Exception caught while removing firewall exceptions: {0}", exception);
                mErrors.AppendLine("An error was encountered while attempting to remove firewall exceptions. Please click Retry, and if the problem persists check the log for more details.");            
                // A restore failure here is logged and swallowed, so the original exception
                // remains the reported error.
                if (restorePending)
                {
                    try
                    {
                        mFirewallStateHelper.RestorePreviousState();
                    }
                    catch (Exception restoreException)
                    {
                        Logger.Log(Level.Error, "Exception caught while restoring the firewall state: {0}", restoreException);
                    }
                }
            }
            finally
            {
                // even though errors are recorded in errordetail, this task should be a warning and not an error since these firewall rules are likely irrelevant for operations
                ConfigureErrorDetail(ErrorSeverity.Warning, null);
                Logger.Log(Level.Info, "Finished RemoveOldFirewallRulesTask");
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The tests run in order and the first match wins. Name fragments are matched with
        /// case-sensitive String.Contains, so "DraleLio Agent" matches but "dralelio agent" does
        /// not. The service list is queried only when a rule reaches the second test.
        /// </summary>
        private Boolean IsDraleLioFirewallRule(INetFwRule2 rule)
        {
            Boolean isDraleLioRule = false;
            if (rule.ApplicationName != null && rule.ApplicationName.Contains(SettingsCommonWrapper.InstallDir))
            {
                isDraleLioRule = true;
            }
            else if (rule.serviceName != null && DraleLioServices.Contains(rule.serviceName))
            {
                isDraleLioRule = true;
            }
            else if (mOldFirewallRuleNamePartialsList.Any(rule.Name.Contains))
            {
                isDraleLioRule = true;
            }
            return isDraleLioRule;
        }

        private static List<String> GetDraleLioServiceNames()
        {
            List<String> serviceNames = new List<String>();
            // WQL string literals treat backslash as an escape character, so each backslash is
            // doubled and single quotes are escaped. For example, C:\Apps\X becomes C:\\Apps\\X
            // inside LIKE '%...%', which matches any service whose PathName contains that folder.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(string.Format("SELECT * FROM Win32_Service WHERE PathName LIKE '%{0}%'", SettingsCommonWrapper.InstallDir.Replace(@"\", @"\\").Replace("'", @"\'"))))
            using (ManagementObjectCollection services = searcher.Get())
            {
                // Each ManagementObject is disposed as soon as its Name has been read.
                services.Cast<ManagementObject>().ForEach(svc => { using (svc) { serviceNames.Add(svc["Name"].ToString()); } });
            }
            return serviceNames;
        }

        private void InitializeTask()
        {
            try
            {
                if (mPolicyManager == null)
                {
                    mPolicyManager = FirewallRuleHelper.GetINetManager();
                }
                if (mFirewallStateHelper == null)
                {
                    mFirewallStateHelper = new FirewallStateHelper();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught instantiating the firewall managers: {0}", ex);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Any rule whose name contains one of these fragments is treated as an old product rule.
        /// </summary>
        private readonly List<String> mOldFirewallRuleNamePartialsList = new List<String>
            {
                "MiContactCenter",
                "MiContact Center",
                "DraleLio",
                "Contact Center Client",
                "UpdaterService",
                "elasticsearch",
            };

        private List<string> mServices;
        /// <summary>
        /// The list is queried on first use and cached in mServices, so later rules and later
        /// Process calls on this instance reuse it without another query.
        /// </summary>
        private List<string> DraleLioServices {
            get { return mServices ?? (mServices = GetDraleLioServiceNames());}
        }

        private INetFwPolicy2 mPolicyManager;
        private FirewallStateHelper mFirewallStateHelper;
        #endregion
    }
}
