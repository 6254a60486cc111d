/*
 * Holds one node's configuration (name, IP address and port, audit timers, site, computer and
 * cluster keys, dialing rules, licensing and schedule) and moves it to and from the data layer's
 * Node object. Both constructors store the connection string and create a data object, and the
 * keyed constructor also loads a record through the base class's GetIndividual. FillMe copies the
 * first row of a DataTable into the fields, resetting them when the table is empty. AddNew gives
 * the node a numeric ID one above the highest found in the Node_* data folders or the database and
 * inserts it. Update writes the current fields back under the stored key.
 */
using System;
using jaltaRen.Enterprise.Data;
using jaltaRen.BAL.Settings;
using System.Diagnostics;

namespace jaltaRen.Enterprise.Business
{
    public class Node : EnterpriseBase
    {
        #region Private Variables
        private string _sName;
        private string _sIPAddress;
        private int _iIPPort;
        private int _iAuditPrimeLineCallsAfterXXSec;
        private int _iAuditHoldingCallsAfterXXSec;
        private int _iAuditSecondaryCallsAfterXXSec;
        private bool _bIgnoreAllAgentSecondaryLines;
        /// <summary>
        /// Stored as the enum but persisted as its int value, and read back from FKNodeType with a
        /// cast, so enum values must match the stored integers.
        /// </summary>
        private jaltaRen.Lookup.NodeTypes _eNodeTypeKey;

        private Guid _iSiteKey;
        private int _iNodeFamilyKey;
        private Guid _iComputerNameKey;
        /// <summary>
        /// Starts as Guid.Empty; FillMe only overwrites it when the carrier plan column is not
        /// null, so a null column leaves whatever value was already here.
        /// </summary>
        private Guid _DefaultCarrierPlan = Guid.Empty;
        private bool _BindToThisIPOnly = false;

        /// <summary>
        /// Assigned in AddNew as the highest existing number plus one, or loaded from the NodeID
        /// column; Update neither recomputes nor sends it.
        /// </summary>
        private int _NodeNumericID = 0;
        private Guid _ClusterNameKey = Guid.Empty;
        /// <summary>
        /// Default controller for a new object; FillMe also falls back to LANCE when the
        /// MediaServerController column is null.
        /// </summary>
        private Lookup.MediaServerControllerTypes _MediaSeverControllerType = Lookup.MediaServerControllerTypes.LANCE;
        private Guid _FailOver;
        private string _ClusterName;

        private Guid _iFailOverNode;
        private int _iMediaServerType;

        private string m_userName;
        private string m_password;

        private Guid _FKCountry = Guid.Empty;
        private Guid _FKArea = Guid.Empty;
        private int _minDigits;
        private int _maxDigits;
        private string _prefixDigits;
        private string _postfixDigits;

        private bool _bIsLicensedForVoice;
        private bool _bIsLicensedForCallAccounting;
        private string _sOutboundDialingPrefix;
        private Guid m_FKSchedule = Guid.Empty;
        /// <summary>
        /// Set to -1 by FillMe when the column is null or the table has no rows.
        /// </summary>
        private int m_DataAlarmTimeOutMinutes;
        #endregion
        #region Constructor and Destructors

        /// <summary>
        /// Prepares an unloaded node: only the connection string and data object are set, and every
        /// field keeps its initializer or type default until FillMe or the setters change it.
        /// </summary>
        public Node(string vConnectionString)
        {
            _ConnectionString = vConnectionString;
            _Data = new jaltaRen.Enterprise.Data.Node(vConnectionString);
        }

        /// <summary>
        /// Same setup as the one-argument constructor, then loads the record with key vID before
        /// returning, so the object is populated on construction.
        /// </summary>
        public Node(string vConnectionString, Guid vID)
        {
            _ConnectionString = vConnectionString;
            _Data = new jaltaRen.Enterprise.Data.Node(vConnectionString);
            GetIndividual(vID);
        }

        #endregion
        #region Public Properties
        public int NodeNumericID
        {
            get { return _NodeNumericID; }
            set { _NodeNumericID = value; }
        }
        public Guid DefaultCarrierPlan
        {
            get { return _DefaultCarrierPlan; }
            set { _DefaultCarrierPlan = value; }
        }
        public Guid ComputerNameKey
        {
            get { return _iComputerNameKey; }
            set { _iComputerNameKey = value; }
        }
        public int NodeFamilyKey
        {
            get { return _iNodeFamilyKey; }
            set { _iNodeFamilyKey = value; }
        }
        public Guid SiteKey
        {
            get { return _iSiteKey; }
            set { _iSiteKey = value; }
        }
        public jaltaRen.Lookup.NodeTypes NodeTypeKey
        {
            get { return _eNodeTypeKey; }
            set { _eNodeTypeKey = value; }
        }
        public bool IgnoreAllAgentSecondaryLines
        {
            get { return _bIgnoreAllAgentSecondaryLines; }
            set { _bIgnoreAllAgentSecondaryLines = value; }
        }
        public int AuditSecondaryCallsAfterXXSec
        {
            get { return _iAuditSecondaryCallsAfterXXSec; }
            set { _iAuditSecondaryCallsAfterXXSec = value; }
        }

        public bool BindToThisIPOnly
        {
            get { return _BindToThisIPOnly; }
            set { _BindToThisIPOnly = value; }
        }

        public int AuditHoldingCallsAfterXXSec
        {
            get { return _iAuditHoldingCallsAfterXXSec; }
            set { _iAuditHoldingCallsAfterXXSec = value; }
        }
        public int AuditPrimeLineCallsAfterXXSec
        {
            get { return _iAuditPrimeLineCallsAfterXXSec; }
            set { _iAuditPrimeLineCallsAfterXXSec = value; }
        }
        public int IPPort
        {
            get { return _iIPPort; }
            set { _iIPPort = value; }
        }
        public string IPAddress
        {
            get { return _sIPAddress; }
            set { _sIPAddress = value; }
        }

        public string Name
        {
            get { return _sName; }
            set { _sName = value; }
        }
        public Guid ClusterNameKey
        {
            get { return _ClusterNameKey; }
            set { _ClusterNameKey = value; }
        }
        public string ClusterName
        {
            get { return _ClusterName; }
            set { _ClusterName = value; }
        }
        public Guid FailOver
        {
            get { return _FailOver; }
            set { _FailOver = value; }
        }        
        public Lookup.MediaServerControllerTypes MediaServerControllerType
        {
            get { return _MediaSeverControllerType; }
            set { _MediaSeverControllerType = value; }
        }
        public string Username
        {
            get { return m_userName; }
            set { m_userName = value; }
        }
        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        public Guid FKCountry
        {
            get { return _FKCountry; }
            set { _FKCountry = value; }
        }

        public Guid FKArea
        {
            get { return _FKArea; }
            set { _FKArea = value; }
        }
        public int MinDigits
        {
            get { return _minDigits; }
            set { _minDigits = value; }
        }
        public int MaxDigits
        {
            get { return _maxDigits; }
            set { _maxDigits = value; }
        }

        public string PrefixDigits
        {
            get { return _prefixDigits; }
            set { _prefixDigits = value; }
        }
        public string PostfixDigits
        {
            get { return _postfixDigits; }
            set { _postfixDigits = value; }
        }


        public bool IsLicensedForVoice
        {
            get { return _bIsLicensedForVoice; }
            set { _bIsLicensedForVoice = value; }
        }
        public bool IsLicensedForCallAccounting
        {
            get { return _bIsLicensedForCallAccounting; }
            set { _bIsLicensedForCallAccounting = value; }
        }
        /// <summary>
        /// Typed as object so a raw DataTable cell can be assigned directly; the setter stores the
        /// value's ToString result, null stays null, and the getter always hands back that string
        /// or null.
        /// </summary>
        public object OutboundDialingPrefix
        {
            get { return _sOutboundDialingPrefix; }
            // For example, assigning the boxed int 9 stores "9", and reading the property returns
            // the string "9" as an object.
            set { _sOutboundDialingPrefix = value == null ? null : value.ToString(); }
        }

        public Guid FKSchedule
        {
            get { return m_FKSchedule; }
            set { m_FKSchedule = value; }
        }

        public int DataAlarmTimeOutMinutes
        {
            get { return m_DataAlarmTimeOutMinutes; }
            set { m_DataAlarmTimeOutMinutes = value; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Inserts this node as a new record and returns the key the data layer gives back. A fresh
        /// data object is built from the connection string here rather than reusing the one made in
        /// the constructor.
        /// </summary>
        public override Guid AddNew()
        {
            jaltaRen.Enterprise.Data.Node DataSvr = new jaltaRen.Enterprise.Data.Node(System.Convert.ToString(_ConnectionString));
            // Overwrites any NodeNumericID set by the caller, so the numeric ID of a new node is
            // always derived, never chosen.
            _NodeNumericID = GetHighestMediaServerNumber(); //--go get highest number
            // Example: folders Node_3 and Node_7 with a database highest of 5 give 7, so the new
            // node gets 8. When the lookup fails it returns -1, the increment is skipped, and -1
            // is what is inserted.
            if (_NodeNumericID != -1) _NodeNumericID = _NodeNumericID + 1; //--add 1 to highest number

            // _iPkey takes the key returned by the insert; Update later relies on it to address
            // the same record.
            _iPkey = DataSvr.AddNew(_sName, _sIPAddress, _iIPPort, _iAuditHoldingCallsAfterXXSec, _iAuditPrimeLineCallsAfterXXSec, _iAuditSecondaryCallsAfterXXSec, _bIgnoreAllAgentSecondaryLines, (int)_eNodeTypeKey, _iSiteKey, _iComputerNameKey, _DefaultCarrierPlan, _NodeNumericID, FailOver, ClusterNameKey, (int)MediaServerControllerType, Username, Password, FKCountry, FKArea,
                                                         MinDigits, MaxDigits, PrefixDigits, PostfixDigits, _bIsLicensedForVoice, _bIsLicensedForCallAccounting, _sOutboundDialingPrefix, m_FKSchedule, m_DataAlarmTimeOutMinutes,BindToThisIPOnly);
            // LastModified is set from the local clock here rather than read back from the stored
            // record.
            _dtLastModified = DateTime.Now;
            DataSvr = null;
            return _iPkey;

        }
        /// <summary>
        /// Returns number in folder name for highest 'MediaServer'       
        /// </summary>
        /// <returns>Returns highest numeric ID found in the 'Node_*' data folders or the database
        /// Returns -1 if not found
        /// </returns>
        public int GetHighestMediaServerNumber()
        {
            int iHighestNumber = -1;
            try
            {
                // Reads the data directory from shared settings; a missing or unreadable directory
                // throws and lands in the catch below.
                string sDataDir = jaltaRen.BAL.Settings.Common.DataDir;
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(sDataDir);
                int iHighestNodeIDInDB;
				int iCurrentNode;

                // The pattern matches names beginning with Node_; case handling follows the file
                // system.
                foreach (System.IO.DirectoryInfo d in dir.GetDirectories("Node_*"))
                {
                    // Takes the text after the first underscore: Node_12 gives 12, Node_12_old
                    // also gives 12, and Node_abc fails TryParse and is skipped.
                    if (int.TryParse(d.Name.Split('_')[1], out iCurrentNode))
                        if (iCurrentNode > iHighestNumber)
                            iHighestNumber = iCurrentNode;
                }

                // The database value wins only when larger; for example, folders up to 4 and a
                // database highest of 9 give 9.
                iHighestNodeIDInDB = DataUtilities.GetHighestNodeID(System.Convert.ToString(_ConnectionString));
                if (iHighestNodeIDInDB > iHighestNumber)
                    iHighestNumber = iHighestNodeIDInDB;
            }
            catch (Exception e)
            {
                iHighestNumber = -1;
            }
            return iHighestNumber;
        }


        /// <summary>
        /// Writes the current field values to the record identified by _iPkey, which must already
        /// be set by FillMe or AddNew. LastModified is refreshed from the local clock afterwards,
        /// not from the stored row.
        /// </summary>
        public override void Update()
        {
            jaltaRen.Enterprise.Data.Node DataSvr = new jaltaRen.Enterprise.Data.Node(System.Convert.ToString(_ConnectionString));
            DataSvr.Update(_iPkey, _sName, _sIPAddress, _iIPPort, _iAuditHoldingCallsAfterXXSec, _iAuditPrimeLineCallsAfterXXSec, _iAuditSecondaryCallsAfterXXSec, _bIgnoreAllAgentSecondaryLines, (int)_eNodeTypeKey, _iSiteKey, _DefaultCarrierPlan, _iComputerNameKey, FailOver, ClusterNameKey, (int)MediaServerControllerType, Username, Password, FKCountry, FKArea, 
                                                        MinDigits, MaxDigits, PrefixDigits, PostfixDigits, _bIsLicensedForVoice, _bIsLicensedForCallAccounting, _sOutboundDialingPrefix, m_DataAlarmTimeOutMinutes, m_FKSchedule,false);
            _dtLastModified = DateTime.Now;

        }
		

        #endregion
        #region Protected Methods

        /// <summary>
        /// Copies the first row of vData into the fields; any further rows are ignored, and a null
        /// table leaves every field unchanged. Each value is also written to Trace output before it
        /// is assigned.
        /// </summary>
        protected override void FillMe(System.Data.DataTable vData)
        {
            Trace.WriteLine("Begin Fill Me: Base Node");
            if (vData != null)
            {
                Trace.WriteLine("DataTable is not null");
                // Columns read below without a DBNull check (IgnoreAllAgentSecondaryLines,
                // LastModified, FKNodeType, PKey, FKSite, IPAddress, IPPort, Name, FKNodeFamily,
                // FKComputerName, BindToThisIPOnly, NodeID) must exist and hold values of the
                // expected type. A missing column makes the DataRow indexer throw, and a null
                // value makes the Guid casts or the Convert.ToBoolean calls throw.
                if (vData.Rows.Count > 0)
                {
                    Trace.WriteLine(string.Format("IgnoreAllAgentSecondaryLines -- {0}", System.Convert.ToBoolean(vData.Rows[0]["IgnoreAllAgentSecondaryLines"])));
                    _bIgnoreAllAgentSecondaryLines = System.Convert.ToBoolean(vData.Rows[0]["IgnoreAllAgentSecondaryLines"]);
                    Trace.WriteLine(string.Format("LastModified -- {0}", vData.Rows[0]["LastModified"]));
                    _dtLastModified = System.Convert.ToDateTime(vData.Rows[0]["LastModified"]);
                    Trace.WriteLine(string.Format("LastModified -- {0}", (vData.Rows[0]["FKAuditHoldingCallsAfterXXSecs"] == DBNull.Value ? 0 : vData.Rows[0]["FKAuditHoldingCallsAfterXXSecs"])));
                    // The audit timers map a null column to 0 before converting, so a row without
                    // a timer reads as 0 seconds.
                    _iAuditHoldingCallsAfterXXSec = System.Convert.ToInt32((vData.Rows[0]["FKAuditHoldingCallsAfterXXSecs"] == DBNull.Value ? 0 : vData.Rows[0]["FKAuditHoldingCallsAfterXXSecs"]));
                    Trace.WriteLine(string.Format("FKAuditPrimeLineCallsAfterXXSecs -- {0}", vData.Rows[0]["FKAuditPrimeLineCallsAfterXXSecs"]));
                    _iAuditPrimeLineCallsAfterXXSec = System.Convert.ToInt32((vData.Rows[0]["FKAuditPrimeLineCallsAfterXXSecs"] == DBNull.Value ? 0 : vData.Rows[0]["FKAuditPrimeLineCallsAfterXXSecs"]));
                    Trace.WriteLine(string.Format("FKAuditSecondaryLineCallsAfterXXSecs -- {0}", (vData.Rows[0]["FKAuditSecondaryLineCallsAfterXXSecs"] == DBNull.Value ? 0 : (vData.Rows[0]["FKAuditSecondaryLineCallsAfterXXSecs"] == DBNull.Value ? 0 : vData.Rows[0]["FKAuditSecondaryLineCallsAfterXXSecs"]))));
                    _iAuditSecondaryCallsAfterXXSec = System.Convert.ToInt32((vData.Rows[0]["FKAuditSecondaryLineCallsAfterXXSecs"] == DBNull.Value ? 0 : vData.Rows[0]["FKAuditSecondaryLineCallsAfterXXSecs"]));
                    Trace.WriteLine(string.Format("FKNodeType -- {0}", vData.Rows[0]["FKNodeType"]));
                    _eNodeTypeKey = (Lookup.NodeTypes)System.Convert.ToInt32(vData.Rows[0]["FKNodeType"]);
                    Trace.WriteLine(string.Format("PKey -- {0}", vData.Rows[0]["PKey"]));
                    // Direct unboxing casts: the columns must hold Guid values, and a null or
                    // differently typed value throws InvalidCastException.
                    _iPkey = (System.Guid)vData.Rows[0]["PKey"];
                    Trace.WriteLine(string.Format("FKSite -- {0}", vData.Rows[0]["FKSite"]));
                    _iSiteKey = (System.Guid)vData.Rows[0]["FKSite"];
                    Trace.WriteLine(string.Format("IPAddress -- {0}", vData.Rows[0]["IPAddress"]));
                    _sIPAddress = System.Convert.ToString(vData.Rows[0]["IPAddress"]);
                    Trace.WriteLine(string.Format("IPPort -- {0}", vData.Rows[0]["IPPort"]));
                    _iIPPort = System.Convert.ToInt32(vData.Rows[0]["IPPort"]);
                    Trace.WriteLine(string.Format("Name -- {0}", vData.Rows[0]["Name"]));
                    _sName = System.Convert.ToString(vData.Rows[0]["Name"]);
                    Trace.WriteLine(string.Format("FKNodeFamily -- {0}", vData.Rows[0]["FKNodeFamily"]));
                    _iNodeFamilyKey = System.Convert.ToInt32(vData.Rows[0]["FKNodeFamily"]);
                    Trace.WriteLine(string.Format("FKComputerName -- {0}", vData.Rows[0]["FKComputerName"]));
                    _iComputerNameKey = (System.Guid)vData.Rows[0]["FKComputerName"];
                    Trace.WriteLine(string.Format("BindToThisIPOnly -- {0}", vData.Rows[0]["BindToThisIPOnly"]));
                    _BindToThisIPOnly = System.Convert.ToBoolean(vData.Rows[0]["BindToThisIPOnly"]);
                    _NodeNumericID = Convert.ToInt32(vData.Rows[0]["NodeID"]);
                    if (vData.Rows[0]["CallCosting_DefaultCarrierPlanID"] != DBNull.Value)
                        _DefaultCarrierPlan = (System.Guid)vData.Rows[0]["CallCosting_DefaultCarrierPlanID"];
                    // Null text columns such as UserName and Password become string.Empty here,
                    // while the no-rows branch sets them to null, so callers can see either.
                    if (vData.Rows[0]["UserName"] == DBNull.Value)
                        Username = string.Empty;
                    else
                        Username = Convert.ToString(vData.Rows[0]["UserName"]);
                    if (vData.Rows[0]["Password"] == DBNull.Value)
                        Password = string.Empty;
                    else
                        Password =  Convert.ToString(vData.Rows[0]["Password"]);

                    if (vData.Rows[0]["FKFailOver"] == DBNull.Value)
                        FailOver = Guid.Empty;
                    else
                        FailOver = (Guid)vData.Rows[0]["FKFailOver"];

                    ClusterName = Convert.ToString((vData.Rows[0]["ClusterName"].Equals(DBNull.Value)?string.Empty:vData.Rows[0]["ClusterName"]));

                    // The conditional yields an object in both branches, so the Guid cast unboxes
                    // either the stored key or the boxed Guid.Empty.
                    ClusterNameKey = (Guid)(vData.Rows[0]["ClusterNameKey"].Equals(DBNull.Value) ? Guid.Empty : vData.Rows[0]["ClusterNameKey"]);

                    if (vData.Rows[0]["IsLicensedForVoice"] == DBNull.Value)
                        IsLicensedForVoice = false;
                    else
                        IsLicensedForVoice = Convert.ToBoolean(vData.Rows[0]["IsLicensedForVoice"]);

                    if (vData.Rows[0]["IsLicensedForCallAccounting"] == DBNull.Value)
                        IsLicensedForCallAccounting = false;
                    else
                        IsLicensedForCallAccounting = Convert.ToBoolean(vData.Rows[0]["IsLicensedForCallAccounting"]);


                    // When the column is null, the boxed LANCE enum is passed to Convert.ToInt32,
                    // which converts it to its underlying value; otherwise the stored integer is
                    // cast to the enum.
                    MediaServerControllerType = (Lookup.MediaServerControllerTypes)Convert.ToInt32(vData.Rows[0]["MediaServerController"].Equals(DBNull.Value) ? Lookup.MediaServerControllerTypes.LANCE : vData.Rows[0]["MediaServerController"]);

                    FKCountry = (Guid)(vData.Rows[0]["FKCountry"].Equals(DBNull.Value) ? Guid.Empty : vData.Rows[0]["FKCountry"]);
                    FKArea = (Guid)(vData.Rows[0]["FKAreaCode"].Equals(DBNull.Value) ? Guid.Empty : vData.Rows[0]["FKAreaCode"]);

                    // Null digit limits become 0, the same value the no-rows branch uses.
                    MinDigits = Convert.ToInt32(vData.Rows[0]["MinimumDigits"].Equals(DBNull.Value) ? 0 : vData.Rows[0]["MinimumDigits"]);
                    MaxDigits = Convert.ToInt32(vData.Rows[0]["MaximumDigits"].Equals(DBNull.Value) ? 0 : vData.Rows[0]["MaximumDigits"]);

                    if (vData.Rows[0]["PrefixDigits"] == DBNull.Value)
                        PrefixDigits = string.Empty;
                    else
                        PrefixDigits = Convert.ToString(vData.Rows[0]["PrefixDigits"]);

                    if (vData.Rows[0]["PostfixDigits"] == DBNull.Value)
                        PostfixDigits = string.Empty;
                    else
                        PostfixDigits = Convert.ToString(vData.Rows[0]["PostfixDigits"]);
                  

                    // These last three columns are optional: each is read only when the table
                    // contains it, and when it is absent the matching property keeps its current
                    // value instead of being reset.
                    if (vData.Columns.IndexOf("OutboundDialingPrefix") != -1) 
                    {
                        if (vData.Rows[0]["OutboundDialingPrefix"] == DBNull.Value)
                            OutboundDialingPrefix = string.Empty;
                        else
                            OutboundDialingPrefix = vData.Rows[0]["OutboundDialingPrefix"];
                    }
                    if (vData.Columns.IndexOf("FKSchedule") != -1)
                    {
                        if (vData.Rows[0]["FKSchedule"] == DBNull.Value)
                            FKSchedule = System.Guid.Empty;
                        else
                            FKSchedule = (Guid)vData.Rows[0]["FKSchedule"];
                    }
                    if (vData.Columns.IndexOf("DataAlarmTimeOutMinutes") != -1)
                    {
                        // -1 marks a missing timeout, matching the value used when the table has
                        // no rows.
                        if (vData.Rows[0]["DataAlarmTimeOutMinutes"] == DBNull.Value)
                            DataAlarmTimeOutMinutes = -1;
                        else
                            DataAlarmTimeOutMinutes = Convert.ToInt32(vData.Rows[0]["DataAlarmTimeOutMinutes"]);
                    }
                    Trace.WriteLine("End Fill Me.");
                }
                else
                {
                    // An empty table resets every field to a blank state, so reusing the object
                    // for a key that no longer exists does not leave the previous node's data
                    // behind. Here new Guid() is the same value as Guid.Empty.
                    Trace.WriteLine("No Rows in datatable for fill method.");
                    _bIgnoreAllAgentSecondaryLines = false;
                    _dtLastModified = DateTime.MinValue;
                    _iAuditHoldingCallsAfterXXSec = 0;
                    _iAuditPrimeLineCallsAfterXXSec = 0;
                    _iAuditSecondaryCallsAfterXXSec = 0;
                    _eNodeTypeKey= Lookup.NodeTypes.None;
                    _iPkey = new System.Guid();
                    _iSiteKey = new System.Guid();
                    _sIPAddress = null;
                    _iIPPort = 0;
                    _sName = null;
                    _iNodeFamilyKey = 0;
                    _iComputerNameKey = new System.Guid();
                    _DefaultCarrierPlan = new Guid();
                    _NodeNumericID = 0;
                    Username = null;
                    Password = null;
                    _bIsLicensedForVoice = false;
                    _bIsLicensedForCallAccounting = false;

                    FailOver = Guid.Empty;
                    ClusterName = null;
                    // The controller is reset to the enum value 0 rather than to the LANCE default
                    // used in the field initializer and for null columns.
                    MediaServerControllerType = (Lookup.MediaServerControllerTypes)0;

                    ClusterNameKey = new Guid();
                    FKCountry = new Guid();
                    FKArea = new Guid();
                    MinDigits = 0;
                    MaxDigits = 0;                       
                    PrefixDigits = null;
                    PostfixDigits = null;
                    OutboundDialingPrefix = null;
                    FKSchedule = Guid.Empty;
                    DataAlarmTimeOutMinutes = -1;
                }
            }
        }
        /// <summary>
        /// This base version always throws, so changing the node or controller type works only
        /// through a derived class that overrides it; callers holding a plain Node must expect an
        /// exception.
        /// </summary>
        public virtual void ChangeTo(Lookup.NodeTypes MediaServerType, int MediaControllerType) { throw new Exception("Not valid for base node object,Must call from specific media server"); }
        /// <summary>
        /// Same as the two-argument overload: the base class always throws, so only an override can
        /// perform the change.
        /// </summary>
        public virtual void ChangeTo(Lookup.NodeTypes MediaServerType) { throw new Exception("Not valid for base node object,Must call from specific media server"); }

        #endregion

    }
}
