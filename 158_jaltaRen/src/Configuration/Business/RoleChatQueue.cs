/*
 * Holds the chat settings of one queue in fields and moves them to and from the database through a
 * QueueChatRole data object built from the connection string in the constructor. FillRoleData
 * copies the first row of a loaded table into the fields, the public properties let callers change
 * them, and AddRole, UpdateRole and DeleteRole pass them to the data object. AddRole stores the
 * key returned by the data layer in _intID, which UpdateRole then uses to find the row, so a role
 * must be added or filled before it is updated. Dispose releases the data object that every role
 * method uses.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{
    public class RoleChatQueue : RoleQueue
    {
        #region Declarations
        /// <summary>
        /// Created once in the constructor and used by every persistence method and by Dispose.
        /// </summary>
        private jaltaRen.Configuration.Data.QueueChatRole _ChatRoleData;
        private jaltaRen.Configuration.Data.QueueExchangeRole _ExchangeData;
        private int _intInterFlowTime;
        private int _intRequeueTime;
        private int _intPriority;
        private int _intHoldRequeueTimeOut;
        private int _intNonAvailableRequeueTime;
        private Guid _intInterflowQueueID;
        private string _sTranscriptMailAddress;
        private Guid _iResponseDuringBusinessHours;
        private Guid _iResponseOutsideBusinessHours;
        private bool _bProvideTranscript;
        private bool _ResponseEnabled;
        private string _PublicFolderName;
        private string _PublicMailAddress;
        private int _intMaxRouteToAgent;
        #endregion
        internal RoleChatQueue(string vstrConnString)
        {
            _ConnString = vstrConnString;
            _ChatRoleData = new jaltaRen.Configuration.Data.QueueChatRole(_ConnString);
        }

        #region Properties
        /// <summary>
        /// Typed object so any value can be assigned. The setter converts it with
        /// Conversions.ToString, and the getter returns the stored string.
        /// </summary>
        public object PublicMailAddress
        {
            get { return _PublicMailAddress; }
            set { _PublicMailAddress = Conversions.ToString(value); }
        }
        public string PublicFolderName
        {
            get { return _PublicFolderName; }
            set { _PublicFolderName = value; }
        }
        public bool ProvideTranscript
        {
            get { return _bProvideTranscript; }
            set { _bProvideTranscript = value; }
        }
        public bool ResponseEnabled
        {
            get { return _ResponseEnabled; }
            set { _ResponseEnabled = value; }
        }
        public Guid ResponseOutsideBusinessHours
        {
            get { return _iResponseOutsideBusinessHours; }
            set { _iResponseOutsideBusinessHours = value; }
        }
        public Guid ResponseDuringBusinessHours
        {
            get { return _iResponseDuringBusinessHours; }
            set { _iResponseDuringBusinessHours = value; }
        }
        public string TranscriptMailAddress
        {
            get { return _sTranscriptMailAddress; }
            set { _sTranscriptMailAddress = value; }
        }
        public Guid InterflowQueueID
        {
            get { return _intInterflowQueueID; }
            set { _intInterflowQueueID = value; }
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
        public int MaxToRouteToAgent
        {
            get { return _intMaxRouteToAgent; }
            set { _intMaxRouteToAgent = value; }
        }
        #endregion
        /// <summary>
        /// Sends every chat setting plus the owning queue key _intQueue in the data layer's
        /// positional order, and keeps the new key it returns in _intID. The result is the bool
        /// default, false, whatever the data layer did.
        /// </summary>
        public override bool AddRole()
        {
            _intID = _ChatRoleData.AddNew(_intInterFlowTime, _intRequeueTime, _intPriority, _intHoldRequeueTimeOut, _intNonAvailableRequeueTime, _intInterflowQueueID, _intQueue, _sTranscriptMailAddress, _iResponseDuringBusinessHours, _iResponseOutsideBusinessHours, _bProvideTranscript, _ResponseEnabled, _PublicFolderName, _PublicMailAddress, _intMaxRouteToAgent);
            return default;
        }

        public override bool DeleteRole()
        {
            // Passes the owning queue key _intQueue, not the role's own key _intID, so the data
            // layer is asked to delete by queue.
            _ChatRoleData.Delete(_intQueue);
            return default;
        }

        /// <summary>
        /// Reads only the first row; extra rows are ignored. With no rows, only the two keys are
        /// reset to Guid.Empty, and every other setting keeps whatever value it held before.
        /// </summary>
        internal override void FillRoleData(DataTable vData)
        {
            if (vData.Rows.Count > 0)
            {
                _intID = (vData.Rows[0]["PKey"] == null) ? new Guid() : (Guid)vData.Rows[0]["PKey"];
                _intQueue = (vData.Rows[0]["FKQueue"] == null) ? new Guid() : (Guid)vData.Rows[0]["FKQueue"];
                _intHoldRequeueTimeOut = Conversions.ToInteger(vData.Rows[0]["HoldRequeueTimeOut"]);
                // IIf swaps a DBNull FKInterflowQueue for Guid.Empty before the cast, so a DBNull
                // column gives Guid.Empty and a stored key gives that key. The same IIf expression
                // is built twice, once for the null test and once for the value that is cast.
                _intInterflowQueueID = (Interaction.IIf(vData.Rows[0]["FKInterflowQueue"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKInterflowQueue"])) == null) ? new Guid() : (Guid)Interaction.IIf(vData.Rows[0]["FKInterflowQueue"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKInterflowQueue"]));
                _intInterFlowTime = Conversions.ToInteger(vData.Rows[0]["InterflowTime"]);
                _intNonAvailableRequeueTime = Conversions.ToInteger(vData.Rows[0]["NonAvailableRequeueTime"]);
                _intPriority = Conversions.ToInteger(vData.Rows[0]["Priority"]);
                _intRequeueTime = Conversions.ToInteger(vData.Rows[0]["RequeueTime"]);
                _sTranscriptMailAddress = Conversions.ToString(vData.Rows[0]["TranscriptEMailAddress"]);
                // The inside-hours response key is read from FKResponseInsideBusinessHours into
                // _iResponseDuringBusinessHours. DBNull maps to Guid.Empty the same way as the
                // interflow queue.
                _iResponseDuringBusinessHours = (Interaction.IIf(vData.Rows[0]["FKResponseInsideBusinessHours"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKResponseInsideBusinessHours"])) == null) ? new Guid() : (Guid)Interaction.IIf(vData.Rows[0]["FKResponseInsideBusinessHours"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKResponseInsideBusinessHours"]));
                _iResponseOutsideBusinessHours = (Interaction.IIf(vData.Rows[0]["FKResponseOutsideBusinessHours"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKResponseOutsideBusinessHours"])) == null) ? new Guid() : (Guid)Interaction.IIf(vData.Rows[0]["FKResponseOutsideBusinessHours"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(vData.Rows[0]["FKResponseOutsideBusinessHours"]));
                // Conversions.ToBoolean also accepts numbers, so a stored 1 gives true and 0 gives
                // false.
                _bProvideTranscript = Conversions.ToBoolean(vData.Rows[0]["ProvideTranscript"]);
                _ResponseEnabled = Conversions.ToBoolean(vData.Rows[0]["ResponseEnabled"]);
                _PublicFolderName = Conversions.ToString(vData.Rows[0]["PublicFolderName"]);
                _PublicMailAddress = Conversions.ToString(vData.Rows[0]["PublicMailAddress"]);
                _intMaxRouteToAgent = Conversions.ToInteger(vData.Rows[0]["MaxRouteToAgent"]);
            }
            else
            {
                _intID = new Guid();
                _intQueue = new Guid();
            }
        }

        public override bool UpdateRole()
        {
            // Finds the row by _intID, so FillRoleData or AddRole must have set it first. The
            // arguments match AddNew except that _intID leads and _intQueue is left out.
            _ChatRoleData.Update(_intID, _intInterFlowTime, _intRequeueTime, _intPriority, _intHoldRequeueTimeOut, _intNonAvailableRequeueTime, _intInterflowQueueID, _sTranscriptMailAddress, _iResponseDuringBusinessHours, _iResponseOutsideBusinessHours, _bProvideTranscript, _ResponseEnabled, _PublicFolderName, _PublicMailAddress, _intMaxRouteToAgent);
            return default;
        }

        public override void Dispose()
        {
            // Releases the data object created in the constructor.
            _ChatRoleData.Dispose();
        }
    }
}
