/*
 * Holds one callback request as an entity that LINQ to SQL maps to the
 * dbo.tblAction_VWM_CallbackRequest table, and that can also be sent through DataContract or
 * formatter serialization. Each mapped property setter first compares the new value with its
 * backing field. Only when they differ does it raise PropertyChanging, write the field, then raise
 * PropertyChanged with the property's name, so a tracking DataContext and any bound view see each
 * real edit once. The constructor and OnDeserializing both go through Initialize and OnCreated,
 * which give the instance a fresh Pkey and mark it new. GetCallbackRecord passes the finished
 * request to CallbackRecord.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace jaltaRen.Ivr.Common.DataContracts
{
    /// <summary>
    /// KnownType registers PhoneNumberType with DataContractSerializer for the PhoneNumberType
    /// member. Table binds the class to its table so a DataContext can query, insert and update it.
    /// Serializable also opens it to formatter serialization, which, unlike the DataContract path,
    /// writes every instance field.
    /// </summary>
    [KnownType(typeof(PhoneNumberType))]
    [DataContract]
    [Serializable]
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblAction_VWM_CallbackRequest")]
    public class CallbackRequest : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// One shared args object with an empty property name is reused for every PropertyChanging
        /// event, so raising it allocates nothing. Listeners learn only that some mapped property
        /// is about to change, not which one. That is all LINQ to SQL's change tracker needs to
        /// snapshot the original values before the first edit.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Backs PhoneNumberType. It has no Column mapping and its property raises no change
        /// events, so it reaches other processes only through DataContract serialization.
        /// </summary>
        private PhoneNumberType m_phoneNumberType;

        /// <summary>
        /// Only OnCreated writes this, and only with true. It has no DataMember, so after
        /// DataContract deserialization it keeps the true set by OnDeserializing.
        /// </summary>
        private bool m_isNew;

        /// <summary>
        /// These fields back the mapped columns. Each Column attribute names its field in Storage,
        /// so LINQ to SQL reads and writes these fields directly when it loads or saves a row,
        /// bypassing the setters and their events. Renaming a field means changing its Storage
        /// string to match.
        /// </summary>
        private System.Guid _Pkey;
        private System.Guid _FKCallbackPlan;
        private string _CallerPhoneNumber;
        private string _Name;
        private CallbackRequestStatus _Status;
        /// <summary>
        /// The int counters map to Int NOT NULL columns and start at 0 on a new instance, since
        /// nothing here gives them another value.
        /// </summary>
        private int _AttemptedCallsAgent;
        /// <summary>
        /// Nullable DateTime fields map to nullable DateTime columns, and null is stored as NULL.
        /// </summary>
        private System.Nullable<System.DateTime> _LastAttemptedAgent;
        private CallbackRequestPriority _Priority;
        private System.Nullable<System.DateTime> _RequestExpiry;
        private System.Nullable<System.DateTime> _TimeReceived;
        private string _IPAddressWeb;
        private System.Nullable<System.DateTime> _LastAttemptedClient;
        private int _AttemptedCallsClient;
        private System.Nullable<System.DateTime> _ClientAvailableFrom;
        private System.Nullable<System.DateTime> _ClientAvailableTo;
        private string _ANI;
        private string _DNIS;
        private System.Nullable<System.Guid> _FKVariable;
        private System.Nullable<System.Guid> _FKExtension;
        private System.Nullable<System.Guid> _FKAgent;
        private System.Nullable<System.Guid> _FKQueueDestination;
        private System.Nullable<System.Guid> _FKOriginalQueueDestination;
        private System.Nullable<System.Guid> _FKComputer;
        private jaltaRen.Lookup.Languages _LanguageType;
        private string _DestinationNumber;
        private int _TimeZoneId;
        private System.DateTime _CreatedOn;
        private string _CreatedBy;
        private System.DateTime _ModifiedOn;
        private string _ModifiedBy;
        private CallbackRequestReason _Reason;
        private System.Nullable<System.Guid> _FKAreaCityCode;
        private System.Nullable<System.Guid> _FKCountryCode;
        private string _RecordedFileName;
        private string _AreaCityName;
        private string _CountryName;
        private string _Port;
        private System.Nullable<System.Guid> _FKQueueGroup;
        private string _GlobalCallId;
        private System.Nullable<System.Guid> _FKRegionCode;
        private string _RegionName;
        
        #region Extensibility Method Definitions
        /// <summary>
        /// Every constructed instance gets a new Guid key and IsNew true before the caller sees it.
        /// There is no constructor that takes an existing key. A row loaded by LINQ to SQL gets its
        /// stored key because the materializer writes _Pkey after this constructor has run.
        /// </summary>
        public CallbackRequest()
        {
            this.Initialize();
        }

        /// <summary>
        /// This is the primary key, and Order=1 makes it the first of the ordered serialized
        /// members. OnCreated assigns a new Guid through this setter, and a deserializer or LINQ to
        /// SQL load later replaces it with the stored key.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pkey", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        public System.Guid Pkey
        {
            get
            {
                return this._Pkey;
            }
            set
            {
                // The inequality test keeps a no-op assignment silent: assigning the current value
                // raises neither event and does not make a DataContext treat the row as changed.
                // Every mapped setter below repeats the same compare, notify, write, notify
                // sequence.
                if ((this._Pkey != value))
                {
                    // PropertyChanging must fire before the field is written, so a tracking
                    // DataContext can copy the old value first. If it fired after the assignment,
                    // the tracker would take the new value as the original and could miss the edit
                    // on submit.
                    this.SendPropertyChanging();
                    this._Pkey = value;
                    // The name passed here must match the property name exactly, because binding
                    // listeners match on it. A misspelled name would leave bound views showing the
                    // old value.
                    this.SendPropertyChanged("Pkey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKCallbackPlan", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid FKCallbackPlan
        {
            get
            {
                return this._FKCallbackPlan;
            }
            set
            {
                if ((this._FKCallbackPlan != value))
                {
                    this.SendPropertyChanging();
                    this._FKCallbackPlan = value;
                    this.SendPropertyChanged("FKCallbackPlan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallerPhoneNumber", DbType="VarChar(255)")]
        public string CallerPhoneNumber
        {
            get
            {
                return this._CallerPhoneNumber;
            }
            set
            {
                // String != compares contents, not references, so assigning an equal but separate
                // string instance raises no events. Changing null to an empty string does count as
                // a change and raises both events.
                if ((this._CallerPhoneNumber != value))
                {
                    this.SendPropertyChanging();
                    this._CallerPhoneNumber = value;
                    this.SendPropertyChanged("CallerPhoneNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(255)")]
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
        /// CanBeNull=false with an Int NOT NULL column means LINQ to SQL stores each status as an
        /// integer and never writes NULL for it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="Int NOT NULL", CanBeNull=false)]
        public CallbackRequestStatus Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                if ((this._Status != value))
                {
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttemptedCallsAgent", DbType="Int NOT NULL")]
        public int AttemptedCallsAgent
        {
            get
            {
                return this._AttemptedCallsAgent;
            }
            set
            {
                // The setter accepts any int, including negatives. Callers do the counting;
                // raising the value from 2 to 3 raises one changing/changed pair.
                if ((this._AttemptedCallsAgent != value))
                {
                    this.SendPropertyChanging();
                    this._AttemptedCallsAgent = value;
                    this.SendPropertyChanged("AttemptedCallsAgent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAttemptedAgent", DbType="DateTime")]
        public System.Nullable<System.DateTime> LastAttemptedAgent
        {
            get
            {
                return this._LastAttemptedAgent;
            }
            set
            {
                // For Nullable<DateTime>, != is lifted. Null to null is equal and raises nothing.
                // Null to a value, or a value to null, is a change. Two DateTimes compare by ticks
                // only, so values that differ only in Kind count as equal and raise nothing.
                if ((this._LastAttemptedAgent != value))
                {
                    this.SendPropertyChanging();
                    this._LastAttemptedAgent = value;
                    this.SendPropertyChanged("LastAttemptedAgent");
                }
            }
        }
        
        /// <summary>
        /// Priority, like Status, is stored as a non-null integer column. The setter accepts any
        /// value of the type without a range check.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Priority", DbType="Int NOT NULL", CanBeNull=false)]
        public CallbackRequestPriority Priority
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestExpiry", DbType="DateTime")]
        public System.Nullable<System.DateTime> RequestExpiry
        {
            get
            {
                return this._RequestExpiry;
            }
            set
            {
                if ((this._RequestExpiry != value))
                {
                    this.SendPropertyChanging();
                    this._RequestExpiry = value;
                    this.SendPropertyChanged("RequestExpiry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeReceived", DbType="DateTime")]
        public System.Nullable<System.DateTime> TimeReceived
        {
            get
            {
                return this._TimeReceived;
            }
            set
            {
                if ((this._TimeReceived != value))
                {
                    this.SendPropertyChanging();
                    this._TimeReceived = value;
                    this.SendPropertyChanged("TimeReceived");
                }
            }
        }
        
        /// <summary>
        /// The setter accepts a string of any length; the VarChar(50) limit only applies when the
        /// row reaches the database.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IPAddressWeb", DbType="VarChar(50)")]
        public string IPAddressWeb
        {
            get
            {
                return this._IPAddressWeb;
            }
            set
            {
                if ((this._IPAddressWeb != value))
                {
                    this.SendPropertyChanging();
                    this._IPAddressWeb = value;
                    this.SendPropertyChanged("IPAddressWeb");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAttemptedClient", DbType="DateTime")]
        public System.Nullable<System.DateTime> LastAttemptedClient
        {
            get
            {
                return this._LastAttemptedClient;
            }
            set
            {
                if ((this._LastAttemptedClient != value))
                {
                    this.SendPropertyChanging();
                    this._LastAttemptedClient = value;
                    this.SendPropertyChanged("LastAttemptedClient");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttemptedCallsClient", DbType="Int NOT NULL")]
        public int AttemptedCallsClient
        {
            get
            {
                return this._AttemptedCallsClient;
            }
            set
            {
                if ((this._AttemptedCallsClient != value))
                {
                    this.SendPropertyChanging();
                    this._AttemptedCallsClient = value;
                    this.SendPropertyChanged("AttemptedCallsClient");
                }
            }
        }
        
        /// <summary>
        /// No code here ties ClientAvailableFrom to ClientAvailableTo. Either may be null, and From
        /// may be later than To as far as this class is concerned.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClientAvailableFrom", DbType="DateTime")]
        public System.Nullable<System.DateTime> ClientAvailableFrom
        {
            get
            {
                return this._ClientAvailableFrom;
            }
            set
            {
                if ((this._ClientAvailableFrom != value))
                {
                    this.SendPropertyChanging();
                    this._ClientAvailableFrom = value;
                    this.SendPropertyChanged("ClientAvailableFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClientAvailableTo", DbType="DateTime")]
        public System.Nullable<System.DateTime> ClientAvailableTo
        {
            get
            {
                return this._ClientAvailableTo;
            }
            set
            {
                if ((this._ClientAvailableTo != value))
                {
                    this.SendPropertyChanging();
                    this._ClientAvailableTo = value;
                    this.SendPropertyChanged("ClientAvailableTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ANI", DbType="VarChar(255)")]
        public string ANI
        {
            get
            {
                return this._ANI;
            }
            set
            {
                if ((this._ANI != value))
                {
                    this.SendPropertyChanging();
                    this._ANI = value;
                    this.SendPropertyChanged("ANI");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DNIS", DbType="VarChar(255)")]
        public string DNIS
        {
            get
            {
                return this._DNIS;
            }
            set
            {
                if ((this._DNIS != value))
                {
                    this.SendPropertyChanging();
                    this._DNIS = value;
                    this.SendPropertyChanged("DNIS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKVariable", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> FKVariable
        {
            get
            {
                return this._FKVariable;
            }
            set
            {
                if ((this._FKVariable != value))
                {
                    this.SendPropertyChanging();
                    this._FKVariable = value;
                    this.SendPropertyChanged("FKVariable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKExtension", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> FKExtension
        {
            get
            {
                return this._FKExtension;
            }
            set
            {
                if ((this._FKExtension != value))
                {
                    this.SendPropertyChanging();
                    this._FKExtension = value;
                    this.SendPropertyChanged("FKExtension");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKAgent", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> FKAgent
        {
            get
            {
                return this._FKAgent;
            }
            set
            {
                if ((this._FKAgent != value))
                {
                    this.SendPropertyChanging();
                    this._FKAgent = value;
                    this.SendPropertyChanged("FKAgent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKQueueDestination", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> FKQueueDestination
        {
            get
            {
                return this._FKQueueDestination;
            }
            set
            {
                if ((this._FKQueueDestination != value))
                {
                    this.SendPropertyChanging();
                    this._FKQueueDestination = value;
                    this.SendPropertyChanged("FKQueueDestination");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKOriginalQueueDestination", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> FKOriginalQueueDestination
        {
            get
            {
                return this._FKOriginalQueueDestination;
            }
            set
            {
                if ((this._FKOriginalQueueDestination != value))
                {
                    this.SendPropertyChanging();
                    this._FKOriginalQueueDestination = value;
                    this.SendPropertyChanged("FKOriginalQueueDestination");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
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
        
        /// <summary>
        /// The column is declared nullable (CanBeNull=true). Reason uses the same mapping, while
        /// Status and Priority are declared non-null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageType", DbType="Int", CanBeNull=true)]
        public jaltaRen.Lookup.Languages LanguageType
        {
            get
            {
                return this._LanguageType;
            }
            set
            {
                if ((this._LanguageType != value))
                {
                    this.SendPropertyChanging();
                    this._LanguageType = value;
                    this.SendPropertyChanged("LanguageType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DestinationNumber", DbType="NVarChar(255)")]
        public string DestinationNumber
        {
            get
            {
                return this._DestinationNumber;
            }
            set
            {
                if ((this._DestinationNumber != value))
                {
                    this.SendPropertyChanging();
                    this._DestinationNumber = value;
                    this.SendPropertyChanged("DestinationNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeZoneId", DbType="Int NOT NULL")]
        public int TimeZoneId
        {
            get
            {
                return this._TimeZoneId;
            }
            set
            {
                if ((this._TimeZoneId != value))
                {
                    this.SendPropertyChanging();
                    this._TimeZoneId = value;
                    this.SendPropertyChanged("TimeZoneId");
                }
            }
        }
        
        /// <summary>
        /// CreatedOn and ModifiedOn are DateTime NOT NULL columns, and this class never sets them.
        /// A new instance holds DateTime.MinValue, which lies before the earliest date the SQL
        /// datetime type accepts (year 1753), so callers must assign both before the row is
        /// inserted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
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
        
        /// <summary>
        /// CreatedBy and ModifiedBy are never filled in by this class either; the audit columns are
        /// entirely the caller's job.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reason", DbType="Int", CanBeNull=true)]
        public CallbackRequestReason Reason
        {
            get
            {
                return this._Reason;
            }
            set
            {
                if ((this._Reason != value))
                {
                    this.SendPropertyChanging();
                    this._Reason = value;
                    this.SendPropertyChanged("Reason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKAreaCityCode", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> FKAreaCityCode
        {
            get
            {
                return this._FKAreaCityCode;
            }
            set
            {
                if ((this._FKAreaCityCode != value))
                {
                    this.SendPropertyChanging();
                    this._FKAreaCityCode = value;
                    this.SendPropertyChanged("FKAreaCityCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKCountryCode", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> FKCountryCode
        {
            get
            {
                return this._FKCountryCode;
            }
            set
            {
                if ((this._FKCountryCode != value))
                {
                    this.SendPropertyChanging();
                    this._FKCountryCode = value;
                    this.SendPropertyChanged("FKCountryCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecordedFileName", DbType="VarChar(255)")]
        public string RecordedFileName
        {
            get
            {
                return this._RecordedFileName;
            }
            set
            {
                if ((this._RecordedFileName != value))
                {
                    this.SendPropertyChanging();
                    this._RecordedFileName = value;
                    this.SendPropertyChanged("RecordedFileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AreaCityName", DbType="NVarChar(255)")]
        public string AreaCityName
        {
            get
            {
                return this._AreaCityName;
            }
            set
            {
                if ((this._AreaCityName != value))
                {
                    this.SendPropertyChanging();
                    this._AreaCityName = value;
                    this.SendPropertyChanged("AreaCityName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountryName", DbType="NVarChar(255)")]
        public string CountryName
        {
            get
            {
                return this._CountryName;
            }
            set
            {
                if ((this._CountryName != value))
                {
                    this.SendPropertyChanging();
                    this._CountryName = value;
                    this.SendPropertyChanged("CountryName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Port", DbType="NVarChar(255)")]
        public string Port
        {
            get
            {
                return this._Port;
            }
            set
            {
                if ((this._Port != value))
                {
                    this.SendPropertyChanging();
                    this._Port = value;
                    this.SendPropertyChanged("Port");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKQueueGroup", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> FKQueueGroup
        {
            get
            {
                return this._FKQueueGroup;
            }
            set
            {
                if ((this._FKQueueGroup != value))
                {
                    this.SendPropertyChanging();
                    this._FKQueueGroup = value;
                    this.SendPropertyChanged("FKQueueGroup");
                }
            }
        }
        
        /// <summary>
        /// UpdateCheck.Never leaves this column out of the WHERE clause that LINQ to SQL builds for
        /// optimistic concurrency on update. A change made elsewhere only to this column therefore
        /// does not raise a change conflict on submit. CanBeNull=false tells LINQ to SQL to treat
        /// the value as non-null, although the setter itself accepts null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GlobalCallId", DbType="NVarChar(255)", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public string GlobalCallId
        {
            get
            {
                return this._GlobalCallId;
            }
            set
            {
                if ((this._GlobalCallId != value))
                {
                    this.SendPropertyChanging();
                    this._GlobalCallId = value;
                    this.SendPropertyChanged("GlobalCallId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKRegionCode", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> FKRegionCode
        {
            get
            {
                return this._FKRegionCode;
            }
            set
            {
                if ((this._FKRegionCode != value))
                {
                    this.SendPropertyChanging();
                    this._FKRegionCode = value;
                    this.SendPropertyChanged("FKRegionCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegionName", DbType="NVarChar(255)")]
        public string RegionName
        {
            get
            {
                return this._RegionName;
            }
            set
            {
                if ((this._RegionName != value))
                {
                    this.SendPropertyChanging();
                    this._RegionName = value;
                    this.SendPropertyChanged("RegionName");
                }
            }
        }
        
        /// <summary>
        /// Raised with the shared empty-name args just before any mapped field changes. A
        /// DataContext subscribes here when the entity is attached for tracking.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Raised after a mapped field changes, carrying that property's name. IsAbandoned and
        /// PhoneNumberType never raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise a property changing event
        /// </summary>

        protected virtual void SendPropertyChanging()
        {
            // The null check means nothing is raised when no handler is attached, as when
            // OnCreated sets Pkey during construction or deserialization. Because the method is
            // virtual, a subclass can override it to intercept or suppress the changing
            // notification from every mapped setter at once.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raise a property changed event
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Unlike the shared changing args, a new args object is allocated for each change
                // because it carries the property's name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Call constructor methods
        /// </summary>

        private void Initialize()
        {
            // Initialize is the single setup path shared by the constructor and OnDeserializing,
            // so both ways of creating an instance get the same state.
            this.OnCreated();
        }

        /// <summary>
        /// Deserialization of the CallbackRequest, this calls the initialize method which in turn
        /// cals the constructor for the CallbackRequest
        /// </summary>
        /// <param name="context"></param>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserializing]
        public void OnDeserializing(StreamingContext context)
        {
            // DataContractSerializer and BinaryFormatter create the object without running the
            // constructor or field initializers. This callback runs before members are read and
            // gives a deserialized instance its OnCreated setup. The Pkey it generates is then
            // overwritten by the serialized Pkey. Under DataContractSerializer, m_isNew keeps the
            // true set here, and m_isAbandoned stays at its default of false because neither field
            // is a DataMember.
            Initialize();
        }

        /// <summary>
        /// Return a callback record which represents a Callback but as a set of XML records according
        /// to the protocol document which is why it has been reworked this way
        /// </summary>
        /// <returns>CallbackRecord which is a reflection of the State database entity</returns>
        public CallbackRecord GetCallbackRecord()
        {
            // Builds a new CallbackRecord from this request on every call, so each caller gets its
            // own record object. The conversion itself lives in the CallbackRecord constructor.
            return new CallbackRecord(this);
        }

        #region Methods

        /// <summary>
        /// Generate a new GUID for the PKEY value
        /// </summary>
        private void OnCreated()
        {
            // The key is assigned through the property, so the events would fire if a handler
            // existed. From the constructor or OnDeserializing, no handler can be attached yet, so
            // nothing is raised.
            this.Pkey = Guid.NewGuid();
            m_isNew = true;
        }

        #endregion
        #endregion

        /// <summary>
        /// This is a read-only view of m_isNew. It has neither a DataMember nor a Column, so it is
        /// neither stored in the table nor sent by DataContract serialization.
        /// </summary>
        public bool IsNew
        {
            get { return m_isNew; }
        }

        /// <summary>
        /// Starts as true for instances built with the constructor. DataContract deserialization
        /// skips this initializer and the field is not a DataMember, so such instances end up
        /// false. BinaryFormatter restores the field's serialized value instead.
        /// </summary>
        private bool m_isAbandoned = true;

        /// <summary>
        /// A plain property without change notification: setting it raises no events and does not
        /// make a DataContext treat the row as changed.
        /// </summary>
        public bool IsAbandoned
        {
            get { return m_isAbandoned; }
            set { m_isAbandoned = value; }
        }

        

        /// <summary>
        /// This DataMember has no Order, so DataContractSerializer writes it before all the ordered
        /// members, not after RegionName. The KnownType attribute on the class registers the same
        /// type for the serializer.
        /// </summary>
        [DataMember]
        public PhoneNumberType PhoneNumberType
        {
            get { return m_phoneNumberType; }
            set { m_phoneNumberType = value; }
        }
    }
}
