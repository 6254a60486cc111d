/*
 * Creates one inbound Windows Firewall exception during install, based on the task's parameters.
 * Process reads the parameters and fills in any firewall, file, license and state-helper objects
 * that were not injected. It then checks requirements, enables the firewall through
 * FirewallStateHelper, and adds an application, service, port or authorized-application exception.
 * Afterwards it restores the earlier firewall state. Failures are collected in mErrors and
 * reported with Warning severity, so they do not stop the install the way a hard error would.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetFwTypeLib;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;

namespace DraleLio.Installer.Core.Actions
{
    public class CreateFirewallExceptionTask : BaseActionTask
    {
        #region private vars

        /// <summary>
        /// Two firewall managers are kept: the policy manager is passed to every inbound-rule
        /// helper, while mFirewallManager supplies the current profile's authorized-application
        /// list. Both go into the state helper.
        /// </summary>
        private INetFwMgr mFirewallManager;
        private INetFwPolicy2 mPolicyManager;
        private FirewallStateHelper mFirewallStateHelper;
        /// <summary>
        /// This is supplied only by the five-argument constructor; otherwise InitializeTask creates
        /// it. The same object becomes the entry added in AddAuthorizedApplication.
        /// </summary>
        private INetFwAuthorizedApplication mINetAuthorizedApplication = null;
        private IFileAndDirectoryManager mFileAndDirectoryManager = null;
        private ILicenseUtility mLicenseUtility;
        /// <summary>
        /// These are filled by ProcessParameters. Which of the port, service and application values
        /// are non-empty decides the kind of exception Process creates.
        /// </summary>
        private string mRuleName, mPortOrRange, mServiceName, mApplicationPath, mRuleDescription, mRuleProfile, mProtocol;

        #endregion private vars

        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public CreateFirewallExceptionTask()
        {

        }

        /// <summary>
        /// New Constructor that allows for mocking (Unit Test)
        /// </summary>
        public CreateFirewallExceptionTask(INetFwMgr firewallManager, INetFwPolicy2 policyManager, IFileAndDirectoryManager fileAndDirectoryManager, ILicenseUtility licenseUtility)
        {
            mFirewallManager = firewallManager;
            mPolicyManager = policyManager;
            mFileAndDirectoryManager = fileAndDirectoryManager;

            // The state helper is built here from the injected managers, so InitializeTask keeps
            // it instead of creating another.
            mFirewallStateHelper = new FirewallStateHelper(mFirewallManager, mPolicyManager);
            mLicenseUtility = licenseUtility;
        }

        /// <summary>
        /// Chains to the four-argument constructor, then also injects the authorized-application
        /// object so tests can replace it.
        /// </summary>
        public CreateFirewallExceptionTask(INetFwMgr firewallManager, INetFwPolicy2 policyManager, INetFwAuthorizedApplication authorizedApp, IFileAndDirectoryManager fileAndDirectoryManager, ILicenseUtility licenseUtility)
            : this(firewallManager, policyManager, fileAndDirectoryManager, licenseUtility)
        {
            mINetAuthorizedApplication = authorizedApp;
        }

        #endregion constructors

        #region public overrides
        /// <summary>
        /// Override which initializes the firewall manager objects and creates an inbound rule for
        /// an application, a service or a port. If no port is set but an application path is,
        /// an authorized application exception is added instead.
        /// </summary>
        public override void Process()
        {
            Logger.Log(Level.Info, "Begun CreateFirewallExceptionTask");
            ClearErrorDetail();

            // This return happens before the try, so the finally block does not run: no error
            // detail is configured and no "Finished" line is logged on uninstall.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(Level.Info, "No firewall exceptions will be created on uninstall.");
                return;
            }

            try
            {
                // InitializeTask logs and swallows its own exceptions, so the managers may still
                // be null here. The check below catches that case.
                InitializeTask();

                CheckRequirementsAndThrow(null, mLicenseUtility);

                if (Parameters != null)
                {
                    Logger.Log(Level.Info, "Creating firewall exception: {0}.", this.ToString());

                    // This return still passes through the finally block, so the message is
                    // reported with Warning severity.
                    if (mFirewallManager == null || mPolicyManager == null)
                    {
                        Logger.Log(Level.Warning, "Unable to create firewall exception. Could not fetch the firewall managers. The firewall service isn't running or did not respond.");
                        mErrors.AppendLine("An error occurred while attempting to create firewall rules. The firewall service is not running or did not respond. See log for more details.");
                        return;
                    }

                    // The helper is initialized before SetStateEnabled, so RestorePreviousState
                    // has a state to go back to.
                    mFirewallStateHelper.Initialize();

                    // Always honor the request to create a rule.
                    mFirewallStateHelper.SetStateEnabled();

                    // Rule errors are caught here rather than in the outer catch, so
                    // RestorePreviousState below still runs when adding a rule throws.
                    try
                    {
                        // With a port set, an application path wins over a service name. For
                        // example, Port "8080" with ServiceName "svc" and no ApplicationPath gives
                        // a service rule, and Port "8080" alone gives a plain port rule.
                        if (!string.IsNullOrEmpty(mPortOrRange))
                        {
                            if (!string.IsNullOrEmpty(mApplicationPath))
                            {
                                AddInboundAppRule();
                            }
                            else if (!string.IsNullOrEmpty(mServiceName))
                            {
                                AddInboundServiceRule();
                            }
                            else
                            {
                                AddInboundPortRule();
                            }
                        }
                        else if (!string.IsNullOrEmpty(mApplicationPath))
                        {
                            // With no port but an application path, the legacy
                            // authorized-application list is used instead. With neither, nothing
                            // is added, though the state is still enabled and restored.
                            AddAuthorizedApplication();
                        }
                    }
                    catch (Exception x)
                    {
                        mErrors.Append("Caught exception while attempting to add firewall exception: " + x);
                        Logger.Log(Level.Error, "Caught exception while attempting to add firewall exception: {0}", x);
                    }

                    mFirewallStateHelper.RestorePreviousState();
                }
            }
            catch (RequirementsWereNotMetException x)
            {
                // Unmet requirements are only logged; no error text is added, so the task reports
                // nothing for them.
                Utility.LogRequirementsWereNotMetException(x);
            }
            catch (Exception x)
            {
                Logger.Log(Level.Error, "Exception caught while creating firewall exceptions: {0}", x);
                mErrors.AppendLine("An error was encountered while attempting to create firewall exceptions. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                // The collected errors are raised as a warning rather than at the default severity
                // used by the other tasks.
                ConfigureErrorDetail(ErrorSeverity.Warning);
                Logger.Log(Level.Info, "Finished CreateFirewallExceptionTask");
            }
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>Returns a string containing task information.</returns>
        public override string ToString()
        {
            // The rule name is shown as is, while every other field goes through CoalesceTo with
            // "N/a".
            return string.Format("Firewall Rule Name: {0}, Port(s): {1}, Service: {2}, Application: {3}, Description: {4}, Profile: {5} Protocol: {6}",
                mRuleName,
                mPortOrRange.CoalesceTo("N/a"),
                mServiceName.CoalesceTo("N/a"),
                mApplicationPath.CoalesceTo("N/a"),
                mRuleDescription.CoalesceTo("N/a"),
                mRuleProfile.CoalesceTo("N/a"),
                mProtocol.CoalesceTo("N/a"));
        }
        #endregion public overrides

        #region private methods
        /// <summary>
        /// If the firewall manager objects are initialized to default values, create them.
        /// </summary>
        private void InitializeTask()
        {
            try
            {
                // The parameters are read before any manager is created, and an exception anywhere
                // in this block skips all later creations.
                ProcessParameters();

                // Each dependency is created only when the constructor did not inject it, so test
                // doubles are kept.
                if (mFirewallManager == null)
                {
                    mFirewallManager = FirewallRuleHelper.GetFirewallManager();
                }

                if (mPolicyManager == null)
                {
                    mPolicyManager = FirewallRuleHelper.GetINetManager();
                }

                if (mINetAuthorizedApplication == null)
                {
                    mINetAuthorizedApplication = FirewallRuleHelper.CreateAuthorizedApp();
                }

                if (mFileAndDirectoryManager == null)
                {
                    mFileAndDirectoryManager = new FileAndDirectoryManager();
                }

                if (mFirewallStateHelper == null)
                {
                    mFirewallStateHelper = new FirewallStateHelper(mFirewallManager, mPolicyManager);
                }

                if (mLicenseUtility == null)
                {
                    mLicenseUtility = new LicenseUtility();
                }
            }
            catch (Exception x)
            {
                // The failure is only logged. Process finds the missing managers through its null
                // check and reports them there.
                Logger.Log(Level.Error, "Exception caught instantiating the firewall managers: {0}", x);
            }
        }

        /// <summary>
        /// Iterate this.Parameters parsing the values of each type.
        ///
        /// "Name":
        /// "Port": 
        /// "ServiceName":
        /// "ApplicationPath":
        /// "Description":
        /// "Profile":
        /// "Protocol":
        /// </summary>
        private void ProcessParameters()
        {
            // Keys are matched case-sensitively and unknown keys are ignored. If a key appears
            // twice, its last value wins.
            foreach (TaskParameter taskParameter in this.Parameters)
            {
                switch (taskParameter.Key)
                {
                    case "Name":
                        mRuleName = taskParameter.Value;
                        break;
                    case "Port":
                        mPortOrRange = taskParameter.Value;
                        break;
                    case "ServiceName":
                        mServiceName = taskParameter.Value;
                        break;
                    case "ApplicationPath":
                        mApplicationPath = taskParameter.Value;
                        break;
                    case "Description":
                        mRuleDescription = taskParameter.Value;
                        break;
                    case "Profile":
                        mRuleProfile = taskParameter.Value;
                        break;
                    case "Protocol":
                        mProtocol = taskParameter.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a firewall exception for an application. Performs a check for the existence
        /// of the exception before adding it.
        /// </summary>
        private void AddAuthorizedApplication()
        {
            // If the expanded path does not point to an existing file, the method returns quietly
            // and records no error.
            if (mFileAndDirectoryManager.FileExists(Utility.ExpandEnvironmentAndSpecialFolders(mApplicationPath)))
            {
                mINetAuthorizedApplication.ProcessImageFileName = Utility.ExpandEnvironmentAndSpecialFolders(mApplicationPath);

                // The entry's name is a fixed prefix followed by the rule name.
                mINetAuthorizedApplication.Name = string.Format("MiContactCenter - {0}", mRuleName);
                mINetAuthorizedApplication.Enabled = true;

                INetFwAuthorizedApplications authorizedApplications = mFirewallManager.LocalPolicy.CurrentProfile.AuthorizedApplications;

                // Existing entries are matched on the exact image path. A match is removed and
                // then re-added, so the profile ends up with one enabled entry carrying the new
                // name.
                if (authorizedApplications.Cast<INetFwAuthorizedApplication>().Any(app 
                    => app.ProcessImageFileName == mINetAuthorizedApplication.ProcessImageFileName))
                {
                    Logger.Log(Level.Info, "Duplication firewall exception found, stripping it out");
                    authorizedApplications.Remove(mINetAuthorizedApplication.ProcessImageFileName);
                }

                Logger.Log(Level.Info, "Adding firewall exception for " + mINetAuthorizedApplication.ProcessImageFileName);
                authorizedApplications.Add(mINetAuthorizedApplication);
            }
        }

        private void AddInboundAppRule()
        {
            // The helper returns false on failure. The failure is logged at Info level and also
            // recorded in mErrors, so it still shows up as a warning.
            if( !FirewallRuleHelper.AddInboundApplicationRule(
                mPolicyManager,
                mRuleName,
                Utility.ExpandEnvironmentAndSpecialFolders(mApplicationPath),            
                mPortOrRange,
                mRuleDescription,
                FirewallRuleHelper.GetProfileType(mRuleProfile),
                FirewallRuleHelper.GetProtocolType(mProtocol)))
            {
                Logger.Log(Level.Info, "GloballyOpenPort failed on port {0} for application {1}", mPortOrRange,mRuleName);
                mErrors.AppendLine(string.Format("Failed to open port {0} for application {1}", mPortOrRange,mRuleName));
            }
        }

        private void AddInboundServiceRule()
        {
            if (!FirewallRuleHelper.AddInboundServiceRule(
                mPolicyManager,
                mRuleName,
                mServiceName,
                mPortOrRange,
                mRuleDescription,
                FirewallRuleHelper.GetProfileType(mRuleProfile),
                FirewallRuleHelper.GetProtocolType(mProtocol)))
            {
                Logger.Log(Level.Info, "GloballyOpenPort failed on port {0} for service {1}", mPortOrRange, mServiceName);
                mErrors.AppendLine(string.Format("Failed to open port {0} for service {1}", mPortOrRange, mServiceName));
            }
        }

        /// <summary>
        /// Unlike the application and service rules, the port rule is not given mRuleName.
        /// </summary>
        private void AddInboundPortRule()
        {
            if (!FirewallRuleHelper.AddInboundPortRule(
                  mPolicyManager,
                  mPortOrRange,
                  mRuleDescription,
                  FirewallRuleHelper.GetProfileType(mRuleProfile),
                  FirewallRuleHelper.GetProtocolType(mProtocol)))
            {
                Logger.Log(Level.Info, "GloballyOpenPort failed on port {0}", mPortOrRange);
                mErrors.AppendLine(string.Format("Failed to open port {0}", mPortOrRange));
            }
        }
        #endregion private methods
    }
}
