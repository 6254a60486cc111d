/*
 * Maps one row of the callback plan table to an object that LINQ to SQL can track and a data
 * contract serializer can send, and it also carries the queues that point at the plan. Each column
 * property keeps its value in a private field. Its setter does nothing when the value is
 * unchanged; otherwise it raises PropertyChanging, writes the field, then raises PropertyChanged
 * with the property's name. The queue collection is an EntitySet whose attach and detach callbacks
 * set or clear each queue's CallbackPlanLinqSql reference. The serialization callbacks flip a flag
 * so that queues not yet loaded are written as null rather than fetched. Deserialization rebuilds
 * the EntitySet, because the constructor is skipped on that path.
 */
#pragma warning disable 1591

namespace jaltaRen.Ivr.Common.DataContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.ServiceModel;

	/// <summary>
	/// The table name ties instances to dbo.tblConfig_VWM_CallbackPlan for queries, inserts and
	/// updates, and the DataContract attribute means only members marked DataMember are serialized.
	/// Implementing INotifyPropertyChanging lets a DataContext learn just before a field changes,
	/// so it can note the entity as modified.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfig_VWM_CallbackPlan")]
	[global::System.Runtime.Serialization.DataContractAttribute()]
	public class CallbackPlanLinqSql : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One static instance with an empty property name serves every PropertyChanging event
		/// raised by any plan, so setters allocate nothing for that event. Listeners therefore
		/// learn only that this object is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the primary key column. Because it is a value type it is Guid.Empty
		/// until set, and nothing in this class generates a new key.
		/// </summary>
		private System.Guid _Pkey;
		
		/// <summary>
		/// Stays null until assigned, even though the mapped column is NOT NULL. The class does not
		/// check this; the database rejects a null at submit time.
		/// </summary>
		private string _Name;
		
		private int _MinNumberDigitExternalCallbacksCaller;
		
		private int _MinNumberDigitInternalCallbacksCaller;
		
		/// <summary>
		/// Nullable fields match the columns without NOT NULL, so a missing database value reads
		/// back as null rather than as 0.
		/// </summary>
		private System.Nullable<int> _DateFormatTypeCaller;
		
		private System.Nullable<int> _TimeFormatTypeCaller;
		
		/// <summary>
		/// Like the other FK-prefixed fields, this only holds a Guid column value. The class
		/// declares no association for it, so it exposes no related object and loads nothing.
		/// </summary>
		private System.Nullable<System.Guid> _FKRequestPhoneNumberPromptCaller;
		
		private System.Nullable<System.Guid> _FKSubmitNumberPromptCaller;
		
		private System.Nullable<System.Guid> _FKInvalidNumberPromptCaller;
		
		private System.Nullable<System.Guid> _FKConfirmRecordPromptCaller;
		
		private System.Nullable<System.Guid> _FKRecordMessagePromptCaller;
		
		private System.Nullable<long> _RecordingTimeoutCaller;
		
		private System.Nullable<System.Guid> _FKPreferredTimePromptCaller;
		
		private System.Nullable<System.Guid> _FKSubmittedConfirmationPromptCaller;
		
		private System.Nullable<System.Guid> _FKCancelConfirmationPromptCaller;
		
		private System.Nullable<System.Guid> _FKScheduleRouting;
		
		private System.Nullable<System.Guid> _FKClientGreetingPromptAgent;
		
		private System.Nullable<System.Guid> _FKClientFailurePromptAgent;
		
		private System.Nullable<System.Guid> _FKInstructionPromptAgent;
		
		private System.Nullable<System.Guid> _FKGreetingPromptAgent;
		
		private System.Nullable<System.Guid> _FKPreConnectPromptAgent;
		
		private System.Nullable<System.Guid> _FKConnectionPromptAgent;
		
		private System.Nullable<System.Guid> _FKRequeuePromptAgent;
		
		private System.Nullable<System.Guid> _FKRejectedPromptAgent;
		
		/// <summary>
		/// The int and bool fields map to NOT NULL columns. An unset value is written as 0 or false
		/// rather than being omitted.
		/// </summary>
		private int _CallersMessageDigitAgent;
		
		private int _ConnectPhoneNumberDigitAgent;
		
		private int _RequeueCallbackDigitAgent;
		
		private int _RejectCallbackDigitAgent;
		
		private int _ReplayInstructionDigitAgent;
		
		private string _TerminatingDigitCaller;
		
		private bool _RetainCallersPositionInQueueRouting;
		
		private bool _OnReqeueRetainDateStampRouting;
		
		private int _NumberAttemptToContactClientRouting;
		
		private System.Nullable<long> _RetryIntervalAttemptsInMinutesRouting;
		
		private System.Nullable<long> _NoAnswerTimeoutAgent;
		
		private string _ExclusionPhoneNumberListCaller;
		
		private System.DateTime _CreatedOn;
		
		private string _CreatedBy;
		
		private System.DateTime _ModifiedOn;
		
		private string _ModifiedBy;
		
		private long _NoAnswerTimeoutClient;
		
		private System.Nullable<int> _CallbackType;
		
		private long _CallbackTimeExpiryDuration;
		
		private System.Nullable<System.Guid> _CreatedByClientId;
		
		private System.Nullable<System.Guid> _ModifiedByClientId;
		
		/// <summary>
		/// Holds the queues whose FKCallbackPlanAbandon equals this plan's Pkey. It is created in
		/// Initialize, and the getter, setter and attach and detach callbacks all rely on it being
		/// non-null.
		/// </summary>
		private EntitySet<tblConfig_Queue> _tblConfig_Queues;

        /// <summary>
        /// Set only between OnSerializing and OnSerialized. While it is true, the tblConfig_Queues
        /// getter returns null for a set that was never loaded or assigned.
        /// </summary>
        private bool serializing;

        /// <summary>
        /// Every new plan needs its EntitySet wired to the attach and detach callbacks before
        /// anyone touches tblConfig_Queues.
        /// </summary>
        public CallbackPlanLinqSql()
        {
            this.Initialize();
        }

		
        /// <summary>
        /// Storage names the private field, so LINQ to SQL reads and writes _Pkey directly when it
        /// loads rows and bypasses the setter and its events. IsPrimaryKey makes this the identity
        /// that the association's ThisKey refers to.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pkey", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        [DataMemberAttribute(Order = 1)]
        public System.Guid Pkey
        {
            get
            {
                return this._Pkey;
            }
            set
            {
                // The equality guard keeps the events quiet when a value is reassigned unchanged.
                // For example, setting Pkey to its current Guid raises nothing and leaves the
                // entity unmarked.
                if ((this._Pkey != value))
                {
                    // Changing is raised before the field is written, so a listener can still read
                    // the old value at that point.
                    this.SendPropertyChanging();
                    this._Pkey = value;
                    // The name passed here must match the property name exactly, because listeners
                    // go by this string.
                    this.SendPropertyChanged("Pkey");
                }
            }
        }
		
        /// <summary>
        /// CanBeNull=false and VarChar(255) describe the column only. The setter accepts null and
        /// strings longer than 255 characters, and any rejection comes from the database on submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
        [DataMemberAttribute(Order = 2)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // String != compares contents rather than references. Assigning a new string with
                // the same characters raises no events, but changing null to "" counts as a
                // change.
                if ((this._Name != value))
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Int NOT NULL with no CanBeNull setting. The default of 0 is stored as-is if the property
        /// is never set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MinNumberDigitExternalCallbacksCaller", DbType = "Int NOT NULL")]
        [DataMemberAttribute(Order = 3)]
        public int MinNumberDigitExternalCallbacksCaller
        {
            get
            {
                return this._MinNumberDigitExternalCallbacksCaller;
            }
            set
            {
                if ((this._MinNumberDigitExternalCallbacksCaller != value))
                {
                    this.SendPropertyChanging();
                    this._MinNumberDigitExternalCallbacksCaller = value;
                    this.SendPropertyChanged("MinNumberDigitExternalCallbacksCaller");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinNumberDigitInternalCallbacksCaller", DbType="Int NOT NULL")]
        [DataMemberAttribute(Order = 4)]
        public int MinNumberDigitInternalCallbacksCaller
        {
            get
            {
                return this._MinNumberDigitInternalCallbacksCaller;
            }
            set
            {
                if ((this._MinNumberDigitInternalCallbacksCaller != value))
                {
                    this.SendPropertyChanging();
                    this._MinNumberDigitInternalCallbacksCaller = value;
                    this.SendPropertyChanged("MinNumberDigitInternalCallbacksCaller");
                }
            }
        }
		
        /// <summary>
        /// Nullable&lt;int&gt; mirrors a column that allows NULL, so null here means no value in
        /// the row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFormatTypeCaller", DbType="Int")]
        [DataMemberAttribute(Order = 5)]
        public System.Nullable<int> DateFormatTypeCaller
        {
            get
            {
                return this._DateFormatTypeCaller;
            }
            set
            {
                // Lifted != on nullables treats two nulls as equal and null as different from any
                // number. Going from null to null raises nothing; going from null to 3, or from 3
                // to null, raises both events.
                if ((this._DateFormatTypeCaller != value))
                {
                    this.SendPropertyChanging();
                    this._DateFormatTypeCaller = value;
                    this.SendPropertyChanged("DateFormatTypeCaller");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeFormatTypeCaller", DbType="Int")]
        [DataMemberAttribute(Order = 6)]
        public System.Nullable<int> TimeFormatTypeCaller
        {
            get
            {
                return this._TimeFormatTypeCaller;
            }
            set
            {
                if ((this._TimeFormatTypeCaller != value))
                {
                    this.SendPropertyChanging();
                    this._TimeFormatTypeCaller = value;
                    this.SendPropertyChanged("TimeFormatTypeCaller");
                }
            }
        }
		
        /// <summary>
        /// Only the Guid value is compared and stored. Setting a value that no prompt row has is
        /// not checked here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKRequestPhoneNumberPromptCaller", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 7)]
        public System.Nullable<System.Guid> FKRequestPhoneNumberPromptCaller
        {
            get
            {
                return this._FKRequestPhoneNumberPromptCaller;
            }
            set
            {
                if ((this._FKRequestPhoneNumberPromptCaller != value))
                {
                    this.SendPropertyChanging();
                    this._FKRequestPhoneNumberPromptCaller = value;
                    this.SendPropertyChanged("FKRequestPhoneNumberPromptCaller");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKSubmitNumberPromptCaller", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 8)]
        public System.Nullable<System.Guid> FKSubmitNumberPromptCaller
        {
            get
            {
                return this._FKSubmitNumberPromptCaller;
            }
            set
            {
                if ((this._FKSubmitNumberPromptCaller != value))
                {
                    this.SendPropertyChanging();
                    this._FKSubmitNumberPromptCaller = value;
                    this.SendPropertyChanged("FKSubmitNumberPromptCaller");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKInvalidNumberPromptCaller", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 9)]
        public System.Nullable<System.Guid> FKInvalidNumberPromptCaller
        {
            get
            {
                return this._FKInvalidNumberPromptCaller;
            }
            set
            {
                if ((this._FKInvalidNumberPromptCaller != value))
                {
                    this.SendPropertyChanging();
                    this._FKInvalidNumberPromptCaller = value;
                    this.SendPropertyChanged("FKInvalidNumberPromptCaller");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKConfirmRecordPromptCaller", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 10)]
        public System.Nullable<System.Guid> FKConfirmRecordPromptCaller
        {
            get
            {
                return this._FKConfirmRecordPromptCaller;
            }
            set
            {
                if ((this._FKConfirmRecordPromptCaller != value))
                {
                    this.SendPropertyChanging();
                    this._FKConfirmRecordPromptCaller = value;
                    this.SendPropertyChanged("FKConfirmRecordPromptCaller");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKRecordMessagePromptCaller", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 11)]
        public System.Nullable<System.Guid> FKRecordMessagePromptCaller
        {
            get
            {
                return this._FKRecordMessagePromptCaller;
            }
            set
            {
                if ((this._FKRecordMessagePromptCaller != value))
                {
                    this.SendPropertyChanging();
                    this._FKRecordMessagePromptCaller = value;
                    this.SendPropertyChanged("FKRecordMessagePromptCaller");
                }
            }
        }
		
        /// <summary>
        /// BigInt maps to long? and no unit conversion happens here. The number is stored and
        /// returned exactly as given.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecordingTimeoutCaller", DbType="BigInt")]
        [DataMemberAttribute(Order = 12)]
        public System.Nullable<long> RecordingTimeoutCaller
        {
            get
            {
                return this._RecordingTimeoutCaller;
            }
            set
            {
                if ((this._RecordingTimeoutCaller != value))
                {
                    this.SendPropertyChanging();
                    this._RecordingTimeoutCaller = value;
                    this.SendPropertyChanged("RecordingTimeoutCaller");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKPreferredTimePromptCaller", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 13)]
        public System.Nullable<System.Guid> FKPreferredTimePromptCaller
        {
            get
            {
                return this._FKPreferredTimePromptCaller;
            }
            set
            {
                if ((this._FKPreferredTimePromptCaller != value))
                {
                    this.SendPropertyChanging();
                    this._FKPreferredTimePromptCaller = value;
                    this.SendPropertyChanged("FKPreferredTimePromptCaller");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKSubmittedConfirmationPromptCaller", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 14)]
        public System.Nullable<System.Guid> FKSubmittedConfirmationPromptCaller
        {
            get
            {
                return this._FKSubmittedConfirmationPromptCaller;
            }
            set
            {
                if ((this._FKSubmittedConfirmationPromptCaller != value))
                {
                    this.SendPropertyChanging();
                    this._FKSubmittedConfirmationPromptCaller = value;
                    this.SendPropertyChanged("FKSubmittedConfirmationPromptCaller");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKCancelConfirmationPromptCaller", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 15)]
        public System.Nullable<System.Guid> FKCancelConfirmationPromptCaller
        {
            get
            {
                return this._FKCancelConfirmationPromptCaller;
            }
            set
            {
                if ((this._FKCancelConfirmationPromptCaller != value))
                {
                    this.SendPropertyChanging();
                    this._FKCancelConfirmationPromptCaller = value;
                    this.SendPropertyChanged("FKCancelConfirmationPromptCaller");
                }
            }
        }
		
        /// <summary>
        /// A nullable Guid column like the prompt keys. Null leaves it empty in the row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKScheduleRouting", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 16)]
        public System.Nullable<System.Guid> FKScheduleRouting
        {
            get
            {
                return this._FKScheduleRouting;
            }
            set
            {
                if ((this._FKScheduleRouting != value))
                {
                    this.SendPropertyChanging();
                    this._FKScheduleRouting = value;
                    this.SendPropertyChanged("FKScheduleRouting");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKClientGreetingPromptAgent", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 17)]
        public System.Nullable<System.Guid> FKClientGreetingPromptAgent
        {
            get
            {
                return this._FKClientGreetingPromptAgent;
            }
            set
            {
                if ((this._FKClientGreetingPromptAgent != value))
                {
                    this.SendPropertyChanging();
                    this._FKClientGreetingPromptAgent = value;
                    this.SendPropertyChanged("FKClientGreetingPromptAgent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKClientFailurePromptAgent", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 18)]
        public System.Nullable<System.Guid> FKClientFailurePromptAgent
        {
            get
            {
                return this._FKClientFailurePromptAgent;
            }
            set
            {
                if ((this._FKClientFailurePromptAgent != value))
                {
                    this.SendPropertyChanging();
                    this._FKClientFailurePromptAgent = value;
                    this.SendPropertyChanged("FKClientFailurePromptAgent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKInstructionPromptAgent", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 19)]
        public System.Nullable<System.Guid> FKInstructionPromptAgent
        {
            get
            {
                return this._FKInstructionPromptAgent;
            }
            set
            {
                if ((this._FKInstructionPromptAgent != value))
                {
                    this.SendPropertyChanging();
                    this._FKInstructionPromptAgent = value;
                    this.SendPropertyChanged("FKInstructionPromptAgent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKGreetingPromptAgent", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 20)]
        public System.Nullable<System.Guid> FKGreetingPromptAgent
        {
            get
            {
                return this._FKGreetingPromptAgent;
            }
            set
            {
                if ((this._FKGreetingPromptAgent != value))
                {
                    this.SendPropertyChanging();
                    this._FKGreetingPromptAgent = value;
                    this.SendPropertyChanged("FKGreetingPromptAgent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKPreConnectPromptAgent", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 21)]
        public System.Nullable<System.Guid> FKPreConnectPromptAgent
        {
            get
            {
                return this._FKPreConnectPromptAgent;
            }
            set
            {
                if ((this._FKPreConnectPromptAgent != value))
                {
                    this.SendPropertyChanging();
                    this._FKPreConnectPromptAgent = value;
                    this.SendPropertyChanged("FKPreConnectPromptAgent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKConnectionPromptAgent", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 22)]
        public System.Nullable<System.Guid> FKConnectionPromptAgent
        {
            get
            {
                return this._FKConnectionPromptAgent;
            }
            set
            {
                if ((this._FKConnectionPromptAgent != value))
                {
                    this.SendPropertyChanging();
                    this._FKConnectionPromptAgent = value;
                    this.SendPropertyChanged("FKConnectionPromptAgent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKRequeuePromptAgent", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 23)]
        public System.Nullable<System.Guid> FKRequeuePromptAgent
        {
            get
            {
                return this._FKRequeuePromptAgent;
            }
            set
            {
                if ((this._FKRequeuePromptAgent != value))
                {
                    this.SendPropertyChanging();
                    this._FKRequeuePromptAgent = value;
                    this.SendPropertyChanged("FKRequeuePromptAgent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKRejectedPromptAgent", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 24)]
        public System.Nullable<System.Guid> FKRejectedPromptAgent
        {
            get
            {
                return this._FKRejectedPromptAgent;
            }
            set
            {
                if ((this._FKRejectedPromptAgent != value))
                {
                    this.SendPropertyChanging();
                    this._FKRejectedPromptAgent = value;
                    this.SendPropertyChanged("FKRejectedPromptAgent");
                }
            }
        }
		
        /// <summary>
        /// This property and the four digit properties after it map to int NOT NULL columns with no
        /// range check. Any int, negative ones included, is accepted and passed to the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallersMessageDigitAgent", DbType="Int NOT NULL")]
        [DataMemberAttribute(Order = 25)]
        public int CallersMessageDigitAgent
        {
            get
            {
                return this._CallersMessageDigitAgent;
            }
            set
            {
                if ((this._CallersMessageDigitAgent != value))
                {
                    this.SendPropertyChanging();
                    this._CallersMessageDigitAgent = value;
                    this.SendPropertyChanged("CallersMessageDigitAgent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectPhoneNumberDigitAgent", DbType="Int NOT NULL")]
        [DataMemberAttribute(Order = 26)]
        public int ConnectPhoneNumberDigitAgent
        {
            get
            {
                return this._ConnectPhoneNumberDigitAgent;
            }
            set
            {
                if ((this._ConnectPhoneNumberDigitAgent != value))
                {
                    this.SendPropertyChanging();
                    this._ConnectPhoneNumberDigitAgent = value;
                    this.SendPropertyChanged("ConnectPhoneNumberDigitAgent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequeueCallbackDigitAgent", DbType="Int NOT NULL")]
        [DataMemberAttribute(Order = 27)]
        public int RequeueCallbackDigitAgent
        {
            get
            {
                return this._RequeueCallbackDigitAgent;
            }
            set
            {
                if ((this._RequeueCallbackDigitAgent != value))
                {
                    this.SendPropertyChanging();
                    this._RequeueCallbackDigitAgent = value;
                    this.SendPropertyChanged("RequeueCallbackDigitAgent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RejectCallbackDigitAgent", DbType="Int NOT NULL")]
        [DataMemberAttribute(Order = 28)]
        public int RejectCallbackDigitAgent
        {
            get
            {
                return this._RejectCallbackDigitAgent;
            }
            set
            {
                if ((this._RejectCallbackDigitAgent != value))
                {
                    this.SendPropertyChanging();
                    this._RejectCallbackDigitAgent = value;
                    this.SendPropertyChanged("RejectCallbackDigitAgent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReplayInstructionDigitAgent", DbType="Int NOT NULL")]
        [DataMemberAttribute(Order = 29)]
        public int ReplayInstructionDigitAgent
        {
            get
            {
                return this._ReplayInstructionDigitAgent;
            }
            set
            {
                if ((this._ReplayInstructionDigitAgent != value))
                {
                    this.SendPropertyChanging();
                    this._ReplayInstructionDigitAgent = value;
                    this.SendPropertyChanged("ReplayInstructionDigitAgent");
                }
            }
        }
		
        /// <summary>
        /// Unlike the digit properties above, which are int, this is a VarChar(50) string and may
        /// be null. No character or length validation happens in the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminatingDigitCaller", DbType="VarChar(50)")]
        [DataMemberAttribute(Order = 30)]
        public string TerminatingDigitCaller
        {
            get
            {
                return this._TerminatingDigitCaller;
            }
            set
            {
                if ((this._TerminatingDigitCaller != value))
                {
                    this.SendPropertyChanging();
                    this._TerminatingDigitCaller = value;
                    this.SendPropertyChanged("TerminatingDigitCaller");
                }
            }
        }
		
        /// <summary>
        /// Bit NOT NULL maps to bool, so an unset value is written as false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetainCallersPositionInQueueRouting", DbType="Bit NOT NULL")]
        [DataMemberAttribute(Order = 31)]
        public bool RetainCallersPositionInQueueRouting
        {
            get
            {
                return this._RetainCallersPositionInQueueRouting;
            }
            set
            {
                if ((this._RetainCallersPositionInQueueRouting != value))
                {
                    this.SendPropertyChanging();
                    this._RetainCallersPositionInQueueRouting = value;
                    this.SendPropertyChanged("RetainCallersPositionInQueueRouting");
                }
            }
        }
		
        /// <summary>
        /// The name is used as it stands in the Storage, the column mapping and the changed-event
        /// string. Renaming one without the others would break the mapping or the notifications.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnReqeueRetainDateStampRouting", DbType="Bit NOT NULL")]
        [DataMemberAttribute(Order = 32)]
        public bool OnReqeueRetainDateStampRouting
        {
            get
            {
                return this._OnReqeueRetainDateStampRouting;
            }
            set
            {
                if ((this._OnReqeueRetainDateStampRouting != value))
                {
                    this.SendPropertyChanging();
                    this._OnReqeueRetainDateStampRouting = value;
                    this.SendPropertyChanged("OnReqeueRetainDateStampRouting");
                }
            }
        }
		
        /// <summary>
        /// An int NOT NULL with no lower bound enforced here, so 0 or negative values reach the
        /// database unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberAttemptToContactClientRouting", DbType="Int NOT NULL")]
        [DataMemberAttribute(Order = 33)]
        public int NumberAttemptToContactClientRouting
        {
            get
            {
                return this._NumberAttemptToContactClientRouting;
            }
            set
            {
                if ((this._NumberAttemptToContactClientRouting != value))
                {
                    this.SendPropertyChanging();
                    this._NumberAttemptToContactClientRouting = value;
                    this.SendPropertyChanged("NumberAttemptToContactClientRouting");
                }
            }
        }
		
        /// <summary>
        /// Holds the raw long from the BigInt column. Nothing here converts it to a TimeSpan or
        /// checks its sign.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetryIntervalAttemptsInMinutesRouting", DbType="BigInt")]
        [DataMemberAttribute(Order = 34)]
        public System.Nullable<long> RetryIntervalAttemptsInMinutesRouting
        {
            get
            {
                return this._RetryIntervalAttemptsInMinutesRouting;
            }
            set
            {
                if ((this._RetryIntervalAttemptsInMinutesRouting != value))
                {
                    this.SendPropertyChanging();
                    this._RetryIntervalAttemptsInMinutesRouting = value;
                    this.SendPropertyChanged("RetryIntervalAttemptsInMinutesRouting");
                }
            }
        }
		
        /// <summary>
        /// This agent timeout is nullable, while NoAnswerTimeoutClient below is a non-nullable
        /// long. Readers must handle null here but not there.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoAnswerTimeoutAgent", DbType="BigInt")]
        [DataMemberAttribute(Order = 35)]
        public System.Nullable<long> NoAnswerTimeoutAgent
        {
            get
            {
                return this._NoAnswerTimeoutAgent;
            }
            set
            {
                if ((this._NoAnswerTimeoutAgent != value))
                {
                    this.SendPropertyChanging();
                    this._NoAnswerTimeoutAgent = value;
                    this.SendPropertyChanged("NoAnswerTimeoutAgent");
                }
            }
        }

        /// <summary>
        /// The whole list is one VarChar(8000) string. This class does no splitting or parsing, and
        /// a value longer than the column is only caught by the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExclusionPhoneNumberListCaller", DbType="VarChar(8000)")]
        [DataMemberAttribute(Order = 36)]
        public string ExclusionPhoneNumberListCaller
        {
            get
            {
                return this._ExclusionPhoneNumberListCaller;
            }
            set
            {
                if ((this._ExclusionPhoneNumberListCaller != value))
                {
                    this.SendPropertyChanging();
                    this._ExclusionPhoneNumberListCaller = value;
                    this.SendPropertyChanged("ExclusionPhoneNumberListCaller");
                }
            }
        }
		
        /// <summary>
        /// DateTime NOT NULL with no default set in this class. An unset value is
        /// DateTime.MinValue, which falls outside SQL Server's datetime range, so callers must
        /// assign it before insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedOn", DbType="DateTime NOT NULL")]
        [DataMemberAttribute(Order = 37)]
        public System.DateTime CreatedOn
        {
            get
            {
                return this._CreatedOn;
            }
            set
            {
                if ((this._CreatedOn != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedOn = value;
                    this.SendPropertyChanged("CreatedOn");
                }
            }
        }
		
        /// <summary>
        /// NVarChar rather than the VarChar used by Name, so the column can hold Unicode text. The
        /// 50-character limit is enforced only by the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="NVarChar(50)")]
        [DataMemberAttribute(Order = 38)]
        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                if ((this._CreatedBy != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedBy = value;
                    this.SendPropertyChanged("CreatedBy");
                }
            }
        }
		
        /// <summary>
        /// Like CreatedOn, this is never updated automatically. A caller that changes other
        /// properties has to set it explicitly if the row should record the change time.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedOn", DbType="DateTime NOT NULL")]
        [DataMemberAttribute(Order = 39)]
        public System.DateTime ModifiedOn
        {
            get
            {
                return this._ModifiedOn;
            }
            set
            {
                if ((this._ModifiedOn != value))
                {
                    this.SendPropertyChanging();
                    this._ModifiedOn = value;
                    this.SendPropertyChanged("ModifiedOn");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedBy", DbType="NVarChar(50)")]
        [DataMemberAttribute(Order = 40)]
        public string ModifiedBy
        {
            get
            {
                return this._ModifiedBy;
            }
            set
            {
                if ((this._ModifiedBy != value))
                {
                    this.SendPropertyChanging();
                    this._ModifiedBy = value;
                    this.SendPropertyChanged("ModifiedBy");
                }
            }
        }
		
        /// <summary>
        /// A non-nullable long backed by BigInt NOT NULL, so it reads and writes 0 when unset.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoAnswerTimeoutClient", DbType="BigInt NOT NULL")]
        [DataMemberAttribute(Order = 41)]
        public long NoAnswerTimeoutClient
        {
            get
            {
                return this._NoAnswerTimeoutClient;
            }
            set
            {
                if ((this._NoAnswerTimeoutClient != value))
                {
                    this.SendPropertyChanging();
                    this._NoAnswerTimeoutClient = value;
                    this.SendPropertyChanged("NoAnswerTimeoutClient");
                }
            }
        }
		
        /// <summary>
        /// Nullable int with no enumeration applied here. Any int or null passes through unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallbackType", DbType="Int")]
        [DataMemberAttribute(Order = 42)]
        public System.Nullable<int> CallbackType
        {
            get
            {
                return this._CallbackType;
            }
            set
            {
                if ((this._CallbackType != value))
                {
                    this.SendPropertyChanging();
                    this._CallbackType = value;
                    this.SendPropertyChanged("CallbackType");
                }
            }
        }
        
        /// <summary>
        /// BigInt NOT NULL. As with the other long properties, no unit conversion or range check
        /// happens in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallbackTimeExpiryDuration", DbType="BigInt NOT NULL")]
        [DataMemberAttribute(Order = 43)]
        public long CallbackTimeExpiryDuration
        {
            get
            {
                return this._CallbackTimeExpiryDuration;
            }
            set
            {
                if ((this._CallbackTimeExpiryDuration != value))
                {
                    this.SendPropertyChanging();
                    this._CallbackTimeExpiryDuration = value;
                    this.SendPropertyChanged("CallbackTimeExpiryDuration");
                }
            }
        }
		
        /// <summary>
        /// A nullable Guid column stored as-is. This class does not fill it from any context or
        /// user.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedByClientId", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 44)]
        public System.Nullable<System.Guid> CreatedByClientId
        {
            get
            {
                return this._CreatedByClientId;
            }
            set
            {
                if ((this._CreatedByClientId != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedByClientId = value;
                    this.SendPropertyChanged("CreatedByClientId");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedByClientId", DbType="UniqueIdentifier")]
        [DataMemberAttribute(Order = 45)]
        public System.Nullable<System.Guid> ModifiedByClientId
        {
            get
            {
                return this._ModifiedByClientId;
            }
            set
            {
                if ((this._ModifiedByClientId != value))
                {
                    this.SendPropertyChanging();
                    this._ModifiedByClientId = value;
                    this.SendPropertyChanged("ModifiedByClientId");
                }
            }
        }
		
		/// <summary>
		/// Links the plan's Pkey to tblConfig_Queue.FKCallbackPlanAbandon as a one-to-many
		/// relation. EmitDefaultValue=false makes the serializer omit the member when the getter
		/// returns null, which the getter does during serialization for unloaded sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CallbackPlanLinqSql_tblConfig_Queue", Storage="_tblConfig_Queues", ThisKey="Pkey", OtherKey="FKCallbackPlanAbandon")]
		[DataMemberAttribute(Order = 46, EmitDefaultValue = false)]
		public EntitySet<tblConfig_Queue> tblConfig_Queues
		{
			get
			{
                // Enumerating an unloaded EntitySet that is attached to a context triggers a
                // deferred database query, and a detached one has nothing to send. Returning null
                // here while serializing avoids that query and leaves the element out of the
                // output; queues already loaded or assigned are still written.
                if (this.serializing && !this._tblConfig_Queues.HasLoadedOrAssignedValues)
                    return null;
				return this._tblConfig_Queues;
			}
			set
			{
				// Assign replaces the set's contents with the given items. The set's attach and
				// detach callbacks run for the items it adds or removes, so each queue's
				// back-reference follows the collection.
				this._tblConfig_Queues.Assign(value);
			}
		}

		/// <summary>
		/// Raised by every setter before a field changes and by the attach and detach callbacks,
		/// always with the shared empty-name arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;	

		/// <summary>
		/// Raised after a field has changed and names the property. The attach and detach callbacks
		/// do not raise it.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can add its own handling. An override must still raise the
		/// event for change tracking to keep working.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscriber the method does nothing. The setters still write the field.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Receives the exact property name from each setter and wraps it in new event args, so
		/// listeners can tell which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
        /// <summary>
        /// Called by the EntitySet when a queue is added to this plan. It raises PropertyChanging
        /// on the plan first, then points the queue's CallbackPlanLinqSql back at this plan, so
        /// both sides of the relation agree.
        /// </summary>
        private void attach_tblConfig_Queues(tblConfig_Queue entity)
        {
            this.SendPropertyChanging();
            // The effect of this assignment is decided by the queue's own property setter.
            entity.CallbackPlanLinqSql = this;
        }

        /// <summary>
        /// Called by the EntitySet when a queue is removed. It clears the queue's reference to this
        /// plan after raising PropertyChanging on the plan.
        /// </summary>
        private void detach_tblConfig_Queues(tblConfig_Queue entity)
        {
            this.SendPropertyChanging();
            entity.CallbackPlanLinqSql = null;
        }

        /// <summary>
        /// Builds a fresh, empty EntitySet bound to this instance's attach and detach callbacks.
        /// Calling it again replaces any set already held, so it is only called from the
        /// constructor and the deserialization hook.
        /// </summary>
        private void Initialize()
        {
            _tblConfig_Queues = new EntitySet<tblConfig_Queue>(new Action<tblConfig_Queue>(this.attach_tblConfig_Queues), new Action<tblConfig_Queue>(this.detach_tblConfig_Queues));
        }

        /// <summary>
        /// DataContractSerializer creates the object without running the constructor, so without
        /// this hook _tblConfig_Queues would be null and the association getter and setter would
        /// throw.
        /// </summary>
        [OnDeserializing()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnDeserializing(StreamingContext context)
        {
            this.Initialize();
        }

        /// <summary>
        /// Runs before the serializer reads any member and switches the queue getter into its
        /// null-for-unloaded mode.
        /// </summary>
        [OnSerializing]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnSerializing(StreamingContext context)
        {
            this.serializing = true;
        }

        /// <summary>
        /// Runs after serialization finishes and clears the flag. From then on the getter returns
        /// the EntitySet again, and ordinary access may load it on demand.
        /// </summary>
        [OnSerialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnSerialized(StreamingContext context)
        {
            this.serializing = false;
        }
    }
}
#pragma warning restore 1591
