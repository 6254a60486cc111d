/*
 * Holds the Exchange settings of one queue in fields and moves them through a QueueExchangeRole
 * data object built from the connection string. The settings include a mail address, a folder, a
 * back-office URL, requeue and interflow timings, response keys, a modem and SMS gateway details.
 * FillRoleData copies the first row of a loaded table into the fields, and the properties let
 * callers change them. AddRole inserts the fields and keeps the returned key in _intID, which
 * UpdateRole and DeleteRole then work on. Unlike the other role classes here, its constructor is
 * public.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{
    public class RoleExchangeQueue : RoleQueue
    {
        #region Declarations
        private jaltaRen.Configuration.Data.QueueExchangeRole _ExchangeData;
        private string _strPublicMailAddress;
        private string _sPublicFolderName;
        /// <summary>
        /// "Not Set" holds only until FillRoleData runs; both of its branches overwrite it, the
        /// empty-table branch with null.
        /// </summary>
        private string _strBackOfficeURL = "Not Set";
        private int _intInterFlowTime;
        private int _intRequeueTime;
        private int _intPriority;
        private int _intHoldRequeueTimeOut;
        private int _intNonAvailableRequeueTime;
        /// <summary>
        /// Together with _strExternalInterflowPoint and _intInterflowQueueID this describes
        /// interflow. All three are stored and sent as given, and no property here checks one
        /// against another.
        /// </summary>
        private bool _blnIsInterflowExternal;
        private string _strExternalInterflowPoint;
        private Guid _intResponse;
        private Guid _intResponseOutsideBusinessHours;
        private Guid _intInterflowQueueID;
        private bool _ResponseEnabled;
        private int _iMaxRouteToAgent;
        private string _strModemPhoneNumber;
        private string _strModemCOMPort;
        /// <summary>
        /// The SMS fields are null until set or loaded. They are plain strings, including
        /// _smsPassword, which is passed unchanged to AddNew and Update.
        /// </summary>
        private bool _blnIsSMSQueue;
        private string _smsFinderServer;
        private string _smsUsername;
        private string _smsPassword;
        private string _smsRemotePort;
        #endregion
        public RoleExchangeQueue(string vstrConnString)
        {
            _ConnString = vstrConnString;
            // The data object is created here and kept for the life of the role; every persistence
            // method and Dispose use it.
            _ExchangeData = new jaltaRen.Configuration.Data.QueueExchangeRole(_ConnString);
        }
        #region Properties
        public bool ResponseEnabled
        {
            get { return _ResponseEnabled; }
            set { _ResponseEnabled = value; }
        }
        public Guid ResponseOutsideBusinessHours
        {
            get { return _intResponseOutsideBusinessHours; }
            set { _intResponseOutsideBusinessHours = value; }
        }
        public string PublicFolderName
        {
            get { return _sPublicFolderName; }
            set { _sPublicFolderName = value; }
        }
        public Guid InterflowQueueID
        {
            get { return _intInterflowQueueID; }
            set { _intInterflowQueueID = value; }
        }
        public Guid Response
        {
            get { return _intResponse; }
            set { _intResponse = value; }
        }
        public string ExternalInterflowPoint
        {
            get { return _strExternalInterflowPoint; }
            set { _strExternalInterflowPoint = value; }
        }
        public bool IsInterflowExternal
        {
            get { return _blnIsInterflowExternal; }
            set { _blnIsInterflowExternal = value; }
        }
        public int NonAvailableRequeueTime
        {
            get { return _intNonAvailableRequeueTime; }
            set { _intNonAvailableRequeueTime = value; }
        }
        public int HoldRequeueTimeOut
        {
            get { return _intHoldRequeueTimeOut; }
            set { _intHoldRequeueTimeOut = value; }
        }
        public int Priority
        {
            get { return _intPriority; }
            set { _intPriority = value; }
        }
        public int RequeueTime
        {
            get { return _intRequeueTime; }
            set { _intRequeueTime = value; }
        }
        public int InterflowTime
        {
            get { return _intInterFlowTime; }
            set { _intInterFlowTime = value; }
        }
        public string BackOfficeURL
        {
            get { return _strBackOfficeURL; }
            set { _strBackOfficeURL = value; }
        }
        public string PublicMailAddress
        {
            get { return _strPublicMailAddress; }
            set { _strPublicMailAddress = value; }
        }
        public int MaxRouteToAgent
        {
            get { return _iMaxRouteToAgent; }
            set { _iMaxRouteToAgent = value; }
        }

        public string ModemCOMPort
        {
            get { return _strModemCOMPort; }
            set { _strModemCOMPort = value; }
        }
        public string ModemPhoneNumber
        {
            get { return _strModemPhoneNumber; }
            set { _strModemPhoneNumber = value; }
        }
        public bool IsSMSQueue
        {
            get { return _blnIsSMSQueue; }
            set { _blnIsSMSQueue = value; }
        }
        public string SMSFinderServer
        {
            get { return _smsFinderServer; }
            set { _smsFinderServer = value; }
        }
        public string SMSUsername
        {
            get { return _smsUsername; }
            set { _smsUsername = value; }
        }
        public string SMSPassword
        {
            get { return _smsPassword; }
            set { _smsPassword = value; }
        }
        public string SMSRemotePort
        {
            get { return _smsRemotePort; }
            set { _smsRemotePort = value; }
        }
        #endregion
        public override bool AddRole()
        {

            // Sends every field plus the owning queue key _intQueue in the data layer's positional
            // order, with the Guid keys in the order interflow queue, response, outside-hours
            // response. The key AddNew returns goes to _intID, and the method itself returns
            // false, the bool default.
            _intID = _ExchangeData.AddNew(_strPublicMailAddress, _strBackOfficeURL, _sPublicFolderName, _intInterFlowTime, _intRequeueTime, _intPriority, _intHoldRequeueTimeOut, _intNonAvailableRequeueTime, _blnIsInterflowExternal, _strExternalInterflowPoint, _intInterflowQueueID, _intResponse, _intResponseOutsideBusinessHours, _intQueue, _ResponseEnabled, _iMaxRouteToAgent, _strModemCOMPort, _strModemPhoneNumber, _blnIsSMSQueue, _smsFinderServer, _smsUsername, _smsPassword, _smsRemotePort);
            return default;
        }

        public override bool DeleteRole()
        {
            // Deletes by the role's own key _intID, unlike the chat queue role, which deletes by
            // queue key.
            _ExchangeData.Delete(_intID);
            return default;
        }

        /// <summary>
        /// Reads only the first row. The modem and SMS columns are guarded so that DBNull becomes
        /// string.Empty, or false for IsSMSQueue, while the other columns are converted directly.
        /// With no rows every field is reset, strings to null rather than string.Empty. As a
        /// result, an empty table and a row with DBNull SMS columns leave different values.
        /// </summary>
        internal override void FillRoleData(DataTable vData)
        {
            if (vData.Rows.Count > 0)
            {
                _intID = (vData.Rows[0]["PKey"] == null) ? new Guid() : (Guid)vData.Rows[0]["PKey"];
                _strPublicMailAddress = Conversions.ToString(vData.Rows[0]["PublicMailAddress"]);
                _strBackOfficeURL = Conversions.ToString(vData.Rows[0]["BackOfficeURL"]);
                _intInterFlowTime = Conversions.ToInteger(vData.Rows[0]["InterflowTime"]);
                _intRequeueTime = Conversions.ToInteger(vData.Rows[0]["RequeueTime"]);
                _intPriority = Conversions.ToInteger(vData.Rows[0]["Priority"]);
                _intHoldRequeueTimeOut = Conversions.ToInteger(vData.Rows[0]["HoldRequeueTimeOut"]);
                _intNonAvailableRequeueTime = Conversions.ToInteger(vData.Rows[0]["NonAvailableRequeueTime"]);
                _blnIsInterflowExternal = Conversions.ToBoolean(vData.Rows[0]["IsInterflowExternal"]);
                _strExternalInterflowPoint = Conversions.ToString(vData.Rows[0]["ExternalInterflowPoint"]);
                _intQueue = (vData.Rows[0]["FKQueue"] == null) ? new Guid() : (Guid)vData.Rows[0]["FKQueue"];
                // IIf turns DBNull into Guid.Empty before the Guid cast, so a DBNull
                // FKInterflowQueue gives Guid.Empty. The expression is built twice, once for the
                // null test and once for the cast. FKResponse and FKResponseOutsideHours below
                // follow the same pattern.
                _intInterflowQueueID = (Interaction.IIf(vData.Rows[0]["FKInterflowQueue"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKInterflowQueue"])) == null) ? new Guid() : (Guid)Interaction.IIf(vData.Rows[0]["FKInterflowQueue"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKInterflowQueue"]));
                _intResponse = (Interaction.IIf(vData.Rows[0]["FKResponse"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKResponse"])) == null) ? new Guid() : (Guid)Interaction.IIf(vData.Rows[0]["FKResponse"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKResponse"]));
                _sPublicFolderName = Conversions.ToString(vData.Rows[0]["PublicFolderName"]);
                // Reads the column FKResponseOutsideHours. The chat queue role reads
                // FKResponseOutsideBusinessHours for its matching value.
                _intResponseOutsideBusinessHours = (Interaction.IIf(vData.Rows[0]["FKResponseOutsideHours"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKResponseOutsideHours"])) == null) ? new Guid() : (Guid)Interaction.IIf(vData.Rows[0]["FKResponseOutsideHours"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKResponseOutsideHours"]));
                _ResponseEnabled = Conversions.ToBoolean(vData.Rows[0]["ResponseEnabled"]);
                _iMaxRouteToAgent = Conversions.ToInteger(vData.Rows[0]["MaxRouteToAgent"]);
                // IIf evaluates both branches before choosing, so GetObjectValue runs on the
                // column even when it is DBNull. The chosen value is then converted with
                // Conversions.ToString, so DBNull ends up as an empty string.
                _strModemCOMPort = Conversions.ToString(Interaction.IIf(vData.Rows[0]["ModemCOMPort"] == DBNull.Value, string.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["ModemCOMPort"])));
                _strModemPhoneNumber = Conversions.ToString(Interaction.IIf(vData.Rows[0]["ModemPhoneNumber"] == DBNull.Value, string.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["ModemPhoneNumber"])));
                // DBNull gives false; a stored bit or number is converted through
                // Conversions.ToBoolean.
                _blnIsSMSQueue = Conversions.ToBoolean(Interaction.IIf(vData.Rows[0]["IsSMSQueue"] == DBNull.Value, false, RuntimeHelpers.GetObjectValue(vData.Rows[0]["IsSMSQueue"])));
                _smsFinderServer = Conversions.ToString(Interaction.IIf(vData.Rows[0]["SMSFinderServer"] == DBNull.Value, string.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["SMSFinderServer"])));
                _smsUsername = Conversions.ToString(Interaction.IIf(vData.Rows[0]["SMSUsername"] == DBNull.Value, string.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["SMSUsername"])));
                _smsPassword = Conversions.ToString(Interaction.IIf(vData.Rows[0]["SMSPassword"] == DBNull.Value, string.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["SMSPassword"])));
                _smsRemotePort = Conversions.ToString(Interaction.IIf(vData.Rows[0]["SMSRemotePort"] == DBNull.Value, string.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["SMSRemotePort"])));
            }
            else
            {
                // Resets every field, including _intQueue, so afterwards the queue key and every
                // other key is Guid.Empty.
                _ResponseEnabled = false;
                _intResponseOutsideBusinessHours = new Guid();
                _intID = new Guid();
                _strPublicMailAddress = null;
                _strBackOfficeURL = null;
                _intInterFlowTime = 0;
                _intRequeueTime = 0;
                _intPriority = 0;
                _intHoldRequeueTimeOut = 0;
                _intNonAvailableRequeueTime = 0;
                _blnIsInterflowExternal = false;
                _strExternalInterflowPoint = null;
                _intQueue = new Guid();
                _intInterflowQueueID = new Guid();
                _intResponse = new Guid();
                _iMaxRouteToAgent = 0;
                _sPublicFolderName = null;
                _strModemCOMPort = null;
                _strModemPhoneNumber = null;
                _blnIsSMSQueue = false;
                _smsFinderServer = null;
                _smsUsername = null;
                _smsPassword = null;
                _smsRemotePort = null;
            }
        }

        public override bool UpdateRole()
        {
            // Finds the row by _intID and does not send _intQueue. After the interflow fields it
            // passes the keys in the order outside-hours response, interflow queue, response,
            // which differs from AddNew, so each call must follow the data layer's own parameter
            // list.
            _ExchangeData.Update(_intID, _strPublicMailAddress, _strBackOfficeURL, _sPublicFolderName, _intInterFlowTime, _intRequeueTime, _intPriority, _intHoldRequeueTimeOut, _intNonAvailableRequeueTime, _blnIsInterflowExternal, _strExternalInterflowPoint, _intResponseOutsideBusinessHours, _intInterflowQueueID, _intResponse, _ResponseEnabled, _iMaxRouteToAgent, _strModemCOMPort, _strModemPhoneNumber, _blnIsSMSQueue, _smsFinderServer, _smsUsername, _smsPassword, _smsRemotePort);
            return default;
        }

        public override void Dispose()
        {
            // Releases the QueueExchangeRole made in the constructor, the same object every role
            // method uses.
            _ExchangeData.Dispose();
        }
    }
}
