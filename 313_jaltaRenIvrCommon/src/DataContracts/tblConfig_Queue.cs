/*
 * Maps one row of the dbo.tblConfig_Queue table to a LINQ to SQL entity that can also travel
 * through the DataContractSerializer. Every column property setter follows the same path: compare
 * with the stored value, raise PropertyChanging, write the field, then raise PropertyChanged with
 * the property name, so a change tracker sees the object before each edit. Three association
 * properties (a parent queue, a callback plan and a node) each keep their foreign key field and
 * the other side's child collection in step with the reference they hold. The child collection of
 * queues uses attach and detach callbacks that route back through the parent setter. The
 * serialization hooks flip a shared flag that makes an unloaded child collection serialize as
 * null, and deserialization rebuilds that collection because no constructor runs then.
 */
#pragma warning disable 1591

namespace jaltaRen.Ivr.Common.DataContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Runtime.Serialization;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfig_Queue")]
	[DataContract]
	public class tblConfig_Queue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared, static argument object with an empty property name, passed by
		/// SendPropertyChanging for every property, so raising the changing event allocates nothing
		/// and does not say which member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the primary key column; the Pkey property reads and writes it.
		/// </summary>
		private System.Guid _Pkey;
		
		private string _Name;
		
		private string _Reporting;
		
		private System.DateTime _Last_Modified;
		
		private int _Short_Abd;
		
		private int _Short_Talk;
		
		private int _Service_Level;
		
		private string _Dialable;
		
		private bool _Auto_Programmed;
		
		private short _ServiceLevelGoalPercentage;
		
		private System.Guid _FKNode;
		
		/// <summary>
		/// Nullable because the column allows NULL; no association is declared on it in this class,
		/// so its setter has no reference guard.
		/// </summary>
		private System.Nullable<System.Guid> _FKBusinessHourProfileForRealTimeAndReporting;
		
		private bool _GenerateRealTimeStatsDuringBusHoursOnly;
		
		private int _Priority;
		
		private bool _Interflow;
		
		private int _InterflowTimeSeconds;
		
		private string _InterflowDirectoryNumber;
		
		private bool _AllowOverflowToInterflowBeforeTimeOut;
		
		private string _UnavailableAnswerPointDirectoryNumber;
		
		private bool _RealTimeEventsEnabled;
		
		private bool _ExistsOnPBX;
		
		private string _LastModifiedIdentity;
		
		private bool _InterflowEnabled;
		
		private bool _isActive;
		
		private bool _IsRealTime;
		
		private System.DateTime _CreatedOn;
		
		private string _CreatedBy;
		
		private System.DateTime _ModifiedOn;
		
		private string _ModifiedBy;
		
		private bool _IsEnabledForMitai;
		
		private bool _IncludeWorkTimer;
		
		private bool _IsClassificationCodeMandatory;
		
		private int _WrapUpTimerValue;
		
		private bool _IsWrapUpTimeEnabled;
		
		private bool _ClassificationCodeCancelsWorkTimer;
		
		/// <summary>
		/// Nullable audit identifier; like ModifiedByClientId it is a plain column with no
		/// association.
		/// </summary>
		private System.Nullable<System.Guid> _CreatedByClientId;
		
		private System.Nullable<System.Guid> _ModifiedByClientId;
		
		/// <summary>
		/// Foreign key to the callback plan; it is kept in step with _CallbackPlanLinqSql by the
		/// CallbackPlanLinqSql setter, which writes this field directly.
		/// </summary>
		private System.Nullable<System.Guid> _FKCallbackPlanAbandon;
		
		/// <summary>
		/// Foreign key to another row of this same table; the tblConfig_Queue1 setter writes it
		/// directly, and the parent's tblConfig_Queues set matches children on it.
		/// </summary>
		private System.Nullable<System.Guid> _FKQueueDestinationAbandon;
		
		private System.Nullable<System.Guid> _FKCallbackQueueCondition;
		
		private bool _EnableQueueForWebCallbacks;
		
		/// <summary>
		/// Child side of the self-relation: the queues whose FKQueueDestinationAbandon equals this
		/// row's Pkey. It is created in Initialize, so it is never used before the constructor or
		/// OnDeserializing has run.
		/// </summary>
		private EntitySet<tblConfig_Queue> _tblConfig_Queues;
		
		/// <summary>
		/// Parent side of the self-relation, the queue named by _FKQueueDestinationAbandon; a
		/// default EntityRef counts as neither loaded nor assigned.
		/// </summary>
		private EntityRef<tblConfig_Queue> _tblConfig_Queue1;
		
		/// <summary>
		/// Reference to the callback plan named by _FKCallbackPlanAbandon.
		/// </summary>
		private EntityRef<CallbackPlanLinqSql> _CallbackPlanLinqSql;
		
		/// <summary>
		/// Reference to the node named by _FKNode.
		/// </summary>
		private EntityRef<tblEnterpriseConfig_Node> _tblEnterpriseConfig_Node;

		/// <summary>
		/// True only between OnSerializing and OnSerialized; it is read by the tblConfig_Queues
		/// getter.
		/// </summary>
		private bool serializing;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public tblConfig_Queue()
		{
			// Creates the child EntitySet with its callbacks and resets the references, so
			// association properties work on a new object.
			this.Initialize();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pkey", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		[DataMember(Order=1)]
		public System.Guid Pkey
		{
			get
			{
				return this._Pkey;
			}
			set
			{
				// Same-value assignments return early and raise no events; for the string
				// properties the != operator compares contents, so setting an equal string is a
				// no-op as well.
				if ((this._Pkey != value))
				{
					// Raising the changing event before the write lets a listener such as the LINQ
					// to SQL change tracker capture the value the object held before this edit;
					// moving it after the assignment would hide the old value.
					this.SendPropertyChanging();
					this._Pkey = value;
					this.SendPropertyChanged("Pkey");
				}
			}
		}
		
		/// <summary>
		/// The 50-character limit and NOT NULL rule live only in the mapping; the setter accepts
		/// any string, including null, and the database rejects it on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		[DataMember(Order=2)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// The column is limited to 10 characters, which the setter does not check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reporting", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		[DataMember(Order=3)]
		public string Reporting
		{
			get
			{
				return this._Reporting;
			}
			set
			{
				if ((this._Reporting != value))
				{
					this.SendPropertyChanging();
					this._Reporting = value;
					this.SendPropertyChanged("Reporting");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Last_Modified", DbType="DateTime NOT NULL")]
		[DataMember(Order=4)]
		public System.DateTime Last_Modified
		{
			get
			{
				return this._Last_Modified;
			}
			set
			{
				if ((this._Last_Modified != value))
				{
					this.SendPropertyChanging();
					this._Last_Modified = value;
					this.SendPropertyChanged("Last_Modified");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Short_Abd", DbType="Int NOT NULL")]
		[DataMember(Order=5)]
		public int Short_Abd
		{
			get
			{
				return this._Short_Abd;
			}
			set
			{
				if ((this._Short_Abd != value))
				{
					this.SendPropertyChanging();
					this._Short_Abd = value;
					this.SendPropertyChanged("Short_Abd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Short_Talk", DbType="Int NOT NULL")]
		[DataMember(Order=6)]
		public int Short_Talk
		{
			get
			{
				return this._Short_Talk;
			}
			set
			{
				if ((this._Short_Talk != value))
				{
					this.SendPropertyChanging();
					this._Short_Talk = value;
					this.SendPropertyChanged("Short_Talk");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Service_Level", DbType="Int NOT NULL")]
		[DataMember(Order=7)]
		public int Service_Level
		{
			get
			{
				return this._Service_Level;
			}
			set
			{
				if ((this._Service_Level != value))
				{
					this.SendPropertyChanging();
					this._Service_Level = value;
					this.SendPropertyChanged("Service_Level");
				}
			}
		}
		
		/// <summary>
		/// Like Reporting, the 10-character limit is enforced by the database, not by this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Dialable", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		[DataMember(Order=8)]
		public string Dialable
		{
			get
			{
				return this._Dialable;
			}
			set
			{
				if ((this._Dialable != value))
				{
					this.SendPropertyChanging();
					this._Dialable = value;
					this.SendPropertyChanged("Dialable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Auto_Programmed", DbType="Bit NOT NULL")]
		[DataMember(Order=9)]
		public bool Auto_Programmed
		{
			get
			{
				return this._Auto_Programmed;
			}
			set
			{
				if ((this._Auto_Programmed != value))
				{
					this.SendPropertyChanging();
					this._Auto_Programmed = value;
					this.SendPropertyChanged("Auto_Programmed");
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short; no range is checked, so any value from -32768 to 32767, for
		/// example 150, is stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceLevelGoalPercentage", DbType="SmallInt NOT NULL")]
		[DataMember(Order=10)]
		public short ServiceLevelGoalPercentage
		{
			get
			{
				return this._ServiceLevelGoalPercentage;
			}
			set
			{
				if ((this._ServiceLevelGoalPercentage != value))
				{
					this.SendPropertyChanging();
					this._ServiceLevelGoalPercentage = value;
					this.SendPropertyChanged("ServiceLevelGoalPercentage");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to the node; its setter refuses edits once the node reference is in use.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKNode", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order=11)]
		public System.Guid FKNode
		{
			get
			{
				return this._FKNode;
			}
			set
			{
				if ((this._FKNode != value))
				{
					// Once tblEnterpriseConfig_Node has been loaded or assigned, changing the raw
					// key would contradict the reference, so it throws; to move the queue to
					// another node, assign the tblEnterpriseConfig_Node property instead, which
					// writes _FKNode directly and skips this check.
					if (this._tblEnterpriseConfig_Node.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FKNode = value;
					this.SendPropertyChanged("FKNode");
				}
			}
		}
		
		/// <summary>
		/// Nullable column with no association here, so unlike FKNode it can be changed at any time
		/// without a guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKBusinessHourProfileForRealTimeAndReporting", DbType="UniqueIdentifier")]
		[DataMember(Order=12)]
		public System.Nullable<System.Guid> FKBusinessHourProfileForRealTimeAndReporting
		{
			get
			{
				return this._FKBusinessHourProfileForRealTimeAndReporting;
			}
			set
			{
				if ((this._FKBusinessHourProfileForRealTimeAndReporting != value))
				{
					this.SendPropertyChanging();
					this._FKBusinessHourProfileForRealTimeAndReporting = value;
					this.SendPropertyChanged("FKBusinessHourProfileForRealTimeAndReporting");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GenerateRealTimeStatsDuringBusHoursOnly", DbType="Bit NOT NULL")]
		[DataMember(Order=13)]
		public bool GenerateRealTimeStatsDuringBusHoursOnly
		{
			get
			{
				return this._GenerateRealTimeStatsDuringBusHoursOnly;
			}
			set
			{
				if ((this._GenerateRealTimeStatsDuringBusHoursOnly != value))
				{
					this.SendPropertyChanging();
					this._GenerateRealTimeStatsDuringBusHoursOnly = value;
					this.SendPropertyChanged("GenerateRealTimeStatsDuringBusHoursOnly");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Priority", DbType="Int NOT NULL")]
		[DataMember(Order=14)]
		public int Priority
		{
			get
			{
				return this._Priority;
			}
			set
			{
				if ((this._Priority != value))
				{
					this.SendPropertyChanging();
					this._Priority = value;
					this.SendPropertyChanged("Priority");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Interflow", DbType="Bit NOT NULL")]
		[DataMember(Order=15)]
		public bool Interflow
		{
			get
			{
				return this._Interflow;
			}
			set
			{
				if ((this._Interflow != value))
				{
					this.SendPropertyChanging();
					this._Interflow = value;
					this.SendPropertyChanged("Interflow");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InterflowTimeSeconds", DbType="Int NOT NULL")]
		[DataMember(Order=16)]
		public int InterflowTimeSeconds
		{
			get
			{
				return this._InterflowTimeSeconds;
			}
			set
			{
				if ((this._InterflowTimeSeconds != value))
				{
					this.SendPropertyChanging();
					this._InterflowTimeSeconds = value;
					this.SendPropertyChanged("InterflowTimeSeconds");
				}
			}
		}
		
		/// <summary>
		/// No NOT NULL in the DbType and no CanBeNull=false, so null is a valid stored value for
		/// this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InterflowDirectoryNumber", DbType="NVarChar(250)")]
		[DataMember(Order=17)]
		public string InterflowDirectoryNumber
		{
			get
			{
				return this._InterflowDirectoryNumber;
			}
			set
			{
				if ((this._InterflowDirectoryNumber != value))
				{
					this.SendPropertyChanging();
					this._InterflowDirectoryNumber = value;
					this.SendPropertyChanged("InterflowDirectoryNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllowOverflowToInterflowBeforeTimeOut", DbType="Bit NOT NULL")]
		[DataMember(Order=18)]
		public bool AllowOverflowToInterflowBeforeTimeOut
		{
			get
			{
				return this._AllowOverflowToInterflowBeforeTimeOut;
			}
			set
			{
				if ((this._AllowOverflowToInterflowBeforeTimeOut != value))
				{
					this.SendPropertyChanging();
					this._AllowOverflowToInterflowBeforeTimeOut = value;
					this.SendPropertyChanged("AllowOverflowToInterflowBeforeTimeOut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnavailableAnswerPointDirectoryNumber", DbType="NVarChar(250)")]
		[DataMember(Order=19)]
		public string UnavailableAnswerPointDirectoryNumber
		{
			get
			{
				return this._UnavailableAnswerPointDirectoryNumber;
			}
			set
			{
				if ((this._UnavailableAnswerPointDirectoryNumber != value))
				{
					this.SendPropertyChanging();
					this._UnavailableAnswerPointDirectoryNumber = value;
					this.SendPropertyChanged("UnavailableAnswerPointDirectoryNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RealTimeEventsEnabled", DbType="Bit NOT NULL")]
		[DataMember(Order=20)]
		public bool RealTimeEventsEnabled
		{
			get
			{
				return this._RealTimeEventsEnabled;
			}
			set
			{
				if ((this._RealTimeEventsEnabled != value))
				{
					this.SendPropertyChanging();
					this._RealTimeEventsEnabled = value;
					this.SendPropertyChanged("RealTimeEventsEnabled");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExistsOnPBX", DbType="Bit NOT NULL")]
		[DataMember(Order=21)]
		public bool ExistsOnPBX
		{
			get
			{
				return this._ExistsOnPBX;
			}
			set
			{
				if ((this._ExistsOnPBX != value))
				{
					this.SendPropertyChanging();
					this._ExistsOnPBX = value;
					this.SendPropertyChanged("ExistsOnPBX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastModifiedIdentity", DbType="NVarChar(255)")]
		[DataMember(Order=22)]
		public string LastModifiedIdentity
		{
			get
			{
				return this._LastModifiedIdentity;
			}
			set
			{
				if ((this._LastModifiedIdentity != value))
				{
					this.SendPropertyChanging();
					this._LastModifiedIdentity = value;
					this.SendPropertyChanged("LastModifiedIdentity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InterflowEnabled", DbType="Bit NOT NULL")]
		[DataMember(Order=23)]
		public bool InterflowEnabled
		{
			get
			{
				return this._InterflowEnabled;
			}
			set
			{
				if ((this._InterflowEnabled != value))
				{
					this.SendPropertyChanging();
					this._InterflowEnabled = value;
					this.SendPropertyChanged("InterflowEnabled");
				}
			}
		}
		
		/// <summary>
		/// The lower-case name is kept as is, and the changed event carries the same "isActive"
		/// string, so bindings must use that exact spelling.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isActive", DbType="Bit NOT NULL")]
		[DataMember(Order=24)]
		public bool isActive
		{
			get
			{
				return this._isActive;
			}
			set
			{
				if ((this._isActive != value))
				{
					this.SendPropertyChanging();
					this._isActive = value;
					this.SendPropertyChanged("isActive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRealTime", DbType="Bit NOT NULL")]
		[DataMember(Order=25)]
		public bool IsRealTime
		{
			get
			{
				return this._IsRealTime;
			}
			set
			{
				if ((this._IsRealTime != value))
				{
					this.SendPropertyChanging();
					this._IsRealTime = value;
					this.SendPropertyChanged("IsRealTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedOn", DbType="DateTime NOT NULL")]
		[DataMember(Order=26)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="NVarChar(50)")]
		[DataMember(Order=27)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedOn", DbType="DateTime NOT NULL")]
		[DataMember(Order=28)]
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
		[DataMember(Order=29)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsEnabledForMitai", DbType="Bit NOT NULL")]
		[DataMember(Order=30)]
		public bool IsEnabledForMitai
		{
			get
			{
				return this._IsEnabledForMitai;
			}
			set
			{
				if ((this._IsEnabledForMitai != value))
				{
					this.SendPropertyChanging();
					this._IsEnabledForMitai = value;
					this.SendPropertyChanged("IsEnabledForMitai");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IncludeWorkTimer", DbType="Bit NOT NULL")]
		[DataMember(Order=31)]
		public bool IncludeWorkTimer
		{
			get
			{
				return this._IncludeWorkTimer;
			}
			set
			{
				if ((this._IncludeWorkTimer != value))
				{
					this.SendPropertyChanging();
					this._IncludeWorkTimer = value;
					this.SendPropertyChanged("IncludeWorkTimer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsClassificationCodeMandatory", DbType="Bit NOT NULL")]
		[DataMember(Order=32)]
		public bool IsClassificationCodeMandatory
		{
			get
			{
				return this._IsClassificationCodeMandatory;
			}
			set
			{
				if ((this._IsClassificationCodeMandatory != value))
				{
					this.SendPropertyChanging();
					this._IsClassificationCodeMandatory = value;
					this.SendPropertyChanged("IsClassificationCodeMandatory");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WrapUpTimerValue", DbType="Int NOT NULL")]
		[DataMember(Order=33)]
		public int WrapUpTimerValue
		{
			get
			{
				return this._WrapUpTimerValue;
			}
			set
			{
				if ((this._WrapUpTimerValue != value))
				{
					this.SendPropertyChanging();
					this._WrapUpTimerValue = value;
					this.SendPropertyChanged("WrapUpTimerValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsWrapUpTimeEnabled", DbType="Bit NOT NULL")]
		[DataMember(Order=34)]
		public bool IsWrapUpTimeEnabled
		{
			get
			{
				return this._IsWrapUpTimeEnabled;
			}
			set
			{
				if ((this._IsWrapUpTimeEnabled != value))
				{
					this.SendPropertyChanging();
					this._IsWrapUpTimeEnabled = value;
					this.SendPropertyChanged("IsWrapUpTimeEnabled");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClassificationCodeCancelsWorkTimer", DbType="Bit NOT NULL")]
		[DataMember(Order=35)]
		public bool ClassificationCodeCancelsWorkTimer
		{
			get
			{
				return this._ClassificationCodeCancelsWorkTimer;
			}
			set
			{
				if ((this._ClassificationCodeCancelsWorkTimer != value))
				{
					this.SendPropertyChanging();
					this._ClassificationCodeCancelsWorkTimer = value;
					this.SendPropertyChanged("ClassificationCodeCancelsWorkTimer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedByClientId", DbType="UniqueIdentifier")]
		[DataMember(Order=36)]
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
		[DataMember(Order=37)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKCallbackPlanAbandon", DbType="UniqueIdentifier")]
		[DataMember(Order=38)]
		public System.Nullable<System.Guid> FKCallbackPlanAbandon
		{
			get
			{
				return this._FKCallbackPlanAbandon;
			}
			set
			{
				if ((this._FKCallbackPlanAbandon != value))
				{
					// Same rule as FKNode: when the CallbackPlanLinqSql reference is loaded or
					// assigned, change the plan through that property, not through this key.
					if (this._CallbackPlanLinqSql.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FKCallbackPlanAbandon = value;
					this.SendPropertyChanged("FKCallbackPlanAbandon");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKQueueDestinationAbandon", DbType="UniqueIdentifier")]
		[DataMember(Order=39)]
		public System.Nullable<System.Guid> FKQueueDestinationAbandon
		{
			get
			{
				return this._FKQueueDestinationAbandon;
			}
			set
			{
				if ((this._FKQueueDestinationAbandon != value))
				{
					// Guard for the self-relation: while tblConfig_Queue1 is loaded or assigned,
					// this key may only change through that property.
					if (this._tblConfig_Queue1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FKQueueDestinationAbandon = value;
					this.SendPropertyChanged("FKQueueDestinationAbandon");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKCallbackQueueCondition", DbType="UniqueIdentifier")]
		[DataMember(Order=40)]
		public System.Nullable<System.Guid> FKCallbackQueueCondition
		{
			get
			{
				return this._FKCallbackQueueCondition;
			}
			set
			{
				if ((this._FKCallbackQueueCondition != value))
				{
					this.SendPropertyChanging();
					this._FKCallbackQueueCondition = value;
					this.SendPropertyChanged("FKCallbackQueueCondition");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnableQueueForWebCallbacks", DbType="Bit NOT NULL")]
		[DataMember(Order=41)]
		public bool EnableQueueForWebCallbacks
		{
			get
			{
				return this._EnableQueueForWebCallbacks;
			}
			set
			{
				if ((this._EnableQueueForWebCallbacks != value))
				{
					this.SendPropertyChanging();
					this._EnableQueueForWebCallbacks = value;
					this.SendPropertyChanged("EnableQueueForWebCallbacks");
				}
			}
		}
		
		/// <summary>
		/// Children are the rows whose FKQueueDestinationAbandon equals this Pkey;
		/// EmitDefaultValue=false means that when the getter returns null during serialization the
		/// member is left out of the output.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConfig_Queue_tblConfig_Queue", Storage="_tblConfig_Queues", ThisKey="Pkey", OtherKey="FKQueueDestinationAbandon")]
		[DataMember(Order=42, EmitDefaultValue=false)]
		public EntitySet<tblConfig_Queue> tblConfig_Queues
		{
			get
			{
				// While serializing, a set that was never loaded or assigned is reported as null
				// instead of being handed to the serializer, whose enumeration of it would trigger
				// a deferred load from the database.
				if ((this.serializing && (this._tblConfig_Queues.HasLoadedOrAssignedValues == false)))
					return null;
				return this._tblConfig_Queues;
			}
			set
			{
				// Assign replaces the set's contents; each entity added or removed passes through
				// attach_tblConfig_Queues or detach_tblConfig_Queues, which rewrite that child's
				// parent reference and foreign key.
				this._tblConfig_Queues.Assign(value);
			}
		}
		
		/// <summary>
		/// Parent side of the self-relation. It has no DataMember attribute, so only the
		/// FKQueueDestinationAbandon key is serialized, not the parent object.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConfig_Queue_tblConfig_Queue", Storage="_tblConfig_Queue1", ThisKey="FKQueueDestinationAbandon", OtherKey="Pkey", IsForeignKey=true)]
		public tblConfig_Queue tblConfig_Queue1
		{
			get
			{
				return this._tblConfig_Queue1.Entity;
			}
			set
			{
				tblConfig_Queue previousValue = this._tblConfig_Queue1.Entity;
				// The second test lets the first assignment go through even when the values are
				// equal, for example null onto a never-loaded reference, so the reference becomes
				// assigned and the key is cleared.
				if (((previousValue != value) 
							|| (this._tblConfig_Queue1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before Remove so that the old parent's detach
					// callback, which sets this property to null again, finds previousValue null,
					// equal to value and already assigned, and returns without recursing.
					if ((previousValue != null))
					{
						this._tblConfig_Queue1.Entity = null;
						previousValue.tblConfig_Queues.Remove(this);
					}
					// Storing the new parent before Add matters the same way: Add fires the new
					// parent's attach callback, which sets this property to that same parent, and
					// because it is now equal and assigned that call is a no-op.
					this._tblConfig_Queue1.Entity = value;
					if ((value != null))
					{
						value.tblConfig_Queues.Add(this);
						// The key is copied from the parent's Pkey straight into the field,
						// skipping the FKQueueDestinationAbandon guard and events; only the
						// "tblConfig_Queue1" change is announced.
						this._FKQueueDestinationAbandon = value.Pkey;
					}
					else
					{
						// Clearing the parent sets the nullable key to null.
						this._FKQueueDestinationAbandon = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("tblConfig_Queue1");
				}
			}
		}
		
		/// <summary>
		/// Same synchronisation pattern as tblConfig_Queue1, applied to the callback plan and its
		/// tblConfig_Queues collection, with FKCallbackPlanAbandon as the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CallbackPlanLinqSql_tblConfig_Queue", Storage="_CallbackPlanLinqSql", ThisKey="FKCallbackPlanAbandon", OtherKey="Pkey", IsForeignKey=true)]
		public CallbackPlanLinqSql CallbackPlanLinqSql
		{
			get
			{
				return this._CallbackPlanLinqSql.Entity;
			}
			set
			{
				CallbackPlanLinqSql previousValue = this._CallbackPlanLinqSql.Entity;
				// Also runs when the reference has never been loaded or assigned, so a first
				// assignment of null still marks it assigned and clears FKCallbackPlanAbandon.
				if (((previousValue != value) 
							|| (this._CallbackPlanLinqSql.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CallbackPlanLinqSql.Entity = null;
						// Removing this queue from the old plan's collection keeps the plan's
						// children consistent with the new key; the reference is nulled first so a
						// callback that sets it back to null does nothing.
						previousValue.tblConfig_Queues.Remove(this);
					}
					this._CallbackPlanLinqSql.Entity = value;
					if ((value != null))
					{
						value.tblConfig_Queues.Add(this);
						// The plan's Pkey becomes this queue's FKCallbackPlanAbandon without going
						// through the guarded key setter.
						this._FKCallbackPlanAbandon = value.Pkey;
					}
					else
					{
						this._FKCallbackPlanAbandon = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("CallbackPlanLinqSql");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the node, but the key FKNode is a non-nullable Guid.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEnterpriseConfig_Node_tblConfig_Queue", Storage="_tblEnterpriseConfig_Node", ThisKey="FKNode", OtherKey="Pkey", IsForeignKey=true)]
		public tblEnterpriseConfig_Node tblEnterpriseConfig_Node
		{
			get
			{
				return this._tblEnterpriseConfig_Node.Entity;
			}
			set
			{
				tblEnterpriseConfig_Node previousValue = this._tblEnterpriseConfig_Node.Entity;
				// As with the other references, an unloaded reference always takes the assignment,
				// even of an equal value.
				if (((previousValue != value) 
							|| (this._tblEnterpriseConfig_Node.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblEnterpriseConfig_Node.Entity = null;
						previousValue.tblConfig_Queues.Remove(this);
					}
					this._tblEnterpriseConfig_Node.Entity = value;
					if ((value != null))
					{
						value.tblConfig_Queues.Add(this);
						// Copies the node's Pkey into _FKNode directly, so the FKNode guard and
						// its change events are not involved.
						this._FKNode = value.Pkey;
					}
					else
					{
						// FKNode cannot hold null, so clearing the node leaves the key at
						// default(Guid) instead.
						this._FKNode = default(System.Guid);
					}
					this.SendPropertyChanged("tblEnterpriseConfig_Node");
				}
			}
		}
		
		/// <summary>
		/// Raised before any property changes, always with the shared empty-name arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a property changes, carrying the property's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only when a handler is attached; it is virtual, so a subclass
		/// can change how or whether the event is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a fresh PropertyChangedEventArgs on each call so listeners learn which property
		/// changed; nothing is allocated when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the child EntitySet when a queue is added. It announces a change on this
		/// parent, then sets the child's parent reference, whose setter writes the child's
		/// FKQueueDestinationAbandon: adding queue B to A's set leaves B's key equal to A's Pkey.
		/// </summary>
		private void attach_tblConfig_Queues(tblConfig_Queue entity)
		{
			this.SendPropertyChanging();
			entity.tblConfig_Queue1 = this;
		}
		
		/// <summary>
		/// Called by the child EntitySet when a queue is removed; setting the child's parent
		/// reference to null also sets its FKQueueDestinationAbandon to null.
		/// </summary>
		private void detach_tblConfig_Queues(tblConfig_Queue entity)
		{
			this.SendPropertyChanging();
			entity.tblConfig_Queue1 = null;
		}

		/// <summary>
		/// Shared by the constructor and OnDeserializing. It builds the child set wired to the
		/// attach and detach callbacks and resets every reference to an empty EntityRef that counts
		/// as neither loaded nor assigned.
		/// </summary>
		private void Initialize()
		{
			this._tblConfig_Queues = new EntitySet<tblConfig_Queue>(new Action<tblConfig_Queue>(this.attach_tblConfig_Queues), new Action<tblConfig_Queue>(this.detach_tblConfig_Queues));
			this._tblConfig_Queue1 = default(EntityRef<tblConfig_Queue>);
			this._CallbackPlanLinqSql = default(EntityRef<CallbackPlanLinqSql>);
			this._tblEnterpriseConfig_Node = default(EntityRef<tblEnterpriseConfig_Node>);
		}

		/// <summary>
		/// The DataContractSerializer creates instances without calling a constructor, so without
		/// this hook _tblConfig_Queues would be null and the reference fields would not be reset.
		/// </summary>
		[global::System.Runtime.Serialization.OnDeserializing()]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnDeserializing(StreamingContext context)
		{
			// Runs before any member is read from the stream, so incoming values for
			// tblConfig_Queues are assigned into a live set.
			Initialize();
		}

		[global::System.Runtime.Serialization.OnSerializing()]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnSerializing(StreamingContext context)
		{
			// Turns on null reporting for an unloaded child set for the rest of this object's
			// serialization.
			this.serializing = true;
		}

		[global::System.Runtime.Serialization.OnSerialized()]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnSerialized(StreamingContext context)
		{
			// Turns it off again, so outside serialization the getter always returns the set
			// itself.
			this.serializing = false;
		}
	}
}
#pragma warning restore 1591
