using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Ivr.Common;
using Csla;
using Csla.Core;
using System;
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// A callback plan (tblConfig_VWM_CallbackPlan): the prompts, digit lengths and formats the
    /// IVR's callback request activity plays and checks while a caller asks for a callback.
    /// A feature is enabled when its prompt is set.
    /// </summary>
    [Serializable]
    public class CallbackPlan : Entity<CallbackPlan>
    {
        private int m_minNumberDigitExternalCallbacks;
        private int m_minNumberDigitInternalCallbacks;
        private string m_exclusionPhoneNumberList = string.Empty;
        private string m_terminatingDigit = string.Empty;
        private DateFormatType m_dateFormatType = DateFormatType.None;
        private TimeFormatType m_timeFormatType = TimeFormatType.None;
        private TimeSpan m_recordingTimeout;
        private Guid m_requestPhoneNumberPromptId;
        private Guid m_submitNumberPromptId;
        private Guid m_invalidNumberPromptId;
        private Guid m_recordMessagePromptId;
        private Guid m_submissionMenuCallerPromptId;
        private Guid m_callbackTimePromptId;
        private Guid m_submittedConfirmationPromptId;
        private Guid m_cancelConfirmationPromptId;

        /// <summary>
        /// Registered property metadata, indexed by property name in GetAll.
        /// </summary>
        public static class Properties
        {
            private static CallbackPlan local;
            static object sync = new object();
            private static CallbackPlan Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new CallbackPlan();
                        }
                    }
                    return local;
                }
            }

            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            static object lLookupSync = new object();

            public static PropertyInfo<string> Name = Register<string>("Name", Resources.Name, string.Empty, "Name", typeof(string));
            public static PropertyInfo<Guid> ID = Register<Guid>("ID", "ID", Guid.Empty, "Pkey", typeof(Guid));
            public static PropertyInfo<DateTime> Created = Register<DateTime>("Created", Resources.Created, DateTime.MinValue, "CreatedOn", typeof(DateTime));
            public static PropertyInfo<DateTime> LastModified = Register<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, "ModifiedOn", typeof(DateTime));
            public static PropertyInfo<string> CreatedBy = Register<string>("CreatedBy", Resources.CreatedBy, string.Empty, "CreatedBy", typeof(string));
            public static PropertyInfo<string> LastModifiedBy = Register<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, "ModifiedBy", typeof(string));
            public static PropertyInfo<Guid> SiteRefId = Register<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, "", typeof(Guid));

            public static PropertyInfo<int> MinNumberDigitExternalCallbacks = Register<int>("MinNumberDigitExternalCallbacks", "MinNumberDigitExternalCallbacks", 0, "MinNumberDigitExternalCallbacksCaller", typeof(int));
            public static PropertyInfo<int> MinNumberDigitInternalCallbacks = Register<int>("MinNumberDigitInternalCallbacks", "MinNumberDigitInternalCallbacks", 0, "MinNumberDigitInternalCallbacksCaller", typeof(int));
            public static PropertyInfo<string> ExclusionPhoneNumberList = Register<string>("ExclusionPhoneNumberList", "ExclusionPhoneNumberList", string.Empty, "ExclusionPhoneNumberListCaller", typeof(string));
            public static PropertyInfo<string> TerminatingDigit = Register<string>("TerminatingDigit", "TerminatingDigit", string.Empty, "TerminatingDigitCaller", typeof(string));
            public static PropertyInfo<DateFormatType> DateFormatType = Register<DateFormatType>("DateFormatType", "DateFormatType", jaltaRen.Ivr.Common.DateFormatType.None, "DateFormatTypeCaller", typeof(int));
            public static PropertyInfo<TimeFormatType> TimeFormatType = Register<TimeFormatType>("TimeFormatType", "TimeFormatType", jaltaRen.Ivr.Common.TimeFormatType.None, "TimeFormatTypeCaller", typeof(int));
            public static PropertyInfo<TimeSpan> RecordingTimeout = Register<TimeSpan>("RecordingTimeout", "RecordingTimeout", TimeSpan.Zero, "RecordingTimeoutCaller", typeof(long));
            public static PropertyInfo<Guid> RequestPhoneNumberPromptId = Register<Guid>("RequestPhoneNumberPromptId", "RequestPhoneNumberPromptId", Guid.Empty, "FKRequestPhoneNumberPromptCaller", typeof(Guid));
            public static PropertyInfo<Guid> SubmitNumberPromptId = Register<Guid>("SubmitNumberPromptId", "SubmitNumberPromptId", Guid.Empty, "FKSubmitNumberPromptCaller", typeof(Guid));
            public static PropertyInfo<Guid> InvalidNumberPromptId = Register<Guid>("InvalidNumberPromptId", "InvalidNumberPromptId", Guid.Empty, "FKInvalidNumberPromptCaller", typeof(Guid));
            public static PropertyInfo<Guid> RecordMessagePromptId = Register<Guid>("RecordMessagePromptId", "RecordMessagePromptId", Guid.Empty, "FKRecordMessagePromptCaller", typeof(Guid));
            public static PropertyInfo<Guid> SubmissionMenuCallerPromptId = Register<Guid>("SubmissionMenuCallerPromptId", "SubmissionMenuCallerPromptId", Guid.Empty, "FKConfirmRecordPromptCaller", typeof(Guid));
            public static PropertyInfo<Guid> CallbackTimePromptId = Register<Guid>("CallbackTimePromptId", "CallbackTimePromptId", Guid.Empty, "FKPreferredTimePromptCaller", typeof(Guid));
            public static PropertyInfo<Guid> SubmittedConfirmationPromptId = Register<Guid>("SubmittedConfirmationPromptId", "SubmittedConfirmationPromptId", Guid.Empty, "FKSubmittedConfirmationPromptCaller", typeof(Guid));
            public static PropertyInfo<Guid> CancelConfirmationPromptId = Register<Guid>("CancelConfirmationPromptId", "CancelConfirmationPromptId", Guid.Empty, "FKCancelConfirmationPromptCaller", typeof(Guid));

            private static PropertyInfo<P> Register<P>(string name, string friendlyName, P defaultValue, string fieldName, Type fieldType)
            {
                return RegisterProperty<P>(typeof(CallbackPlan), new PropertyInfo<P>(name, friendlyName, defaultValue) { FieldName = fieldName, FieldType = fieldType });
            }

            /// <summary>
            /// Copies the column names onto the base entity's Name and ID properties.
            /// </summary>
            internal static void Initialize()
            {
                Entity<CallbackPlan>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<CallbackPlan>.Properties.ID.FieldName = Properties.ID.FieldName;
            }

            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Properties.Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                return mPropInfoLookup;
            }
        }

        /// <summary>
        /// The formats are stored as int columns and the recording timeout as Int64 ticks.
        /// </summary>
        static CallbackPlan()
        {
            SetTableName("tblConfig_VWM_CallbackPlan");
            Properties.Initialize();
            PropertyConverter lConverter = PropertyConverter.GetInstance();
            lConverter.Register<DateFormatType, int>(Properties.DateFormatType, aFormat => (int)aFormat, aInt => (DateFormatType)aInt);
            lConverter.Register<TimeFormatType, int>(Properties.TimeFormatType, aFormat => (int)aFormat, aInt => (TimeFormatType)aInt);
            lConverter.Register<TimeSpan, Int64>(Properties.RecordingTimeout, aTimeSpan => aTimeSpan.Ticks, aTicks => new TimeSpan(aTicks));
        }

        CallbackPlan() { /* require use of factory method */ }

        internal CallbackPlan(Guid id) : base(id) { }

        public CallbackPlan(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        public int MinNumberDigitExternalCallbacks { get { return m_minNumberDigitExternalCallbacks; } }
        public int MinNumberDigitInternalCallbacks { get { return m_minNumberDigitInternalCallbacks; } }
        /// <summary>Comma-separated number prefixes no callback is made to.</summary>
        public string ExclusionPhoneNumberList { get { return m_exclusionPhoneNumberList; } }
        /// <summary>Comma-separated eDigit names that end the caller's entry.</summary>
        public string TerminatingDigit { get { return m_terminatingDigit; } }
        public DateFormatType DateFormatType { get { return m_dateFormatType; } }
        public TimeFormatType TimeFormatType { get { return m_timeFormatType; } }
        public TimeSpan RecordingTimeout { get { return m_recordingTimeout; } }
        public Guid RequestPhoneNumberPromptId { get { return m_requestPhoneNumberPromptId; } }
        public Guid SubmitNumberPromptId { get { return m_submitNumberPromptId; } }
        public Guid InvalidNumberPromptId { get { return m_invalidNumberPromptId; } }
        public Guid RecordMessagePromptId { get { return m_recordMessagePromptId; } }
        public Guid SubmissionMenuCallerPromptId { get { return m_submissionMenuCallerPromptId; } }
        public Guid CallbackTimePromptId { get { return m_callbackTimePromptId; } }
        public Guid SubmittedConfirmationPromptId { get { return m_submittedConfirmationPromptId; } }
        public Guid CancelConfirmationPromptId { get { return m_cancelConfirmationPromptId; } }

        public bool IsEnabledRecording { get { return m_recordMessagePromptId != Guid.Empty; } }
        public bool IsEnabledPreferredTime { get { return m_callbackTimePromptId != Guid.Empty; } }
        public bool IsEnabledConfirmation { get { return m_submissionMenuCallerPromptId != Guid.Empty; } }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_minNumberDigitExternalCallbacks = aQueryResult.GetField<int>(Properties.MinNumberDigitExternalCallbacks);
            m_minNumberDigitInternalCallbacks = aQueryResult.GetField<int>(Properties.MinNumberDigitInternalCallbacks);
            m_exclusionPhoneNumberList = aQueryResult.GetField<string>(Properties.ExclusionPhoneNumberList) ?? string.Empty;
            m_terminatingDigit = aQueryResult.GetField<string>(Properties.TerminatingDigit) ?? string.Empty;
            m_dateFormatType = aQueryResult.GetField<DateFormatType>(Properties.DateFormatType);
            m_timeFormatType = aQueryResult.GetField<TimeFormatType>(Properties.TimeFormatType);
            m_recordingTimeout = aQueryResult.GetField<TimeSpan>(Properties.RecordingTimeout);
            m_requestPhoneNumberPromptId = aQueryResult.GetField<Guid>(Properties.RequestPhoneNumberPromptId);
            m_submitNumberPromptId = aQueryResult.GetField<Guid>(Properties.SubmitNumberPromptId);
            m_invalidNumberPromptId = aQueryResult.GetField<Guid>(Properties.InvalidNumberPromptId);
            m_recordMessagePromptId = aQueryResult.GetField<Guid>(Properties.RecordMessagePromptId);
            m_submissionMenuCallerPromptId = aQueryResult.GetField<Guid>(Properties.SubmissionMenuCallerPromptId);
            m_callbackTimePromptId = aQueryResult.GetField<Guid>(Properties.CallbackTimePromptId);
            m_submittedConfirmationPromptId = aQueryResult.GetField<Guid>(Properties.SubmittedConfirmationPromptId);
            m_cancelConfirmationPromptId = aQueryResult.GetField<Guid>(Properties.CancelConfirmationPromptId);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.MinNumberDigitExternalCallbacks, m_minNumberDigitExternalCallbacks);
            AddParamTo(aParams, Properties.MinNumberDigitInternalCallbacks, m_minNumberDigitInternalCallbacks);
            AddParamTo(aParams, Properties.ExclusionPhoneNumberList, m_exclusionPhoneNumberList);
            AddParamTo(aParams, Properties.TerminatingDigit, m_terminatingDigit);
            AddParamTo(aParams, Properties.DateFormatType, m_dateFormatType);
            AddParamTo(aParams, Properties.TimeFormatType, m_timeFormatType);
            AddParamTo(aParams, Properties.RecordingTimeout, m_recordingTimeout);
            AddParamTo(aParams, Properties.RequestPhoneNumberPromptId, m_requestPhoneNumberPromptId);
            AddParamTo(aParams, Properties.SubmitNumberPromptId, m_submitNumberPromptId);
            AddParamTo(aParams, Properties.InvalidNumberPromptId, m_invalidNumberPromptId);
            AddParamTo(aParams, Properties.RecordMessagePromptId, m_recordMessagePromptId);
            AddParamTo(aParams, Properties.SubmissionMenuCallerPromptId, m_submissionMenuCallerPromptId);
            AddParamTo(aParams, Properties.CallbackTimePromptId, m_callbackTimePromptId);
            AddParamTo(aParams, Properties.SubmittedConfirmationPromptId, m_submittedConfirmationPromptId);
            AddParamTo(aParams, Properties.CancelConfirmationPromptId, m_cancelConfirmationPromptId);
        }

        protected override string[] ConstraintValues()
        {
            return new[] { TableName, Name };
        }
    }
}
