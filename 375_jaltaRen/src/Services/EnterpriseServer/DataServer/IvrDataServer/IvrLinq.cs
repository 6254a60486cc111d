#pragma warning disable 1591

namespace jaltaRen.Services.EnterpriseServer.DataServer.IvrDataServer
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblData_AgentByDevice")]
	public partial class tblData_AgentByDevice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every PropertyChanging event this class raises, so no
		/// allocation happens per change. Its empty property name tells listeners that something on
		/// the entity is about to change, but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the identity key. The database assigns it, and it stays 0 on a new
		/// object until an insert has been submitted and read back.
		/// </summary>
		private int _Pkey;
		
		/// <summary>
		/// DateTime is a value type, so a new object holds DateTime.MinValue until something
		/// assigns this field.
		/// </summary>
		private System.DateTime _MidnightStartDate;
		
		private int _FKDayOfWeek;
		
		private int _FKTimeInterval;
		
		/// <summary>
		/// The two GUID keys start as Guid.Empty on a new object. The columns are NOT NULL, so only
		/// an assignment gives them a real value.
		/// </summary>
		private System.Guid _FKAgent;
		
		private System.Guid _FKDevice;
		
		private int _FKDeviceType;
		
		private int _ACDCount;
		
		private int _TotalTTAnsACD;
		
		private int _MaxTotalTTAnsACD;
		
		private int _ACDDuration;
		
		private int _HoldACDCount;
		
		private int _HoldACDDuration;
		
		private int _RequeueCount;
		
		private int _MkBCount;
		
		private int _MkBDuration;
		
		private int _DNDCount;
		
		private int _DNDDuration;
		
		private int _WTCount;
		
		private int _WTDuration;
		
		private int _AcctCodeCount;
		
		private int _AcctCodeDuration;
		
		/// <summary>
		/// These four fields are nullable because their columns allow NULL. A null here stands for
		/// a database NULL, not for zero.
		/// </summary>
		private System.Nullable<int> _Offered;
		
		private System.Nullable<int> _Rejected;
		
		private System.Nullable<int> _DateKey;
		
		private System.Nullable<int> _TimeKey;
		
		/// <summary>
		/// OnCreated is a partial method declared below without a body. If no other part of the
		/// class implements it, the compiler drops this call entirely.
		/// </summary>
		public tblData_AgentByDevice()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated leaves the value to the database's IDENTITY column, so it is not sent on
		/// insert. AutoSync.OnInsert copies the new value back into _Pkey after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pkey", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Pkey
		{
			get
			{
				return this._Pkey;
			}
			set
			{
				// Assigning a value equal to the current one does nothing. No hooks or events run,
				// so the entity is not reported as changed. For example, setting Pkey to 5 when it
				// is already 5 is silent.
				if ((this._Pkey != value))
				{
					// The Changing hook runs before anything else, so an implementation can still
					// read the old value through the property and compare it with the incoming
					// one.
					this.OnPkeyChanging(value);
					// PropertyChanging must fire before the field is overwritten, because a change
					// tracker listening to it may capture the entity's original values at this
					// point.
					this.SendPropertyChanging();
					this._Pkey = value;
					// PropertyChanged fires only after the write, so handlers that read Pkey
					// already see the new value.
					this.SendPropertyChanged("Pkey");
					this.OnPkeyChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL column. Values are compared with the DateTime inequality operator,
		/// which compares ticks, so two instants that differ only in Kind count as equal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MidnightStartDate", DbType="DateTime NOT NULL")]
		public System.DateTime MidnightStartDate
		{
			get
			{
				return this._MidnightStartDate;
			}
			set
			{
				if ((this._MidnightStartDate != value))
				{
					this.OnMidnightStartDateChanging(value);
					this.SendPropertyChanging();
					this._MidnightStartDate = value;
					this.SendPropertyChanged("MidnightStartDate");
					this.OnMidnightStartDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKDayOfWeek", DbType="Int NOT NULL")]
		public int FKDayOfWeek
		{
			get
			{
				return this._FKDayOfWeek;
			}
			set
			{
				if ((this._FKDayOfWeek != value))
				{
					this.OnFKDayOfWeekChanging(value);
					this.SendPropertyChanging();
					this._FKDayOfWeek = value;
					this.SendPropertyChanged("FKDayOfWeek");
					this.OnFKDayOfWeekChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKTimeInterval", DbType="Int NOT NULL")]
		public int FKTimeInterval
		{
			get
			{
				return this._FKTimeInterval;
			}
			set
			{
				if ((this._FKTimeInterval != value))
				{
					this.OnFKTimeIntervalChanging(value);
					this.SendPropertyChanging();
					this._FKTimeInterval = value;
					this.SendPropertyChanged("FKTimeInterval");
					this.OnFKTimeIntervalChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable GUID column. Guid inequality compares all 16 bytes, so setting the same
		/// GUID again raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKAgent", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid FKAgent
		{
			get
			{
				return this._FKAgent;
			}
			set
			{
				if ((this._FKAgent != value))
				{
					this.OnFKAgentChanging(value);
					this.SendPropertyChanging();
					this._FKAgent = value;
					this.SendPropertyChanged("FKAgent");
					this.OnFKAgentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKDevice", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid FKDevice
		{
			get
			{
				return this._FKDevice;
			}
			set
			{
				if ((this._FKDevice != value))
				{
					this.OnFKDeviceChanging(value);
					this.SendPropertyChanging();
					this._FKDevice = value;
					this.SendPropertyChanged("FKDevice");
					this.OnFKDeviceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKDeviceType", DbType="Int NOT NULL")]
		public int FKDeviceType
		{
			get
			{
				return this._FKDeviceType;
			}
			set
			{
				if ((this._FKDeviceType != value))
				{
					this.OnFKDeviceTypeChanging(value);
					this.SendPropertyChanging();
					this._FKDeviceType = value;
					this.SendPropertyChanged("FKDeviceType");
					this.OnFKDeviceTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// From here to AcctCodeDuration, every property is an Int NOT NULL column with the same
		/// compare, notify, write and notify setter. They differ only in the field and the hook
		/// names.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACDCount", DbType="Int NOT NULL")]
		public int ACDCount
		{
			get
			{
				return this._ACDCount;
			}
			set
			{
				if ((this._ACDCount != value))
				{
					this.OnACDCountChanging(value);
					this.SendPropertyChanging();
					this._ACDCount = value;
					this.SendPropertyChanged("ACDCount");
					this.OnACDCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalTTAnsACD", DbType="Int NOT NULL")]
		public int TotalTTAnsACD
		{
			get
			{
				return this._TotalTTAnsACD;
			}
			set
			{
				if ((this._TotalTTAnsACD != value))
				{
					this.OnTotalTTAnsACDChanging(value);
					this.SendPropertyChanging();
					this._TotalTTAnsACD = value;
					this.SendPropertyChanged("TotalTTAnsACD");
					this.OnTotalTTAnsACDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxTotalTTAnsACD", DbType="Int NOT NULL")]
		public int MaxTotalTTAnsACD
		{
			get
			{
				return this._MaxTotalTTAnsACD;
			}
			set
			{
				if ((this._MaxTotalTTAnsACD != value))
				{
					this.OnMaxTotalTTAnsACDChanging(value);
					this.SendPropertyChanging();
					this._MaxTotalTTAnsACD = value;
					this.SendPropertyChanged("MaxTotalTTAnsACD");
					this.OnMaxTotalTTAnsACDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACDDuration", DbType="Int NOT NULL")]
		public int ACDDuration
		{
			get
			{
				return this._ACDDuration;
			}
			set
			{
				if ((this._ACDDuration != value))
				{
					this.OnACDDurationChanging(value);
					this.SendPropertyChanging();
					this._ACDDuration = value;
					this.SendPropertyChanged("ACDDuration");
					this.OnACDDurationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoldACDCount", DbType="Int NOT NULL")]
		public int HoldACDCount
		{
			get
			{
				return this._HoldACDCount;
			}
			set
			{
				if ((this._HoldACDCount != value))
				{
					this.OnHoldACDCountChanging(value);
					this.SendPropertyChanging();
					this._HoldACDCount = value;
					this.SendPropertyChanged("HoldACDCount");
					this.OnHoldACDCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoldACDDuration", DbType="Int NOT NULL")]
		public int HoldACDDuration
		{
			get
			{
				return this._HoldACDDuration;
			}
			set
			{
				if ((this._HoldACDDuration != value))
				{
					this.OnHoldACDDurationChanging(value);
					this.SendPropertyChanging();
					this._HoldACDDuration = value;
					this.SendPropertyChanged("HoldACDDuration");
					this.OnHoldACDDurationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequeueCount", DbType="Int NOT NULL")]
		public int RequeueCount
		{
			get
			{
				return this._RequeueCount;
			}
			set
			{
				if ((this._RequeueCount != value))
				{
					this.OnRequeueCountChanging(value);
					this.SendPropertyChanging();
					this._RequeueCount = value;
					this.SendPropertyChanged("RequeueCount");
					this.OnRequeueCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MkBCount", DbType="Int NOT NULL")]
		public int MkBCount
		{
			get
			{
				return this._MkBCount;
			}
			set
			{
				if ((this._MkBCount != value))
				{
					this.OnMkBCountChanging(value);
					this.SendPropertyChanging();
					this._MkBCount = value;
					this.SendPropertyChanged("MkBCount");
					this.OnMkBCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MkBDuration", DbType="Int NOT NULL")]
		public int MkBDuration
		{
			get
			{
				return this._MkBDuration;
			}
			set
			{
				if ((this._MkBDuration != value))
				{
					this.OnMkBDurationChanging(value);
					this.SendPropertyChanging();
					this._MkBDuration = value;
					this.SendPropertyChanged("MkBDuration");
					this.OnMkBDurationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DNDCount", DbType="Int NOT NULL")]
		public int DNDCount
		{
			get
			{
				return this._DNDCount;
			}
			set
			{
				if ((this._DNDCount != value))
				{
					this.OnDNDCountChanging(value);
					this.SendPropertyChanging();
					this._DNDCount = value;
					this.SendPropertyChanged("DNDCount");
					this.OnDNDCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DNDDuration", DbType="Int NOT NULL")]
		public int DNDDuration
		{
			get
			{
				return this._DNDDuration;
			}
			set
			{
				if ((this._DNDDuration != value))
				{
					this.OnDNDDurationChanging(value);
					this.SendPropertyChanging();
					this._DNDDuration = value;
					this.SendPropertyChanged("DNDDuration");
					this.OnDNDDurationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WTCount", DbType="Int NOT NULL")]
		public int WTCount
		{
			get
			{
				return this._WTCount;
			}
			set
			{
				if ((this._WTCount != value))
				{
					this.OnWTCountChanging(value);
					this.SendPropertyChanging();
					this._WTCount = value;
					this.SendPropertyChanged("WTCount");
					this.OnWTCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WTDuration", DbType="Int NOT NULL")]
		public int WTDuration
		{
			get
			{
				return this._WTDuration;
			}
			set
			{
				if ((this._WTDuration != value))
				{
					this.OnWTDurationChanging(value);
					this.SendPropertyChanging();
					this._WTDuration = value;
					this.SendPropertyChanged("WTDuration");
					this.OnWTDurationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AcctCodeCount", DbType="Int NOT NULL")]
		public int AcctCodeCount
		{
			get
			{
				return this._AcctCodeCount;
			}
			set
			{
				if ((this._AcctCodeCount != value))
				{
					this.OnAcctCodeCountChanging(value);
					this.SendPropertyChanging();
					this._AcctCodeCount = value;
					this.SendPropertyChanged("AcctCodeCount");
					this.OnAcctCodeCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AcctCodeDuration", DbType="Int NOT NULL")]
		public int AcctCodeDuration
		{
			get
			{
				return this._AcctCodeDuration;
			}
			set
			{
				if ((this._AcctCodeDuration != value))
				{
					this.OnAcctCodeDurationChanging(value);
					this.SendPropertyChanging();
					this._AcctCodeDuration = value;
					this.SendPropertyChanged("AcctCodeDuration");
					this.OnAcctCodeDurationChanged();
				}
			}
		}
		
		/// <summary>
		/// For Nullable&lt;int&gt;, != is lifted: null compared with null is equal, null compared
		/// with 7 is unequal, and 7 compared with 7 is equal. Only a real change, including to or
		/// from null, raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Offered", DbType="Int")]
		public System.Nullable<int> Offered
		{
			get
			{
				return this._Offered;
			}
			set
			{
				if ((this._Offered != value))
				{
					this.OnOfferedChanging(value);
					this.SendPropertyChanging();
					this._Offered = value;
					this.SendPropertyChanged("Offered");
					this.OnOfferedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rejected", DbType="Int")]
		public System.Nullable<int> Rejected
		{
			get
			{
				return this._Rejected;
			}
			set
			{
				if ((this._Rejected != value))
				{
					this.OnRejectedChanging(value);
					this.SendPropertyChanging();
					this._Rejected = value;
					this.SendPropertyChanged("Rejected");
					this.OnRejectedChanged();
				}
			}
		}
		
		/// <summary>
		/// This DateKey is nullable in this table, unlike the NOT NULL DateKey of the callback
		/// queue class further down, so code moving values between the two must handle null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateKey", DbType="Int")]
		public System.Nullable<int> DateKey
		{
			get
			{
				return this._DateKey;
			}
			set
			{
				if ((this._DateKey != value))
				{
					this.OnDateKeyChanging(value);
					this.SendPropertyChanging();
					this._DateKey = value;
					this.SendPropertyChanged("DateKey");
					this.OnDateKeyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeKey", DbType="Int")]
		public System.Nullable<int> TimeKey
		{
			get
			{
				return this._TimeKey;
			}
			set
			{
				if ((this._TimeKey != value))
				{
					this.OnTimeKeyChanging(value);
					this.SendPropertyChanging();
					this._TimeKey = value;
					this.SendPropertyChanged("TimeKey");
					this.OnTimeKeyChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty-name arguments before any column changes. Subscribers
		/// cannot tell from the arguments which property is about to change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a column changes, carrying the property name as written in each setter, for
		/// example "ACDCount".
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Only raises the event when at least one handler is attached. This method is virtual, so
		/// a subclass can change or suppress the notification for every property at once.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh event arguments on each call, so every notification carries its own
		/// property name string.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		#region Extensibility Method Definitions

		/// <summary>
		/// Every partial method below has a declaration only. Another part of this partial class
		/// may give one a body to react to creation or to a specific property change. Unimplemented
		/// ones cost nothing at run time.
		/// </summary>
		partial void OnCreated();
		
		/// <summary>
		/// Each property gets a Changing hook, which receives the incoming value before the write,
		/// and a Changed hook, which takes no argument and runs after the PropertyChanged event.
		/// </summary>
		partial void OnPkeyChanging(int value);
		
		partial void OnPkeyChanged();
		
		partial void OnMidnightStartDateChanging(System.DateTime value);
		
		partial void OnMidnightStartDateChanged();
		
		partial void OnFKDayOfWeekChanging(int value);
		
		partial void OnFKDayOfWeekChanged();
		
		partial void OnFKTimeIntervalChanging(int value);
		
		partial void OnFKTimeIntervalChanged();
		
		partial void OnFKAgentChanging(System.Guid value);
		
		partial void OnFKAgentChanged();
		
		partial void OnFKDeviceChanging(System.Guid value);
		
		partial void OnFKDeviceChanged();
		
		partial void OnFKDeviceTypeChanging(int value);
		
		partial void OnFKDeviceTypeChanged();
		
		partial void OnACDCountChanging(int value);
		
		partial void OnACDCountChanged();
		
		partial void OnTotalTTAnsACDChanging(int value);
		
		partial void OnTotalTTAnsACDChanged();
		
		partial void OnMaxTotalTTAnsACDChanging(int value);
		
		partial void OnMaxTotalTTAnsACDChanged();
		
		partial void OnACDDurationChanging(int value);
		
		partial void OnACDDurationChanged();
		
		partial void OnHoldACDCountChanging(int value);
		
		partial void OnHoldACDCountChanged();
		
		partial void OnHoldACDDurationChanging(int value);
		
		partial void OnHoldACDDurationChanged();
		
		partial void OnRequeueCountChanging(int value);
		
		partial void OnRequeueCountChanged();
		
		partial void OnMkBCountChanging(int value);
		
		partial void OnMkBCountChanged();
		
		partial void OnMkBDurationChanging(int value);
		
		partial void OnMkBDurationChanged();
		
		partial void OnDNDCountChanging(int value);
		
		partial void OnDNDCountChanged();
		
		partial void OnDNDDurationChanging(int value);
		
		partial void OnDNDDurationChanged();
		
		partial void OnWTCountChanging(int value);
		
		partial void OnWTCountChanged();
		
		partial void OnWTDurationChanging(int value);
		
		partial void OnWTDurationChanged();
		
		partial void OnAcctCodeCountChanging(int value);
		
		partial void OnAcctCodeCountChanged();
		
		partial void OnAcctCodeDurationChanging(int value);
		
		partial void OnAcctCodeDurationChanged();
		
		/// <summary>
		/// Hooks for nullable columns receive a Nullable&lt;int&gt;, so an implementation must
		/// handle a null incoming value.
		/// </summary>
		partial void OnOfferedChanging(System.Nullable<int> value);
		
		partial void OnOfferedChanged();
		
		partial void OnRejectedChanging(System.Nullable<int> value);
		
		partial void OnRejectedChanged();
		
		partial void OnDateKeyChanging(System.Nullable<int> value);
		
		partial void OnDateKeyChanged();
		
		partial void OnTimeKeyChanging(System.Nullable<int> value);
		
		partial void OnTimeKeyChanged();
        #endregion
    }

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfig_HuntGroup")]
	public partial class tblConfig_HuntGroup : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Same role as in the first class: a reused empty-name argument object for all
		/// PropertyChanging events of this entity.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The primary key is a GUID that the database does not generate. The caller must set it
		/// before inserting, or the row is written with Guid.Empty.
		/// </summary>
		private System.Guid _Pkey;
		
		private string _Name;
		
		private int _Mode;
		
		private string _Dialable;
		
		private System.Nullable<System.Guid> _FKCallflow;
		
		private System.Nullable<System.Guid> _FKCOS;
		
		private int _Priority;
		
		private int _Type;
		
		private System.Nullable<int> _PhaseTimerRing;
		
		private int _PortState;
		
		private System.Guid _FKNode;
		
		private bool _ExistsOnPBX;
		
		/// <summary>
		/// The field and property keep the lower-case name isActive, and the hook names follow it
		/// as OnisActiveChanging and OnisActiveChanged.
		/// </summary>
		private bool _isActive;

        private bool _IsRealTime;
		
		private System.DateTime _CreatedOn;
		
		private string _CreatedBy;
		
		private System.DateTime _ModifiedOn;
		
		private string _ModifiedBy;
		
		private System.Nullable<System.Guid> _CreatedByClientId;
		
		private System.Nullable<System.Guid> _ModifiedByClientId;
		
		/// <summary>
		/// Holds the node this hunt group belongs to. The EntityRef wrapper tracks whether a node
		/// has been loaded or assigned, which the FKNode setter and the association property both
		/// test.
		/// </summary>
		private EntityRef<tblEnterpriseConfig_Node> _tblEnterpriseConfig_Node;
		
		public tblConfig_HuntGroup()
		{
			// Starts the reference empty, with nothing loaded or assigned. Until the association
			// property is set or loaded, FKNode can be changed freely.
			this._tblEnterpriseConfig_Node = default(EntityRef<tblEnterpriseConfig_Node>);
			OnCreated();
		}

        /// <summary>
        /// No IsDbGenerated or AutoSync here, unlike the identity keys of the other two classes.
        /// The value set in code is the value that gets inserted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Pkey", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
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
                    this.OnPkeyChanging(value);
                    this.SendPropertyChanging();
                    this._Pkey = value;
                    this.SendPropertyChanged("Pkey");
                    this.OnPkeyChanged();
                }
            }
        }
		
		/// <summary>
		/// Mapped as VarChar(255) NOT NULL with CanBeNull false. The setter itself neither rejects
		/// null nor checks length, so those limits are only enforced further along.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				// String != compares contents, not references, so assigning an equal string held
				// in a different instance raises no events.
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mode", DbType="Int NOT NULL")]
		public int Mode
		{
			get
			{
				return this._Mode;
			}
			set
			{
				if ((this._Mode != value))
				{
					this.OnModeChanging(value);
					this.SendPropertyChanging();
					this._Mode = value;
					this.SendPropertyChanged("Mode");
					this.OnModeChanged();
				}
			}
		}
		
		/// <summary>
		/// Dialable is a NOT NULL string limited to 50 characters by its column type. Like Name,
		/// the setter passes any value through unchecked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Dialable", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
					this.OnDialableChanging(value);
					this.SendPropertyChanging();
					this._Dialable = value;
					this.SendPropertyChanged("Dialable");
					this.OnDialableChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain nullable GUID column. No association is mapped for it in this class, so setting
		/// it does not load or check any related object.
		/// </summary>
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
					this.OnFKCallflowChanging(value);
					this.SendPropertyChanging();
					this._FKCallflow = value;
					this.SendPropertyChanged("FKCallflow");
					this.OnFKCallflowChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKCOS", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> FKCOS
		{
			get
			{
				return this._FKCOS;
			}
			set
			{
				if ((this._FKCOS != value))
				{
					this.OnFKCOSChanging(value);
					this.SendPropertyChanging();
					this._FKCOS = value;
					this.SendPropertyChanged("FKCOS");
					this.OnFKCOSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Priority", DbType="Int NOT NULL")]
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
					this.OnPriorityChanging(value);
					this.SendPropertyChanging();
					this._Priority = value;
					this.SendPropertyChanged("Priority");
					this.OnPriorityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="Int NOT NULL")]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable because the column allows NULL. A null means no value is stored, which is
		/// different from a ring timer of 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhaseTimerRing", DbType="Int")]
		public System.Nullable<int> PhaseTimerRing
		{
			get
			{
				return this._PhaseTimerRing;
			}
			set
			{
				if ((this._PhaseTimerRing != value))
				{
					this.OnPhaseTimerRingChanging(value);
					this.SendPropertyChanging();
					this._PhaseTimerRing = value;
					this.SendPropertyChanged("PhaseTimerRing");
					this.OnPhaseTimerRingChanged();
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
					this.OnPortStateChanging(value);
					this.SendPropertyChanging();
					this._PortState = value;
					this.SendPropertyChanged("PortState");
					this.OnPortStateChanged();
				}
			}
		}
		
		/// <summary>
		/// Foreign key column that the tblEnterpriseConfig_Node association reads as ThisKey. It
		/// must hold the Pkey of the related node.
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
					// Once a node object has been loaded or assigned through the association,
					// changing the raw key would leave the key and the object out of agreement, so
					// the setter throws instead. In that state, set the tblEnterpriseConfig_Node
					// property, which updates _FKNode itself.
					if (this._tblEnterpriseConfig_Node.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Hooks and events run only after the consistency check passes, so a rejected
					// change leaves no notification behind.
					this.OnFKNodeChanging(value);
					this.SendPropertyChanging();
					this._FKNode = value;
					this.SendPropertyChanged("FKNode");
					this.OnFKNodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL columns map to bool. A new object starts with false until a value is
		/// assigned.
		/// </summary>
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
					this.OnExistsOnPBXChanging(value);
					this.SendPropertyChanging();
					this._ExistsOnPBX = value;
					this.SendPropertyChanged("ExistsOnPBX");
					this.OnExistsOnPBXChanged();
				}
			}
		}
		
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
					this.OnisActiveChanging(value);
					this.SendPropertyChanging();
					this._isActive = value;
					this.SendPropertyChanged("isActive");
					this.OnisActiveChanged();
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
					this.OnIsRealTimeChanging(value);
					this.SendPropertyChanging();
					this._IsRealTime = value;
					this.SendPropertyChanged("IsRealTime");
					this.OnIsRealTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// The CreatedOn and ModifiedOn columns are NOT NULL, yet nothing in this class fills them
		/// in. A new object carries DateTime.MinValue unless the caller sets them.
		/// </summary>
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
					this.OnCreatedOnChanging(value);
					this.SendPropertyChanging();
					this._CreatedOn = value;
					this.SendPropertyChanged("CreatedOn");
					this.OnCreatedOnChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(50). With no CanBeNull=false in the attribute, null is an allowed
		/// value here, unlike Name and Dialable.
		/// </summary>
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
					this.OnCreatedByChanging(value);
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
					this.OnCreatedByChanged();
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
					this.OnModifiedOnChanging(value);
					this.SendPropertyChanging();
					this._ModifiedOn = value;
					this.SendPropertyChanged("ModifiedOn");
					this.OnModifiedOnChanged();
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
					this.OnModifiedByChanging(value);
					this.SendPropertyChanging();
					this._ModifiedBy = value;
					this.SendPropertyChanged("ModifiedBy");
					this.OnModifiedByChanged();
				}
			}
		}
		
		/// <summary>
		/// Both ClientId columns are nullable GUIDs, so null means that no client id was recorded.
		/// </summary>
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
					this.OnCreatedByClientIdChanging(value);
					this.SendPropertyChanging();
					this._CreatedByClientId = value;
					this.SendPropertyChanged("CreatedByClientId");
					this.OnCreatedByClientIdChanged();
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
					this.OnModifiedByClientIdChanging(value);
					this.SendPropertyChanging();
					this._ModifiedByClientId = value;
					this.SendPropertyChanged("ModifiedByClientId");
					this.OnModifiedByClientIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Links FKNode on this row to Pkey on the node row. IsForeignKey marks this side as the
		/// child that holds the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEnterpriseConfig_Node_tblConfig_HuntGroup", Storage="_tblEnterpriseConfig_Node", ThisKey="FKNode", OtherKey="Pkey", IsForeignKey=true)]
		public tblEnterpriseConfig_Node tblEnterpriseConfig_Node
		{
			get
			{
				// Reading Entity returns the assigned node or lets the EntityRef load it. The
				// result may be null when no node is set.
				return this._tblEnterpriseConfig_Node.Entity;
			}
			set
			{
				// The current node is read first so that it can be compared with the new value and
				// detached from afterwards.
				tblEnterpriseConfig_Node previousValue = this._tblEnterpriseConfig_Node.Entity;
				// Proceeds when the node actually changes, or when nothing has been loaded or
				// assigned yet. In the second case, even assigning the same value, such as null,
				// is recorded as an assignment.
				if (((previousValue != value) 
							|| (this._tblEnterpriseConfig_Node.HasLoadedOrAssignedValue == false)))
				{
					// The changing notification goes out before either side of the relationship is
					// altered, so a tracker still sees the old state.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this hunt group from the old
						// node's collection. Any code that Remove runs and that reads this
						// property then already sees no node.
						this._tblEnterpriseConfig_Node.Entity = null;
						previousValue.tblConfig_HuntGroups.Remove(this);
					}
					// The new node is stored before being added to its collection, so the two
					// sides agree when Add runs.
					this._tblEnterpriseConfig_Node.Entity = value;
					if ((value != null))
					{
						// After adding this row to the new node's collection, the key field is
						// written directly rather than through FKNode. Going through FKNode would
						// throw, because a value has just been assigned.
						value.tblConfig_HuntGroups.Add(this);
						this._FKNode = value.Pkey;
					}
					else
					{
						// Clearing the association also resets the key to Guid.Empty. The column
						// is NOT NULL, so the row then points at no real node until a new one is
						// assigned.
						this._FKNode = default(System.Guid);
					}
					// The change event is named after the association, not FKNode, even though
					// _FKNode changed as well.
					this.SendPropertyChanged("tblEnterpriseConfig_Node");
				}
			}
		}
		
		/// <summary>
		/// Same event pair as the first class. The association setter raises them too, without
		/// calling any partial hooks.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, like its counterpart in the other classes. Overriding it changes notification
		/// for all columns and for the node association at once.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments per call, naming either a column property or
		/// "tblEnterpriseConfig_Node".
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		#region Extensibility Method Definitions
		
		/// <summary>
		/// Extension points for the hunt group. No hooks are declared for the association property,
		/// so only the column setters call into this list.
		/// </summary>
		partial void OnCreated();
        partial void OnPkeyChanging(System.Guid value);
        partial void OnPkeyChanged();
		partial void OnNameChanging(string value);
		
		partial void OnNameChanged();
		
		partial void OnModeChanging(int value);
		
		partial void OnModeChanged();
		
		partial void OnDialableChanging(string value);
		
		partial void OnDialableChanged();
		
		partial void OnFKCallflowChanging(System.Nullable<System.Guid> value);
		
		partial void OnFKCallflowChanged();
		
		partial void OnFKCOSChanging(System.Nullable<System.Guid> value);
		
		partial void OnFKCOSChanged();
		
		partial void OnPriorityChanging(int value);
		
		partial void OnPriorityChanged();
		
		partial void OnTypeChanging(int value);
		
		partial void OnTypeChanged();
		
		partial void OnPhaseTimerRingChanging(System.Nullable<int> value);
		
		partial void OnPhaseTimerRingChanged();
		
		partial void OnPortStateChanging(int value);
		
		partial void OnPortStateChanged();
		
		/// <summary>
		/// FKNode's Changing hook runs only when the association check has passed, never when the
		/// setter throws.
		/// </summary>
		partial void OnFKNodeChanging(System.Guid value);
		
		partial void OnFKNodeChanged();
		
		partial void OnExistsOnPBXChanging(bool value);
		
		partial void OnExistsOnPBXChanged();
		
		partial void OnisActiveChanging(bool value);
		
		partial void OnisActiveChanged();
		
		partial void OnIsRealTimeChanging(bool value);
		
		partial void OnIsRealTimeChanged();
		
		partial void OnCreatedOnChanging(System.DateTime value);
		
		partial void OnCreatedOnChanged();
		
		partial void OnCreatedByChanging(string value);
		
		partial void OnCreatedByChanged();
		
		partial void OnModifiedOnChanging(System.DateTime value);
		
		partial void OnModifiedOnChanged();
		
		partial void OnModifiedByChanging(string value);
		
		partial void OnModifiedByChanged();
		
		partial void OnCreatedByClientIdChanging(System.Nullable<System.Guid> value);
		
		partial void OnCreatedByClientIdChanged();
		
		partial void OnModifiedByClientIdChanging(System.Nullable<System.Guid> value);
        partial void OnModifiedByClientIdChanged();
        #endregion
    }

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblData_VWM_CallbackQueuePerformanceByPeriod")]
	public partial class tblData_VWM_CallbackQueuePerformanceByPeriod : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name argument object, reused for every PropertyChanging event of this third
		/// entity.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// A 64-bit key, unlike the int identity of the first class, matching a BigInt IDENTITY
		/// column.
		/// </summary>
		private long _Pkey;
		
		/// <summary>
		/// DateKey and TimeKey are NOT NULL ints in this table. Unassigned, they are 0 and would be
		/// inserted as 0.
		/// </summary>
		private int _DateKey;
		
		private int _TimeKey;
		
		/// <summary>
		/// GUID of the queue these counts belong to. No association is mapped, so nothing checks
		/// that it exists.
		/// </summary>
		private System.Guid _FKQueue;
		
		private int _Answered;
		
		private int _Abandoned;
		
		private int _Requeued;
		
		private int _TotalTalkTime;
		
		private int _Offered;
		
		private int _ShortAbandon;
		
		private int _LongAbandon;

        private int _MaxRetriesExceeded;
        /// <summary>
        /// Calls the optional OnCreated hook. No EntityRef needs setting up because this class maps
        /// no association.
        /// </summary>
        public tblData_VWM_CallbackQueuePerformanceByPeriod()
		{
			OnCreated();
		}

        /// <summary>
        /// BigInt IDENTITY key, filled by the database and copied back into _Pkey after insert
        /// because of AutoSync.OnInsert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Pkey", AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long Pkey
        {
            get
            {
                return this._Pkey;
            }
            set
            {
                if ((this._Pkey != value))
                {
                    this.OnPkeyChanging(value);
                    this.SendPropertyChanging();
                    this._Pkey = value;
                    this.SendPropertyChanged("Pkey");
                    this.OnPkeyChanged();
                }
            }
        }
		
		/// <summary>
		/// Same setter pattern as every column here. An equal value raises nothing, and a different
		/// one runs the hook, notify, write, notify, hook sequence.
		/// </summary>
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
					this.OnDateKeyChanging(value);
					this.SendPropertyChanging();
					this._DateKey = value;
					this.SendPropertyChanged("DateKey");
					this.OnDateKeyChanged();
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
					this.OnTimeKeyChanging(value);
					this.SendPropertyChanging();
					this._TimeKey = value;
					this.SendPropertyChanged("TimeKey");
					this.OnTimeKeyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKQueue", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid FKQueue
		{
			get
			{
				return this._FKQueue;
			}
			set
			{
				if ((this._FKQueue != value))
				{
					this.OnFKQueueChanging(value);
					this.SendPropertyChanging();
					this._FKQueue = value;
					this.SendPropertyChanged("FKQueue");
					this.OnFKQueueChanged();
				}
			}
		}
		
		/// <summary>
		/// From Answered to MaxRetriesExceeded, the counts are Int NOT NULL columns with no checks
		/// in the setters. Negative or inconsistent totals are accepted as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Answered", DbType="Int NOT NULL")]
		public int Answered
		{
			get
			{
				return this._Answered;
			}
			set
			{
				if ((this._Answered != value))
				{
					this.OnAnsweredChanging(value);
					this.SendPropertyChanging();
					this._Answered = value;
					this.SendPropertyChanged("Answered");
					this.OnAnsweredChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Abandoned", DbType="Int NOT NULL")]
		public int Abandoned
		{
			get
			{
				return this._Abandoned;
			}
			set
			{
				if ((this._Abandoned != value))
				{
					this.OnAbandonedChanging(value);
					this.SendPropertyChanging();
					this._Abandoned = value;
					this.SendPropertyChanged("Abandoned");
					this.OnAbandonedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Requeued", DbType="Int NOT NULL")]
		public int Requeued
		{
			get
			{
				return this._Requeued;
			}
			set
			{
				if ((this._Requeued != value))
				{
					this.OnRequeuedChanging(value);
					this.SendPropertyChanging();
					this._Requeued = value;
					this.SendPropertyChanged("Requeued");
					this.OnRequeuedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalTalkTime", DbType="Int NOT NULL")]
		public int TotalTalkTime
		{
			get
			{
				return this._TotalTalkTime;
			}
			set
			{
				if ((this._TotalTalkTime != value))
				{
					this.OnTotalTalkTimeChanging(value);
					this.SendPropertyChanging();
					this._TotalTalkTime = value;
					this.SendPropertyChanged("TotalTalkTime");
					this.OnTotalTalkTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// Offered is a non-nullable int here, while the first class maps a nullable Offered.
		/// Values copied from that class need a null check first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Offered", DbType="Int NOT NULL")]
		public int Offered
		{
			get
			{
				return this._Offered;
			}
			set
			{
				if ((this._Offered != value))
				{
					this.OnOfferedChanging(value);
					this.SendPropertyChanging();
					this._Offered = value;
					this.SendPropertyChanged("Offered");
					this.OnOfferedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortAbandon", DbType="Int NOT NULL")]
		public int ShortAbandon
		{
			get
			{
				return this._ShortAbandon;
			}
			set
			{
				if ((this._ShortAbandon != value))
				{
					this.OnShortAbandonChanging(value);
					this.SendPropertyChanging();
					this._ShortAbandon = value;
					this.SendPropertyChanged("ShortAbandon");
					this.OnShortAbandonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LongAbandon", DbType="Int NOT NULL")]
		public int LongAbandon
		{
			get
			{
				return this._LongAbandon;
			}
			set
			{
				if ((this._LongAbandon != value))
				{
					this.OnLongAbandonChanging(value);
					this.SendPropertyChanging();
					this._LongAbandon = value;
					this.SendPropertyChanged("LongAbandon");
					this.OnLongAbandonChanged();
				}
			}
		}
		
		/// <summary>
		/// Last column of the table. It follows the same unconditional setter pattern as the other
		/// counts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxRetriesExceeded", DbType="Int NOT NULL")]
		public int MaxRetriesExceeded
		{
			get
			{
				return this._MaxRetriesExceeded;
			}
			set
			{
				if ((this._MaxRetriesExceeded != value))
				{
					this.OnMaxRetriesExceededChanging(value);
					this.SendPropertyChanging();
					this._MaxRetriesExceeded = value;
					this.SendPropertyChanged("MaxRetriesExceeded");
					this.OnMaxRetriesExceededChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only when a handler exists, using the shared empty-name
		/// arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raises PropertyChanged with a new argument object naming the changed column.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		#region Extensibility Method Definitions

		/// <summary>
		/// Optional hooks for this entity. OnPkeyChanging takes a long, matching the 64-bit key.
		/// </summary>
		partial void OnCreated();

        partial void OnPkeyChanging(long value);

        partial void OnPkeyChanged();
		partial void OnDateKeyChanging(int value);
		
		partial void OnDateKeyChanged();
		
		partial void OnTimeKeyChanging(int value);
		
		partial void OnTimeKeyChanged();
		
		partial void OnFKQueueChanging(System.Guid value);
		
		partial void OnFKQueueChanged();
		
		partial void OnAnsweredChanging(int value);
		
		partial void OnAnsweredChanged();
		
		partial void OnAbandonedChanging(int value);
		
		partial void OnAbandonedChanged();
		
		partial void OnRequeuedChanging(int value);
		
		partial void OnRequeuedChanged();
		
		partial void OnTotalTalkTimeChanging(int value);
		
		partial void OnTotalTalkTimeChanged();
		
		partial void OnOfferedChanging(int value);
		
		partial void OnOfferedChanged();
		
		partial void OnShortAbandonChanging(int value);
		
		partial void OnShortAbandonChanged();
		
		partial void OnLongAbandonChanging(int value);
		
		partial void OnLongAbandonChanged();
		
		/// <summary>
		/// The final hook pair covers MaxRetriesExceeded. An implementation sees the incoming int
		/// before the write and runs its Changed counterpart after the event.
		/// </summary>
		partial void OnMaxRetriesExceededChanging(int value);
		
		partial void OnMaxRetriesExceededChanged();
        #endregion
    }
}
#pragma warning restore 1591
