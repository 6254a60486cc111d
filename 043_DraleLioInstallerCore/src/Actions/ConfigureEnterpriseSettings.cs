/*
 * Applies the installer's configuration choices to the enterprise business object, and can also
 * clear employee CloudlinkIds directly in the database. Outside uninstall mode, Process logs in to
 * the enterprise address and runs three updates in a fixed order: authentication type, then
 * site-based security, then the LDAP-searching flag. Each update sets a property on the one shared
 * enterprise wrapper, calls Validate, and calls Save only if the object is valid; otherwise it
 * logs the broken rules, appends a Retry message to mErrors and returns. An exception from any
 * step is caught in Process and becomes an error message, and ConfigureErrorDetail runs in the
 * finally block on every path.
 */
using System;
using System.Linq;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Utilities.BusinessObjects;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.ZENVAFEN;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// Writes configuration data that lives on the enterprise's database.
    /// </summary>
    public class ConfigureEnterpriseSettings : BaseActionTask
    {
        /// <summary>
        /// One instance serves all three update methods, so each Validate and Save in Process goes
        /// through the same wrapper object.
        /// </summary>
        private readonly IEnterpriseWrapper mEnterpriseWrapper;
        private readonly IClientContextUtility mClientContextUtility;
        private readonly ISqlExecutionWrapper mSqlExecutionWrapper;

        /// <summary>
        /// Takes its collaborators as parameters so they can be replaced; the parameterless
        /// constructor below supplies the concrete wrappers.
        /// </summary>
        public ConfigureEnterpriseSettings(
            IEnterpriseWrapper aEnterpriseWrapper,
            IClientContextUtility aClientContextUtility,
            ISqlExecutionWrapper aSqlExecutionWrapper)
        {
            mEnterpriseWrapper = aEnterpriseWrapper;
            mClientContextUtility = aClientContextUtility;
            mSqlExecutionWrapper = aSqlExecutionWrapper;
        }

        public ConfigureEnterpriseSettings()
            : this(new EnterpriseWrapper(), new ClientContextUtility(),
                new SqlExecutionWrapper())
        {
        }

        #region Overrides of BaseActionTask

        /// <summary>
        /// Process the tasks functionality.
        /// </summary>
        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                NotifyTaskProgressStatus("Begun writing AD configuration", true);
                // Returning here is inside the try, so the finally block still calls
                // ConfigureErrorDetail.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "AD won't be written to Enterprise on uninstall.");
                    return;
                }

                // Login comes before any update; if it throws, none of the three updates run and
                // the catch below reports the failure.
                mClientContextUtility.Login(SettingsCommonWrapper.EnterpriseIPAddress);

                // Update the authentication type on the Enterprise Server
                UpdateAuthenticationTypeOnEnterprise();

                // A validation failure in the previous update only returns from that method, so
                // this step and the next still run.
                WriteUseSiteBasedSecurityOnEnterprise();

                UpdateDisableLdapSearchingOnEnterprise();
            }
            catch (Exception ex)
            {
                // This one message covers a failure at any point in the try block, including
                // login; the exception itself goes only to the log.
                mErrors.AppendLine(
                    "An error was encountered while trying to update enterprise values. Please click Retry, and if the problem persists check the log for more details.");
                Logger.Log(Level.Error, "An error was encountered while trying to update enterprise values. Exception: {0}",
                    ex);
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        /// <summary>
        /// Looks up the SiteBasedSecurity item in the EnableFeatureData selector and copies its
        /// Selected flag to the enterprise. If feature data exists but has no such item, the
        /// property is left as it is, but Validate and Save still run. If there is no
        /// EnableFeatureData, nothing happens.
        /// </summary>
        private void WriteUseSiteBasedSecurityOnEnterprise()
        {
            Logger.Log(Level.Info, "Attempting to Update Use Site Based Security option.");
            var securityData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();
            if (securityData != null)
            {
                // FirstOrDefault takes the first matching item if several share the identifier,
                // and gives null if none match.
                var securityFeature = securityData.SelectorData.ItemDetails.FirstOrDefault(
                    detail => detail.Identifier == DraleLioFeature.SiteBasedSecurity);
                if (securityFeature != null)
                {
                    Logger.Log(Level.Info, "Setting site based security to {0}", securityFeature.Selected);
                    mEnterpriseWrapper.UseSiteBasedSecurity = securityFeature.Selected;
                }
                mEnterpriseWrapper.Validate();
                if (!mEnterpriseWrapper.IsValid)
                {
                    Logger.Log(Level.Error, "The following business rules are broken on the enterprise object:");
                    // Each broken rule is logged by RuleName only.
                    mEnterpriseWrapper.BrokenRulesCollection.ForEach(x => Logger.Log(Level.Error, x.RuleName));
                    mErrors.AppendLine(
                        "Couldn't update the enterprise business object. Please click Retry, and if the problem persists check the log for more details.");
                    // Save is skipped, and Process goes on to the LDAP update.
                    return;
                }
                Logger.Log(Level.Info, "Enterprise is valid.  Saving...");
                mEnterpriseWrapper.Save();
            }
        }

        /// <summary>
        /// A null DisableLdapSearching means the installer has no value for it, so the enterprise
        /// setting is left untouched and neither Validate nor Save is called.
        /// </summary>
        private void UpdateDisableLdapSearchingOnEnterprise()
        {
            if (GlobalData.ConfigurationData.DisableLdapSearching.HasValue)
            {
                Logger.Log(Level.Info, "Attempting to Update DisableLdapSearching option.");
                Logger.Log(Level.Info, $"Setting DisableLdapSearching to {GlobalData.ConfigurationData.DisableLdapSearching.Value}");
                mEnterpriseWrapper.DisableLdapSearching = GlobalData.ConfigurationData.DisableLdapSearching.Value;
                mEnterpriseWrapper.Validate();
                if (!mEnterpriseWrapper.IsValid)
                {
                    Logger.Log(Level.Error, "The following business rules are broken on the enterprise object:");
                    mEnterpriseWrapper.BrokenRulesCollection.ForEach(x => Logger.Log(Level.Error, x.RuleName));
                    mErrors.AppendLine(
                        "Couldn't update the enterprise business object. Please click Retry, and if the problem persists check the log for more details.");
                    return;
                }
                Logger.Log(Level.Info, "Enterprise is valid.  Saving...");
                mEnterpriseWrapper.Save();
            }
        }

        /// <summary>
        /// Copies the authentication type from ServiceCredsData, then validates and saves. Only
        /// after a successful save does it run two follow-ups: Cisco turns on remembered client
        /// credentials, and any type other than CloudLink clears employee CloudlinkIds. A
        /// validation failure returns before both follow-ups, and a missing ServiceCredsData skips
        /// everything.
        /// </summary>
        private void UpdateAuthenticationTypeOnEnterprise()
        {
            Logger.Log(Level.Info, "Attempting to Update AuthenticationType");
            var credsData = GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>();
            if (credsData != null)
            {
                // Enum.GetName returns null for a value that is not a defined AuthenticationType
                // member, so such a value is logged as empty.
                Logger.Log(Level.Info, "AuthenticationType is being set to {0}", Enum.GetName(typeof(AuthenticationType), credsData.AuthType));
                mEnterpriseWrapper.AuthenticationType = credsData.AuthType;
                mEnterpriseWrapper.Validate();
                if (!mEnterpriseWrapper.IsValid)
                {
                    Logger.Log(Level.Error, "The following business rules are broken on the enterprise object:");
                    mEnterpriseWrapper.BrokenRulesCollection.ForEach(x => Logger.Log(Level.Error, x.RuleName));
                    mErrors.AppendLine(
                        "Couldn't update the enterprise business object. Please click Retry, and if the problem persists check the log for more details.");
                    return;
                }
                else
                {
                    mEnterpriseWrapper.Save();
                }

                // Setting RememberCredentials (AutologinClient/RememberMeClient) to True if Cisco authentication is selected
                if (credsData.AuthType == AuthenticationType.Cisco)
                    SettingsClientWrapper.RememberCredentials = true;

                // Clear all non Cloudlink enabled Employee CloudlinkIds.
                // Must be done after Save of Enterprise Type, AuthenticationType is updated
                if (credsData.AuthType != AuthenticationType.CloudLink)
                {
                    try
                    {
                        // Points the server connection at the ZENVAFENData database so the update hits
                        // the employee table there.
                        var connectionString = new ConnectionStringBuilder(SettingsServerWrapper.ConnectionString)
                        {InitialCatalog = Properties.Resources.ZENVAFENDataDatabaseName};

                        // Only rows where CloudLinkChatEnabled equals 0 are changed; in SQL, rows
                        // where that column is NULL do not match the comparison and keep their
                        // CloudlinkId.
                        var sqlUpdate = @"UPDATE dbo.tblConfig_Employee SET CloudlinkId=NULL WHERE CloudLinkChatEnabled=0";
                        Logger.Log(this, Level.Info, "Setting 'CloudlinkId' to NULL for all non Cloudlink chat enabled Employees...");
                        // The connection string from the builder targets the server from the
                        // server settings, with its catalog set to the ZENVAFENData database name
                        // from the resources.
                        mSqlExecutionWrapper.ExecuteScript(sqlUpdate, connectionString.ConnectionString);
                        Logger.Log(this, Level.Info, "Employee 'CloudlinkId' fields updated successfully.");
                    }
                    catch (Exception)
                    {
                        // This failure is only logged; it is not added to mErrors, so it does not
                        // mark the task as failed.
                        Logger.Log(this, Level.Error, "Error clearing Employee CloudlinkIds in database.");
                    }
                }
            }
        }

        #endregion
    }
}
