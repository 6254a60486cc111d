/*
 * Turns licensing, enterprise and trunk business objects into flat view models, maps node types
 * and free-text names to a MediaType, and reads the authentication-model fields of an
 * AuthModelUpdateRequest. The model conversions copy each source property into the property of the
 * same meaning and do no arithmetic, so the model holds exactly what the business object reported.
 * The methods share no state, and only the enterprise conversion reads anything outside its
 * argument: it loads application settings for the enterprise URL. The auth helpers come in layers:
 * Has* checks that a field is non-empty, *IsValid also runs a regex built from lower-cased enum
 * names via ToLowerCaseString, and To*Model chooses the enum by looking for "win" in the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using MediaServerBase = jaltaRen.Configuration.BusinessObjects.MediaServerBase;
using jaltaRen.Lookup;
using jaltaRen.Common;
using Elderix.DralelioConfig.Infrastructure;

namespace Elderix.DralelioConfig.Models
{
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Each license kind comes as a pair of counts: used and remaining. Remaining is copied as
        /// reported and not worked out here from a total minus used. As an extension method it can
        /// be called on a null reference, and the first property read then throws a
        /// NullReferenceException.
        /// </summary>
        public static LicenseAllocationModel ToModel(this LicenseAllocation item)
        {
            // Assignments are simple reads with no defaulting. Any LicenseAllocationModel property
            // not named here keeps its type default, such as 0 for a count, rather than a value
            // from the source.
            return new LicenseAllocationModel {
                RemainingMccNodeLicenses = item.RemainingMccNodeLicenses,
                RemainingOpenMediaNodeLicenses = item.RemainingOpenMediaNodeLicenses,
                UsedChatNodeLicenses = item.UsedChatNodeLicenses,
                RemainingChatNodeLicenses = item.RemainingChatNodeLicenses,
                UsedSMSNodeLicenses = item.UsedSMSNodeLicenses,
                RemainingSMSNodeLicenses = item.RemainingSMSNodeLicenses,
                UsedIVRPortLicenses = item.UsedIVRPortLicenses,
                UsedIVRServerLicenses = item.UsedIVRServerLicenses,
                RemainingIVRServerLicenses = item.RemainingIVRServerLicenses,
                UsedOpenMediaNodeLicenses = item.UsedOpenMediaNodeLicenses,
                UsedVoiceEmployeeLicenses = item.UsedVoiceEmployeeLicenses,
                RemainingVoiceEmployeeLicenses = item.RemainingVoiceEmployeeLicenses,
                UsedEmployeeLicenses = item.UsedEmployeeLicenses,
                RemainingEmployeeLicenses = item.RemainingEmployeeLicenses,
                UsedCallAccountingExtensionLicenses = item.UsedCallAccountingExtensionLicenses,
                RemainingCallAccountingExtensionLicenses = item.RemainingCallAccountingExtensionLicenses,
                RemainingIVRPortLicenses = item.RemainingIVRPortLicenses,
                UsedMccNodeLicenses = item.UsedMccNodeLicenses,
                RemainingContactCentreSchedulingEmployeeLicenses = item.RemainingContactCentreSchedulingEmployeeLicenses,
                RemainingEmailNodeLicenses = item.RemainingEmailNodeLicenses,
                UsedCCSoftphoneLicenses = item.UsedCCSoftphoneLicenses,
                RemainingCCPremiumSupervisorLicenses = item.RemainingCCPremiumSupervisorLicenses,
                UsedMCCEmployeeLicenses = item.UsedMCCEmployeeLicenses,
                RemainingMCCEmployeeLicenses = item.RemainingMCCEmployeeLicenses,
                UsedContactCenterScreenPopLicenses = item.UsedContactCenterScreenPopLicenses,
                RemainingContactCenterScreenPopLicenses = item.RemainingContactCenterScreenPopLicenses,
                UsedVoiceEnterpriseNodeLicenses = item.UsedVoiceEnterpriseNodeLicenses,
                RemainingVoiceEnterpriseNodeLicenses = item.RemainingVoiceEnterpriseNodeLicenses,
                UsedCallAccountingMediaServerLicenses = item.UsedCallAccountingMediaServerLicenses,
                RemainingCallAccountingMediaServerLicenses = item.RemainingCallAccountingMediaServerLicenses,
                UsedSIPCCNodeLicenses = item.UsedSIPCCNodeLicenses,
                UsedEmailNodeLicenses = item.UsedEmailNodeLicenses,
                UsedContactCentreSchedulingEmployeeLicenses = item.UsedContactCentreSchedulingEmployeeLicenses
            };
        }

        /// <summary>
        /// Copies the whole license picture: feature flags, edition flags, seat and port totals,
        /// IVR starter-pack counts, version, demo, warranty and subscription expiry data, install
        /// identity and company details. No value is checked or changed, so derived flags on the
        /// source, such as the "Only" and "With" edition combinations, appear in the model only as
        /// the source computed them.
        /// </summary>
        public static LicenseModel ToModel(this LicenseInformation item)
        {
            // Assignments are grouped by theme rather than by property order. When a property is
            // added to LicenseModel it must also be listed here, or it will keep its default and
            // appear unlicensed or zero.
            return new LicenseModel {
                IsLicensedForChatIntegration = item.IsLicensedForChatIntegration,
                IsLicensedForFlexibleReporting = item.IsLicensedForFlexibleReporting,
                IsLicensedForContactCentreSoftphone = item.IsLicensedForContactCentreSoftphone,
                IsLicensedForContactCentrePhoneset = item.IsLicensedForContactCentrePhoneset,
                IsEnterpriseEdition = item.IsEnterpriseEdition,
                IsLicensedForVisualQueue = item.IsLicensedForVisualQueue,
                IsLicensedForContactCentreScheduling = item.IsLicensedForContactCentreScheduling,
                IsLicensedForRealTimeScheduleAherence = item.IsLicensedForRealTimeScheduleAherence,
                IsLicensedForVoice = item.IsLicensedForVoice,
                IsLicensedForInteractiveContactCentre = item.IsLicensedForInteractiveContactCentre,
                IsLicensedForOpenMedia = item.IsLicensedForOpenMedia,
                IsLicensedForEmail = item.IsLicensedForEmail,
                IsLicensedForChat = item.IsLicensedForChat,
                IsLicensedForTrafficReporting = item.IsLicensedForTrafficReporting,
                IsLicensedForCallAccountingSubscriber = item.IsLicensedForCallAccountingSubscriber,
                IsLicensedForWorkforceScheduling = item.IsLicensedForWorkforceScheduling,
                IsIvrOnly = item.IsIvrOnly,
                IsLicensedForIVR = item.IsLicensedForIVR,

                TotalIVRPremiumStarterPacks = item.TotalIVRPremiumStarterPacks,
                TotalIVRStandardStarterPacks = item.TotalIVRStandardStarterPacks,

                IsVoiceEnterpriseWithBusinessReporter = item.IsVoiceEnterpriseWithBusinessReporter,
                IsBusinessReporterAndOrCallAccountingOnly = item.IsBusinessReporterAndOrCallAccountingOnly,
                IsCallAccountingOnly = item.IsCallAccountingOnly,
                IsBusinessReporterWithCallAccounting = item.IsBusinessReporterWithCallAccounting,
                IsBusinessReporterOnly = item.IsBusinessReporterOnly,
                IsBusinessReporterWithIvr = item.IsBusinessReporterWithIvr,
                IsBusinessReporter = item.IsBusinessReporter,
                IsMccOnly = item.IsMccOnly,
                IsMultimediaEnterprise = item.IsMultimediaEnterprise,
                IsLicensedForResiliency = item.IsLicensedForResiliency,
                IsLicensedForResilientCallAccountingReporting = item.IsLicensedForResilientCallAccountingReporting,
                IsLicensedForZENVAFENResiliency = item.IsLicensedForZENVAFENResiliency,

                IsLicensedForAcd = item.IsLicensedForAcd,
                IsLicensedForElderixCC = item.IsLicensedForElderixCC,
                ProServeExtensions = item.ProServeExtensions,
                InstalledProfessionalServicesExtensions = item.InstalledProfessionalServicesExtensions,
                IsProfessionalServicesWorkInstalled = item.IsProfessionalServicesWorkInstalled,
                IsLicensedForCustomReports = item.IsLicensedForCustomReports,
                CustomReports = item.CustomReports,
                IsLicensedForSMS = item.IsLicensedForSMS,
                IsLicensedForEmployeePortal = item.IsLicensedForEmployeePortal,
                IsLicensedForCTIToolkitClient = item.IsLicensedForCTIToolkitClient,

                IsLicensedForCallRecording = item.IsLicensedForCallRecording,
                IsLicensedForMCC = item.IsLicensedForMCC,
                IsLicensedForScreenPopCRM = item.IsLicensedForScreenPopCRM,
                IsLicensedForScreenPop = item.IsLicensedForScreenPop,
                TotalSalesForceAgents = item.TotalSalesForceAgents,
                HasCCStarterPack = item.HasCCStarterPack,
                HasStandardIvrLicense = item.HasStandardIvrLicense,
                HasIvrLicense = item.HasIvrLicense,
                TotalIVRConcurrentCalls = item.TotalIVRConcurrentCalls,
                TotalIVRPortsAllowedToBeInUse = item.TotalIVRPortsAllowedToBeInUse,
                TotalIVRServers = item.TotalIVRServers,
                TotalIVRPortsExcludingRedundant = item.TotalIVRPortsExcludingRedundant,
                TotalIVRPorts = item.TotalIVRPorts,

                TotalMCCSMSMediaServerLicenses = item.TotalMCCSMSMediaServerLicenses,
                TotalMCCEmailMediaServerLicenses = item.TotalMCCEmailMediaServerLicenses,
                TotalMCCChatMediaServerLicenses = item.TotalMCCChatMediaServerLicenses,
                TotalMCCOpenMediaMediaServerLicenses = item.TotalMCCOpenMediaMediaServerLicenses,
                TotalMccMediaServerLicenses = item.TotalMccMediaServerLicenses,
                TotalIVRMediaServerLicenses = item.TotalIVRMediaServerLicenses,
                TotalCallAccountingMediaServerLicenses = item.TotalCallAccountingMediaServerLicenses,
                TotalEmployeeLicenses = item.TotalEmployeeLicenses,
                HasPremiumIvrLicense = item.HasPremiumIvrLicense,
                TotalBEMultimediaContactCenterEmployeeLicenses = item.TotalBEMultimediaContactCenterEmployeeLicenses,
                TotalBEContactCenterScreenPopLicenses = item.TotalBEContactCenterScreenPopLicenses,
                IsLicensedForHighAvailability = item.IsLicensedForHighAvailability,
                IsHostedLicense = item.IsHostedLicense,

                IsLicensedForSIPCC = item.IsLicensedForSIPCC,
                TotalSIPMediaServerLicenses = item.TotalSIPMediaServerLicenses,

                TotalVoiceMediaServerLicenses = item.TotalVoiceMediaServerLicenses,

                IsLicensed = item.IsLicensed,
                ProductVersion = item.ProductVersion,
                ServicePackLevel = item.ServicePackLevel,
                SoftwareInformationalVersion = item.SoftwareInformationalVersion,
                SoftwareVersion = item.SoftwareVersion,
                WarrantyType = item.WarrantyType,
                IsDemoExpired = item.IsDemoExpired,
                DemoExpiresDate = item.DemoExpiresDate,
                DaysRemainingBeforeDemoExpires = item.DaysRemainingBeforeDemoExpires,
                IsDemo = item.IsDemo,
                WarrantyExpiresDate = item.WarrantyExpiresDate,
                IsWarrantyExpired = item.IsWarrantyExpired,
                DaysRemainingBeforeWarrantyExpires = item.DaysRemainingBeforeWarrantyExpires,
                SubscriptionDaysRemaining = item.SubscriptionDaysRemaining,
                SubscriptionExpiration = item.SubscriptionExpiration,
                UniqueInstallID = item.UniqueInstallID,
                InstallationDate = item.InstallationDate,
                IsDeferredLicense = item.IsDeferredLicense,
                SiteKey = item.SiteKey,
                CompanyAddress3 = item.CompanyAddress3,
                CompanyAddress2 = item.CompanyAddress2,
                CompanyAddress1 = item.CompanyAddress1,
                CompanyName = item.CompanyName,

                TotalCCPremiumEmployeeLicenses = item.TotalCCPremiumEmployeeLicenses,
                TotalCCPremiumSupervisorLicenses = item.TotalCCPremiumSupervisorLicenses,
                IsWorkgroupEdition = item.IsWorkgroupEdition,
                TotalVoiceEmployeeLicenses = item.TotalVoiceEmployeeLicenses,

                // Integrations
                IsLicensedForSalesForceConnector = item.IsLicensedForSalesForceConnector,
                IsLicensedForCRMConnector = item.IsLicensedForCRMConnector,
                IsLicensedForCTIDeveloperTookitServer = item.IsLicensedForCTIDeveloperTookitServer,
                IsLicensedForThirdPartyConnector = item.IsLicensedForThirdPartyConnector,
                IsLicensedForVerintCallRecording = item.IsLicensedForVerintCallRecording,
                IsLicensedForCalvoniaCallRecording = item.IsLicensedForCalvoniaCallRecording,
                
                TotalCCSoftphoneLicenses = item.TotalCCSoftphoneLicenses,
                TotalBusinessReporterClientLicenses = item.TotalBusinessReporterClientLicenses,
                TotalCallAccountingExtensionLicenses = item.TotalCallAccountingExtensionLicenses,
                IsLicensedForCallAccounting = item.IsLicensedForCallAccounting,
                ConcurrentAgentLicenses = item.ConcurrentAgentLicenses,
                TotalWorkforceSchedulingEmployeeLicenses = item.TotalWorkforceSchedulingEmployeeLicenses,
                IsLicensedForWorkforceManagementConnector = item.IsLicensedForWorkforceManagementConnector,

                IsLicensedForBusinessReporter = item.IsLicensedForBusinessReporter,
                IsLicensedForASR = item.IsLicensedForASR,

                TotalMccEmployeeLicenses = item.TotalMccEmployeeLicenses,
                IsLicensedForCCNetworkLicense = item.IsLicensedForCCNetworkLicense,
                IsLicensedForCodecG729 = item.IsLicensedForCodecG729,
                HasLicenseForIVR = item.HasLicenseForIVR,
                TotalIVRPortLicenses = item.TotalIVRPortLicenses,
                HasLicenseForMessagingAndRouting = item.HasLicenseForMessagingAndRouting,

                IsLicensedForCANetworkLicense = item.IsLicensedForCANetworkLicense,
                TotalIVRStandardPorts = item.TotalIVRStandardPorts,
                TotalIVRPremiumPorts = item.TotalIVRPremiumPorts,

                TotalIVRRedundantStarterPacks = item.TotalIVRRedundantStarterPacks,
                TotalIVRRedundantPorts = item.TotalIVRRedundantPorts,
                
                IsLicensedForTTS = item.IsLicensedForTTS,
                TotalMessagingAndRoutingPortLicenses = item.TotalMessagingAndRoutingPortLicenses,
                IsLicensedForBusinessReporterClient = item.IsLicensedForBusinessReporterClient
            };
        }

        /// <summary>
        /// Unlike the other conversions, this one pulls EnterpriseUrl from application settings
        /// instead of from the Enterprise object. The result therefore depends on the settings in
        /// force when it is called as well as on the item passed in.
        /// </summary>
        public static EnterpriseModel ToModel(this Enterprise item)
        {
            // A new settings service is built and asked for settings on every call, so converting
            // a list of enterprises repeats this work once per item.
            var settingsSvc = new Services.ApplicationSettingsService();
            var appSettings = settingsSvc.GetSettings();

            // ActiveDirectorySyncPaths is turned into an array, which gives the model its own
            // array instance. A null collection on the item makes this conversion throw before the
            // model is returned.
            var result = new EnterpriseModel
            {
                Id = item.ID,
                Name = item.Name,
                IpOrDnsName = item.ServerIPAddress,
                SSLEnabled = item.ServerIsUsingSSL,
                AdministrationEmailAlertAddresses = item.AdminEmailAddress,
                Language = item.Language,
                CorporateLogoUrl = item.CorporateLogoURL,
                UsingSiteBasedSecurity = item.UseSiteBasedSecurity,
                AdministrationMailServerRefId = item.SMTPServerAssociated,
                PurgeIVRDataOlderThanXDays = item.PurgeIVRDataOlderThanXDays,
                PurgeCDRDataOlderThanXDays = item.PurgeCDRDataOlderThanXDays,
                ZipFilesOlderThanXDays = item.ZipFilesOlderThanXDays,
                PurgeReportsOlderThanXDays = item.PurgeReportsOlderThanXDays,
                DeleteConfigBackupFilesOlderThanXDays = item.DeleteConfigBackupFilesOlderThanXDays,
                MaintMinutes = item.MaintMinutes,
                PurgeLifeCycleReportsOlderThanXDays = item.PurgeLifeCycleReportsOlderThanXDays,
                EmailNotificationInterval = item.EmailNotificationInterval,
                ShowWarrantyExpiredSystemMessage = item.ShowWarrantyExpiredSystemMessage,
                IsLifeCycleReportsOn = item.IsLifeCycleReportsOn,
                AutoUpdateClientApps = item.AutoUpdateClientApps,

                MiTAIProxyServerPort = item.MiTAIProxyServerPort,
                SuperAuditorPort = item.SuperAuditorPort,

                IsScreenPopOn = item.IsScreenPopOn,
                ScreenPopType = item.ScreenPopType,
                ScreenpopOnNonACDCalls = item.ScreenpopOnNonACDCalls,
                CommandLineValue = item.CommandLineValue,

                IsEmployeeIDAssociatedWithExtensions = item.IsEmployeeIDAssociatedWithExtensions,
                IsEmployeeIDAssociatedWithNewAgents = item.IsEmployeeIDAssociatedWithNewAgents,

                SyncStamp = item.SyncStamp,
                MisyncWriteDeviceNames = item.MisyncWriteDeviceNames,
                MisyncUpdateDeviceNames = item.MisyncUpdateDeviceNames,
                MisyncIsWriteBackEnabled = item.MisyncIsWriteBackEnabled,
                DeleteTrackingCleanupInDays = item.DeleteTrackingCleanupInDays,
                ActiveDirectorySyncPaths = item.ActiveDirectorySyncPaths.ToArray(),
                ScheduleSyncFrequency = item.ScheduleSyncFrequency,
                MisyncDefaultScheduleId = item.MisyncDefaultScheduleId,
                MisyncDefaultSiteId = item.MisyncDefaultSiteId,
                MisyncDefaultSecurityRoleId = item.MisyncDefaultSecurityRoleId,

                DisplayAccountCodesInCategories = item.DisplayAccountCodesInCategories,

                MaxAlarmsPerSupervisor = item.MaxAlarmsPerSupervisor,
                MaxAlarmsPerSystem = item.MaxAlarmsPerSystem,
                AuthenticationType = item.AuthenticationType,

                EnterpriseUrl = appSettings.EnterpriseUrl,
            };

            if (item.SMTPServerAssociated != Guid.Empty)
            {
                result.AdministrationMailServerRefId = item.SMTPServerAssociated;
            }

            return result;
        }

        /// <summary>
        /// Copies the five trunk fields. MediaServerRefId is passed through unchanged, and nothing
        /// here checks that it points to an existing media server.
        /// </summary>
        public static TrunkModel ToModel(this Trunk item)
        {
            return new TrunkModel
            {
                Id = item.ID,
                Name = item.Name,
                Reporting = item.Reporting,
                Dialable = item.Dialable,
                MediaServerRefId = item.MediaServerRefId
            };
        }

        /// <summary>
        /// Assigns the value to the target property if the value is not null.
        /// Intended to be used to avoid lengthy if statements around every 
        /// property.
        /// </summary>
        private static bool UpsertValue<T>(T value, Action<T> setValueAction)
        {
            // Only null is skipped, so an empty string or a zero is still passed to the setter.
            // For a non-nullable value type the check always passes, and the setter runs every
            // time. For example, UpsertValue<int?>(null, a) returns false without calling a, while
            // UpsertValue("", a) calls a with "" and returns true. The bool tells the caller
            // whether anything was assigned.
            if (value != null)
            {
                setValueAction(value);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs the entity's own rules and turns a failed check into an exception that carries the
        /// broken rules, so callers can use one call instead of checking IsValid themselves.
        /// </summary>
        public static void ValidateAndThrow(this IEntity item)
        {
            // Validate must run before IsValid is read. Otherwise IsValid would show whatever
            // state the last validation left, and edits made since then would go unchecked.
            item.Validate();
            if (!item.IsValid)
                throw new ValidationException(item.BrokenRulesCollection);
        }

        /// <summary>
        /// Maps a node type to the media it carries. Only Chat, Email, SMS and OpenMedia have their
        /// own case, and every other NodeTypes value gives Voice.
        /// </summary>
        public static MediaType ToMediaType(this NodeTypes nodeType)
        {
            switch (nodeType)
            {
                case NodeTypes.Chat:
                    return MediaType.Chat;
                case NodeTypes.Email:
                    return MediaType.Email;
                case NodeTypes.SMS:
                    return MediaType.Sms;
                case NodeTypes.OpenMedia:
                    return MediaType.OpenMedia;
                // The fallback also catches NodeTypes values added later and values cast from
                // integers that have no named member. Such nodes are treated as voice instead of
                // raising an error.
                default:
                    return MediaType.Voice;
            }
        }

        /// <summary>
        /// Parses a media name while ignoring case, so "email", "EMAIL" and "Email" all give
        /// MediaType.Email. Null, empty or unknown text gives Voice instead of an error, so a typo
        /// looks the same as an explicit voice value.
        /// </summary>
        public static MediaType ToMediaType(this string mediaTypeString)
        {
            // Enum.TryParse also accepts numeric text, so a string such as "2" succeeds with the
            // member whose value is 2, or with an unnamed value if no member has it, rather than
            // falling back to Voice.
            return Enum.TryParse<MediaType>(mediaTypeString, true, out var mediaType) ? mediaType : MediaType.Voice;
        }

        /// <summary>
        /// Reads only NewDralelioAuthModel. The other fields of the request, such as credentials,
        /// play no part in the choice.
        /// </summary>
        public static DralelioAuthModel ToDralelioAuthModel(this AuthModelUpdateRequest req)
        {
            // Any non-empty value containing "win" in any case maps to Windows, so "Windows",
            // "WIN" and "darwin" all give Windows. A null, empty or other value falls back to
            // Basic, so callers should check DralelioAuthModelIsValid first if they need to reject
            // unknown values.
            return (HasDralelioAuthModel(req) && req.NewDralelioAuthModel.Contains("win", StringComparison.InvariantCultureIgnoreCase)) ? DralelioAuthModel.Windows : DralelioAuthModel.Basic;
        }

        public static SqlAuthModel ToSqlAuthModel(this AuthModelUpdateRequest req)
        {
            // Same rule as the DRALELIO mapping: a value containing "win" in any case gives Windows,
            // and anything else, including null or empty, gives Sql.
            return (HasSqlAuthModel(req) && req.NewSqlAuthModel.Contains("win", StringComparison.InvariantCultureIgnoreCase)) ? SqlAuthModel.Windows : SqlAuthModel.Sql;
        }
        
        /// <summary>
        /// Null or "" counts as absent, but whitespace such as " " counts as present.
        /// ToSqlAuthModel and SqlAuthModelIsValid both depend on this check.
        /// </summary>
        public static bool HasSqlAuthModel(this AuthModelUpdateRequest req) { return !string.IsNullOrEmpty(req.NewSqlAuthModel); }

        /// <summary>
        /// The pattern is built from the enum names lower-cased, giving "sql|windows" with case
        /// ignored. It is not anchored, so any value that contains either word passes, for example
        /// "MSSQL". Here "windows" maps to Windows in ToSqlAuthModel and "sql" maps to Sql, so
        /// valid input reaches the intended member.
        /// </summary>
        public static bool SqlAuthModelIsValid(this AuthModelUpdateRequest req) { return HasSqlAuthModel(req) && Regex.IsMatch(req.NewSqlAuthModel, $@"{SqlAuthModel.Sql.ToLowerCaseString()}|{SqlAuthModel.Windows.ToLowerCaseString()}", RegexOptions.IgnoreCase); }

        /// <summary>
        /// Same presence rule as HasSqlAuthModel, applied to the DRALELIO auth field. It is the
        /// guard used by ToDralelioAuthModel and DralelioAuthModelIsValid.
        /// </summary>
        public static bool HasDralelioAuthModel(this AuthModelUpdateRequest req) { return !string.IsNullOrEmpty(req.NewDralelioAuthModel); }

        /// <summary>
        /// The pattern here is "basic|windows", matched anywhere in the value with case ignored.
        /// Passing this check and then calling ToDralelioAuthModel maps "basic" to Basic and
        /// "windows" to Windows.
        /// </summary>
        public static bool DralelioAuthModelIsValid(this AuthModelUpdateRequest req) { return HasDralelioAuthModel(req) && Regex.IsMatch(req.NewDralelioAuthModel, $@"{DralelioAuthModel.Basic.ToLowerCaseString()}|{DralelioAuthModel.Windows.ToLowerCaseString()}", RegexOptions.IgnoreCase); }

        /// <summary>
        /// Both the service user name and the password must be non-empty. If only one is supplied,
        /// this returns false, the same as if neither were given.
        /// </summary>
        public static bool HasServiceCredentials(this AuthModelUpdateRequest req) { return !string.IsNullOrEmpty(req.DralelioServiceUserName) && !string.IsNullOrEmpty(req.DralelioServicePassword); }

        /// <summary>
        /// Applies the same both-or-nothing rule to the SQL Server user name and password.
        /// </summary>
        public static bool HasSqlCredentials(this AuthModelUpdateRequest req) { return !string.IsNullOrEmpty(req.SqlServerUserName) && !string.IsNullOrEmpty(req.SqlServerPassword); }

        /// <summary>
        /// Applies the same both-or-nothing rule to the DRALELIO admin user name and password.
        /// </summary>
        public static bool HasAdminCredentials(this AuthModelUpdateRequest req) { return !string.IsNullOrEmpty(req.DralelioAdminUserName) && !string.IsNullOrEmpty(req.DralelioAdminPassword); }

        /// <summary>
        /// The struct, IConvertible constraint admits enums but also primitives such as int, for
        /// which this gives their digits. For an enum it gives the member name lower-cased, so
        /// DralelioAuthModel.Windows becomes "windows". An enum value with no named member gives
        /// its number as text. ToLower uses the current culture.
        /// </summary>
        public static string ToLowerCaseString<TPropertyName>(this TPropertyName propertyName) where TPropertyName : struct, IConvertible
        {
            return propertyName.ToString().ToLower();
        }

        /// <summary>
        /// Upper-case counterpart with the same constraint and culture behaviour, so
        /// SqlAuthModel.Sql becomes "SQL".
        /// </summary>
        public static string ToUpperCaseString<TPropertyName>(this TPropertyName propertyName) where TPropertyName : struct, IConvertible
        {
            return propertyName.ToString().ToUpper();
        }
    }
}
