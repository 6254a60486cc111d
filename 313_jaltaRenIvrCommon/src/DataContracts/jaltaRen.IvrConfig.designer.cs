using System;
using System.ComponentModel;
using System.Data.Linq;

namespace jaltaRen.Ivr.Common.DataContracts
{
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEnterpriseConfig_Node")]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class tblEnterpriseConfig_Node : global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        
        #region [ private variables ]
        
        private System.Guid _Pkey;

        private int _NodeID;

        private string _Name;

        private System.DateTime _LastModified;

        private string _IPAddress;

        private int _IPPort;

        private System.Nullable<int> _FKAuditHoldingCallsAfterXXSecs;

        private System.Nullable<int> _FKAuditPrimeLineCallsAfterXXSecs;

        private System.Nullable<int> _FKAuditSecondaryLineCallsAfterXXSecs;

        private bool _IgnoreAllAgentSecondaryLines;

        private int _FKNodeType;

        private System.Guid _FKSite;

        private System.Nullable<System.Guid> _FKAlarmRule;

        private System.Nullable<System.Guid> _FKComputerName;

        private System.Nullable<System.DateTime> _DateAssigned;

        private System.Nullable<System.Guid> _CallCosting_DefaultCarrierPlanID;

        private bool _BindToThisIPOnly;

        private System.Nullable<System.Guid> _FKClusterName;

        private System.Nullable<System.Guid> _FKFailOver;

        private int _MediaServerController;

        private string _UserName;

        private string _Password;

        private System.DateTime _CreatedOn;

        private string _CreatedBy;

        private System.DateTime _ModifiedOn;

        private string _ModifiedBy;

        private System.Nullable<int> _DefaultCOR;

        private string _PrefixDigits;

        private string _PostfixDigits;

        private System.Nullable<System.Guid> _FkCountry;

        private System.Nullable<System.Guid> _FkAreaCode;

        private System.Nullable<int> _MinimumDigits;

        private System.Nullable<int> _MaximumDigits;

        private System.Nullable<bool> _IsLicensedForVoice;

        private System.Nullable<bool> _IsLicensedForCallAccounting;

        private string _CallRecorderType;

        private int _AgentRingingStateTime;

        private string _OutboundDialingPrefix;

        private string _CallRecorderConnectionInfo;

        private string _SilentMonitor;

        private bool _IsHistorical;

        private System.Nullable<System.Guid> _CreatedByClientId;

        private System.Nullable<System.Guid> _ModifiedByClientId;

        private bool _MisyncSkipSync;

        private System.Nullable<System.DateTime> _MisyncLastSyncTime;

        private bool _EnabledForAlarms;
        
        private EntitySet<tblConfig_Queue> _tblConfig_Queues;

        private EntitySet<tblEnterpriseConfig_Node> _tblEnterpriseConfig_Nodes;

        private EntityRef<tblEnterpriseConfig_Node> _tblEnterpriseConfig_Node1;

        private bool serializing;
        
        #endregion [ private variables ]
        
        #region [ Ctor ]
        public tblEnterpriseConfig_Node()
        {
            this.Initialize();
        }
        #endregion [ Ctor ]

        #region [ External properties ]

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pkey", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NodeID", DbType="Int NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int NodeID
        {
            get
            {
                return this._NodeID;
            }
            set
            {
                if ((this._NodeID != value))
                {
                    this.SendPropertyChanging();
                    this._NodeID = value;
                    this.SendPropertyChanged("NodeID");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastModified", DbType="DateTime NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.DateTime LastModified
        {
            get
            {
                return this._LastModified;
            }
            set
            {
                if ((this._LastModified != value))
                {
                    this.SendPropertyChanging();
                    this._LastModified = value;
                    this.SendPropertyChanged("LastModified");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IPAddress", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IPPort", DbType="Int NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int IPPort
        {
            get
            {
                return this._IPPort;
            }
            set
            {
                if ((this._IPPort != value))
                {
                    this.SendPropertyChanging();
                    this._IPPort = value;
                    this.SendPropertyChanged("IPPort");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKAuditHoldingCallsAfterXXSecs", DbType="Int")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Nullable<int> FKAuditHoldingCallsAfterXXSecs
        {
            get
            {
                return this._FKAuditHoldingCallsAfterXXSecs;
            }
            set
            {
                if ((this._FKAuditHoldingCallsAfterXXSecs != value))
                {
                    this.SendPropertyChanging();
                    this._FKAuditHoldingCallsAfterXXSecs = value;
                    this.SendPropertyChanged("FKAuditHoldingCallsAfterXXSecs");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKAuditPrimeLineCallsAfterXXSecs", DbType="Int")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<int> FKAuditPrimeLineCallsAfterXXSecs
        {
            get
            {
                return this._FKAuditPrimeLineCallsAfterXXSecs;
            }
            set
            {
                if ((this._FKAuditPrimeLineCallsAfterXXSecs != value))
                {
                    this.SendPropertyChanging();
                    this._FKAuditPrimeLineCallsAfterXXSecs = value;
                    this.SendPropertyChanged("FKAuditPrimeLineCallsAfterXXSecs");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKAuditSecondaryLineCallsAfterXXSecs", DbType="Int")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<int> FKAuditSecondaryLineCallsAfterXXSecs
        {
            get
            {
                return this._FKAuditSecondaryLineCallsAfterXXSecs;
            }
            set
            {
                if ((this._FKAuditSecondaryLineCallsAfterXXSecs != value))
                {
                    this.SendPropertyChanging();
                    this._FKAuditSecondaryLineCallsAfterXXSecs = value;
                    this.SendPropertyChanged("FKAuditSecondaryLineCallsAfterXXSecs");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IgnoreAllAgentSecondaryLines", DbType="Bit NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public bool IgnoreAllAgentSecondaryLines
        {
            get
            {
                return this._IgnoreAllAgentSecondaryLines;
            }
            set
            {
                if ((this._IgnoreAllAgentSecondaryLines != value))
                {
                    this.SendPropertyChanging();
                    this._IgnoreAllAgentSecondaryLines = value;
                    this.SendPropertyChanged("IgnoreAllAgentSecondaryLines");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKNodeType", DbType="Int NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public int FKNodeType
        {
            get
            {
                return this._FKNodeType;
            }
            set
            {
                if ((this._FKNodeType != value))
                {
                    this.SendPropertyChanging();
                    this._FKNodeType = value;
                    this.SendPropertyChanged("FKNodeType");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKSite", DbType="UniqueIdentifier NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Guid FKSite
        {
            get
            {
                return this._FKSite;
            }
            set
            {
                if ((this._FKSite != value))
                {
                    this.SendPropertyChanging();
                    this._FKSite = value;
                    this.SendPropertyChanged("FKSite");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKAlarmRule", DbType="UniqueIdentifier")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Nullable<System.Guid> FKAlarmRule
        {
            get
            {
                return this._FKAlarmRule;
            }
            set
            {
                if ((this._FKAlarmRule != value))
                {
                    this.SendPropertyChanging();
                    this._FKAlarmRule = value;
                    this.SendPropertyChanged("FKAlarmRule");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKComputerName", DbType="UniqueIdentifier")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Nullable<System.Guid> FKComputerName
        {
            get
            {
                return this._FKComputerName;
            }
            set
            {
                if ((this._FKComputerName != value))
                {
                    this.SendPropertyChanging();
                    this._FKComputerName = value;
                    this.SendPropertyChanged("FKComputerName");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateAssigned", DbType="DateTime")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<System.DateTime> DateAssigned
        {
            get
            {
                return this._DateAssigned;
            }
            set
            {
                if ((this._DateAssigned != value))
                {
                    this.SendPropertyChanging();
                    this._DateAssigned = value;
                    this.SendPropertyChanged("DateAssigned");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallCosting_DefaultCarrierPlanID", DbType="UniqueIdentifier")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public System.Nullable<System.Guid> CallCosting_DefaultCarrierPlanID
        {
            get
            {
                return this._CallCosting_DefaultCarrierPlanID;
            }
            set
            {
                if ((this._CallCosting_DefaultCarrierPlanID != value))
                {
                    this.SendPropertyChanging();
                    this._CallCosting_DefaultCarrierPlanID = value;
                    this.SendPropertyChanged("CallCosting_DefaultCarrierPlanID");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BindToThisIPOnly", DbType="Bit NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public bool BindToThisIPOnly
        {
            get
            {
                return this._BindToThisIPOnly;
            }
            set
            {
                if ((this._BindToThisIPOnly != value))
                {
                    this.SendPropertyChanging();
                    this._BindToThisIPOnly = value;
                    this.SendPropertyChanged("BindToThisIPOnly");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKClusterName", DbType="UniqueIdentifier")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.Nullable<System.Guid> FKClusterName
        {
            get
            {
                return this._FKClusterName;
            }
            set
            {
                if ((this._FKClusterName != value))
                {
                    this.SendPropertyChanging();
                    this._FKClusterName = value;
                    this.SendPropertyChanged("FKClusterName");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKFailOver", DbType="UniqueIdentifier")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=19)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MediaServerController", DbType="Int NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public int MediaServerController
        {
            get
            {
                return this._MediaServerController;
            }
            set
            {
                if ((this._MediaServerController != value))
                {
                    this.SendPropertyChanging();
                    this._MediaServerController = value;
                    this.SendPropertyChanged("MediaServerController");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(50)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string UserName
        {
            get
            {
                return this._UserName;
            }
            set
            {
                if ((this._UserName != value))
                {
                    this.SendPropertyChanging();
                    this._UserName = value;
                    this.SendPropertyChanged("UserName");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Password", DbType="NVarChar(50)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string Password
        {
            get
            {
                return this._Password;
            }
            set
            {
                if ((this._Password != value))
                {
                    this.SendPropertyChanging();
                    this._Password = value;
                    this.SendPropertyChanged("Password");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedOn", DbType="DateTime NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=23)]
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
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=24)]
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
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=25)]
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
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=26)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultCOR", DbType="Int")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public System.Nullable<int> DefaultCOR
        {
            get
            {
                return this._DefaultCOR;
            }
            set
            {
                if ((this._DefaultCOR != value))
                {
                    this.SendPropertyChanging();
                    this._DefaultCOR = value;
                    this.SendPropertyChanged("DefaultCOR");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrefixDigits", DbType="VarChar(50)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string PrefixDigits
        {
            get
            {
                return this._PrefixDigits;
            }
            set
            {
                if ((this._PrefixDigits != value))
                {
                    this.SendPropertyChanging();
                    this._PrefixDigits = value;
                    this.SendPropertyChanged("PrefixDigits");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostfixDigits", DbType="VarChar(50)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string PostfixDigits
        {
            get
            {
                return this._PostfixDigits;
            }
            set
            {
                if ((this._PostfixDigits != value))
                {
                    this.SendPropertyChanging();
                    this._PostfixDigits = value;
                    this.SendPropertyChanged("PostfixDigits");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FkCountry", DbType="UniqueIdentifier")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public System.Nullable<System.Guid> FkCountry
        {
            get
            {
                return this._FkCountry;
            }
            set
            {
                if ((this._FkCountry != value))
                {
                    this.SendPropertyChanging();
                    this._FkCountry = value;
                    this.SendPropertyChanged("FkCountry");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FkAreaCode", DbType="UniqueIdentifier")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public System.Nullable<System.Guid> FkAreaCode
        {
            get
            {
                return this._FkAreaCode;
            }
            set
            {
                if ((this._FkAreaCode != value))
                {
                    this.SendPropertyChanging();
                    this._FkAreaCode = value;
                    this.SendPropertyChanged("FkAreaCode");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinimumDigits", DbType="Int")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public System.Nullable<int> MinimumDigits
        {
            get
            {
                return this._MinimumDigits;
            }
            set
            {
                if ((this._MinimumDigits != value))
                {
                    this.SendPropertyChanging();
                    this._MinimumDigits = value;
                    this.SendPropertyChanged("MinimumDigits");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDigits", DbType="Int")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public System.Nullable<int> MaximumDigits
        {
            get
            {
                return this._MaximumDigits;
            }
            set
            {
                if ((this._MaximumDigits != value))
                {
                    this.SendPropertyChanging();
                    this._MaximumDigits = value;
                    this.SendPropertyChanged("MaximumDigits");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsLicensedForVoice", DbType="Bit")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public System.Nullable<bool> IsLicensedForVoice
        {
            get
            {
                return this._IsLicensedForVoice;
            }
            set
            {
                if ((this._IsLicensedForVoice != value))
                {
                    this.SendPropertyChanging();
                    this._IsLicensedForVoice = value;
                    this.SendPropertyChanged("IsLicensedForVoice");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsLicensedForCallAccounting", DbType="Bit")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public System.Nullable<bool> IsLicensedForCallAccounting
        {
            get
            {
                return this._IsLicensedForCallAccounting;
            }
            set
            {
                if ((this._IsLicensedForCallAccounting != value))
                {
                    this.SendPropertyChanging();
                    this._IsLicensedForCallAccounting = value;
                    this.SendPropertyChanged("IsLicensedForCallAccounting");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallRecorderType", DbType="NVarChar(100)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public string CallRecorderType
        {
            get
            {
                return this._CallRecorderType;
            }
            set
            {
                if ((this._CallRecorderType != value))
                {
                    this.SendPropertyChanging();
                    this._CallRecorderType = value;
                    this.SendPropertyChanged("CallRecorderType");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AgentRingingStateTime", DbType="Int NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public int AgentRingingStateTime
        {
            get
            {
                return this._AgentRingingStateTime;
            }
            set
            {
                if ((this._AgentRingingStateTime != value))
                {
                    this.SendPropertyChanging();
                    this._AgentRingingStateTime = value;
                    this.SendPropertyChanged("AgentRingingStateTime");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutboundDialingPrefix", DbType="NVarChar(25)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public string OutboundDialingPrefix
        {
            get
            {
                return this._OutboundDialingPrefix;
            }
            set
            {
                if ((this._OutboundDialingPrefix != value))
                {
                    this.SendPropertyChanging();
                    this._OutboundDialingPrefix = value;
                    this.SendPropertyChanged("OutboundDialingPrefix");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallRecorderConnectionInfo", DbType="NVarChar(4000)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public string CallRecorderConnectionInfo
        {
            get
            {
                return this._CallRecorderConnectionInfo;
            }
            set
            {
                if ((this._CallRecorderConnectionInfo != value))
                {
                    this.SendPropertyChanging();
                    this._CallRecorderConnectionInfo = value;
                    this.SendPropertyChanged("CallRecorderConnectionInfo");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SilentMonitor", DbType="NVarChar(10)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public string SilentMonitor
        {
            get
            {
                return this._SilentMonitor;
            }
            set
            {
                if ((this._SilentMonitor != value))
                {
                    this.SendPropertyChanging();
                    this._SilentMonitor = value;
                    this.SendPropertyChanged("SilentMonitor");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsHistorical", DbType="Bit NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public bool IsHistorical
        {
            get
            {
                return this._IsHistorical;
            }
            set
            {
                if ((this._IsHistorical != value))
                {
                    this.SendPropertyChanging();
                    this._IsHistorical = value;
                    this.SendPropertyChanged("IsHistorical");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedByClientId", DbType="UniqueIdentifier")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=42)]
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
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=43)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MisyncSkipSync", DbType="Bit NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public bool MisyncSkipSync
        {
            get
            {
                return this._MisyncSkipSync;
            }
            set
            {
                if ((this._MisyncSkipSync != value))
                {
                    this.SendPropertyChanging();
                    this._MisyncSkipSync = value;
                    this.SendPropertyChanged("MisyncSkipSync");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MisyncLastSyncTime", DbType="DateTime")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public System.Nullable<System.DateTime> MisyncLastSyncTime
        {
            get
            {
                return this._MisyncLastSyncTime;
            }
            set
            {
                if ((this._MisyncLastSyncTime != value))
                {
                    this.SendPropertyChanging();
                    this._MisyncLastSyncTime = value;
                    this.SendPropertyChanged("MisyncLastSyncTime");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnabledForAlarms", DbType="Bit NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public bool EnabledForAlarms
        {
            get
            {
                return this._EnabledForAlarms;
            }
            set
            {
                if ((this._EnabledForAlarms != value))
                {
                    this.SendPropertyChanging();
                    this._EnabledForAlarms = value;
                    this.SendPropertyChanged("EnabledForAlarms");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEnterpriseConfig_Node_tblConfig_Queue", Storage="_tblConfig_Queues", ThisKey="Pkey", OtherKey="FKNode")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=47, EmitDefaultValue=false)]
        public EntitySet<tblConfig_Queue> tblConfig_Queues
        {
            get
            {
                if ((this.serializing && (this._tblConfig_Queues.HasLoadedOrAssignedValues == false)))
                {
                    return null;
                }
                return this._tblConfig_Queues;
            }
            set
            {
                this._tblConfig_Queues.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEnterpriseConfig_Node_tblEnterpriseConfig_Node", Storage="_tblEnterpriseConfig_Nodes", ThisKey="Pkey", OtherKey="FKFailOver")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=48, EmitDefaultValue=false)]
        public EntitySet<tblEnterpriseConfig_Node> tblEnterpriseConfig_Nodes
        {
            get
            {
                if ((this.serializing && (this._tblEnterpriseConfig_Nodes.HasLoadedOrAssignedValues == false)))
                {
                    return null;
                }
                return this._tblEnterpriseConfig_Nodes;
            }
            set
            {
                this._tblEnterpriseConfig_Nodes.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEnterpriseConfig_Node_tblEnterpriseConfig_Node", Storage="_tblEnterpriseConfig_Node1", ThisKey="FKFailOver", OtherKey="Pkey", IsForeignKey=true)]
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
                        previousValue.tblEnterpriseConfig_Nodes.Remove(this);
                    }
                    this._tblEnterpriseConfig_Node1.Entity = value;
                    if ((value != null))
                    {
                        value.tblEnterpriseConfig_Nodes.Add(this);
                        this._FKFailOver = value.Pkey;
                    }
                    else
                    {
                        this._FKFailOver = default(Nullable<System.Guid>);
                    }
                    this.SendPropertyChanged("tblEnterpriseConfig_Node1");
                }
            }
        }
        #endregion [ External properties ]

        #region [ Events ]
        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion [ Events ]

        #region [ Senders ]
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion [ Senders ]

        #region [ Attaches and detaches ]

        private void attach_tblConfig_Queues(tblConfig_Queue entity)
        {
            this.SendPropertyChanging();
            entity.tblEnterpriseConfig_Node = this;
        }
        
        private void detach_tblConfig_Queues(tblConfig_Queue entity)
        {
            this.SendPropertyChanging();
            entity.tblEnterpriseConfig_Node = null;
        }

        private void attach_tblEnterpriseConfig_Nodes(tblEnterpriseConfig_Node entity)
        {
            this.SendPropertyChanging();
            entity.tblEnterpriseConfig_Node1 = this;
        }
        
        private void detach_tblEnterpriseConfig_Nodes(tblEnterpriseConfig_Node entity)
        {
            this.SendPropertyChanging();
            entity.tblEnterpriseConfig_Node1 = null;
        }
        #endregion [ Attaches and detaches ]
        
        #region [ Initializer ]
        private void Initialize()
        {
            this._tblConfig_Queues = new EntitySet<tblConfig_Queue>(new global::System.Action<tblConfig_Queue>(this.attach_tblConfig_Queues), new global::System.Action<tblConfig_Queue>(this.detach_tblConfig_Queues));
            this._tblEnterpriseConfig_Nodes = new EntitySet<tblEnterpriseConfig_Node>(new global::System.Action<tblEnterpriseConfig_Node>(this.attach_tblEnterpriseConfig_Nodes), new global::System.Action<tblEnterpriseConfig_Node>(this.detach_tblEnterpriseConfig_Nodes));
            this._tblEnterpriseConfig_Node1 = default(EntityRef<tblEnterpriseConfig_Node>);
        }
        #endregion [ Initializer ]

        #region [ Static Variables ]
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        #endregion [ Static Variables ]

        #region [ Serialization Events ]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.Serialization.OnDeserializing()]
        public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
        {
            this.Initialize();
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.Serialization.OnSerializing()]
        public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
        {
            this.serializing = true;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.Serialization.OnSerialized()]
        public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
        {
            this.serializing = false;
        }
        #endregion [ Serialization Events ]
    }
}
