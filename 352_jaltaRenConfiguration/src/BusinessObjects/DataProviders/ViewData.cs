/*
 * Holds one configuration record as an ordered object array and describes its shape as a DataTable
 * schema. Each subclass of BaseViewData takes one argument per column, boxes them in declaration
 * order into an array and exposes it as Values. No column list is written out anywhere.
 * GenerateDataTableTemplate reads the layout by reflection from the subclass's constructor, so
 * parameter names become column names and parameter types become column types. Each subclass
 * builds its template once in a static field and hands out clones, so callers get an empty table
 * whose columns line up position by position with Values. Each subclass must pass its arguments to
 * base in exactly the order of its parameter list.
 */
using System;
using System.Data;
using jaltaRen.Framework.Common.ExtensionMethods;


namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
   /// <summary>
   /// Base for the view-data records. It stores the values and builds the schema, but it knows
   /// nothing of any particular record's columns, which come entirely from each subclass's
   /// constructor.
   /// </summary>
   abstract class BaseViewData
   {
      /// <summary>
      /// Boxed argument values in constructor-parameter order, so index i belongs to column i of
      /// the subclass's template. The reference is set once and never replaced, though its elements
      /// can still change.
      /// </summary>
      private readonly object[] mValues;
      /// <summary>
      /// Returns the stored array itself rather than a copy, so writing to an element through this
      /// property changes the record.
      /// </summary>
      public object[] Values { get { return this.mValues; } }

      /// <summary>
      /// Takes the array as given, with no null or length check. A subclass that passes fewer or
      /// reordered values produces a Values array that no longer matches its template's columns.
      /// </summary>
      public BaseViewData(object[] values)
      {
         this.mValues = values;
      }

      /// <summary>
      /// Builds an empty DataTable whose columns mirror the first public constructor of type.
      /// Example: for EmployeeViewData the first column is Pkey of type Guid, the second is
      /// FirstName of type string, and so on to TemporaryPasswordCreated of type DateTime.
      /// </summary>
      protected static DataTable GenerateDataTableTemplate(Type type)
      {
         // GetConstructors returns only public instance constructors, and each subclass here
         // declares exactly one, so index 0 is that constructor. A second public constructor on a
         // subclass would make the chosen one, and so the schema, depend on the order reflection
         // reports them.
         var parms = type.GetConstructors()[0].GetParameters();
         // One DataColumn per parameter, kept in parameter order so that column indexes match
         // positions in Values.
         DataColumn[] params1 = new DataColumn[parms.Length];

         for (int i = 0; i < params1.Length; i++)
         {
            // The parameter's name becomes the column name as written, so renaming a constructor
            // parameter renames the column. Value-type parameters such as Guid, bool, byte, long
            // or double give columns of exactly those types.
            params1[i] = new DataColumn(parms[i].Name, parms[i].ParameterType);
         }

         var dataTableTemplate = new DataTable();
         // AddRange keeps array order. Names cannot repeat within one constructor's parameter
         // list, so the column names never collide.
         dataTableTemplate.Columns.AddRange(params1);
         // Returned unshared. Each subclass keeps it in a static field and exposes only clones.
         return dataTableTemplate;
      }
   }

   /// <summary>
   /// Record shaped by its constructor below. Of the three media-server records, only this one
   /// carries Port, IsSecurePort, SessionIdleTimer and UseAgentNickname.
   /// </summary>
   class ChatMediaServerViewData : BaseViewData
   {
      /// <summary>
      /// Runs once, when the type is first used, so the reflection is done once per process. The
      /// template itself is never handed out, so it stays empty and callers never alter its
      /// columns.
      /// </summary>
      private static readonly DataTable DataTableTemplate = GenerateDataTableTemplate(typeof(ChatMediaServerViewData));

      /// <summary>
      /// DataTable.Clone copies the column schema without any rows, giving each caller its own
      /// table to fill. Returning DataTableTemplate directly would let one caller's rows or column
      /// changes reach every other caller.
      /// </summary>
      public static DataTable GetDataTableTemplate() { return DataTableTemplate.Clone(); }

      /// <summary>
      /// Each parameter becomes a column named after it, and the base array below must list the
      /// same arguments in the same order. Adding, removing or moving a parameter must be mirrored
      /// in that array, or values shift into the wrong columns.
      /// </summary>
      public ChatMediaServerViewData(
      Guid Pkey,
      int NodeID,
      string Name,
      DateTime LastModified,
      string IPAddress,
      int FKAuditHoldingCallsAfterXXSecs,
      int FKAuditPrimeLineCallsAfterXXSecs,
      int FKAuditSecondaryLineCallsAfterXXSecs,
      bool IgnoreAllAgentSecondaryLines,
      int FKNodeType,
      Guid FKSite,
      Guid FKComputerName,
      DateTime DateAssigned,
      Guid CallCosting_DefaultCarrierPlanID,
      Guid FKClusterName,
      Guid FKFailOver,
      int MediaServerController,
      string UserName,
      string Password,
      DateTime CreatedOn,
      string CreatedBy,
      DateTime ModifiedOn,
      string ModifiedBy,
      int DefaultCOR,
      string PrefixDigits,
      string PostfixDigits,
      Guid FkCountry,
      Guid FkAreaCode,
      int MinimumDigits,
      int MaximumDigits,
      bool IsLicensedForVoice,
      bool IsLicensedForCallAccounting,
      string CallRecorderType,
      string CallRecorderConnectionInfo,
      int AgentRingingStateTime,
      string OutboundDialingPrefix,
      string SilentMonitor,
      int IPPort,
      bool IsHistorical,
      bool EnabledForAlarms,
      bool IsTraceReportingEnabled,
      bool Is24HourEnabled,
      bool MkbDndStartOnlyAfterCallIsOver,
      int DeleteAgentSentOlderThan,
      bool EnableDeleteAgentSent,
      int Port,
      bool IsSecurePort,
      Guid FKInboundRoutingWorkflow,
      Guid FKOutboundRoutingWorkflow,
      Guid FKResponseRoutingWorkflow,
      string CaseNumberPrefix,
      string TicketNumberPrefix,

      int SessionIdleTimer, bool UseAgentNickname, bool AllowAgentPreview, string ReplyTemplateLocation, bool CloudlinkEnabled)
         : base(new object[] { 
         Pkey,
         NodeID,
         Name,
         LastModified,
         IPAddress,
         FKAuditHoldingCallsAfterXXSecs,
         FKAuditPrimeLineCallsAfterXXSecs,
         FKAuditSecondaryLineCallsAfterXXSecs,
         IgnoreAllAgentSecondaryLines,
         FKNodeType,
         FKSite,
         FKComputerName,
         DateAssigned,
         CallCosting_DefaultCarrierPlanID,
         FKClusterName,
         FKFailOver,
         MediaServerController,
         UserName,
         Password,
         CreatedOn,
         CreatedBy,
         ModifiedOn,
         ModifiedBy,
         DefaultCOR,
         PrefixDigits,
         PostfixDigits,
         FkCountry,
         FkAreaCode,
         MinimumDigits,
         MaximumDigits,
         IsLicensedForVoice,
         IsLicensedForCallAccounting,
         CallRecorderType,
         CallRecorderConnectionInfo,
         AgentRingingStateTime,
         OutboundDialingPrefix,
         SilentMonitor,
         IPPort,
         IsHistorical,
         EnabledForAlarms,
         IsTraceReportingEnabled,
         Is24HourEnabled,
         MkbDndStartOnlyAfterCallIsOver,
         DeleteAgentSentOlderThan,
         EnableDeleteAgentSent,
         Port,
         IsSecurePort,
         FKInboundRoutingWorkflow,
         FKOutboundRoutingWorkflow,
         FKResponseRoutingWorkflow,
         CaseNumberPrefix,
         TicketNumberPrefix,

         SessionIdleTimer, UseAgentNickname, AllowAgentPreview, ReplyTemplateLocation, CloudlinkEnabled }) { }
   }

   /// <summary>
   /// Record for an employee row. It follows the same pattern as the media-server records with its
   /// own column set, including long-valued work-time limits, byte PayType and PayPeriod, and a
   /// double HourlySalary.
   /// </summary>
   class EmployeeViewData : BaseViewData
   {
      /// <summary>
      /// Built once per process from the EmployeeViewData constructor, the same way as the other
      /// templates.
      /// </summary>
      private static readonly DataTable DataTableTemplate = GenerateDataTableTemplate(typeof(EmployeeViewData));
      /// <summary>
      /// Hands out an empty copy of the schema, so the shared template is never exposed.
      /// </summary>
      public static DataTable GetDataTableTemplate() { return DataTableTemplate.Clone(); }

      /// <summary>
      /// Parameter order defines column order. The array passed to base repeats it item for item,
      /// ending with TemporaryPasswordCreated in both lists, so any change to one list must be made
      /// to the other.
      /// </summary>
      public EmployeeViewData(
         Guid Pkey,
         string FirstName,
         string LastName,
         string MiddleName,
         string Suffix,
         string Reporting,
         string EmailAddress,
         bool IsScheduled,
         bool IsSupervisor,
         bool IsActive,
         string NickName,
         Guid SupervisorID,
         string Phone,
         string StreetAddress,
         string ZipPostal,
         string Pager,
         string StateProvince,
         string City,
         Guid Country,
         DateTime BirthDate,
         string Fax,
         string BusinessPhone,
         string ECName,
         string ECRelationship,
         string ECPhone,
         DateTime HiredDate,
         int SchedulingPriorityNumber,
         bool IsFixedCarryOverDate,
         DateTime FixedCarryOverDate,
         long MinimumTimeBetweenShifts,
         long MinimumDailyWorkTime,
         long MaximumDailyWorkTime,
         long MinimumWeeklyWorkTime,
         long MaximumWeeklyWorkTime,
         long MinimumMontlyWorkTime,
         long MaximumMontlyWorkTime,
         long MinimumYearlyWorkTime,
         long MaximumYearlyWorkTime,
         bool IsFullTime,
         byte PayType,
         byte PayPeriod,
         double HourlySalary,
         long TypicalWeeklyHours,
         string LoginUserName,
         string Password,
         DateTime Created,
         DateTime LastLogin,
         Guid FKRealtimeSite,
         Guid FKSecurityRole,
         string MailServer,
         string PreferredPrinter,
         bool PrintLocally,
         int UseEmpEmailForReportDistribution,
         Guid SubscriberPlanID,
         string Name,
         string EmployeePublicFolderName,
         string BackOfficeURL,
         string SipAddress,
         string LineURI,
         DateTime CreatedOn,
         string CreatedBy,
         DateTime ModifiedOn,
         string ModifiedBy,
         DateTime Active_Date,
         string AssociatedIdentity,
         bool ExistsInAD,
         int SupervisorLicenseType,
         int TelephonyEndPointType,
         bool HasLicenseForMCC,
         bool HasLicenseForVoice,
         bool HasLicenseForScreenPop,
         int FKLanguage,
         Guid FkWorkLoad, string PhotoUrl, string CloudlinkId,
         bool CloudlinkChatEnabled, bool IsMaySeeAllQueuesEnabled,
         bool ForceChangePassword, int FailedLoginAttemptCount,
         DateTime TemporaryPasswordCreated) : base(new object[]{
         Pkey,
         FirstName,
         LastName,
         MiddleName,
         Suffix,
         Reporting,
         EmailAddress,
         IsScheduled,
         IsSupervisor,
         IsActive,
         NickName,
         SupervisorID,
         Phone,
         StreetAddress,
         ZipPostal,
         Pager,
         StateProvince,
         City,
         Country,
         BirthDate,
         Fax,
         BusinessPhone,
         ECName,
         ECRelationship,
         ECPhone,
         HiredDate,
         SchedulingPriorityNumber,
         IsFixedCarryOverDate,
         FixedCarryOverDate,
         MinimumTimeBetweenShifts,
         MinimumDailyWorkTime,
         MaximumDailyWorkTime,
         MinimumWeeklyWorkTime,
         MaximumWeeklyWorkTime,
         MinimumMontlyWorkTime,
         MaximumMontlyWorkTime,
         MinimumYearlyWorkTime,
         MaximumYearlyWorkTime,
         IsFullTime,
         PayType,
         PayPeriod,
         HourlySalary,
         TypicalWeeklyHours,
         LoginUserName,
         Password,
         Created,
         LastLogin,
         FKRealtimeSite,
         FKSecurityRole,
         MailServer,
         PreferredPrinter,
         PrintLocally,
         UseEmpEmailForReportDistribution,
         SubscriberPlanID,
         Name,
         EmployeePublicFolderName,
         BackOfficeURL,
         SipAddress,
         LineURI,
         CreatedOn,
         CreatedBy,
         ModifiedOn,
         ModifiedBy,
         Active_Date,
         AssociatedIdentity,
         ExistsInAD,
         SupervisorLicenseType,
         TelephonyEndPointType,
         HasLicenseForMCC,
         HasLicenseForVoice,
         HasLicenseForScreenPop,
         FKLanguage,
         FkWorkLoad,
         PhotoUrl, CloudlinkId,
         CloudlinkChatEnabled,
         IsMaySeeAllQueuesEnabled,
         ForceChangePassword,
         FailedLoginAttemptCount,
         TemporaryPasswordCreated
      }) { }
   }

   /// <summary>
   /// Record laid out like ChatMediaServerViewData up to EnableDeleteAgentSent. It then has
   /// DataAlarmTimeOutMinutes and FKSchedule instead of Port and IsSecurePort, and ends with
   /// AllowAgentPreview and CloudlinkEnabled.
   /// </summary>
   class ExchangeMediaServerViewData : BaseViewData
   {
      /// <summary>
      /// Has its own template, so its columns follow this class's constructor and not the other
      /// media-server records, even where their leading fields match.
      /// </summary>
      private static readonly DataTable DataTableTemplate = GenerateDataTableTemplate(typeof(ExchangeMediaServerViewData));

      /// <summary>
      /// Returns a fresh, empty copy of the schema on each call.
      /// </summary>
      public static DataTable GetDataTableTemplate() { return DataTableTemplate.Clone(); }

      /// <summary>
      /// Index 45 in Values is DataAlarmTimeOutMinutes here, but Port in ChatMediaServerViewData.
      /// Values from different record types therefore cannot be swapped by position, even though
      /// their first 45 entries line up.
      /// </summary>
      public ExchangeMediaServerViewData(
      Guid Pkey,
      int NodeID,
      string Name,
      DateTime LastModified,
      string IPAddress,
      int FKAuditHoldingCallsAfterXXSecs,
      int FKAuditPrimeLineCallsAfterXXSecs,
      int FKAuditSecondaryLineCallsAfterXXSecs,
      bool IgnoreAllAgentSecondaryLines,
      int FKNodeType,
      Guid FKSite,
      Guid FKComputerName,
      DateTime DateAssigned,
      Guid CallCosting_DefaultCarrierPlanID,
      Guid FKClusterName,
      Guid FKFailOver,
      int MediaServerController,
      string UserName,
      string Password,
      DateTime CreatedOn,
      string CreatedBy,
      DateTime ModifiedOn,
      string ModifiedBy,
      int DefaultCOR,
      string PrefixDigits,
      string PostfixDigits,
      Guid FkCountry,
      Guid FkAreaCode,
      int MinimumDigits,
      int MaximumDigits,
      bool IsLicensedForVoice,
      bool IsLicensedForCallAccounting,
      string CallRecorderType,
      string CallRecorderConnectionInfo,
      int AgentRingingStateTime,
      string OutboundDialingPrefix,
      string SilentMonitor,
      int IPPort,
      bool IsHistorical,
      bool EnabledForAlarms,
      bool IsTraceReportingEnabled,
      bool Is24HourEnabled,
      bool MkbDndStartOnlyAfterCallIsOver,
      int DeleteAgentSentOlderThan,
      bool EnableDeleteAgentSent,
      int DataAlarmTimeOutMinutes,
      Guid FKSchedule,
      Guid FKInboundRoutingWorkflow,
      Guid FKOutboundRoutingWorkflow,
      Guid FKResponseRoutingWorkflow,
      string CaseNumberPrefix,
      string TicketNumberPrefix,
      bool AllowAgentPreview, bool CloudlinkEnabled)
         : base(new object[] { 
         Pkey,
         NodeID,
         Name,
         LastModified,
         IPAddress,
         FKAuditHoldingCallsAfterXXSecs,
         FKAuditPrimeLineCallsAfterXXSecs,
         FKAuditSecondaryLineCallsAfterXXSecs,
         IgnoreAllAgentSecondaryLines,
         FKNodeType,
         FKSite,
         FKComputerName,
         DateAssigned,
         CallCosting_DefaultCarrierPlanID,
         FKClusterName,
         FKFailOver,
         MediaServerController,
         UserName,
         Password,
         CreatedOn,
         CreatedBy,
         ModifiedOn,
         ModifiedBy,
         DefaultCOR,
         PrefixDigits,
         PostfixDigits,
         FkCountry,
         FkAreaCode,
         MinimumDigits,
         MaximumDigits,
         IsLicensedForVoice,
         IsLicensedForCallAccounting,
         CallRecorderType,
         CallRecorderConnectionInfo,
         AgentRingingStateTime,
         OutboundDialingPrefix,
         SilentMonitor,
         IPPort,
         IsHistorical,
         EnabledForAlarms,
         IsTraceReportingEnabled,
         Is24HourEnabled,
         MkbDndStartOnlyAfterCallIsOver,
         DeleteAgentSentOlderThan,
         EnableDeleteAgentSent,
         DataAlarmTimeOutMinutes,
         FKSchedule,
         FKInboundRoutingWorkflow,
         FKOutboundRoutingWorkflow,
         FKResponseRoutingWorkflow,
         CaseNumberPrefix,
         TicketNumberPrefix,
         AllowAgentPreview, CloudlinkEnabled }) { }
   }

   /// <summary>
   /// Record laid out like the others up to EnableDeleteAgentSent. It then goes straight to the
   /// three routing workflows and adds ReplyTemplateLocation, AutoCaseTicketNumberGeneration and
   /// DoCreditNonAnsOutboundCalls.
   /// </summary>
   class OpenMediaMediaServerViewData : BaseViewData
   {
      /// <summary>
      /// Per-class template built from this class's own constructor.
      /// </summary>
      private static readonly DataTable DataTableTemplate = GenerateDataTableTemplate(typeof(OpenMediaMediaServerViewData));

      /// <summary>
      /// Returns an empty copy of the schema for the caller to fill.
      /// </summary>
      public static DataTable GetDataTableTemplate() { return DataTableTemplate.Clone(); }

      /// <summary>
      /// Here index 45 is FKInboundRoutingWorkflow, a Guid, because no port or schedule parameters
      /// sit between EnableDeleteAgentSent and the workflows. The base array must keep that same
      /// order.
      /// </summary>
      public OpenMediaMediaServerViewData(
      Guid Pkey,
      int NodeID,
      string Name,
      DateTime LastModified,
      string IPAddress,
      int FKAuditHoldingCallsAfterXXSecs,
      int FKAuditPrimeLineCallsAfterXXSecs,
      int FKAuditSecondaryLineCallsAfterXXSecs,
      bool IgnoreAllAgentSecondaryLines,
      int FKNodeType,
      Guid FKSite,
      Guid FKComputerName,
      DateTime DateAssigned,
      Guid CallCosting_DefaultCarrierPlanID,
      Guid FKClusterName,
      Guid FKFailOver,
      int MediaServerController,
      string UserName,
      string Password,
      DateTime CreatedOn,
      string CreatedBy,
      DateTime ModifiedOn,
      string ModifiedBy,
      int DefaultCOR,
      string PrefixDigits,
      string PostfixDigits,
      Guid FkCountry,
      Guid FkAreaCode,
      int MinimumDigits,
      int MaximumDigits,
      bool IsLicensedForVoice,
      bool IsLicensedForCallAccounting,
      string CallRecorderType,
      string CallRecorderConnectionInfo,
      int AgentRingingStateTime,
      string OutboundDialingPrefix,
      string SilentMonitor,
      int IPPort,
      bool IsHistorical,
      bool EnabledForAlarms,
      bool IsTraceReportingEnabled,
      bool Is24HourEnabled,
      bool MkbDndStartOnlyAfterCallIsOver,
      int DeleteAgentSentOlderThan,
      bool EnableDeleteAgentSent,

      Guid FKInboundRoutingWorkflow,
      Guid FKOutboundRoutingWorkflow,
      Guid FKResponseRoutingWorkflow,
      string CaseNumberPrefix,
      string TicketNumberPrefix,

      bool AllowAgentPreview,
      string ReplyTemplateLocation,
      bool AutoCaseTicketNumberGeneration,
      bool DoCreditNonAnsOutboundCalls, bool CloudlinkEnabled)
         : base(new object[] { 
         Pkey,
         NodeID,
         Name,
         LastModified,
         IPAddress,
         FKAuditHoldingCallsAfterXXSecs,
         FKAuditPrimeLineCallsAfterXXSecs,
         FKAuditSecondaryLineCallsAfterXXSecs,
         IgnoreAllAgentSecondaryLines,
         FKNodeType,
         FKSite,
         FKComputerName,
         DateAssigned,
         CallCosting_DefaultCarrierPlanID,
         FKClusterName,
         FKFailOver,
         MediaServerController,
         UserName,
         Password,
         CreatedOn,
         CreatedBy,
         ModifiedOn,
         ModifiedBy,
         DefaultCOR,
         PrefixDigits,
         PostfixDigits,
         FkCountry,
         FkAreaCode,
         MinimumDigits,
         MaximumDigits,
         IsLicensedForVoice,
         IsLicensedForCallAccounting,
         CallRecorderType,
         CallRecorderConnectionInfo,
         AgentRingingStateTime,
         OutboundDialingPrefix,
         SilentMonitor,
         IPPort,
         IsHistorical,
         EnabledForAlarms,
         IsTraceReportingEnabled,
         Is24HourEnabled,
         MkbDndStartOnlyAfterCallIsOver,
         DeleteAgentSentOlderThan,
         EnableDeleteAgentSent,
         FKInboundRoutingWorkflow,
         FKOutboundRoutingWorkflow,
         FKResponseRoutingWorkflow,
         CaseNumberPrefix,
         TicketNumberPrefix,
         AllowAgentPreview,
         ReplyTemplateLocation,
         AutoCaseTicketNumberGeneration,
         DoCreditNonAnsOutboundCalls, CloudlinkEnabled }) { }
   }
}
