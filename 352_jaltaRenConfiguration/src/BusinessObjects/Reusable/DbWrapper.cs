/*
 * Registers, once per process, which SqlDataAdapter factory serves each business entity type and
 * which entity types belong to each database table, then uses that registry to hand out insert and
 * delete commands and to fill their parameters. A caller gets an unopened connection from
 * CreateConnection and asks CommandFrom for the command of a registered type. It then adds or sets
 * parameters named "@" plus the property's FieldName, with values passed through
 * PropertyConverter. Null values are written as DBNull, and SetParamValue also turns an empty Guid
 * into SQL NULL. GetTypesForTable answers the reverse question, from a table name to the entity
 * types registered under it.
 */
namespace jaltaRen.Configuration.BusinessObjects.Reusable
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;
    using CCS;
    using CallAccounting;
    using CallAccounting.Rates;
    using Contacts;
    using IntelligentQueue;
    using IntelligentQueue.Callbacks;
    using IntelligentQueue.Databases;
    using IntelligentQueue.Prompts;
    using MediaEntities;
    using Security;
    using SIP;
    using UserAlarm;
    using Alarms;
    using OCS;
    using Reporting;
    using Csla;
    using Csla.Core;
    using DataAccess.DataAdapters;
    using Util;
    using jaltaRen.Framework.Common.Collections;

    /// <summary>
    /// The whole purpose of this class is to make the business object data access layer generic.
    /// The primary purpose of the Business Object layer is to act as an adapter, this class will play the same role for the data access layer.
    /// </summary>
    [Serializable]
    public class DbWrapper : IDbWrapper
    {
        /// <summary>
        /// Keyed by the exact entity Type. Each value builds a new SqlDataAdapter over the
        /// connection it is given, and CommandFrom reads the insert or delete command from that
        /// adapter. Dictionary.Add throws on a duplicate key, so registering one type twice would
        /// make the static constructor throw, and every later use of DbWrapper would then fail with
        /// TypeInitializationException.
        /// </summary>
        static readonly IDictionary<Type, Func<SqlConnection, SqlDataAdapter>> mFetchers;
        /// <summary>
        /// Reverse index from table name to entity types, filled by the same AddMapping calls. One
        /// name can receive several types; for example, six database types are added under
        /// tblConfig_VWM_DBConnection.
        /// </summary>
        static readonly ListMap<string, Type> mTableToEntityTypeLookup;

        /// <summary>
        /// Runs once, before the first use of DbWrapper, and is the only place both static tables
        /// are filled. A type missing from this list is rejected by CommandFrom.
        /// </summary>
        static DbWrapper()
        {
            mFetchers = new Dictionary<Type, Func<SqlConnection, SqlDataAdapter>>();
            mTableToEntityTypeLookup = new ListMap<string, Type>();

            // Each call pairs an entity type with the Tables factory for its adapter and with the
            // table names that GetTypesForTable should resolve back to that type.
            AddMapping(typeof(CallType), Tables.Get_tblConfig_CA_CallTypeAdapter, "tblConfig_CA_CallType");
            AddMapping(typeof(Extension), Tables.Get_tblConfig_ExtensionAdapter, "tblConfig_Extension");
            AddMapping(typeof(ExtensionGroup), Tables.Get_tblConfig_ExtensionGroupAdapter, "tblConfig_ExtensionGroup");
            AddMapping(typeof(CarrierPlan), Tables.Get_tblConfig_CA_CarrierPlanAdapter, "tblConfig_CA_CarrierPlan");
            AddMapping(typeof(DigitPattern), Tables.Get_tblConfig_CA_DigitPatternsAdapter, "tblConfig_CA_DigitPatterns");
            AddMapping(typeof(PhoneNumber), Tables.Get_tblConfig_CA_PhoneNumberGroupAdapter, "tblConfig_CA_PhoneNumberGroup");
            // PhoneNumber and PhoneNumberGroup share both the adapter and the table name, so
            // GetTypesForTable("tblConfig_CA_PhoneNumberGroup") returns both types.
            AddMapping(typeof(PhoneNumberGroup), Tables.Get_tblConfig_CA_PhoneNumberGroupAdapter, "tblConfig_CA_PhoneNumberGroup");
            AddMapping(typeof(Rate), Tables.Get_tblConfig_CA_RateAdapter, "tblConfig_CA_Rate");
            AddMapping(typeof(AccountCode), Tables.Get_tblConfig_AccountCodeAdapter, "tblConfig_AccountCode");
            AddMapping(typeof(DNIS), Tables.Get_tblConfig_DNISAdapter, "tblConfig_DNIS");
            AddMapping(typeof(DNISGroup), Tables.Get_tblConfig_DNISGroupAdapter, "tblConfig_DNISGroup");
            // Lookups use exact Type equality, so a derived media server type is not served by
            // this base-type entry. Each subclass below needs its own entry with its own
            // attributes-table adapter.
            AddMapping(typeof(MediaServerBase), Tables.Get_tblEnterpriseConfig_NodeAdapter, "tblEnterpriseConfig_Node");
            AddMapping(typeof(ICP3300MediaServer), Tables.Get_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIAdapter,
                "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI");
            AddMapping(typeof(Trunk), Tables.Get_tblConfig_TrunkAdapter, "tblConfig_Trunk");
            AddMapping(typeof(TrunkGroup), Tables.Get_tblConfig_TrunkGroupAdapter, "tblConfig_TrunkGroup");
            AddMapping(typeof(Holiday), Tables.Get_tblCCS_HolidayAdapter, "tblCCS_Holiday");
            AddMapping(typeof(Overtime), Tables.Get_tblCCS_OvertimeTypeAdapter, "tblCCS_OvertimeType");
            AddMapping(typeof(Skill), Tables.Get_tblCCS_SkillTypeAdapter, "tblCCS_SkillType");
            AddMapping(typeof(TimeOff), Tables.Get_tblCCS_TimeOffTypeAdapter, "tblCCS_TimeOffType");
            AddMapping(typeof(Employee), Tables.Get_tblConfig_EmployeeAdapter, "tblConfig_Employee");
            AddMapping(typeof(CarrierPlanInboundDNIS), Tables.Get_tblConfig_CA_CarrierPlanDNISRatesAdapter, "tblConfig_CA_CarrierPlanDNISRates");
            AddMapping(typeof(Country), Tables.Get_tblConfig_CountryAdapter, "tblConfig_Country");
            AddMapping(typeof(AreaCityCode), Tables.Get_tblConfig_AreaCityCodeAdapter, "tblConfig_AreaCityCode");
            AddMapping(typeof(CityExchange), Tables.Get_tblConfig_CityExchangeAdapter, "tblConfig_CityExchange");
            AddMapping(typeof(Agent), Tables.Get_tblConfig_AgentAdapter, "tblConfig_Agent");
            AddMapping(typeof(AgentGroup), Tables.Get_tblConfig_AgentGroupAdapter, "tblConfig_AgentGroup");
            AddMapping(typeof(AgentGroupMember), Tables.Get_tblConfig_AgentGroupMembersAdapter, "tblConfig_AgentGroupMembers");
            AddMapping(typeof(ExtensionGroupMembers), Tables.Get_tblConfig_ExtensionGroupMembersAdapter, "tblConfig_ExtensionGroupMembers");
            AddMapping(typeof(TrunkGroupMembers), Tables.Get_tblConfig_TrunkGroupMembersAdapter, "tblConfig_TrunkGroupMembers");
            AddMapping(typeof(PhoneNumberGroupMembers), Tables.Get_tblConfig_CA_PhoneNumberGroupMembersAdapter, "tblConfig_CA_PhoneNumberGroupMembers");
            AddMapping(typeof(DNISGroupMembers), Tables.Get_tblConfig_DNISGroupMembersAdapter, "tblConfig_DNISGroupMembers");
            AddMapping(typeof(BillingPeriodOption), Tables.Get_tblConfig_CA_BillingPeriodOptionAdapter, "tblConfig_CA_BillingPeriodOption");
            AddMapping(typeof(Subscriber), Tables.Get_tblConfig_CA_SubscriberAdapter, "tblConfig_CA_Subscriber");
            AddMapping(typeof(SubscriberPlan), Tables.Get_tblConfig_CA_SubscriberPlanAdapter, "tblConfig_CA_SubscriberPlan");
            AddMapping(typeof(QueueMember), Tables.Get_tblConfig_QueueAgentGroupMembersAdapter, "tblConfig_QueueAgentGroupMembers");
            AddMapping(typeof(SubscriberGroup), Tables.Get_tblConfig_CA_SubscriberGroupAdapter, "tblConfig_CA_SubscriberGroup");
            AddMapping(typeof(SubscriberGroupMembers), Tables.Get_tblConfig_CA_SubscriberGroup_MembersAdapter, "tblConfig_CA_SubscriberGroup_Members");
            AddMapping(typeof(EmployeeGroup), Tables.Get_tblConfig_EmployeeGroupAdapter, "tblConfig_EmployeeGroup");
            AddMapping(typeof(EmployeeGroupMembers), Tables.Get_tblConfig_EmployeeGroupMembersAdapter, "tblConfig_EmployeeGroupMembers");
            AddMapping(typeof(EmployeeDivision), Tables.Get_tblConfig_DivisionAdapter, "tblConfig_Division");
            AddMapping(typeof(DivisionGroupMembers), Tables.Get_tblConfig_EmployeeGroupDivisionMembersAdapter, "tblConfig_EmployeeGroupDivisionMembers");
            AddMapping(typeof(QueueGroup), Tables.Get_tblConfig_QueueGroupAdapter, "tblConfig_QueueGroup");
            AddMapping(typeof(QueueGroupMember), Tables.Get_tblConfig_QueueGroupMembersAdapter, "tblConfig_QueueGroupMembers");
            AddMapping(typeof(Team), Tables.Get_tblConfig_TeamAdapter, "tblConfig_Team");
            AddMapping(typeof(TeamGroupMembers), Tables.Get_tblConfig_TeamAgentGroupMembersAdapter, "tblConfig_TeamAgentGroupMembers");
            AddMapping(typeof(MakeBusyReason), Tables.Get_tblConfig_MakeBusyReasonCodeAdapter, "tblConfig_MakeBusyReasonCode");
            AddMapping(typeof(SmsProvider), Tables.Get_tblConfig_SmsProviderAdapter, "tblConfig_SmsProvider");
            AddMapping(typeof(COS), Tables.Get_tblConfig_COSAdapter, "tblConfig_COS");
            AddMapping(typeof(COR), Tables.Get_tblConfig_CORAdapter, "tblConfig_COR");
            AddMapping(typeof(SystemOption), Tables.Get_tblConfig_SystemOptionsAdapter, "tblConfig_SystemOptions");
            AddMapping(typeof(Enterprise), Tables.Get_tblEnterpriseConfig_EnterpriseAdapter, "tblEnterpriseConfig_Enterprise");
            AddMapping(typeof(SMDROptions), Tables.Get_tblConfig_SMDROptionsAdapter, "tblConfig_SMDROptions");
            AddMapping(typeof(Cluster), Tables.Get_tblEnterprise_ClusterNameAdapter, "tblEnterprise_ClusterName");
            AddMapping(typeof(ScheduleEmployeeMembership), Tables.Get_tblCCS_ScheduleEmployeeRelationAdapter, "tblCCS_ScheduleEmployeeRelation");
            AddMapping(typeof(ExtensionDivision), Tables.Get_tblConfig_ExtensionDivisionAdapter, "tblConfig_ExtensionDivision");
            AddMapping(typeof(ExtensionDivisionGroupMembers), Tables.Get_tblConfig_ExtensionGroupDivisionMembersAdapter, "tblConfig_ExtensionGroupDivisionMembers");
            AddMapping(typeof(DNDReasonCode), Tables.Get_tblConfig_DNDReasonCodeAdapter, "tblConfig_DNDReasonCode");
            AddMapping(typeof(Callator5000MediaServer), Tables.Get_tblEnterpriseConfig_Node_Attributes_Callator5000Adapter, "tblEnterpriseConfig_Node_Attributes_Callator5000");
            AddMapping(typeof(Sites), Tables.Get_tblEnterpriseConfig_SiteAdapter, "tblEnterpriseConfig_Site");
            AddMapping(typeof(SpeechSynthesisVoice), Tables.Get_tblEnterpriseConfig_Site_TTSVoiceAdapter, "tblEnterpriseConfig_Site_TTSVoice");
            AddMapping(typeof(MCCMediaServer), Tables.Get_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter, "tblEnterpriseConfig_Node_Attributes_Exchange");
            AddMapping(typeof(EmailMediaServer), Tables.Get_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerAdapter, "tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer");
            AddMapping(typeof(OpenMediaMediaServer), Tables.Get_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter, "tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer");
            AddMapping(typeof(ChatMediaServer), Tables.Get_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter, "tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer");
            AddMapping(typeof(SmsMediaServer), Tables.Get_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter, "tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer");
            AddMapping(typeof(AccountCodeGroup), Tables.Get_tblConfig_AccountCodeGroupAdapter, "tblConfig_AccountCodeGroup");
            AddMapping(typeof(AccountCodeGroupMembers), Tables.Get_tblConfig_AccountCodeGroupMembersAdapter, "tblConfig_AccountCodeGroupMembers");
            // QueueBase is the only queue type here that the tblConfig_Queue name resolves to.
            AddMapping(typeof(QueueBase), Tables.Get_tblConfig_QueueAdapter, "tblConfig_Queue");
            // No table names are passed, so the params array is empty rather than null. RingGroup
            // and SIPQueue get a fetcher for CommandFrom, but they never appear in
            // GetTypesForTable results.
            AddMapping(typeof(RingGroup), Tables.Get_tblConfig_QueueAdapter);
            AddMapping(typeof(SIPQueue), Tables.Get_tblConfig_QueueAdapter);
            AddMapping(typeof(BusinessSchedule), Tables.Get_tblConfig_ScheduleAdapter, "tblConfig_Schedule");
            AddMapping(typeof(ScheduleExclusionDaysList), Tables.Get_tblConfig_Schedule_ExclusionDaysListAdapter, "tblConfig_Schedule_ExclusionDaysList");
            AddMapping(typeof(ScheduleExclusionDay), Tables.Get_tblConfig_Schedule_ExclusionDaysAdapter, "tblConfig_Schedule_ExclusionDays");
            AddMapping(typeof(TimeSlot), Tables.Get_tblCCS_RecurrenceAdapter, "tblCCS_Recurrence");
            AddMapping(typeof(ChargeBand), Tables.Get_tblConfig_CA_ChargeBandAdapter, "tblConfig_CA_ChargeBand");
            AddMapping(typeof(Callflow), Tables.Get_tblConfig_VWM_CallflowAdapter, "tblConfig_VWM_Callflow");
            AddMapping(typeof(Subroutine), Tables.Get_tblConfig_VWM_SubroutineAdapter, "tblConfig_VWM_Subroutine");
            AddMapping(typeof(Schedule), Tables.Get_tblCCS_ScheduleAdapter, "tblCCS_Schedule");
            AddMapping(typeof(EmployeeTimeOffAmountOverride), Tables.Get_tblCCS_TimeOffOverrideAdapter, "tblCCS_TimeOffOverride");
            AddMapping(typeof(PromptMember), Tables.Get_tblConfig_VWM_PromptMembersAdapter, "tblConfig_VWM_PromptMembers");
            AddMapping(typeof(Prompt), Tables.Get_tblConfig_VWM_PromptsAdapter, "tblConfig_VWM_Prompts");
            AddMapping(typeof(Computer), Tables.Get_tblEnterprise_ComputerAdapter, "tblEnterprise_Computer");
            AddMapping(typeof(EmailQueue), Tables.Get_tblConfig_Attributes_Exchange_QueueAdapter, "tblConfig_Attributes_Exchange_Queue");
            AddMapping(typeof(ChatQueue), Tables.Get_tblConfig_Attributes_Chat_QueueAdapter, "tblConfig_Attributes_Chat_Queue");
            AddMapping(typeof(OpenMediaQueue), Tables.Get_tblConfig_Attributes_OpenMedia_QueueAdapter, "tblConfig_Attributes_OpenMedia_Queue");
            AddMapping(typeof(SMSQueue), Tables.Get_tblConfig_Attributes_SMS_QueueAdapter, "tblConfig_Attributes_SMS_Queue");
            AddMapping(typeof(CallVariable), Tables.Get_tblConfig_VWM_VariablesAdapter, "tblConfig_VWM_Variables");

            // All six database connection types share one adapter and one table name. CommandFrom
            // therefore returns equivalent commands for any of them, and the table name resolves
            // to all six.
            AddMapping(typeof(OleDatabase), Tables.Get_tblConfig_VWM_DBConnectionAdapter, "tblConfig_VWM_DBConnection");
            AddMapping(typeof(DatabaseProvider), Tables.Get_tblConfig_VWM_DBConnectionAdapter, "tblConfig_VWM_DBConnection");
            AddMapping(typeof(ODBCDatabase), Tables.Get_tblConfig_VWM_DBConnectionAdapter, "tblConfig_VWM_DBConnection");
            AddMapping(typeof(MSSQLDatabase), Tables.Get_tblConfig_VWM_DBConnectionAdapter, "tblConfig_VWM_DBConnection");
            AddMapping(typeof(LDAPDatabase), Tables.Get_tblConfig_VWM_DBConnectionAdapter, "tblConfig_VWM_DBConnection");
            AddMapping(typeof(RSSBusDatabase), Tables.Get_tblConfig_VWM_DBConnectionAdapter, "tblConfig_VWM_DBConnection");

            AddMapping(typeof(SIPMediaServer), Tables.Get_tblEnterpriseConfig_SIPEndpointAdapter, "tblEnterpriseConfig_SIPEndpoint");
            AddMapping(typeof(SIPMediaServerMember), Tables.Get_tblEnterpriseConfig_NodeMembersAdapter, "tblEnterpriseConfig_NodeMembers");
            AddMapping(typeof(Gateway), Tables.Get_tblEnterprise_GatewayAdapter, "tblEnterprise_Gateway");
            AddMapping(typeof(Endpoint), Tables.Get_tblEnterpriseConfig_EndpointAdapter, "tblEnterpriseConfig_Endpoint");
            AddMapping(typeof(RecordedAnnouncement), Tables.Get_tblConfig_RecordedAnnouncementAdapter, "tblConfig_RecordedAnnouncement");

            AddMapping(typeof(QueueControlPlan), Tables.Get_tblConfig_QueueControlPlanAdapter, "tblConfig_QueueControlPlan");
            AddMapping(typeof(QueueCondition), Tables.Get_tblConfig_QueueCondition_DecisionTreeAdapter, "tblConfig_QueueCondition_DecisionTree");
            AddMapping(typeof(SMTPServer), Tables.Get_tblSmtpServersAdapter, "tblSmtpServers");
            AddMapping(typeof(QueueSpectrum), Tables.Get_tblConfig_QueueSpectrumsAdapter, "tblConfig_QueueSpectrums");
            AddMapping(typeof(Rules), Tables.Get_tblConfig_VWM_RulesAdapter, "tblConfig_VWM_Rules");
            AddMapping(typeof(RoutingRule), Tables.Get_tblConfig_VWM_Rules_RoutingRulesAdapter, "tblConfig_VWM_Rules_RoutingRules");
            AddMapping(typeof(Variable), Tables.Get_tblConfig_VWM_Rules_VariablesAdapter, "tblConfig_VWM_Rules_Variables");
            AddMapping(typeof(Availability), Tables.Get_tblCCS_EmployeeAvailabilityAdapter, "tblCCS_EmployeeAvailability");
            AddMapping(typeof(SecurityRole), Tables.Get_tblSecurity_RoleAdapter, "tblSecurity_Role");

            AddMapping(typeof(Region), Tables.Get_tblConfig_RegionAdapter, "tblConfig_Region");

            AddMapping(typeof(CallbackPrioritizationRule), Tables.Get_tblConfig_VWM_CallbackPrioritizationRulesAdapter, "tblConfig_VWM_CallbackPrioritizationRules");
            AddMapping(typeof(CallbackGlobal), Tables.Get_tblConfig_VWM_CallbackGlobalPropertiesAdapter, "tblConfig_VWM_CallbackGlobalProperties");

            AddMapping(typeof(BreakType), Tables.Get_tblCCS_BreakTypeAdapter, "tblCCS_BreakType");
            AddMapping(typeof(Song), Tables.Get_tblConfig_SongAdapter, "tblConfig_Song");
            AddMapping(typeof(Playlist), Tables.Get_tblConfig_PlayListAdapter, "tblConfig_PlayList");
            AddMapping(typeof(PlaylistMember), Tables.Get_tblConfig_PlayListSongMembersAdapter, "tblConfig_PlayListSongMembers");
            AddMapping(typeof(EmployeeTimeOff), Tables.Get_tblCCS_EmployeeTimeOffTypeRelationAdapter, "tblCCS_EmployeeTimeOffTypeRelation");
            // EmployeeOvertimeMember reuses the Overtime adapter and table name, so
            // tblCCS_OvertimeType resolves to both types.
            AddMapping(typeof(EmployeeOvertimeMember), Tables.Get_tblCCS_OvertimeTypeAdapter, "tblCCS_OvertimeType");

            AddMapping(typeof(CountryDialingPrefix), Tables.Get_tblConfig_CountryPrefixAdapter, "tblConfig_CountryPrefix");
            AddMapping(typeof(EmployeeSkill), Tables.Get_tblCCS_EmployeeSkillTypeRelationAdapter, "tblCCS_EmployeeSkillTypeRelation");
            AddMapping(typeof(HuntGroup), Tables.Get_tblConfig_HuntGroupAdapter, "tblConfig_HuntGroup");
            AddMapping(typeof(HuntGroupMember), Tables.Get_tblConfig_HuntGroupMembersAdapter, "tblConfig_HuntGroupMembers");

            AddMapping(typeof(PromptWorkflowMember), Tables.Get_tblConfig_VWM_PromptUsedInCallflowsAdapter, "tblConfig_VWM_PromptUsedInCallflows");
            AddMapping(typeof(AlarmConfig), Tables.Get_tblConfig_AlarmAdapter, "tblConfig_Alarm");
            AddMapping(typeof(VoiceQueue), Tables.Get_tblConfig_Attributes_Mitai_QueueAdapter, "tblConfig_Attributes_Mitai_Queue");

            AddMapping(typeof(Report), Tables.Get_tblReport_BaseAdapter, "tblReport_Base");
            AddMapping(typeof(ReportSchedule), Tables.Get_tblReport_SchedulesAdapter, "tblReport_Schedules");

            AddMapping(typeof(WorkLoad), Tables.Get_tblConfig_WorkLoadAdapter, "tblConfig_WorkLoad");
            AddMapping(typeof(WorkLoadMediaType), Tables.Get_tblConfig_WorkLoadMediaTypeAdapter, "tblConfig_WorkLoadMediaType");

            AddMapping(typeof(Contact), Tables.Get_tblConfig_ContactAdapter, "tblConfig_Contact");
            AddMapping(typeof(ContactGroup), Tables.Get_tblConfig_ContactGroupAdapter, "tblConfig_ContactGroup");
            AddMapping(typeof(ContactGroupContactMember), Tables.Get_tblConfig_ContactGroupMembersAdapter, "tblConfig_ContactGroupMembers");
            AddMapping(typeof(AutoMailer), Tables.Get_tblReport_Schedules_AutoMailDevicesAdapter, "tblReport_Schedules_AutoMailDevices");

            AddMapping(typeof(FlexibleReport), Tables.Get_tblFlexibleReportsAdapter, "tblFlexibleReports");
            AddMapping(typeof(AutomaticNumberIdentifier), Tables.Get_tblConfig_ANIAdapter, "tblConfig_ANI");
            AddMapping(typeof(PreAnnounce), Tables.Get_tblConfig_AgentPreannounceAdapter, "tblConfig_AgentPreannounce");
            AddMapping(typeof(SecurityList), Tables.Get_tblProfile_CardDesignsAdapter, "tblSecurity_CardDesignList");
            AddMapping(typeof(SecurityListMember), Tables.Get_tblSecurity_CardDesignList_MembersAdapter, "tblSecurity_CardDesignList_Members");
            AddMapping(typeof(WarningReason), Tables.Get_tblConfig_WarningReasonAdapter, "tblConfig_WarningReason");
            AddMapping(typeof(ScoringStopTerm), Tables.Get_tblConfig_ScoringStopTermAdapter, "tblConfig_ScoringStopTerm");
            AddMapping(typeof(EmployeeExtensionMember), Tables.Get_tblConfig_EmployeeExtensionMembersAdapter, "tblConfig_EmployeeExtensionMembers");

            AddMapping(typeof(Alarm), Tables.Get_tblConfig_AlarmConfigAdapter, "tblConfig_AlarmConfig");
            AddMapping(typeof(AlarmConfigItem), Tables.Get_tblConfig_AlarmConfigItemsAdapter, "tblConfig_AlarmConfigItems");
            AddMapping(typeof(AlarmSharing), Tables.Get_tblConfig_AlarmSharingAdapter, "tblConfig_AlarmSharing");
            AddMapping(typeof(AlarmStatus), Tables.Get_tblConfig_AlarmStatusAdapter, "tblConfig_AlarmStatus");
            AddMapping(typeof(GatewayMediaServer), Tables.Get_tblConfig_GatewayMediaServerAdapter, "tblConfig_GatewayMediaServer");
        }
        
        /// <summary>
        /// Builds a new SqlConnection from DBConnectionManager.ConnectionString, read on each call.
        /// The SqlConnection constructor does not open it, so the caller opens it and owns its
        /// disposal.
        /// </summary>
        public IDbConnection CreateConnection()
        {
            return new SqlConnection(DBConnectionManager.ConnectionString);
        }

        /// <summary>
        /// Looks up the factory for the exact type, builds a fresh adapter over the connection, and
        /// returns one of that adapter's commands. Only Delete and Insert yield a command; any
        /// other CommandTypes value returns null, so callers must check the result before using it.
        /// </summary>
        public IDbCommand CommandFrom(IDbConnection connection, Type type, CommandTypes commandType)
        {
            // ContainsKey compares Type objects exactly. Passing a subclass of a mapped type, or a
            // type never registered, lands here.
            if (!mFetchers.ContainsKey(type))
            {
                throw new ArgumentException($"The type you specified {type} was not mapped properly to it's underlying table. See the constructor for DbWrapper to map this correctly");
            }
            // The cast requires a SqlConnection. A connection from another provider throws
            // InvalidCastException here, before any command is read.
            var ds = mFetchers[type]((SqlConnection) connection);
            switch (commandType)
            {
                case CommandTypes.Delete:
                    return ds.DeleteCommand;
                case CommandTypes.Insert:
                    return ds.InsertCommand;
                // Every other enum value falls through to null instead of throwing.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns a bare command from the connection itself, with no text or parameters set. It
        /// bypasses the registry, and the caller supplies CommandText and parameters.
        /// </summary>
        public IDbCommand CommandFrom(IDbConnection connection)
        {
            return connection.CreateCommand();
        }

        public void AddParamWithValue<T>(IDbCommand command, PropertyInfo<T> propertyInfo, T value)
        {
            AddParamWithValue(command, ToParamIdentifier(propertyInfo), ConvertValue(propertyInfo, value));
        }

        /// <summary>
        /// Always creates and appends a new parameter, unlike SetParamValue, which expects the
        /// parameter to exist already. The type hint is applied before the value is assigned.
        /// </summary>
        public void AddParamWithValue(IDbCommand command, string name, object value)
        {
            var p = command.CreateParameter();
            p.ParameterName = name;
            SetParamType(p, value);
            // A null Value on an ADO.NET parameter is treated as unset rather than as SQL NULL, so
            // null is replaced with DBNull.Value. An empty Guid is not changed here and is sent as
            // a real Guid value.
            p.Value = value != null ? value : DBNull.Value;
            command.Parameters.Add(p);
        }

        /// <summary>
        /// Only a boxed Guid gets an explicit DbType. For every other value, DbType is left for the
        /// provider to infer from Value.
        /// </summary>
        void SetParamType(IDbDataParameter parameter, object value)
        {
            if (value is Guid)
            {
                parameter.DbType = DbType.Guid;
            }
        }

        /// <summary>
        /// Same name and value derivation as the generic AddParamWithValue, but it updates a
        /// parameter that must already be on the command, such as one from an adapter's insert
        /// command.
        /// </summary>
        public void SetParamValue<T>(IDbCommand command, PropertyInfo<T> propertyInfo, T value)
        {
            SetParamValue(command, ToParamIdentifier(propertyInfo), ConvertValue(propertyInfo, value));
        }

        /// <summary>
        /// Looks up an existing parameter by name and replaces its value. Both null and Guid.Empty
        /// become SQL NULL through SetParamNull.
        /// </summary>
        public void SetParamValue(IDbCommand command, string name, object value)
        {
            // Guid.Empty.Equals(object) is true only for a boxed Guid equal to the empty Guid. A
            // string of zeros, or any other type, is therefore assigned unchanged.
            if (value == null || Guid.Empty.Equals(value))
            {
                SetParamNull(command, name);
                return;
            }

            ((IDbDataParameter) command.Parameters[name]).Value = value;
        }

        /// <summary>
        /// The named parameter must already exist, and it must derive from DbParameter for the cast
        /// to succeed, as SqlParameter does. IsNullable is set before the value is replaced with
        /// DBNull.Value.
        /// </summary>
        public void SetParamNull(IDbCommand command, string name)
        {
            var p = (DbParameter) command.Parameters[name];
            p.IsNullable = true;
            p.Value = DBNull.Value;
        }

        /// <summary>
        /// Resolves the name the same way as the other property-based overloads, so "@" plus
        /// FieldName must match a parameter already on the command.
        /// </summary>
        public void SetParamNull(IDbCommand command, IPropertyInfo propertyInfo)
        {
            SetParamNull(command, ToParamIdentifier(propertyInfo));
        }

        /// <summary>
        /// Returns a new List copied from the index, so callers can modify it without touching the
        /// shared static map. Types registered without table names, such as RingGroup, never appear
        /// in the result.
        /// </summary>
        public IEnumerable<Type> GetTypesForTable(string tableName)
        {
            return mTableToEntityTypeLookup[tableName].ToList();
        }

        /// <summary>
        /// Builds the SQL Server parameter name from the property's FieldName, not from its
        /// property name. Every property-based overload goes through this method, so it must match
        /// how the adapters name their parameters.
        /// </summary>
        static string ToParamIdentifier(IPropertyInfo propertyInfo)
        {
            return "@" + propertyInfo.FieldName;
        }

        /// <summary>
        /// Every typed value reaches the database through PropertyConverter's shared instance, so
        /// any mapping from CLR values to column values lives there and not in this class.
        /// </summary>
        static object ConvertValue<T>(PropertyInfo<T> propertyInfo, T value)
        {
            return PropertyConverter.GetInstance().ToDb(propertyInfo, value);
        }

        /// <summary>
        /// Adds the fetcher first, so a duplicate type throws before any table name is indexed. It
        /// then indexes each supplied table name to the type.
        /// </summary>
        static void AddMapping(Type entityType, Func<SqlConnection, SqlDataAdapter> entityFetcher, params string[] tableNames)
        {
            mFetchers.Add(entityType, entityFetcher);
            // The params array is null only when a caller passes null explicitly. With no names it
            // is an empty array and nothing is indexed.
            if (tableNames != null) {
                tableNames.ForEach(tableName => mTableToEntityTypeLookup.Add(tableName, entityType));
            }
        }
    }
}
