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
        private Guid m_agentGreetingPromptId;
        private Guid m_agentInstructionPromptId;
        private Guid m_agentPreConnectPromptId;
        private Guid m_agentConnectionPromptId;
        private Guid m_clientGreetingPromptId;
        private Guid m_clientFailurePromptId;
        private eDigit m_callersMessageDigit = eDigit.NOT_SET;
        private eDigit m_connectPhoneNumberDigit = eDigit.NOT_SET;
        private eDigit m_requeueCallbackDigit = eDigit.NOT_SET;
        private eDigit m_rejectCallbackDigit = eDigit.NOT_SET;
        private eDigit m_replayInstructionDigit = eDigit.NOT_SET;
        private int m_numberAttemptToContactClient;
        private TimeSpan m_noAnswerTimeoutAgent;
        private TimeSpan m_noAnswerTimeoutClient;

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
            // the agent's side of an outgoing callback (the agent menu and the conference with the client)
            public static PropertyInfo<Guid> AgentGreetingPromptId = Register<Guid>("AgentGreetingPromptId", "AgentGreetingPromptId", Guid.Empty, "FKGreetingPromptAgent", typeof(Guid));
            public static PropertyInfo<Guid> AgentInstructionPromptId = Register<Guid>("AgentInstructionPromptId", "AgentInstructionPromptId", Guid.Empty, "FKInstructionPromptAgent", typeof(Guid));
            public static PropertyInfo<Guid> AgentPreConnectPromptId = Register<Guid>("AgentPreConnectPromptId", "AgentPreConnectPromptId", Guid.Empty, "FKPreConnectPromptAgent", typeof(Guid));
            public static PropertyInfo<Guid> AgentConnectionPromptId = Register<Guid>("AgentConnectionPromptId", "AgentConnectionPromptId", Guid.Empty, "FKConnectionPromptAgent", typeof(Guid));
            public static PropertyInfo<Guid> ClientGreetingPromptId = Register<Guid>("ClientGreetingPromptId", "ClientGreetingPromptId", Guid.Empty, "FKClientGreetingPromptAgent", typeof(Guid));
            public static PropertyInfo<Guid> ClientFailurePromptId = Register<Guid>("ClientFailurePromptId", "ClientFailurePromptId", Guid.Empty, "FKClientFailurePromptAgent", typeof(Guid));
            public static PropertyInfo<eDigit> CallersMessageDigit = Register<eDigit>("CallersMessageDigit", "CallersMessageDigit", eDigit.NOT_SET, "CallersMessageDigitAgent", typeof(int));
            public static PropertyInfo<eDigit> ConnectPhoneNumberDigit = Register<eDigit>("ConnectPhoneNumberDigit", "ConnectPhoneNumberDigit", eDigit.NOT_SET, "ConnectPhoneNumberDigitAgent", typeof(int));
            public static PropertyInfo<eDigit> RequeueCallbackDigit = Register<eDigit>("RequeueCallbackDigit", "RequeueCallbackDigit", eDigit.NOT_SET, "RequeueCallbackDigitAgent", typeof(int));
            public static PropertyInfo<eDigit> RejectCallbackDigit = Register<eDigit>("RejectCallbackDigit", "RejectCallbackDigit", eDigit.NOT_SET, "RejectCallbackDigitAgent", typeof(int));
            public static PropertyInfo<eDigit> ReplayInstructionDigit = Register<eDigit>("ReplayInstructionDigit", "ReplayInstructionDigit", eDigit.NOT_SET, "ReplayInstructionDigitAgent", typeof(int));
            public static PropertyInfo<int> NumberAttemptToContactClient = Register<int>("NumberAttemptToContactClient", "NumberAttemptToContactClient", 0, "NumberAttemptToContactClientRouting", typeof(int));
            public static PropertyInfo<TimeSpan> NoAnswerTimeoutAgent = Register<TimeSpan>("NoAnswerTimeoutAgent", "NoAnswerTimeoutAgent", TimeSpan.Zero, "NoAnswerTimeoutAgent", typeof(long));
            public static PropertyInfo<TimeSpan> NoAnswerTimeoutClient = Register<TimeSpan>("NoAnswerTimeoutClient", "NoAnswerTimeoutClient", TimeSpan.Zero, "NoAnswerTimeoutClient", typeof(long));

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
            lConverter.Register<TimeSpan, Int64>(Properties.NoAnswerTimeoutAgent, aTimeSpan => aTimeSpan.Ticks, aTicks => new TimeSpan(aTicks));
            lConverter.Register<TimeSpan, Int64>(Properties.NoAnswerTimeoutClient, aTimeSpan => aTimeSpan.Ticks, aTicks => new TimeSpan(aTicks));
            foreach (PropertyInfo<eDigit> lDigit in new[] { Properties.CallersMessageDigit, Properties.ConnectPhoneNumberDigit, Properties.RequeueCallbackDigit, Properties.RejectCallbackDigit, Properties.ReplayInstructionDigit })
                lConverter.Register<eDigit, int>(lDigit, aDigit => (int)aDigit, aInt => (eDigit)aInt);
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

        public Guid AgentGreetingPromptId { get { return m_agentGreetingPromptId; } }
        public Guid AgentInstructionPromptId { get { return m_agentInstructionPromptId; } }
        public Guid AgentPreConnectPromptId { get { return m_agentPreConnectPromptId; } }
        /// <summary>The music the agent hears while the client's call is swapped in; none when empty.</summary>
        public Guid AgentConnectionPromptId { get { return m_agentConnectionPromptId; } }
        public Guid ClientGreetingPromptId { get { return m_clientGreetingPromptId; } }
        public Guid ClientFailurePromptId { get { return m_clientFailurePromptId; } }
        /// <summary>The agent menu's digits: hear the caller's message, connect to the client, requeue, reject, replay the instructions (NOT_SET: none).</summary>
        public eDigit CallersMessageDigit { get { return m_callersMessageDigit; } }
        public eDigit ConnectPhoneNumberDigit { get { return m_connectPhoneNumberDigit; } }
        public eDigit RequeueCallbackDigit { get { return m_requeueCallbackDigit; } }
        public eDigit RejectCallbackDigit { get { return m_rejectCallbackDigit; } }
        public eDigit ReplayInstructionDigit { get { return m_replayInstructionDigit; } }
        public int NumberAttemptToContactClient { get { return m_numberAttemptToContactClient; } }
        public TimeSpan NoAnswerTimeoutAgent { get { return m_noAnswerTimeoutAgent; } }
        public TimeSpan NoAnswerTimeoutClient { get { return m_noAnswerTimeoutClient; } }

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
            m_agentGreetingPromptId = aQueryResult.GetField<Guid>(Properties.AgentGreetingPromptId);
            m_agentInstructionPromptId = aQueryResult.GetField<Guid>(Properties.AgentInstructionPromptId);
            m_agentPreConnectPromptId = aQueryResult.GetField<Guid>(Properties.AgentPreConnectPromptId);
            m_agentConnectionPromptId = aQueryResult.GetField<Guid>(Properties.AgentConnectionPromptId);
            m_clientGreetingPromptId = aQueryResult.GetField<Guid>(Properties.ClientGreetingPromptId);
            m_clientFailurePromptId = aQueryResult.GetField<Guid>(Properties.ClientFailurePromptId);
            m_callersMessageDigit = aQueryResult.GetField<eDigit>(Properties.CallersMessageDigit);
            m_connectPhoneNumberDigit = aQueryResult.GetField<eDigit>(Properties.ConnectPhoneNumberDigit);
            m_requeueCallbackDigit = aQueryResult.GetField<eDigit>(Properties.RequeueCallbackDigit);
            m_rejectCallbackDigit = aQueryResult.GetField<eDigit>(Properties.RejectCallbackDigit);
            m_replayInstructionDigit = aQueryResult.GetField<eDigit>(Properties.ReplayInstructionDigit);
            m_numberAttemptToContactClient = aQueryResult.GetField<int>(Properties.NumberAttemptToContactClient);
            m_noAnswerTimeoutAgent = aQueryResult.GetField<TimeSpan>(Properties.NoAnswerTimeoutAgent);
            m_noAnswerTimeoutClient = aQueryResult.GetField<TimeSpan>(Properties.NoAnswerTimeoutClient);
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
            AddParamTo(aParams, Properties.AgentGreetingPromptId, m_agentGreetingPromptId);
            AddParamTo(aParams, Properties.AgentInstructionPromptId, m_agentInstructionPromptId);
            AddParamTo(aParams, Properties.AgentPreConnectPromptId, m_agentPreConnectPromptId);
            AddParamTo(aParams, Properties.AgentConnectionPromptId, m_agentConnectionPromptId);
            AddParamTo(aParams, Properties.ClientGreetingPromptId, m_clientGreetingPromptId);
            AddParamTo(aParams, Properties.ClientFailurePromptId, m_clientFailurePromptId);
            AddParamTo(aParams, Properties.CallersMessageDigit, m_callersMessageDigit);
            AddParamTo(aParams, Properties.ConnectPhoneNumberDigit, m_connectPhoneNumberDigit);
            AddParamTo(aParams, Properties.RequeueCallbackDigit, m_requeueCallbackDigit);
            AddParamTo(aParams, Properties.RejectCallbackDigit, m_rejectCallbackDigit);
            AddParamTo(aParams, Properties.ReplayInstructionDigit, m_replayInstructionDigit);
            AddParamTo(aParams, Properties.NumberAttemptToContactClient, m_numberAttemptToContactClient);
            AddParamTo(aParams, Properties.NoAnswerTimeoutAgent, m_noAnswerTimeoutAgent);
            AddParamTo(aParams, Properties.NoAnswerTimeoutClient, m_noAnswerTimeoutClient);
        }

        protected override string[] ConstraintValues()
        {
            return new[] { TableName, Name };
        }
    }
}
