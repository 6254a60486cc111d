/*
 * Holds one media server's SMDR reporting settings as a persisted entity. Each setting has a
 * backing field, a property whose setter goes through SetPropertyValue, and a PropertyInfo in the
 * nested Properties class that names its database column. LoadFields copies a query result's
 * columns into the fields, and AdditionalParams writes the current property values out as
 * parameters, so those two lists and the Properties registry must stay in step. AddBusinessRules
 * registers four kinds of rule: warnings for settings that differ from a suggested value, errors
 * for options enabled without the options they depend on, a cluster-wide duplicate System
 * Identification check, and a required media server reference. After a save,
 * InsertUpdateQueryPostOp passes the SMDR options of every ICP3300 media server in the same
 * cluster to AlarmingBusinessRules.Evaluate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using Csla;
using Csla.Core;
using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Logging;

using static jaltaRen.Configuration.BusinessObjects.Util.CommonRules;


namespace jaltaRen.Configuration.BusinessObjects
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
    /// <summary>
    /// Entity whose rows live in tblConfig_SMDROptions; there is one row per referenced media
    /// server, linked through the FKNode column.
    /// </summary>
    [Serializable]
    public class SMDROptions : Entity<SMDROptions>
    {
        /// <summary>
        /// Runs once per type, before any instance or static member is used, so the table name,
        /// column mappings and converter are in place before the first load or save.
        /// </summary>
        static SMDROptions()
        {
            // Tells the Entity base class which table this type reads from and writes to.
            SetTableName("tblConfig_SMDROptions");

            // Touching Properties here forces its static PropertyInfo fields to register first,
            // then copies the Name and ID column names into the base class's property descriptors.
            Properties.Initialize();

            // The McdReportTransfers column is declared as string, so the enum is stored as its
            // numeric value in text form. For example, All is written as "2", and Enum.Parse turns
            // "2" (or the name "All") back into All.
            PropertyConverter.GetInstance().Register<McdReportTransferOptions, string>(Properties.McdReportTransfers, aValue => ((int)aValue).ToString(), aValue => (McdReportTransferOptions)System.Enum.Parse(typeof(McdReportTransferOptions), aValue));
        }

        #region McdReportTransferOptions Enum
        /// <summary>
        /// The numeric values are what gets persisted through the converter registered in the
        /// static constructor, so renumbering them would change the meaning of stored rows. The
        /// TypeConverter supplies localized display text for each value.
        /// </summary>
        [TypeConverter(typeof(LocalizedEnumConverter<McdReportTransferOptions>))]
        public enum McdReportTransferOptions
        {
            No = 0,
            MCD = 1,
            All = 2,
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Backing fields for the public properties. Initializers give a newly constructed object
        /// its starting values, and LoadFields overwrites every one of them when an object is built
        /// from a query result.
        /// </summary>
        private bool mReportMeterPulses;

        private bool mSmdrMeterUnitPerStation;

        private int mSystemIdentification;

        private bool mOliNodeIdFormatForIncomingTrunkCalls;

        private bool mSuiteServicesReporting;

        private bool mReportInternalUnansweredCalls;

        private bool mLocationInformationReporting;

        /// <summary>
        /// Each flag that starts true and has a warning rule matches that rule's SuggestedValue.
        /// Together with the false defaults, this means a fresh object breaks none of the
        /// dependency error rules; only the MediaServerRefId rule fails until a server is assigned.
        /// </summary>
        private bool mExtendedDigitLength = true;

        /// <summary>
        /// Starts at All, which is both the value the McdReportTransfers warning rule expects and
        /// the rule's SuggestedValue.
        /// </summary>
        private McdReportTransferOptions mMcdReportTransfers = McdReportTransferOptions.All;

        private bool mNetworkFormat = true;

        private bool mReportAccountCodes = true;

        private bool mReportIncomingCalls = true;

        private bool mReportInternalCalls = true;

        private bool mReportOutgoingCalls = true;

        private bool mSmdrRecordTransfer = true;

        private bool mTimeChangeReporting = true;

        private bool mTwentyFourHourTimeReporting = true;

        private bool mNumberDeliveryReporting = true;

        private bool mExtendedTimeToAnswer = true;

        private bool mStandardizedNetworkOli = true;

        private bool mStandardizedCallIdFormat = true;

        private bool mSmdrExtendedReportingLevel1 = true;

        private bool mSmdrExtendedReportingLevel2 = true;

        private bool mReportAttendantName = true;

        private bool mAccountCodeReportingForInternalCalls = true;

        private bool mPathReportingForInternalAcd2Calls = true;

        /// <summary>
        /// Guid.Empty means no media server is assigned yet. ValidateMediaServerRefId reports this
        /// as an error, and IsHistoric treats it as not historic.
        /// </summary>
        private Guid mMediaServerRefId = Guid.Empty;

        private bool mExternalHotDeskUserReporting = true;

        private bool mTwoBChannelTransferReporting = true;
        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless constructor, used by Properties.Local to obtain an instance whose
        /// FieldManager lists the registered properties.
        /// </summary>
        private SMDROptions()
        { }

        /// <summary>
        /// Creates an object with a known identifier; the base class decides how the id is stored.
        /// </summary>
        internal SMDROptions(Guid aId) : base(aId)
        { }

        /// <summary>
        /// Builds an object from a database row. The result is handed to the base class, and
        /// LoadFields is the override that reads this type's own columns.
        /// </summary>
        public SMDROptions(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        { }
        #endregion

        #region Class Properties
        /// <summary>
        /// Name has an empty column mapping here and in Properties.Name, so it is not backed by a
        /// column of this table.
        /// </summary>
        [PropertyMetadata("")]
        public override string Name
        {
            get => base.Name;
            set => base.Name = value;
        }

        /// <summary>
        /// Each setter passes its field by reference with the matching PropertyInfo, so value
        /// changes go through the base class rather than plain assignment. LoadFields assigns the
        /// fields directly instead.
        /// </summary>
        [PropertyMetadata("ExtendedDigitLength")]
        public bool ExtendedDigitLength
        {
            get => mExtendedDigitLength;
            set => SetPropertyValue(ref mExtendedDigitLength, value, Properties.ExtendedDigitLength);
        }

        /// <summary>
        /// FieldType string matches the string column and the converter registered in the static
        /// constructor.
        /// </summary>
        [PropertyMetadata("McdReportTransfers", FieldType = typeof(string), DefaultValue = "McdReportTransferOptions.All")]
        public McdReportTransferOptions McdReportTransfers
        {
            get => mMcdReportTransfers;
            set => SetPropertyValue(ref mMcdReportTransfers, value, Properties.McdReportTransfers);
        }

        [PropertyMetadata("NetworkFormat")]
        public bool NetworkFormat
        {
            get => mNetworkFormat;
            set => SetPropertyValue(ref mNetworkFormat, value, Properties.NetworkFormat);
        }

        [PropertyMetadata("ReportAccountCodes")]
        public bool ReportAccountCodes
        {
            get => mReportAccountCodes;
            set => SetPropertyValue(ref mReportAccountCodes, value, Properties.ReportAccountCodes);
        }

        [PropertyMetadata("ReportIncomingCalls")]
        public bool ReportIncomingCalls
        {
            get => mReportIncomingCalls;
            set => SetPropertyValue(ref mReportIncomingCalls, value, Properties.ReportIncomingCalls);
        }

        [PropertyMetadata("ReportInternalCalls")]
        public bool ReportInternalCalls
        {
            get => mReportInternalCalls;
            set => SetPropertyValue(ref mReportInternalCalls, value, Properties.ReportInternalCalls);
        }

        [PropertyMetadata("ReportMeterPulses")]
        public bool ReportMeterPulses
        {
            get => mReportMeterPulses;
            set => SetPropertyValue(ref mReportMeterPulses, value, Properties.ReportMeterPulses);
        }

        [PropertyMetadata("ReportOutgoingCalls")]
        public bool ReportOutgoingCalls
        {
            get => mReportOutgoingCalls;
            set => SetPropertyValue(ref mReportOutgoingCalls, value, Properties.ReportOutgoingCalls);
        }

        [PropertyMetadata("SmdrMeterUnitPerStation")]
        public bool SmdrMeterUnitPerStation
        {
            get => mSmdrMeterUnitPerStation;
            set => SetPropertyValue(ref mSmdrMeterUnitPerStation, value, Properties.SmdrMeterUnitPerStation);
        }

        [PropertyMetadata("SmdrRecordTransfer")]
        public bool SmdrRecordTransfer
        {
            get => mSmdrRecordTransfer;
            set => SetPropertyValue(ref mSmdrRecordTransfer, value, Properties.SmdrRecordTransfer);
        }

        /// <summary>
        /// Expected to be 0 to 999 by the range warning rule. A value of -1 also breaks
        /// StandardizedNetworkOliRequirements whenever StandardizedNetworkOli is on.
        /// </summary>
        [PropertyMetadata("SystemIdentification")]
        public int SystemIdentification
        {
            get => mSystemIdentification;
            set => SetPropertyValue(ref mSystemIdentification, value, Properties.SystemIdentification);
        }

        [PropertyMetadata("TimeChangeReporting")]
        public bool TimeChangeReporting
        {
            get => mTimeChangeReporting;
            set => SetPropertyValue(ref mTimeChangeReporting, value, Properties.TimeChangeReporting);
        }

        [PropertyMetadata("TwentyFourHourTimeReporting")]
        public bool TwentyFourHourTimeReporting
        {
            get => mTwentyFourHourTimeReporting;
            set => SetPropertyValue(ref mTwentyFourHourTimeReporting, value, Properties.TwentyFourHourTimeReporting);
        }

        [PropertyMetadata("NumberDeliveryReporting")]
        public bool NumberDeliveryReporting
        {
            get => mNumberDeliveryReporting;
            set => SetPropertyValue(ref mNumberDeliveryReporting, value, Properties.NumberDeliveryReporting);
        }

        [PropertyMetadata("OliNodeIdFormatForIncomingTrunkCalls")]
        public bool OliNodeIdFormatForIncomingTrunkCalls
        {
            get => mOliNodeIdFormatForIncomingTrunkCalls;
            set => SetPropertyValue(ref mOliNodeIdFormatForIncomingTrunkCalls, value, Properties.OliNodeIdFormatForIncomingTrunkCalls);
        }

        [PropertyMetadata("ExtendedTimeToAnswer")]
        public bool ExtendedTimeToAnswer
        {
            get => mExtendedTimeToAnswer;
            set => SetPropertyValue(ref mExtendedTimeToAnswer, value, Properties.ExtendedTimeToAnswer);
        }

        [PropertyMetadata("StandardizedNetworkOli")]
        public bool StandardizedNetworkOli
        {
            get => mStandardizedNetworkOli;
            set => SetPropertyValue(ref mStandardizedNetworkOli, value, Properties.StandardizedNetworkOli);
        }

        [PropertyMetadata("StandardizedCallIdFormat")]
        public bool StandardizedCallIdFormat
        {
            get => mStandardizedCallIdFormat;
            set => SetPropertyValue(ref mStandardizedCallIdFormat, value, Properties.StandardizedCallIdFormat);
        }

        [PropertyMetadata("SuiteServicesReporting")]
        public bool SuiteServicesReporting
        {
            get => mSuiteServicesReporting;
            set => SetPropertyValue(ref mSuiteServicesReporting, value, Properties.SuiteServicesReporting);
        }

        [PropertyMetadata("ReportInternalUnansweredCalls")]
        public bool ReportInternalUnansweredCalls
        {
            get => mReportInternalUnansweredCalls;
            set => SetPropertyValue(ref mReportInternalUnansweredCalls, value, Properties.ReportInternalUnansweredCalls);
        }

        [PropertyMetadata("SmdrExtendedReportingLevel1")]
        public bool SmdrExtendedReportingLevel1
        {
            get => mSmdrExtendedReportingLevel1;
            set => SetPropertyValue(ref mSmdrExtendedReportingLevel1, value, Properties.SmdrExtendedReportingLevel1);
        }

        [PropertyMetadata("SmdrExtendedReportingLevel2")]
        public bool SmdrExtendedReportingLevel2
        {
            get => mSmdrExtendedReportingLevel2;
            set => SetPropertyValue(ref mSmdrExtendedReportingLevel2, value, Properties.SmdrExtendedReportingLevel2);
        }

        [PropertyMetadata("ReportAttendantName")]
        public bool ReportAttendantName
        {
            get => mReportAttendantName;
            set => SetPropertyValue(ref mReportAttendantName, value, Properties.ReportAttendantName);
        }

        [PropertyMetadata("AccountCodeReportingForInternalCalls")]
        public bool AccountCodeReportingForInternalCalls
        {
            get => mAccountCodeReportingForInternalCalls;
            set => SetPropertyValue(ref mAccountCodeReportingForInternalCalls, value, Properties.AccountCodeReportingForInternalCalls);
        }

        [PropertyMetadata("PathReportingForInternalAcd2Calls")]
        public bool PathReportingForInternalAcd2Calls
        {
            get => mPathReportingForInternalAcd2Calls;
            set => SetPropertyValue(ref mPathReportingForInternalAcd2Calls, value, Properties.PathReportingForInternalAcd2Calls);
        }

        /// <summary>
        /// Stored in the FKNode column rather than a column named after the property. It is used to
        /// look up the owning media server for the historic check, the cluster checks and the
        /// post-save re-evaluation.
        /// </summary>
        [PropertyMetadata("FKNode")]
        public Guid MediaServerRefId
        {
            get => mMediaServerRefId;
            set => SetPropertyValue(ref mMediaServerRefId, value, Properties.MediaServerRefId);
        }

        [PropertyMetadata("ExternalHotDeskUserReporting")]
        public bool ExternalHotDeskUserReporting
        {
            get => mExternalHotDeskUserReporting;
            set => SetPropertyValue(ref mExternalHotDeskUserReporting, value, Properties.ExternalHotDeskUserReporting);
        }

        [PropertyMetadata("LocationInformationReporting")]
        public bool LocationInformationReporting
        {
            get => mLocationInformationReporting;
            set => SetPropertyValue(ref mLocationInformationReporting, value, Properties.LocationInformationReporting);
        }

        [PropertyMetadata("TwoBChannelTransferReporting")]
        public bool TwoBChannelTransferReporting
        {
            get => mTwoBChannelTransferReporting;
            set => SetPropertyValue(ref mTwoBChannelTransferReporting, value, Properties.TwoBChannelTransferReporting);
        }
        #endregion

        #region AbstractEntityBase Overrides
        /// <summary>
        /// Returns the table name and Name as this entity's constraint values for the base class.
        /// </summary>
        protected override string[] ConstraintValues() =>
            new string[] { TableName, Name };

        /// <summary>
        /// Reads every persisted column by its PropertyInfo and assigns the backing fields
        /// directly, so the object ends up holding exactly the row's values rather than the field
        /// initializer defaults.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            mExtendedDigitLength = aQueryResult.GetField<bool>(Properties.ExtendedDigitLength);
            // The column holds the enum in text form; the conversion registered for this property
            // in the static constructor maps it back to McdReportTransferOptions.
            mMcdReportTransfers = aQueryResult.GetField<McdReportTransferOptions>(Properties.McdReportTransfers);
            mNetworkFormat = aQueryResult.GetField<bool>(Properties.NetworkFormat);
            mReportAccountCodes = aQueryResult.GetField<bool>(Properties.ReportAccountCodes);
            mReportIncomingCalls = aQueryResult.GetField<bool>(Properties.ReportIncomingCalls);
            mReportInternalCalls = aQueryResult.GetField<bool>(Properties.ReportInternalCalls);
            mReportMeterPulses = aQueryResult.GetField<bool>(Properties.ReportMeterPulses);
            mReportOutgoingCalls = aQueryResult.GetField<bool>(Properties.ReportOutgoingCalls);
            mSmdrMeterUnitPerStation = aQueryResult.GetField<bool>(Properties.SmdrMeterUnitPerStation);
            mSmdrRecordTransfer = aQueryResult.GetField<bool>(Properties.SmdrRecordTransfer);
            mSystemIdentification = aQueryResult.GetField<int>(Properties.SystemIdentification);
            mTimeChangeReporting = aQueryResult.GetField<bool>(Properties.TimeChangeReporting);
            mTwentyFourHourTimeReporting = aQueryResult.GetField<bool>(Properties.TwentyFourHourTimeReporting);
            mNumberDeliveryReporting = aQueryResult.GetField<bool>(Properties.NumberDeliveryReporting);
            mOliNodeIdFormatForIncomingTrunkCalls = aQueryResult.GetField<bool>(Properties.OliNodeIdFormatForIncomingTrunkCalls);
            mExtendedTimeToAnswer = aQueryResult.GetField<bool>(Properties.ExtendedTimeToAnswer);
            mStandardizedNetworkOli = aQueryResult.GetField<bool>(Properties.StandardizedNetworkOli);
            mStandardizedCallIdFormat = aQueryResult.GetField<bool>(Properties.StandardizedCallIdFormat);
            mSuiteServicesReporting = aQueryResult.GetField<bool>(Properties.SuiteServicesReporting);
            mReportInternalUnansweredCalls = aQueryResult.GetField<bool>(Properties.ReportInternalUnansweredCalls);
            mSmdrExtendedReportingLevel1 = aQueryResult.GetField<bool>(Properties.SmdrExtendedReportingLevel1);
            mSmdrExtendedReportingLevel2 = aQueryResult.GetField<bool>(Properties.SmdrExtendedReportingLevel2);
            mReportAttendantName = aQueryResult.GetField<bool>(Properties.ReportAttendantName);
            mAccountCodeReportingForInternalCalls = aQueryResult.GetField<bool>(Properties.AccountCodeReportingForInternalCalls);
            mPathReportingForInternalAcd2Calls = aQueryResult.GetField<bool>(Properties.PathReportingForInternalAcd2Calls);
            // The server reference comes from the FKNode column named in
            // Properties.MediaServerRefId.
            mMediaServerRefId = aQueryResult.GetField<Guid>(Properties.MediaServerRefId);
            mExternalHotDeskUserReporting = aQueryResult.GetField<bool>(Properties.ExternalHotDeskUserReporting);
            mLocationInformationReporting = aQueryResult.GetField<bool>(Properties.LocationInformationReporting);
            mTwoBChannelTransferReporting = aQueryResult.GetField<bool>(Properties.TwoBChannelTransferReporting);
        }

        /// <summary>
        /// Adds every persisted property to the parameter dictionary the base class uses for insert
        /// and update. These are the same 29 properties, in the same order, as LoadFields, so a new
        /// column needs an entry in both places plus a PropertyInfo in Properties.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.ExtendedDigitLength, ExtendedDigitLength);
            // Passed as the enum value; the string column type comes from the property's FieldType
            // and its registered converter.
            AddParamTo(aParams, Properties.McdReportTransfers, McdReportTransfers);
            AddParamTo(aParams, Properties.NetworkFormat, NetworkFormat);
            AddParamTo(aParams, Properties.ReportAccountCodes, ReportAccountCodes);
            AddParamTo(aParams, Properties.ReportIncomingCalls, ReportIncomingCalls);
            AddParamTo(aParams, Properties.ReportInternalCalls, ReportInternalCalls);
            AddParamTo(aParams, Properties.ReportMeterPulses, ReportMeterPulses);
            AddParamTo(aParams, Properties.ReportOutgoingCalls, ReportOutgoingCalls);
            AddParamTo(aParams, Properties.SmdrMeterUnitPerStation, SmdrMeterUnitPerStation);
            AddParamTo(aParams, Properties.SmdrRecordTransfer, SmdrRecordTransfer);
            AddParamTo(aParams, Properties.SystemIdentification, SystemIdentification);
            AddParamTo(aParams, Properties.TimeChangeReporting, TimeChangeReporting);
            AddParamTo(aParams, Properties.TwentyFourHourTimeReporting, TwentyFourHourTimeReporting);
            AddParamTo(aParams, Properties.NumberDeliveryReporting, NumberDeliveryReporting);
            AddParamTo(aParams, Properties.OliNodeIdFormatForIncomingTrunkCalls, OliNodeIdFormatForIncomingTrunkCalls);
            AddParamTo(aParams, Properties.ExtendedTimeToAnswer, ExtendedTimeToAnswer);
            AddParamTo(aParams, Properties.StandardizedNetworkOli, StandardizedNetworkOli);
            AddParamTo(aParams, Properties.StandardizedCallIdFormat, StandardizedCallIdFormat);
            AddParamTo(aParams, Properties.SuiteServicesReporting, SuiteServicesReporting);
            AddParamTo(aParams, Properties.ReportInternalUnansweredCalls, ReportInternalUnansweredCalls);
            AddParamTo(aParams, Properties.SmdrExtendedReportingLevel1, SmdrExtendedReportingLevel1);
            AddParamTo(aParams, Properties.SmdrExtendedReportingLevel2, SmdrExtendedReportingLevel2);
            AddParamTo(aParams, Properties.ReportAttendantName, ReportAttendantName);
            AddParamTo(aParams, Properties.AccountCodeReportingForInternalCalls, AccountCodeReportingForInternalCalls);
            AddParamTo(aParams, Properties.PathReportingForInternalAcd2Calls, PathReportingForInternalAcd2Calls);
            AddParamTo(aParams, Properties.MediaServerRefId, MediaServerRefId);
            AddParamTo(aParams, Properties.ExternalHotDeskUserReporting, ExternalHotDeskUserReporting);
            AddParamTo(aParams, Properties.LocationInformationReporting, LocationInformationReporting);
            AddParamTo(aParams, Properties.TwoBChannelTransferReporting, TwoBChannelTransferReporting);
        }

        /// <summary>
        /// Rules are registered in four groups: warnings where a setting differs from its suggested
        /// value, errors where an enabled option lacks a required option, a duplicate System
        /// Identification warning across the cluster, and an error for a missing media server. The
        /// last argument of each AddRule call is the rule's priority.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // FalseValueValidation is used here as a warning that fires when the flag is false,
            // paired with SuggestedValue true. TrueValueValidation below is the reverse.
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.ExtendedDigitLength.Name, RuleSeverity.Warning, Resources.WarningExtendedDigitLengthNo) { RuleIdentifier = "Extended Digit Length", SuggestedValue = true }, 1);
            // Warns when the McdReportTransfers field value does not match the pattern ^All$
            // exactly. The suggested value is All.
            ValidationRules.AddRule(RegExMatch, new RegExRuleArgs(Properties.McdReportTransfers.FieldName, "^All$", RuleSeverity.Warning) { Description = Resources.WarningMcdReportTransfersNotAll, RuleIdentifier = "MCD - Report Transfers", SuggestedValue = McdReportTransferOptions.All }, 1);
            // The custom rule only applies on non-historic servers: a historic server always
            // passes, otherwise NetworkFormat false triggers the warning.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(NetworkFormatAlarmOnNonHistoricMediaServer, new RuleArgs(Properties.NetworkFormat.Name, RuleSeverity.Warning, Resources.WarningNetworkFormatNo) { RuleIdentifier = "Network Format", SuggestedValue = true }, 2);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.ReportAccountCodes.Name, RuleSeverity.Warning, Resources.WarningReportAccountCodesNo) { RuleIdentifier = "Report Account Codes", SuggestedValue = true }, 3);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.ReportIncomingCalls.Name, RuleSeverity.Warning, Resources.WarningReportIncomingCallsNo) { RuleIdentifier = "Report Incoming Calls", SuggestedValue = true }, 4);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.ReportInternalCalls.Name, RuleSeverity.Warning, Resources.WarningReportInternalCallsNo) { RuleIdentifier = "Report Internal Calls", SuggestedValue = true }, 5);
            // The reverse case: ReportMeterPulses is expected to be off, so the rule warns when it
            // is true and suggests false.
            ValidationRules.AddRule(TrueValueValidation, new RuleArgs(Properties.ReportMeterPulses.Name, RuleSeverity.Warning, Resources.WarningReportMeterPulsesYes) { RuleIdentifier = "Report Meter Pulses", SuggestedValue = false }, 6);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.ReportOutgoingCalls.Name, RuleSeverity.Warning, Resources.WarningReportOutgoingCallsNo) { RuleIdentifier = "Report Outgoing Calls", SuggestedValue = true }, 7);
            // Uses the historic-aware rule instead of TrueValueValidation, so turning
            // SmdrMeterUnitPerStation on only warns when the server is not historic.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(SMDRMeterUnitPerStationAlarmOnNonHistoricMediaServer, new RuleArgs(Properties.SmdrMeterUnitPerStation.Name, RuleSeverity.Warning, Resources.WarningSmdrMeterUnitPerStationYes) { RuleIdentifier = "SMDR Meter Unit Per Station", SuggestedValue = false }, 7);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.SmdrRecordTransfer.Name, RuleSeverity.Warning, Resources.WarningSmdrRecordTransferNo) { RuleIdentifier = "SMDR Record Transfer", SuggestedValue = true }, 8);
            // Range check with both bounds included, 0 to 999. For example, 1000 or -1 raises the
            // warning and 0 does not.
            ValidationRules.AddRule<object, ValueInRangeRuleArgs<int>>(ValueInRange<int>, new ValueInRangeRuleArgs<int>(Properties.SystemIdentification.Name, Resources.WarningSystemIdentificationBlank, RuleSeverity.Warning, 0, 999) { RuleIdentifier = "System Identification" }, 8);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.TimeChangeReporting.Name, RuleSeverity.Warning, Resources.WarningTimeChangeReportingNo) { RuleIdentifier = "Time Change Reporting", SuggestedValue = true }, 9);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.TwentyFourHourTimeReporting.Name, RuleSeverity.Warning, Resources.WarningTwentyFourHourTimeReportingNo) { RuleIdentifier = "Twenty-four Hour Time Reporting", SuggestedValue = true }, 10);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.NumberDeliveryReporting.Name, RuleSeverity.Warning, Resources.WarningNumberDeliveryReportingNo) { RuleIdentifier = "ANI/DNIS/ISDN/CLASS Number Delivery Reporting", SuggestedValue = true }, 11);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.ExtendedTimeToAnswer.Name, RuleSeverity.Warning, Resources.WarningExtendedTimeToAnswerNo) { RuleIdentifier = "Extended Time To Answer", SuggestedValue = true }, 13);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.StandardizedNetworkOli.Name, RuleSeverity.Warning, Resources.WarningStandardizedNetworkOliNo) { RuleIdentifier = "Standardized Network OLI", SuggestedValue = true }, 14);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.StandardizedCallIdFormat.Name, RuleSeverity.Warning, Resources.WarningStandardizedCallIdFormatNo) { RuleIdentifier = "Standardized Call ID Format", SuggestedValue = true }, 15);

            // The two level flags each get a warning when off, independent of the dependency
            // errors registered further down.
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.SmdrExtendedReportingLevel1.Name, RuleSeverity.Warning, Resources.WarningSmdrExtendedReportingLevel1No) { RuleIdentifier = "SMDR Extended Reporting Level 1", SuggestedValue = true }, 18);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.SmdrExtendedReportingLevel2.Name, RuleSeverity.Warning, Resources.WarningSmdrExtendedReportingLevel2No) { RuleIdentifier = "SMDR Extended Reporting Level 2", SuggestedValue = true }, 19);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.ReportAttendantName.Name, RuleSeverity.Warning, Resources.WarningReportAttendantNameNo) { RuleIdentifier = "Report Attendant Name", SuggestedValue = true }, 20);
            // Historic-aware like the NetworkFormat rule: AccountCodeReportingForInternalCalls
            // false warns only for a non-historic server.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(AccountCodeReportingForInternalCallsNonHistoric, new RuleArgs(Properties.AccountCodeReportingForInternalCalls.Name, RuleSeverity.Warning, Resources.WarningAccountCodeReportingForInternalCallsNo) { RuleIdentifier = "Account Code Reporting for Internal Calls", SuggestedValue = true }, 21);
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.PathReportingForInternalAcd2Calls.Name, RuleSeverity.Warning, Resources.WarningPathReportingForInternalAcd2CallsNo) { RuleIdentifier = "Path Reporting for Internal ACD2 Calls", SuggestedValue = true }, 22);
            // Unlike its neighbours, this rule sets no RuleIdentifier.
            ValidationRules.AddRule(FalseValueValidation, new RuleArgs(Properties.ExternalHotDeskUserReporting.Name, RuleSeverity.Warning, Resources.WarningExternalHotDeskUserReportingNo) { SuggestedValue = true }, 23);

            // The dependency errors check only direct requirements. With every flag on, turning
            // off ExtendedDigitLength breaks the Level1 rule, but the Level2 rule still passes
            // because Level1 itself is still true.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(SmdrExtendedReportingLevel2Requirements, new RuleArgs(Properties.SmdrExtendedReportingLevel2.Name, RuleSeverity.Error, Resources.ErrorSmdrExtendedReportingLevel2Requirements), 1);
            // OliNodeIdFormatForIncomingTrunkCalls may only be on while NetworkFormat is on.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(OliNodeIdFormatForIncomingTrunkCallsRequirements, new RuleArgs(Properties.OliNodeIdFormatForIncomingTrunkCalls.Name, RuleSeverity.Error, Resources.ErrorOliNodeIdFormatForIncomingTrunkCallsRequirements), 1);
            // ReportInternalUnansweredCalls may only be on while SmdrExtendedReportingLevel1 is
            // on.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(ReportInternalUnansweredCallsRequirements, new RuleArgs(Properties.ReportInternalUnansweredCalls.Name, RuleSeverity.Error, Resources.ErrorReportInternalUnansweredCallsRequirements) { RuleIdentifier = "Report Internal Unanswered Calls" }, 1);
            // Level1 needs ExtendedDigitLength, ExtendedTimeToAnswer, StandardizedNetworkOli and
            // StandardizedCallIdFormat all on.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(SmdrExtendedReportingLevel1Requirements, new RuleArgs(Properties.SmdrExtendedReportingLevel1.Name, RuleSeverity.Error, Resources.ErrorSmdrExtendedReportingLevel1Requirements), 1);
            // StandardizedNetworkOli may only be on when SystemIdentification is not -1.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(StandardizedNetworkOliRequirements, new RuleArgs(Properties.StandardizedNetworkOli.Name, RuleSeverity.Error, Resources.ErrorStandardizedNetworkOliRequirements), 1);
            // ExternalHotDeskUserReporting needs both extended reporting levels on.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(ExternalHotDeskUserReportingRequirements, new RuleArgs(Properties.ExternalHotDeskUserReporting.Name, RuleSeverity.Error, Resources.ErrorExternalHotDeskUserReportingRequirements), 1);
            ValidationRules.AddRule<SMDROptions, RuleArgs>(LocationInformationReportingRequirements, new RuleArgs(Properties.LocationInformationReporting.Name, RuleSeverity.Error, Resources.ErrorLocationInformationReportingRequirements), 1);
            // LocationInformationReporting and TwoBChannelTransferReporting each require
            // SmdrExtendedReportingLevel2.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(TwoBChannelTransferReportingRequirements, new RuleArgs(Properties.TwoBChannelTransferReporting.Name, RuleSeverity.Error, Resources.ErrorTwoBChannelTransferReportingRequirements), 1);

            // Registered under the UniqueSystemIDInSameCluster resource text instead of a property
            // name, so the warning is not tied to the SystemIdentification property itself.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(ValidateNoDuplicateSystemIDInSameCluster, new RuleArgs(Resources.UniqueSystemIDInSameCluster, RuleSeverity.Warning, Resources.MediaServerDuplicateSystemIDsInSameCluster) { RuleIdentifier = "There is a duplicate System ID in media servers in the same Cluster" }, 2);

            // Setting CSLA's ProcessThroughPriority to int.MaxValue makes rule checking keep going
            // through every priority instead of stopping once a higher-priority rule is broken. It
            // is a setting on ValidationRules, so it covers all rules registered here, not just
            // the one added after it.
            ValidationRules.ProcessThroughPriority = int.MaxValue;
            // Error when no media server is referenced, that is, when MediaServerRefId is
            // Guid.Empty.
            ValidationRules.AddRule<SMDROptions, RuleArgs>(ValidateMediaServerRefId, new RuleArgs(Properties.MediaServerRefId.Name, RuleSeverity.Error, Resources.ErrorMediaServerRefId), 2);
        }
        #endregion

        #region Validation Rules
        /// <summary>
        /// Returns true only when the object references a server, the MediaServersAll lookup
        /// returns a server for it, and that server's IsHistorical flag is set. Any other case
        /// counts as not historic.
        /// </summary>
        private static bool IsHistoric(SMDROptions target)
        {
            // The lookup runs before the Guid.Empty check below, so it is also made with an empty
            // id.
            MediaServerBase mServer = LookUpManager.MediaServersAll[target.MediaServerRefId];

            return (target.MediaServerRefId != Guid.Empty && mServer != null && mServer.IsHistorical);
        }

        /// <summary>
        /// A historic server always passes. Otherwise the rule passes only while
        /// SmdrMeterUnitPerStation is false, so turning it on raises the warning.
        /// </summary>
        private static bool SMDRMeterUnitPerStationAlarmOnNonHistoricMediaServer(SMDROptions target, RuleArgs e)
        {
            return IsHistoric(target) ? true : !target.SmdrMeterUnitPerStation;
        }

        /// <summary>
        /// A historic server always passes. Otherwise the rule returns NetworkFormat, so false
        /// breaks the rule and raises the warning.
        /// </summary>
        private static bool NetworkFormatAlarmOnNonHistoricMediaServer(SMDROptions target, RuleArgs e)
        {
            return IsHistoric(target) ? true : target.NetworkFormat;
        }

        /// <summary>
        /// Same shape as the NetworkFormat rule, applied to AccountCodeReportingForInternalCalls.
        /// </summary>
        private static bool AccountCodeReportingForInternalCallsNonHistoric(SMDROptions target, RuleArgs e)
        {
            return IsHistoric(target) ? true : target.AccountCodeReportingForInternalCalls;
        }

        /// <summary>
        /// Runs after this object is inserted or updated. It re-runs the alarming rules for every
        /// SMDR options object in this server's cluster, because this object's System
        /// Identification takes part in their duplicate checks too.
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            // Looks in the voice-only server cache first and falls back to MediaServerBase.GetByID
            // when the cache has no match.
            MediaServerBase targetServer = LookUpManager.MediaServerVoiceOnly.FirstOrDefault(server => Equals(server.ID, MediaServerRefId)) ?? MediaServerBase.GetByID(MediaServerRefId);

            // If the server cannot be found, no sibling is re-evaluated, but the base
            // post-operation still runs.
            if (targetServer != null)
            {
                // Loads the media server collection, keeps the servers whose ClusterNameRefId
                // equals the target's, keeps only ICP3300MediaServer instances, and takes each
                // one's SMDR options. The result includes the target server itself when it is one
                // of those.
                foreach (SMDROptions smdrOptions in from server in new MediaServerCollection().Load().Where(MediaServerBase.Properties.ClusterNameRefId, targetServer.ClusterNameRefId).OfType<ICP3300MediaServer>()
                                                    select server.GetSmdrOptions())
                {
                    // Each sibling's options are evaluated one at a time in this loop.
                    AlarmingBusinessRules.Evaluate(smdrOptions);
                }
            }

            // The base post-operation is called last, after the cluster re-evaluation.
            base.InsertUpdateQueryPostOp(aConnection);
        }

        /// <summary>
        /// Passes (returns true) unless LookUpManager.SmdrOptions holds another record, with a
        /// different ID, that has the same SystemIdentification and whose server
        /// CheckDuplicateSystemIDAction places in the same cluster. For example, with System ID 5
        /// on servers S1 and S2 in cluster C, both records break the rule.
        /// </summary>
        private static bool ValidateNoDuplicateSystemIDInSameCluster(SMDROptions aTarget, RuleArgs aArgs) =>
            LookUpManager.SmdrOptions.Where(s => s.ID != aTarget.ID && s.SystemIdentification == aTarget.SystemIdentification && CheckDuplicateSystemIDAction(aTarget.MediaServerRefId, s.MediaServerRefId)).Any() ? false : true;

        /// <summary>
        /// Decides whether two server references count as different servers in the same cluster. It
        /// returns false for the same server, an unresolvable server, or servers in different
        /// clusters.
        /// </summary>
        private static bool CheckDuplicateSystemIDAction(Guid mserver1, Guid mserver2)
        {
            // Two records pointing at the same server are not treated as a cluster duplicate; the
            // case is only logged. This also covers two records that both have Guid.Empty.
            if (mserver1 == mserver2)
            {
                Logger.Log(Level.Information, "CheckDuplicateSystemIDAction() Referenced to the same server, might be a duplicate rows issue");
                return false;
            }

            // Each reference is resolved from the voice-only cache first, with
            // MediaServerBase.GetByID as the fallback.
            MediaServerBase server1 = LookUpManager.MediaServerVoiceOnly[mserver1] ?? MediaServerBase.GetByID(mserver1);
            MediaServerBase server2 = LookUpManager.MediaServerVoiceOnly[mserver2] ?? MediaServerBase.GetByID(mserver2);

            // If either server cannot be resolved, the pair does not count as a duplicate.
            if (server1 == null || server2 == null) return false;

            // Cluster membership is decided only by equal ClusterNameRefId values.
            return server1.ClusterNameRefId == server2.ClusterNameRefId;
        }

        /// <summary>
        /// Breaks when TwoBChannelTransferReporting is on while SmdrExtendedReportingLevel2 is off.
        /// </summary>
        private static bool TwoBChannelTransferReportingRequirements(SMDROptions aTarget, RuleArgs aArgs) => ValidateOptionRequirements(aTarget.TwoBChannelTransferReporting, aTarget.SmdrExtendedReportingLevel2);

        /// <summary>
        /// Breaks when LocationInformationReporting is on while SmdrExtendedReportingLevel2 is off.
        /// </summary>
        private static bool LocationInformationReportingRequirements(SMDROptions aTarget, RuleArgs aArgs) => ValidateOptionRequirements(aTarget.LocationInformationReporting, aTarget.SmdrExtendedReportingLevel2);

        /// <summary>
        /// Sets the suggested value on every evaluation, then requires both levels. For example,
        /// HotDesk on, Level1 on and Level2 off gives false, which is an error.
        /// </summary>
        private static bool ExternalHotDeskUserReportingRequirements(SMDROptions aTarget, RuleArgs aArgs)
        {
            // The suggestion is always true, that is, turn the prerequisites on rather than the
            // option off.
            aArgs.SuggestedValue = true;
            return ValidateOptionRequirements(aTarget.ExternalHotDeskUserReporting,
                                          aTarget.SmdrExtendedReportingLevel1,
                                          aTarget.SmdrExtendedReportingLevel2);
        }

        /// <summary>
        /// The only requirement is a non-empty server reference; whether the referenced server
        /// exists is not checked here.
        /// </summary>
        private static bool ValidateMediaServerRefId(SMDROptions aObj, RuleArgs aArgs) => aObj.MediaServerRefId != Guid.Empty;

        /// <summary>
        /// SystemIdentification other than -1 is the sole requirement; values outside 0 to 999
        /// other than -1 still pass this rule and only trip the range warning.
        /// </summary>
        private static bool StandardizedNetworkOliRequirements(SMDROptions aTarget, RuleArgs aArgs) => ValidateOptionRequirements(aTarget.StandardizedNetworkOli, aTarget.SystemIdentification != -1);

        /// <summary>
        /// Computes a suggestion and then checks the four prerequisites. With ExtendedDigitLength
        /// off and Level1 on, the suggestion is false and the rule breaks.
        /// </summary>
        private static bool SmdrExtendedReportingLevel1Requirements(SMDROptions aTarget, RuleArgs aArgs)
        {
            // The suggested Level1 value is the AND of the four prerequisites, so the suggestion
            // is to leave Level1 off whenever any of them is off.
            aArgs.SuggestedValue = aTarget.ExtendedDigitLength && aTarget.ExtendedTimeToAnswer && aTarget.StandardizedNetworkOli && aTarget.StandardizedCallIdFormat;
            return ValidateOptionRequirements(aTarget.SmdrExtendedReportingLevel1,
                                              aTarget.ExtendedDigitLength,
                                              aTarget.ExtendedTimeToAnswer,
                                              aTarget.StandardizedNetworkOli,
                                              aTarget.StandardizedCallIdFormat);
        }

        /// <summary>
        /// Breaks when ReportInternalUnansweredCalls is on while SmdrExtendedReportingLevel1 is
        /// off.
        /// </summary>
        private static bool ReportInternalUnansweredCallsRequirements(SMDROptions aTarget, RuleArgs aArgs) => ValidateOptionRequirements(aTarget.ReportInternalUnansweredCalls, aTarget.SmdrExtendedReportingLevel1);

        /// <summary>
        /// Breaks when OliNodeIdFormatForIncomingTrunkCalls is on while NetworkFormat is off.
        /// </summary>
        private static bool OliNodeIdFormatForIncomingTrunkCallsRequirements(SMDROptions aTarget, RuleArgs aArgs) => ValidateOptionRequirements(aTarget.OliNodeIdFormatForIncomingTrunkCalls, aTarget.NetworkFormat);

        /// <summary>
        /// Suggests mirroring Level1 and breaks when Level2 is on without Level1.
        /// </summary>
        private static bool SmdrExtendedReportingLevel2Requirements(SMDROptions aTarget, RuleArgs aArgs)
        {
            // When Level1 is off, the suggestion for Level2 becomes false.
            aArgs.SuggestedValue = aTarget.SmdrExtendedReportingLevel1;
            return ValidateOptionRequirements(aTarget.SmdrExtendedReportingLevel2, aTarget.SmdrExtendedReportingLevel1);
        }

        /// <summary>
        /// Shared check for the dependency rules: a disabled option always passes, and an enabled
        /// one passes only when every requirement is true.
        /// </summary>
        private static bool ValidateOptionRequirements(bool aOption, params bool[] aRequirements)
        {
            // Aggregate starts at true and ANDs each requirement. For example, option true with
            // requirements (true, false) gives false, option false gives true, and an empty
            // requirement list gives true.
            return !aOption || aRequirements.Aggregate(true, (aCurrent, aRequirement) => aCurrent && aRequirement);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Registry of PropertyInfo descriptors. Each one carries the property name, display text,
        /// default value, database column (FieldName) and column type used by LoadFields,
        /// AdditionalParams and the rules.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Instance created on first use by Local, used only to read the registered property
            /// list.
            /// </summary>
            private static SMDROptions local;

            /// <summary>
            /// Name-to-descriptor map built once by GetAll and shared by every later call.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// sync guards creation of Local, and lLookupSync guards building the lookup map.
            /// </summary>
            private static object sync = new object();
            private static object lLookupSync = new object();

            /// <summary>
            /// An empty FieldName means Name has no column here; Initialize copies this mapping
            /// into the base class.
            /// </summary>
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(SMDROptions), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "", FieldType = typeof(string) });
            /// <summary>
            /// These descriptor defaults are false, while several backing fields start true, so a
            /// new object's values come from the field initializers rather than these defaults.
            /// </summary>
            public static PropertyInfo<bool> ExtendedDigitLength = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("ExtendedDigitLength", "ExtendedDigitLength", false) { FieldName = "ExtendedDigitLength", FieldType = typeof(bool) });
            /// <summary>
            /// Descriptor for the enum property, with default All and a string column type.
            /// </summary>
            public static PropertyInfo<McdReportTransferOptions> McdReportTransfers = RegisterProperty<McdReportTransferOptions>(typeof(SMDROptions), new PropertyInfo<McdReportTransferOptions>("McdReportTransfers", "McdReportTransfers", McdReportTransferOptions.All) { FieldName = "McdReportTransfers", FieldType = typeof(string) });
            public static PropertyInfo<bool> NetworkFormat = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("NetworkFormat", "NetworkFormat", false) { FieldName = "NetworkFormat", FieldType = typeof(bool) });
            public static PropertyInfo<bool> ReportAccountCodes = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("ReportAccountCodes", "ReportAccountCodes", false) { FieldName = "ReportAccountCodes", FieldType = typeof(bool) });
            public static PropertyInfo<bool> ReportIncomingCalls = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("ReportIncomingCalls", "ReportIncomingCalls", false) { FieldName = "ReportIncomingCalls", FieldType = typeof(bool) });
            public static PropertyInfo<bool> ReportInternalCalls = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("ReportInternalCalls", "ReportInternalCalls", false) { FieldName = "ReportInternalCalls", FieldType = typeof(bool) });
            public static PropertyInfo<bool> ReportMeterPulses = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("ReportMeterPulses", "ReportMeterPulses", false) { FieldName = "ReportMeterPulses", FieldType = typeof(bool) });
            public static PropertyInfo<bool> ReportOutgoingCalls = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("ReportOutgoingCalls", "ReportOutgoingCalls", false) { FieldName = "ReportOutgoingCalls", FieldType = typeof(bool) });
            public static PropertyInfo<bool> SmdrMeterUnitPerStation = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("SmdrMeterUnitPerStation", "SmdrMeterUnitPerStation", false) { FieldName = "SmdrMeterUnitPerStation", FieldType = typeof(bool) });
            public static PropertyInfo<bool> SmdrRecordTransfer = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("SmdrRecordTransfer", "SmdrRecordTransfer", false) { FieldName = "SmdrRecordTransfer", FieldType = typeof(bool) });
            /// <summary>
            /// Integer column with descriptor default 0.
            /// </summary>
            public static PropertyInfo<int> SystemIdentification = RegisterProperty<int>(typeof(SMDROptions), new PropertyInfo<int>("SystemIdentification", "SystemIdentification", 0) { FieldName = "SystemIdentification", FieldType = typeof(int) });
            public static PropertyInfo<bool> TimeChangeReporting = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("TimeChangeReporting", "TimeChangeReporting", false) { FieldName = "TimeChangeReporting", FieldType = typeof(bool) });
            public static PropertyInfo<bool> TwentyFourHourTimeReporting = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("TwentyFourHourTimeReporting", "TwentyFourHourTimeReporting", false) { FieldName = "TwentyFourHourTimeReporting", FieldType = typeof(bool) });
            public static PropertyInfo<bool> NumberDeliveryReporting = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("NumberDeliveryReporting", "NumberDeliveryReporting", false) { FieldName = "NumberDeliveryReporting", FieldType = typeof(bool) });
            public static PropertyInfo<bool> OliNodeIdFormatForIncomingTrunkCalls = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("OliNodeIdFormatForIncomingTrunkCalls", "OliNodeIdFormatForIncomingTrunkCalls", false) { FieldName = "OliNodeIdFormatForIncomingTrunkCalls", FieldType = typeof(bool) });
            public static PropertyInfo<bool> ExtendedTimeToAnswer = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("ExtendedTimeToAnswer", "ExtendedTimeToAnswer", false) { FieldName = "ExtendedTimeToAnswer", FieldType = typeof(bool) });
            public static PropertyInfo<bool> StandardizedNetworkOli = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("StandardizedNetworkOli", "StandardizedNetworkOli", false) { FieldName = "StandardizedNetworkOli", FieldType = typeof(bool) });
            public static PropertyInfo<bool> StandardizedCallIdFormat = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("StandardizedCallIdFormat", "StandardizedCallIdFormat", false) { FieldName = "StandardizedCallIdFormat", FieldType = typeof(bool) });
            public static PropertyInfo<bool> SuiteServicesReporting = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("SuiteServicesReporting", "SuiteServicesReporting", false) { FieldName = "SuiteServicesReporting", FieldType = typeof(bool) });
            public static PropertyInfo<bool> ReportInternalUnansweredCalls = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("ReportInternalUnansweredCalls", "ReportInternalUnansweredCalls", false) { FieldName = "ReportInternalUnansweredCalls", FieldType = typeof(bool) });
            public static PropertyInfo<bool> SmdrExtendedReportingLevel1 = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("SmdrExtendedReportingLevel1", "SmdrExtendedReportingLevel1", false) { FieldName = "SmdrExtendedReportingLevel1", FieldType = typeof(bool) });
            public static PropertyInfo<bool> SmdrExtendedReportingLevel2 = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("SmdrExtendedReportingLevel2", "SmdrExtendedReportingLevel2", false) { FieldName = "SmdrExtendedReportingLevel2", FieldType = typeof(bool) });
            public static PropertyInfo<bool> ReportAttendantName = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("ReportAttendantName", "ReportAttendantName", false) { FieldName = "ReportAttendantName", FieldType = typeof(bool) });
            public static PropertyInfo<bool> AccountCodeReportingForInternalCalls = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("AccountCodeReportingForInternalCalls", "AccountCodeReportingForInternalCalls", false) { FieldName = "AccountCodeReportingForInternalCalls", FieldType = typeof(bool) });
            public static PropertyInfo<bool> PathReportingForInternalAcd2Calls = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("PathReportingForInternalAcd2Calls", "PathReportingForInternalAcd2Calls", false) { FieldName = "PathReportingForInternalAcd2Calls", FieldType = typeof(bool) });
            /// <summary>
            /// Maps MediaServerRefId to the FKNode column.
            /// </summary>
            public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty<Guid>(typeof(SMDROptions), new PropertyInfo<Guid>("MediaServerRefId", "MediaServerRefId", new Guid()) { FieldName = "FKNode", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> ExternalHotDeskUserReporting = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("ExternalHotDeskUserReporting", "ExternalHotDeskUserReporting", false) { FieldName = "ExternalHotDeskUserReporting", FieldType = typeof(bool) });
            public static PropertyInfo<bool> LocationInformationReporting = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("LocationInformationReporting", "LocationInformationReporting", false) { FieldName = "LocationInformationReporting", FieldType = typeof(bool) });
            public static PropertyInfo<bool> TwoBChannelTransferReporting = RegisterProperty<bool>(typeof(SMDROptions), new PropertyInfo<bool>("TwoBChannelTransferReporting", "TwoBChannelTransferReporting", false) { FieldName = "TwoBChannelTransferReporting", FieldType = typeof(bool) });
            /// <summary>
            /// ID, Created, LastModified, CreatedBy and LastModifiedBy map to the Pkey, CreatedOn,
            /// ModifiedOn, CreatedBy and ModifiedBy columns.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(SMDROptions), new PropertyInfo<Guid>("ID", "ID", new Guid()) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(SMDROptions), new PropertyInfo<DateTime>("Created", Resources.Created, new DateTime()) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(SMDROptions), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, new DateTime()) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(SMDROptions), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(SMDROptions), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            /// <summary>
            /// SiteRefId has an empty FieldName, so it maps to no column of this table.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(SMDROptions), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, new Guid()) { FieldName = "", FieldType = typeof(Guid) });

            /// <summary>
            /// Creates the instance under sync on first access and returns the cached instance
            /// afterwards.
            /// </summary>
            private static SMDROptions Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new SMDROptions();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// Called from the type's static constructor. It makes the Entity base descriptors for
            /// Name and ID use this type's column names ("" and "Pkey").
            /// </summary>
            internal static void Initialize()
            {
                Entity<SMDROptions>.Properties.Name.FieldName = Name.FieldName;
                Entity<SMDROptions>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Looks a descriptor up by property name through the shared map; the Dictionary
            /// indexer throws KeyNotFoundException for a name that was never registered.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName) => GetAll()[propertyName];

            /// <summary>
            /// Builds the map under lLookupSync on the first call and returns the same instance on
            /// every call.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // The null check runs inside the lock, so the map is built only once.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        // Fills the map from the field manager's registered properties, keyed by
                        // name. A repeated name overwrites the earlier entry instead of throwing.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                // Returns the shared map itself rather than a copy.
                return mPropInfoLookup;
            }
        }

        #endregion
    }
}
