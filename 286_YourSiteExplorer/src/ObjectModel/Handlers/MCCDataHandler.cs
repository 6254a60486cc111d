/*
 * Registers fifteen media contact center categories under App.MCCSectionIdentifier when the MCC
 * license is present, handing each one to CategoryDataHandlerFactory.CreateCategory. The
 * constructor runs Initialize, which reads App.LicenseInfo once. For each category it passes an
 * identifier, a name, icons, a running position from counter, a boolean built from license,
 * device-access, supervisor-license and security-role checks, and a lambda that builds its
 * collection. The employee and holiday identifiers are also registered by the CCS handler, which
 * places them under the CCS section. CanManageEnterprise repeats the call accounting handler's
 * role check and is evaluated again on every call that uses it.
 */
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace YourSiteExplorer.ObjectModel.Handlers
{
    using YourSiteExplorer.Properties;
    /// <summary>
    /// Builds the first-time cache of server-side objects
    /// </summary>
    public class MCCDataHandler
    {
        /// <summary>
        /// All of the work happens during construction; the instance keeps no fields.
        /// </summary>
        public MCCDataHandler()
        {
            Initialize();
        }

        private void Initialize()
        {
            try
            {
                // Starts at -1 so the pre-increment gives the first category position 0. The
                // fifteen calls take positions 0 to 14 in call order, for example media server 0,
                // employee 3 and workload 14. Every call increments it, whatever its boolean
                // argument is.
                int counter = -1;
                var licenseInformation = App.LicenseInfo;

                // Without the MCC license nothing is registered, and counter is never used.
                if (licenseInformation.IsLicensedForMCC)
                {
                    // The lambda only describes how to build the collection. Its body runs when
                    // CreateCategory invokes the delegate, not at this line.
                    CategoryDataHandlerFactory.CreateCategory(this, App.MediaServerCategoryIdentifier, Resources.MediaServers, Resources.zenvafenMediaServerSymbolSmallIcon, ++counter, CanManageEnterprise(), () => new jaltaRen.Configuration.BusinessObjects.MediaServerCollection(), App.MCCSectionIdentifier);

                    CategoryDataHandlerFactory.CreateCategory(this, App.SiteCategoryIdentifier, Resources.Site, Resources.siteSmallIcon, ++counter, CanManageEnterprise(), () => new jaltaRen.Configuration.BusinessObjects.SiteCollection(), App.MCCSectionIdentifier);

                    CategoryDataHandlerFactory.CreateCategory(this, App.SMTPServerCategoryIdentifier, Resources.SMTPServer, Resources.smtpServerSmallIcon, ++counter, CanManageEnterprise(), () => new jaltaRen.Configuration.BusinessObjects.SMTPServerCollection(), App.MCCSectionIdentifier);

                    // This overload takes a larger image before the collection lambda. The calls
                    // without that argument use the shorter overload.
                    CategoryDataHandlerFactory.CreateCategory(this, App.EmployeeCategoryIdentifier, Resources.Employee, Resources.employeeIcon16x16, ++counter, !App.DeviceNoAccessEnabled, Resources.Employee24x24, () => new jaltaRen.Configuration.BusinessObjects.EmployeeCollection(), App.MCCSectionIdentifier);

                    CategoryDataHandlerFactory.CreateCategory(this, App.EmployeeGroupCategoryIdentifier, Resources.EmployeeGroups, Resources.EmployeeGroups16x16, ++counter, !App.DeviceNoAccessEnabled, Resources.EmployeeGroups24x24, () => new jaltaRen.Configuration.BusinessObjects.EmployeeGroupCollection(), App.MCCSectionIdentifier);

                    // Inside this branch IsLicensedForMCC is already true, so this flag depends on
                    // the SIPCC license and is false whenever SIPCC is licensed.
                    CategoryDataHandlerFactory.CreateCategory(this, App.AgentCategoryIdentifier, Resources.Agents, Resources.zenvafenAgentSymbolSmallIcon, ++counter, licenseInformation.IsLicensedForMCC && !licenseInformation.IsLicensedForSIPCC, Resources.zenvafenAgentSymbolImage, () => new AgentCollection(), App.MCCSectionIdentifier);

                    // Computed once and shared by agent groups, queues and queue groups. Because
                    // the MCC check already passed, it equals !App.DeviceNoAccessEnabled here.
                    var showCategoryMedia = licenseInformation.IsLicensedForMCC && !App.DeviceNoAccessEnabled;

                    CategoryDataHandlerFactory.CreateCategory(this, App.AgentGroupCategoryIdentifier, Resources.AgentGroups, Resources.zenvafenAgentGroupSymbolSmallIcon, ++counter, showCategoryMedia, Resources.zenvafenAgentGroupSymbolImage, () => new AgentGroupCollection(), App.MCCSectionIdentifier);

                    CategoryDataHandlerFactory.CreateCategory(this, App.QueueCategoryIdentifier, Resources.Queues, Resources.zenvafenQueueSymbolSmallIcon, ++counter, showCategoryMedia, Resources.zenvafenQueueSymbolImage, () => new QueueCollection(), App.MCCSectionIdentifier);

                    CategoryDataHandlerFactory.CreateCategory(this, App.QueueGroupCategoryIdentifier, Resources.QueueGroups, Resources.zenvafenQueueSymbolSmallIcon, ++counter, showCategoryMedia, Resources.zenvafenQueueGroupSymbolImage, () => new QueueGroupCollection(), App.MCCSectionIdentifier);

                    // The callflow, subroutine, data provider and variable flags require the voice
                    // workflows manager supervisor license type with
                    // VwmPortCallflowDeviceNoAccessEnabled off. From this call through workload,
                    // the lambdas call Load() on the new collection, unlike the first nine.
                    CategoryDataHandlerFactory.CreateCategory(this, App.CallflowCategoryIdentifier, Resources.Workflows, Resources.callflow16x16, ++counter, !App.VwmPortCallflowDeviceNoAccessEnabled && App.EmployeeLicenseSupervisorType == jaltaRen.Configuration.BusinessObjects.EmployeeSupervisorLicenseType.VoiceWorkflowsManager, () => new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallflowCollection().Load(), App.MCCSectionIdentifier);

                    CategoryDataHandlerFactory.CreateCategory(this, App.SubroutineCategoryIdentifier, Resources.Subroutines, Resources.subroutines16x16, ++counter, !App.VwmPortCallflowDeviceNoAccessEnabled && App.EmployeeLicenseSupervisorType == jaltaRen.Configuration.BusinessObjects.EmployeeSupervisorLicenseType.VoiceWorkflowsManager, () => new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.SubroutineCollection().Load(), App.MCCSectionIdentifier);

                    // Holidays test DeviceNoAccessEnabled instead of the VWM port flag and also
                    // need enterprise management rights.
                    CategoryDataHandlerFactory.CreateCategory(this, App.HolidayCategoryIdentifier, Resources.Holiday, Resources.holidayIcon16x16, ++counter, !App.DeviceNoAccessEnabled && App.EmployeeLicenseSupervisorType == jaltaRen.Configuration.BusinessObjects.EmployeeSupervisorLicenseType.VoiceWorkflowsManager && CanManageEnterprise(), () => new jaltaRen.Configuration.BusinessObjects.CCS.HolidayCollection().Load(), App.MCCSectionIdentifier);

                    CategoryDataHandlerFactory.CreateCategory(this, App.DBCategoryIdentifier, Resources.DataProviders, Resources.odbc16x16, ++counter, !App.VwmPortCallflowDeviceNoAccessEnabled && App.EmployeeLicenseSupervisorType == jaltaRen.Configuration.BusinessObjects.EmployeeSupervisorLicenseType.VoiceWorkflowsManager, () => new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseCollection().Load(), App.MCCSectionIdentifier);

                    CategoryDataHandlerFactory.CreateCategory(this, App.CallVariableCategoryIdentifier, Resources.Variables, Resources.variable_condition16x16, ++counter, !App.VwmPortCallflowDeviceNoAccessEnabled && App.EmployeeLicenseSupervisorType == jaltaRen.Configuration.BusinessObjects.EmployeeSupervisorLicenseType.VoiceWorkflowsManager, () => new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariableCollection().Load(), App.MCCSectionIdentifier);

                    CategoryDataHandlerFactory.CreateCategory(this, App.WorkLoadCategoryIdentifier, Resources.WorkLoad, Resources.WorkLoad24x24, ++counter, CanManageEnterprise(), () => new jaltaRen.Configuration.BusinessObjects.WorkLoadCollection().Load(), App.MCCSectionIdentifier);

                }
            }
            catch (Exception ex)
            {
                // A throw from any call is logged and stops the remaining calls, so later
                // categories are not registered and their positions go unused.
                Logger.Log(Level.Exception, "Error in MCC Handler {0}", ex);
            }

        }

        /// <summary>
        /// Returns false for a missing identity or one that is not a UserIdentity, for a default
        /// role of Guid.Empty, or when the role lookup yields null. Otherwise it returns the role's
        /// CanManageEnterpriseConfiguration flag.
        /// </summary>
        private static bool CanManageEnterprise()
        {
            var userIdentity = Authentication.Instance.CurrentIdentity as UserIdentity;
            if (userIdentity == null || userIdentity.DefaultSecurityRole == Guid.Empty) return false;
            var securityRole = jaltaRen.Configuration.BusinessObjects.LookUpManager.SecurityRoles[userIdentity.DefaultSecurityRole];
            return securityRole != null && securityRole.CanManageEnterpriseConfiguration;
        }
    }
}
