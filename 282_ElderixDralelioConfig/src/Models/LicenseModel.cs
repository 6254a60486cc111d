/*
 * Carries a snapshot of licensing state as plain properties: boolean feature and edition flags,
 * integer counts of licenses, ports and starter packs, product and version strings, demo, warranty
 * and subscription timing, and company details. It derives from ModelBase and has no logic, so
 * every value, including ones that could follow from others, is only what the code filling it
 * assigns.
 */
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System;
using System.Collections.Generic;
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    public class LicenseModel : ModelBase
    {
        /// <summary>
        /// Each IsLicensedFor flag is independent; nothing here ties a feature flag to the edition
        /// flags or to the matching Total count.
        /// </summary>
        public bool IsLicensedForChatIntegration { get; set; }
        public bool IsLicensedForFlexibleReporting { get; set; }
        public bool IsLicensedForContactCentreSoftphone { get; set; }
        public bool IsLicensedForContactCentrePhoneset { get; set; }
        public bool IsEnterpriseEdition { get; set; }
        public bool IsLicensedForVisualQueue { get; set; }
        public bool IsLicensedForContactCentreScheduling { get; set; }
        public bool IsLicensedForRealTimeScheduleAherence { get; set; }
        public bool IsLicensedForVoice { get; set; }
        public bool IsLicensedForInteractiveContactCentre { get; set; }
        public bool IsLicensedForOpenMedia { get; set; }
        public bool IsLicensedForEmail { get; set; }
        public bool IsLicensedForChat { get; set; }
        public bool IsLicensedForTrafficReporting { get; set; }
        public bool IsLicensedForCallAccountingSubscriber { get; set; }
        public bool IsLicensedForWorkforceScheduling { get; set; }
        /// <summary>
        /// IsIvrOnly and IsLicensedForIVR are the only virtual members, so a derived model can
        /// override how these two flags are read or stored.
        /// </summary>
        public virtual bool IsIvrOnly { get; set; }
        public virtual bool IsLicensedForIVR { get; set; }
        /// <summary>
        /// Starter pack counts are stored as given; the port totals further down are separate
        /// properties, not computed from them.
        /// </summary>
        public int TotalIVRPremiumStarterPacks { get; set; }
        public int TotalIVRStandardStarterPacks { get; set; }
        /// <summary>
        /// The Business Reporter and Call Accounting combination flags are stored apart, so several
        /// can be true together and none is derived from IsLicensedForBusinessReporter or
        /// IsLicensedForCallAccounting.
        /// </summary>
        public bool IsVoiceEnterpriseWithBusinessReporter { get; set; }
        public bool IsBusinessReporterAndOrCallAccountingOnly { get; set; }
        public bool IsCallAccountingOnly { get; set; }
        public bool IsBusinessReporterWithCallAccounting { get; set; }
        public bool IsBusinessReporterOnly { get; set; }
        public bool IsBusinessReporterWithIvr { get; set; }
        public bool IsBusinessReporter { get; set; }
        public bool IsMccOnly { get; set; }
        public bool IsMultimediaEnterprise { get; set; }
        public bool IsLicensedForResiliency { get; set; }
        public bool IsLicensedForResilientCallAccountingReporting { get; set; }
        public bool IsLicensedForZENVAFENResiliency { get; set; }
        public bool IsLicensedForAcd { get; set; }
        public bool IsLicensedForElderixCC { get; set; }
        /// <summary>
        /// Extensions appear twice, as this string and as the typed list below, and the model does
        /// not keep the two in step.
        /// </summary>
        public string ProServeExtensions { get; set; }

        /// <summary>
        /// Null unless assigned; the model creates no empty list.
        /// </summary>
        public List<ProfessionalServicesExtension> InstalledProfessionalServicesExtensions { get; set; }

        public bool IsProfessionalServicesWorkInstalled { get; set; }
        public bool IsLicensedForCustomReports { get; set; }
        /// <summary>
        /// Text form of custom reports, set separately from the IsLicensedForCustomReports flag
        /// above.
        /// </summary>
        public string CustomReports { get; set; }
        public bool IsLicensedForSMS { get; set; }
        public bool IsLicensedForEmployeePortal { get; set; }
        public bool IsLicensedForCTIToolkitClient { get; set; }
        public bool IsLicensedForCallRecording { get; set; }
        public bool IsLicensedForMCC { get; set; }
        public bool IsLicensedForScreenPopCRM { get; set; }
        public bool IsLicensedForScreenPop { get; set; }
        public int TotalSalesForceAgents { get; set; }
        public bool HasCCStarterPack { get; set; }
        public bool HasStandardIvrLicense { get; set; }
        public bool HasIvrLicense { get; set; }
        /// <summary>
        /// The IVR totals for concurrent calls, ports in use, servers and ports with and without
        /// redundant ones are separate integers; TotalIVRPorts, for example, is not recomputed when
        /// TotalIVRPortsExcludingRedundant changes.
        /// </summary>
        public int TotalIVRConcurrentCalls { get; set; }
        public int TotalIVRPortsAllowedToBeInUse { get; set; }
        public int TotalIVRServers { get; set; }
        public int TotalIVRPortsExcludingRedundant { get; set; }
        public int TotalIVRPorts { get; set; }
        /// <summary>
        /// Per-media server license counts; TotalMccMediaServerLicenses is its own value and is not
        /// summed from them.
        /// </summary>
        public int TotalMCCSMSMediaServerLicenses { get; set; }
        public int TotalMCCEmailMediaServerLicenses { get; set; }
        public int TotalMCCChatMediaServerLicenses { get; set; }
        public int TotalMCCOpenMediaMediaServerLicenses { get; set; }
        public int TotalMccMediaServerLicenses { get; set; }
        public int TotalIVRMediaServerLicenses { get; set; }
        public int TotalCallAccountingMediaServerLicenses { get; set; }
        public int TotalEmployeeLicenses { get; set; }
        public bool HasPremiumIvrLicense { get; set; }
        public int TotalBEMultimediaContactCenterEmployeeLicenses { get; set; }
        public int TotalBEContactCenterScreenPopLicenses { get; set; }
        public bool IsLicensedForHighAvailability { get; set; }
        public bool IsHostedLicense { get; set; }
        public bool IsLicensedForSIPCC { get; set; }
        public int TotalSIPMediaServerLicenses { get; set; }
        public int TotalVoiceMediaServerLicenses { get; set; }
        public bool IsLicensed { get; set; }
        public string ProductVersion { get; set; }
        public string ServicePackLevel { get; set; }
        public string SoftwareInformationalVersion { get; set; }
        public string SoftwareVersion { get; set; }
        public WarrantyType WarrantyType { get; set; }
        /// <summary>
        /// Demo state is held three ways, as a flag, an expiry date and a day count, and none is
        /// recomputed from the others or from the current time.
        /// </summary>
        public bool IsDemoExpired { get; set; }
        /// <summary>
        /// A DateTime with no offset, so its time zone depends on the code that fills it.
        /// </summary>
        public DateTime DemoExpiresDate { get; set; }
        public int DaysRemainingBeforeDemoExpires { get; set; }
        public bool IsDemo { get; set; }
        /// <summary>
        /// Warranty state follows the same pattern as demo: flag, date and remaining days are
        /// stored independently.
        /// </summary>
        public DateTime WarrantyExpiresDate { get; set; }
        public bool IsWarrantyExpired { get; set; }
        public int DaysRemainingBeforeWarrantyExpires { get; set; }
        public int SubscriptionDaysRemaining { get; set; }
        /// <summary>
        /// Expiration is an int rather than a DateTime and sits next to a separate remaining-days
        /// count.
        /// </summary>
        public int SubscriptionExpiration { get; set; }
        public string UniqueInstallID { get; set; }
        public DateTime InstallationDate { get; set; }
        public bool IsDeferredLicense { get; set; }
        public string SiteKey { get; set; }
        /// <summary>
        /// Company address lines are plain strings numbered 1 to 3, declared here in reverse order.
        /// </summary>
        public string CompanyAddress3 { get; set; }
        public string CompanyAddress2 { get; set; }
        public string CompanyAddress1 { get; set; }
        public string CompanyName { get; set; }
        public int TotalCCPremiumEmployeeLicenses { get; set; }
        public int TotalCCPremiumSupervisorLicenses { get; set; }
        public bool IsWorkgroupEdition { get; set; }
        public int TotalVoiceEmployeeLicenses { get; set; }
        public bool IsLicensedForSalesForceConnector { get; set; }
        public bool IsLicensedForCRMConnector { get; set; }
        public bool IsLicensedForCTIDeveloperTookitServer { get; set; }
        public bool IsLicensedForThirdPartyConnector { get; set; }
        public bool IsLicensedForVerintCallRecording { get; set; }
        public bool IsLicensedForCalvoniaCallRecording { get; set; }
        public int TotalCCSoftphoneLicenses { get; set; }
        public int TotalBusinessReporterClientLicenses { get; set; }
        public int TotalCallAccountingExtensionLicenses { get; set; }
        public bool IsLicensedForCallAccounting { get; set; }
        public int ConcurrentAgentLicenses { get; set; }
        public int TotalWorkforceSchedulingEmployeeLicenses { get; set; }
        public bool IsLicensedForWorkforceManagementConnector { get; set; }
        public bool IsLicensedForBusinessReporter { get; set; }
        public bool IsLicensedForASR { get; set; }
        public int TotalMccEmployeeLicenses { get; set; }
        public bool IsLicensedForCCNetworkLicense { get; set; }
        public bool IsLicensedForCodecG729 { get; set; }
        /// <summary>
        /// A third IVR flag beside IsLicensedForIVR and HasIvrLicense; the three have no link to
        /// one another.
        /// </summary>
        public bool HasLicenseForIVR { get; set; }
        public int TotalIVRPortLicenses { get; set; }
        public bool HasLicenseForMessagingAndRouting { get; set; }
        public bool IsLicensedForCANetworkLicense { get; set; }
        /// <summary>
        /// Standard, premium and redundant port and pack counts are kept apart from TotalIVRPorts
        /// and TotalIVRPortLicenses.
        /// </summary>
        public int TotalIVRStandardPorts { get; set; }
        public int TotalIVRPremiumPorts { get; set; }
        public int TotalIVRRedundantStarterPacks { get; set; }
        public int TotalIVRRedundantPorts { get; set; }
        public bool IsLicensedForTTS { get; set; }
        public int TotalMessagingAndRoutingPortLicenses { get; set; }
        public bool IsLicensedForBusinessReporterClient { get; set; }
    }
}
