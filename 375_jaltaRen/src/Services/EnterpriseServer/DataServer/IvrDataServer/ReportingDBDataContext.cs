/*
 * Maps a SQL Server reporting database onto LINQ to SQL. ReportingDBDataContext opens a context
 * over a connection and exposes a Table for each mapped row type. The entity classes map one table
 * row each to properties through column attributes. Every column setter raises PropertyChanging
 * before, and PropertyChanged after, storing a value that differs from the current one, and the
 * context's change tracker uses these events to decide which rows to write on SubmitChanges.
 * tblConfig_Extension also links to two tblEnterpriseConfig_Node rows, one through FKNode and one
 * through FKFailOver. Its association setters keep each link, its key field and the node's
 * back-collection in step, which is why those key setters refuse changes once a link is loaded or
 * assigned.
 */
namespace jaltaRen.Services.EnterpriseServer.DataServer.IvrDataServer
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Names the database for the attribute-based mapping; the entity classes below are tied to its
	/// tables through their own Table and Column attributes.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="ZENVAFENData")]
	public class ReportingDBDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One static AttributeMappingSource is shared by every context built through the
		/// constructors that take no mapping source. The model it builds from the attributes in
		/// this file is therefore reused rather than rebuilt for each context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Uses the ZENVAFENData connection string from the application settings; the other constructors
		/// take the connection or mapping from the caller.
		/// </summary>
		public ReportingDBDataContext() : 
				base(global::jaltaRen.Services.EnterpriseServer.Properties.Settings.Default.ZENVAFENDataConnectionString, mappingSource)
		{
		}
		
		/// <summary>
		/// Passes the caller's connection string straight to DataContext, paired with the shared
		/// attribute mapping.
		/// </summary>
		public ReportingDBDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Runs over a connection the caller already holds, so other code can share that connection
		/// with this context.
		/// </summary>
		public ReportingDBDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// The mappingSource parameter shadows the static field of the same name, so this overload
		/// and the next use the caller's mapping instead of the attribute one.
		/// </summary>
		public ReportingDBDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public ReportingDBDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Each table property calls GetTable on every access. Queries written against the returned
		/// Table run only when enumerated, and new rows are queued on it for the next
		/// SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<tblData_VWM_PortTrace> tblData_VWM_PortTraces
		{
			get
			{
				return this.GetTable<tblData_VWM_PortTrace>();
			}
		}
		
		public System.Data.Linq.Table<tblConfig_Extension> tblConfig_Extensions
		{
			get
			{
				return this.GetTable<tblConfig_Extension>();
			}
		}
		
		public System.Data.Linq.Table<tblData_AgentByDevice> tblData_AgentByDevices
		{
			get
			{
				return this.GetTable<tblData_AgentByDevice>();
			}
		}
		
		public System.Data.Linq.Table<tblConfig_HuntGroup> tblConfig_HuntGroups
		{
			get
			{
				return this.GetTable<tblConfig_HuntGroup>();
			}
		}
		
		public System.Data.Linq.Table<tblData_VWM_CallbackQueuePerformanceByPeriod> tblData_VWM_CallbackQueuePerformanceByPeriods
		{
			get
			{
				return this.GetTable<tblData_VWM_CallbackQueuePerformanceByPeriod>();
			}
		}
		
		public System.Data.Linq.Table<tblEnterpriseConfig_Node> tblEnterpriseConfig_Nodes
		{
			get
			{
				return this.GetTable<tblEnterpriseConfig_Node>();
			}
		}
		
		public System.Data.Linq.Table<tblData_VWM_ConditionTrace> tblData_VWM_ConditionTraces
		{
			get
			{
				return this.GetTable<tblData_VWM_ConditionTrace>();
			}
		}
	}
	
	/// <summary>
	/// One object per row of dbo.tblData_VWM_PortTrace. Implementing INotifyPropertyChanging lets
	/// the context's change tracker copy a row's original values only when it is told a property is
	/// about to change.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblData_VWM_PortTrace")]
	public class tblData_VWM_PortTrace : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static event-args object with an empty property name is reused by every
		/// instance and every property, so PropertyChanging never says which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the identity key; it stays 0 on a new object until the row is inserted
		/// and read back.
		/// </summary>
		private long _Pkey;
		
		private int _DateKey;
		
		private int _TimeKey;
		
		/// <summary>
		/// Nullable because the mapped column allows NULL, unlike the other int columns here, which
		/// are NOT NULL.
		/// </summary>
		private System.Nullable<int> _IsInbound;
		
		private int _Duration;
		
		private int _AnswerTime;
		
		private int _IsAbandoned;
		
		private int _DTMF;
		
		private int _CallTransferred;
		
		private int _FailedTransfer;
		
		/// <summary>
		/// FKPort must hold a Guid, while FKHuntGroup below is nullable to match its column.
		/// </summary>
		private System.Guid _FKPort;
		
		private int _Offerred;
		
		private System.Nullable<System.Guid> _FKHuntGroup;
		
		private string _CallflowName;

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// All fields keep their CLR defaults, so a new object holds 0, null or an empty Guid until
		/// the caller assigns values.
		/// </summary>
		public tblData_VWM_PortTrace()
		{
		}
		
		/// <summary>
		/// IsDbGenerated keeps Pkey out of the INSERT, and AutoSync.OnInsert reads the
		/// database-assigned identity back after insertion. For example, a new row holds Pkey 0
		/// before SubmitChanges and the assigned identity after it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pkey", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long Pkey
		{
			get
			{
				return this._Pkey;
			}
			set
			{
				// Assigning the value already stored does nothing, so setting DateKey from 5 to 5
				// raises no events and does not mark the row as changed.
				if ((this._Pkey != value))
				{
					// PropertyChanging is raised before the field is written so the tracker can
					// record the old value while it is still in place.
					this.SendPropertyChanging();
					this._Pkey = value;
					this.SendPropertyChanged("Pkey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateKey", DbType="Int NOT NULL")]
		public int DateKey
		{
			get
			{
				return this._DateKey;
			}
			set
			{
				if ((this._DateKey != value))
				{
					// Same order as the other setters: notify, store, then report the property
					// name.
					this.SendPropertyChanging();
					this._DateKey = value;
					this.SendPropertyChanged("DateKey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeKey", DbType="Int NOT NULL")]
		public int TimeKey
		{
			get
			{
				return this._TimeKey;
			}
			set
			{
				if ((this._TimeKey != value))
				{
					this.SendPropertyChanging();
					this._TimeKey = value;
					this.SendPropertyChanged("TimeKey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsInbound", DbType="Int")]
		public System.Nullable<int> IsInbound
		{
			get
			{
				return this._IsInbound;
			}
			set
			{
				// The != test is lifted to Nullable<int>. Null against null counts as equal and
				// raises nothing, while null against 0 counts as different and raises both events.
				if ((this._IsInbound != value))
				{
					this.SendPropertyChanging();
					this._IsInbound = value;
					this.SendPropertyChanged("IsInbound");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Duration", DbType="Int NOT NULL")]
		public int Duration
		{
			get
			{
				return this._Duration;
			}
			set
			{
				if ((this._Duration != value))
				{
					this.SendPropertyChanging();
					this._Duration = value;
					this.SendPropertyChanged("Duration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AnswerTime", DbType="Int NOT NULL")]
		public int AnswerTime
		{
			get
			{
				return this._AnswerTime;
			}
			set
			{
				if ((this._AnswerTime != value))
				{
					this.SendPropertyChanging();
					this._AnswerTime = value;
					this.SendPropertyChanged("AnswerTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAbandoned", DbType="Int NOT NULL")]
		public int IsAbandoned
		{
			get
			{
				return this._IsAbandoned;
			}
			set
			{
				if ((this._IsAbandoned != value))
				{
					this.SendPropertyChanging();
					this._IsAbandoned = value;
					this.SendPropertyChanged("IsAbandoned");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DTMF", DbType="Int NOT NULL")]
		public int DTMF
		{
			get
			{
				return this._DTMF;
			}
			set
			{
				if ((this._DTMF != value))
				{
					this.SendPropertyChanging();
					this._DTMF = value;
					this.SendPropertyChanged("DTMF");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallTransferred", DbType="Int NOT NULL")]
		public int CallTransferred
		{
			get
			{
				return this._CallTransferred;
			}
			set
			{
				if ((this._CallTransferred != value))
				{
					this.SendPropertyChanging();
					this._CallTransferred = value;
					this.SendPropertyChanged("CallTransferred");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FailedTransfer", DbType="Int NOT NULL")]
		public int FailedTransfer
		{
			get
			{
				return this._FailedTransfer;
			}
			set
			{
				if ((this._FailedTransfer != value))
				{
					this.SendPropertyChanging();
					this._FailedTransfer = value;
					this.SendPropertyChanged("FailedTransfer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKPort", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid FKPort
		{
			get
			{
				return this._FKPort;
			}
			set
			{
				// Guid != compares by value, so assigning a different Guid instance that holds the
				// same value leaves the row unchanged.
				if ((this._FKPort != value))
				{
					this.SendPropertyChanging();
					this._FKPort = value;
					this.SendPropertyChanged("FKPort");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Offerred", DbType="Int NOT NULL")]
		public int Offerred
		{
			get
			{
				return this._Offerred;
			}
			set
			{
				if ((this._Offerred != value))
				{
					this.SendPropertyChanging();
					this._Offerred = value;
					this.SendPropertyChanged("Offerred");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKHuntGroup", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> FKHuntGroup
		{
			get
			{
				return this._FKHuntGroup;
			}
			set
			{
				// For the nullable Guid, a change from null to any value, or back to null, counts
				// as a change.
				if ((this._FKHuntGroup != value))
				{
					this.SendPropertyChanging();
					this._FKHuntGroup = value;
					this.SendPropertyChanged("FKHuntGroup");
				}
			}
		}
		
		/// <summary>
		/// No CanBeNull=false here, so this column may hold null, unlike Name and Reporting in
		/// tblConfig_Extension.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallflowName", DbType="VarChar(255)")]
		public string CallflowName
		{
			get
			{
				return this._CallflowName;
			}
			set
			{
				// String != compares contents, not references, so assigning an equal string built
				// elsewhere raises no events.
				if ((this._CallflowName != value))
				{
					this.SendPropertyChanging();
					this._CallflowName = value;
					this.SendPropertyChanged("CallflowName");
				}
			}
		}
		
		/// <summary>
		/// Virtual so a subclass can change how notifications are sent. It does nothing when no
		/// handler is attached, for example on an object the context is not tracking.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call allocates new event args that carry the property
		/// name passed in by the setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// One object per row of dbo.tblConfig_Extension. Besides its columns, it holds two references
	/// to tblEnterpriseConfig_Node: one keyed by FKNode and one keyed by FKFailOver.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfig_Extension")]
	public class tblConfig_Extension : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key that is not marked as database-generated, so the caller must assign it
		/// before the row is inserted.
		/// </summary>
		private System.Guid _Pkey;
		
		private string _Name;
		
		private string _Reporting;
		
		private System.DateTime _Last_Modified;
		
		private bool _Auto_Programmed;
		
		private System.Guid _FKNode;
		
		private System.Nullable<System.Guid> _FKVoiceNode;
		
		private int _FKExtensionType;
		
		private bool _IsCosted;
		
		private System.Nullable<System.Guid> _FKFailOver;
		
		private System.Nullable<int> _IQPortID;
		
		private bool _isActive;
		
		private bool _IsRealTime;
		
		private bool _IsEnabledForMitai;
		
		private bool _ExistsOnPBX;
		
		private System.DateTime _CreatedOn;
		
		private string _CreatedBy;
		
		private System.DateTime _ModifiedOn;
		
		private string _ModifiedBy;
		
		private string _PreviousOwner;
		
		private bool _IsGeneralBusinessHotdesking;
		
		private System.Nullable<System.Guid> _CreatedByClientId;
		
		private System.Nullable<System.Guid> _ModifiedByClientId;
		
		private int _VirtualPortIdentifier;
		
		private System.Nullable<System.Guid> _FKComputer;
		
		private int _PortState;
		
		private System.Nullable<System.Guid> _FKCallflow;
		
		private string _IPAddress;
		
		private System.Nullable<System.Guid> _FkCos;
		
		/// <summary>
		/// Holds the node that FKNode points to; its HasLoadedOrAssignedValue flag decides whether
		/// FKNode may still be set directly.
		/// </summary>
		private EntityRef<tblEnterpriseConfig_Node> _tblEnterpriseConfig_Node;
		
		/// <summary>
		/// Holds the node that FKFailOver points to, with the same rule for FKFailOver.
		/// </summary>
		private EntityRef<tblEnterpriseConfig_Node> _tblEnterpriseConfig_Node1;

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Both references start in their default state, neither loaded nor assigned, so FKNode and
		/// FKFailOver can be set freely until a node is attached or fetched.
		/// </summary>
		public tblConfig_Extension()
		{
			this._tblEnterpriseConfig_Node = default(EntityRef<tblEnterpriseConfig_Node>);
			this._tblEnterpriseConfig_Node1 = default(EntityRef<tblEnterpriseConfig_Node>);
		}
		
		/// <summary>
		/// Guid key, compared by value in its setter like the other Guid columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pkey", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid Pkey
		{
			get
			{
				return this._Pkey;
			}
			set
			{
				if ((this._Pkey != value))
				{
					this.SendPropertyChanging();
					this._Pkey = value;
					this.SendPropertyChanged("Pkey");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells the mapping the column is NOT NULL, although the setter itself
		/// accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reporting", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Auto_Programmed", DbType="Bit NOT NULL")]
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
		/// Foreign key to the node's Pkey, guarded by the association below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKNode", DbType="UniqueIdentifier NOT NULL")]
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
					// Once the node reference has been loaded or assigned, changing the key
					// directly would let the key and the reference disagree, so the setter throws.
					// Change the link through the tblEnterpriseConfig_Node property instead; it
					// writes _FKNode itself and never reaches this check.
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
		/// Unlike FKNode and FKFailOver, this Guid column has no association in this class, so its
		/// setter has no guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKVoiceNode", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> FKVoiceNode
		{
			get
			{
				return this._FKVoiceNode;
			}
			set
			{
				if ((this._FKVoiceNode != value))
				{
					this.SendPropertyChanging();
					this._FKVoiceNode = value;
					this.SendPropertyChanged("FKVoiceNode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKExtensionType", DbType="Int NOT NULL")]
		public int FKExtensionType
		{
			get
			{
				return this._FKExtensionType;
			}
			set
			{
				if ((this._FKExtensionType != value))
				{
					this.SendPropertyChanging();
					this._FKExtensionType = value;
					this.SendPropertyChanged("FKExtensionType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsCosted", DbType="Bit NOT NULL")]
		public bool IsCosted
		{
			get
			{
				return this._IsCosted;
			}
			set
			{
				if ((this._IsCosted != value))
				{
					this.SendPropertyChanging();
					this._IsCosted = value;
					this.SendPropertyChanged("IsCosted");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKFailOver", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> FKFailOver
		{
			get
			{
				return this._FKFailOver;
			}
			set
			{
				if ((this._FKFailOver != value))
				{
					// Same guard as FKNode, but for the failover reference. Reassign it through
					// tblEnterpriseConfig_Node1.
					if (this._tblEnterpriseConfig_Node1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FKFailOver = value;
					this.SendPropertyChanged("FKFailOver");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IQPortID", DbType="Int")]
		public System.Nullable<int> IQPortID
		{
			get
			{
				return this._IQPortID;
			}
			set
			{
				if ((this._IQPortID != value))
				{
					this.SendPropertyChanging();
					this._IQPortID = value;
					this.SendPropertyChanged("IQPortID");
				}
			}
		}
		
		/// <summary>
		/// The lower-case property name is the one passed to PropertyChanged, so handlers must
		/// match isActive exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isActive", DbType="Bit NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsEnabledForMitai", DbType="Bit NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExistsOnPBX", DbType="Bit NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedOn", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreviousOwner", DbType="NVarChar(255)")]
		public string PreviousOwner
		{
			get
			{
				return this._PreviousOwner;
			}
			set
			{
				if ((this._PreviousOwner != value))
				{
					this.SendPropertyChanging();
					this._PreviousOwner = value;
					this.SendPropertyChanged("PreviousOwner");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsGeneralBusinessHotdesking", DbType="Bit NOT NULL")]
		public bool IsGeneralBusinessHotdesking
		{
			get
			{
				return this._IsGeneralBusinessHotdesking;
			}
			set
			{
				if ((this._IsGeneralBusinessHotdesking != value))
				{
					this.SendPropertyChanging();
					this._IsGeneralBusinessHotdesking = value;
					this.SendPropertyChanged("IsGeneralBusinessHotdesking");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedByClientId", DbType="UniqueIdentifier")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VirtualPortIdentifier", DbType="Int NOT NULL")]
		public int VirtualPortIdentifier
		{
			get
			{
				return this._VirtualPortIdentifier;
			}
			set
			{
				if ((this._VirtualPortIdentifier != value))
				{
					this.SendPropertyChanging();
					this._VirtualPortIdentifier = value;
					this.SendPropertyChanged("VirtualPortIdentifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKComputer", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> FKComputer
		{
			get
			{
				return this._FKComputer;
			}
			set
			{
				if ((this._FKComputer != value))
				{
					this.SendPropertyChanging();
					this._FKComputer = value;
					this.SendPropertyChanged("FKComputer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortState", DbType="Int NOT NULL")]
		public int PortState
		{
			get
			{
				return this._PortState;
			}
			set
			{
				if ((this._PortState != value))
				{
					this.SendPropertyChanging();
					this._PortState = value;
					this.SendPropertyChanged("PortState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKCallflow", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> FKCallflow
		{
			get
			{
				return this._FKCallflow;
			}
			set
			{
				if ((this._FKCallflow != value))
				{
					this.SendPropertyChanging();
					this._FKCallflow = value;
					this.SendPropertyChanged("FKCallflow");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IPAddress", DbType="VarChar(255)")]
		public string IPAddress
		{
			get
			{
				return this._IPAddress;
			}
			set
			{
				if ((this._IPAddress != value))
				{
					this.SendPropertyChanging();
					this._IPAddress = value;
					this.SendPropertyChanged("IPAddress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FkCos", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> FkCos
		{
			get
			{
				return this._FkCos;
			}
			set
			{
				if ((this._FkCos != value))
				{
					this.SendPropertyChanging();
					this._FkCos = value;
					this.SendPropertyChanged("FkCos");
				}
			}
		}
		
		/// <summary>
		/// FKNode on this row matches Pkey on the node. IsForeignKey marks this side as the one
		/// that holds the key, and the node keeps the matching rows in its tblConfig_Extensions
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEnterpriseConfig_Node_tblConfig_Extension", Storage="_tblEnterpriseConfig_Node", ThisKey="FKNode", OtherKey="Pkey", IsForeignKey=true)]
		public tblEnterpriseConfig_Node tblEnterpriseConfig_Node
		{
			get
			{
				// Reading Entity returns the node already held; on a tracked object with deferred
				// loading enabled, it can fetch the node from the database first.
				return this._tblEnterpriseConfig_Node.Entity;
			}
			set
			{
				tblEnterpriseConfig_Node previousValue = this._tblEnterpriseConfig_Node.Entity;
				// The second test lets an assignment go through even when it equals the current
				// value, as long as nothing has been loaded or assigned yet. For example,
				// assigning null to a fresh object still writes _FKNode and raises both events,
				// and it marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._tblEnterpriseConfig_Node.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old node's
						// collection, so anything that runs during Remove sees this extension as
						// already detached.
						this._tblEnterpriseConfig_Node.Entity = null;
						previousValue.tblConfig_Extensions.Remove(this);
					}
					this._tblEnterpriseConfig_Node.Entity = value;
					if ((value != null))
					{
						// Adds this row to the new node's collection so both sides agree. The key
						// is then copied straight into _FKNode, because going through FKNode would
						// throw now that the reference is assigned.
						value.tblConfig_Extensions.Add(this);
						this._FKNode = value.Pkey;
					}
					else
					{
						// With no node, the key falls back to default(Guid), because FKNode is a
						// non-nullable Guid.
						this._FKNode = default(System.Guid);
					}
					// The changed event names the association, not FKNode, even though the key
					// changed as well.
					this.SendPropertyChanged("tblEnterpriseConfig_Node");
				}
			}
		}
		
		/// <summary>
		/// A second association to the same node type, with its own name, key (FKFailOver) and
		/// back-collection (tblConfig_Extensions1), so the two links never mix.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEnterpriseConfig_Node_tblConfig_Extension1", Storage="_tblEnterpriseConfig_Node1", ThisKey="FKFailOver", OtherKey="Pkey", IsForeignKey=true)]
		public tblEnterpriseConfig_Node tblEnterpriseConfig_Node1
		{
			get
			{
				return this._tblEnterpriseConfig_Node1.Entity;
			}
			set
			{
				tblEnterpriseConfig_Node previousValue = this._tblEnterpriseConfig_Node1.Entity;
				if (((previousValue != value) 
							|| (this._tblEnterpriseConfig_Node1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblEnterpriseConfig_Node1.Entity = null;
						// Detaches from the old node's failover collection, not from
						// tblConfig_Extensions, which the other association uses.
						previousValue.tblConfig_Extensions1.Remove(this);
					}
					this._tblEnterpriseConfig_Node1.Entity = value;
					if ((value != null))
					{
						value.tblConfig_Extensions1.Add(this);
						// Copies the node key into the nullable failover field, bypassing the
						// FKFailOver guard in the same way as above.
						this._FKFailOver = value.Pkey;
					}
					else
					{
						// Clearing the failover link sets FKFailOver to null, which its nullable
						// column allows.
						this._FKFailOver = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("tblEnterpriseConfig_Node1");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as in tblData_VWM_PortTrace: raised only when a handler is attached, always
		/// with the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called with either a column name or an association name, depending on which setter made
		/// the change.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
