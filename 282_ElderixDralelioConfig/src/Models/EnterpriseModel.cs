/*
 * Holds enterprise-wide settings and the Misync directory sync options. Every member can be null,
 * so each value can be left unset on its own. The retention and maintenance values use lookup
 * enums rather than raw day or minute counts.
 */
using Elderix.DralelioConfig;
using jaltaRen.Lookup;
using System;
using System.ComponentModel.DataAnnotations;
using System.Security.Permissions;

namespace Elderix.DralelioConfig.Models
{
    public class EnterpriseModel:ModelBase
    {
        //Enterprise attributes
        public string IpOrDnsName { get; set; }
        public Boolean? SSLEnabled { get; set; }
        public string Language { get; set; }
        /// <summary>
        /// Alert addresses are kept as one string; this class does not split them.
        /// </summary>
        public String AdministrationEmailAlertAddresses { get; set; }
        public Guid? AdministrationMailServerRefId { get; set; }
        public String CorporateLogoUrl { get; set; }
        public Boolean? UsingSiteBasedSecurity { get; set; }
        /// <summary>
        /// Purge, zip and backup retention values are chosen from lookup enums rather than given as
        /// plain day counts.
        /// </summary>
        public PurgeLifeCycleReportDays? PurgeIVRDataOlderThanXDays { get; set; }
        public PurgeLifeCycleReportDays? PurgeCDRDataOlderThanXDays { get; set; }
        public ZipFileDays? ZipFilesOlderThanXDays { get; set; }
        public PurgeReportDays?  PurgeReportsOlderThanXDays { get; set; }
        /// <summary>
        /// Backup deletion and the email notification interval both reuse the PurgeReportDays enum
        /// type.
        /// </summary>
        public PurgeReportDays? DeleteConfigBackupFilesOlderThanXDays { get; set; }
        /// <summary>
        /// The maintenance time is taken from 15-minute interval values.
        /// </summary>
        public Time15MinInterval? MaintMinutes { get; set; }
        public PurgeLifeCycleReportDays? PurgeLifeCycleReportsOlderThanXDays { get; set; }
        public PurgeReportDays? EmailNotificationInterval { get; set; }
        public Boolean? ShowWarrantyExpiredSystemMessage { get; set; }
        public Boolean? IsLifeCycleReportsOn { get; set; }
        public Boolean? AutoUpdateClientApps { get; set; }
        public jaltaRen.Common.AuthenticationType? AuthenticationType { get; set; }
        public int? MiTAIProxyServerPort { get; set; }
        public int? SuperAuditorPort { get; set; }
        public Boolean? IsScreenPopOn { get; set; }
        /// <summary>
        /// Screen pop type is a raw int rather than an enum.
        /// </summary>
        public int? ScreenPopType { get; set; }
        public Boolean? ScreenpopOnNonACDCalls { get; set; }
        public String CommandLineValue { get; set; }
        public Boolean? IsEmployeeIDAssociatedWithExtensions { get; set; }
        public Boolean? IsEmployeeIDAssociatedWithNewAgents { get; set; }
        
        //Misync Attributes
        public Guid? SyncStamp { get; set; }
        /// <summary>
        /// The Misync group covers a sync trigger, device-name write and update switches,
        /// write-back, the delete-tracking cleanup age, directory paths, the schedule frequency,
        /// and default schedule, site and security role ids.
        /// </summary>
        public Boolean? ExecuteSync { get; set; }
        public Boolean? MisyncWriteDeviceNames { get; set; }
        public Boolean? MisyncUpdateDeviceNames { get; set; }
        public Boolean? MisyncIsWriteBackEnabled { get; set; }
        public int? DeleteTrackingCleanupInDays { get; set; }
        /// <summary>
        /// Several directory paths can be given; null and an empty array are distinct values.
        /// </summary>
        public String[] ActiveDirectorySyncPaths { get; set; }
        public TimeSpan? ScheduleSyncFrequency { get; set; }
        public Guid? MisyncDefaultScheduleId { get; set; }
        public Guid? MisyncDefaultSiteId { get; set; }
        public Guid? MisyncDefaultSecurityRoleId { get; set; }

        public Boolean? DisplayAccountCodesInCategories { get; set; }

        /// <summary>
        /// Alarm limits are set both per supervisor and for the whole system.
        /// </summary>
        public int? MaxAlarmsPerSupervisor { get; set; }
        public int? MaxAlarmsPerSystem { get; set; }
        public string EnterpriseUrl { get; set; }
    }
}
