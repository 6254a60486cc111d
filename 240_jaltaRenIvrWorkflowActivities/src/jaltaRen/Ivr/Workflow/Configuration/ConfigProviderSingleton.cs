using System;
using System.Linq;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Workflow.Configuration
{
    /// <summary>
    /// The IVR's view of the enterprise configuration: the YourSite data set (synchronised from the
    /// enterprise config service on first use) and the IVR licence level that the licensing service
    /// reports. With no answer from the licensing service no level is held.
    /// </summary>
    public sealed class ConfigProviderSingleton
    {
        private static readonly Lazy<ConfigProviderSingleton> mInstance = new Lazy<ConfigProviderSingleton>(() => new ConfigProviderSingleton());

        private readonly object mSync = new object();
        private DSYourSite mVwmData;

        private ConfigProviderSingleton()
        {
        }

        public static ConfigProviderSingleton Instance
        {
            get { return mInstance.Value; }
        }

        /// <summary>
        /// The YourSite data set, read once from the enterprise config service.
        /// </summary>
        public DSYourSite GetVWMData()
        {
            lock (mSync)
            {
                if (mVwmData == null)
                {
                    DSYourSite data = ServiceFactory.Configuration.CreateEnterpriseConfigService().SyncYourSite().Data as DSYourSite;
                    if (data == null)
                    {
                        throw new InvalidOperationException("Could not get valid DSYourSite using the synchronization routine");
                    }
                    data.AcceptChanges();
                    mVwmData = data;
                }
                return mVwmData;
            }
        }

        /// <summary>
        /// Drops the cached prompt and prompt member lookups, so that the next lookup (the
        /// validators' and pickers' LookupManagerEx lists) reads the prompts as they are stored now.
        /// </summary>
        public void RefreshPromptLookup()
        {
            LookupManagerEx.Clear<PromptCollection>();
            LookupManagerEx.Clear<PromptMemberCollection>();
        }

        public bool IsIvrEnterpriseLicensePremiumOrMore
        {
            get { return GetIvrLicense() == EnterpriseVWMLicense.Premium; }
        }

        /// <summary>
        /// The employee whose extension has the DN (as the callback's agent answers on it); null when
        /// no extension or member has it, or the configuration can't be read.
        /// </summary>
        public Employee GetEmployeeAssociatedToDN(string dn)
        {
            try
            {
                Extension extension = ExtensionCollection.GetAll().FirstOrDefault(e => e.Dialable == dn);
                if (extension == null)
                {
                    return null;
                }
                EmployeeExtensionMember member = EmployeeExtensionMemberCollection.GetAll().FirstOrDefault(m => m.ExtensionRefId == extension.ID);
                return member == null ? null : Employee.GetByID(member.EmployeeRefId);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(ConfigProviderSingleton)), "The employee of DN {0} could not be read: {1}", dn, ex.Message);
                return null;
            }
        }

        public bool IsIvrEnterpriseLicenseAdvancedOrMore
        {
            get
            {
                EnterpriseVWMLicense held = GetIvrLicense();
                return held == EnterpriseVWMLicense.Advanced || held == EnterpriseVWMLicense.Premium;
            }
        }

        /// <summary>
        /// The IVR licence the licensing service reports: Premium, Standard, or None when it holds
        /// none or cannot be asked.
        /// </summary>
        private EnterpriseVWMLicense GetIvrLicense()
        {
            try
            {
                GetLicenseInformationResponse response = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest());
                if (response == null || response.HasErrors || response.License == null)
                {
                    return EnterpriseVWMLicense.None;
                }
                if (response.License.HasPremiumIvrLicense)
                {
                    return EnterpriseVWMLicense.Premium;
                }
                return response.License.HasStandardIvrLicense ? EnterpriseVWMLicense.Standard : EnterpriseVWMLicense.None;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return EnterpriseVWMLicense.None;
            }
        }
    }
}
