/*
 * Lets a caller trigger routing actions on a shared object, whose subscribers carry them out. Each
 * On* method raises its matching event, passing a null sender. If nothing is subscribed, the call
 * does nothing. The error counter and service-state flag are static, so every instance shares
 * them. GetErrorCount reads the counter and resets it to zero in the same step. RoutingEventArgs
 * is the serializable payload that most events carry.
 */
using System;

namespace jaltaRen.ExchangeRoutingActions
{

	/// <summary>
	/// Deriving from MarshalByRefObject means that when an instance is used through remoting,
	/// callers hold a proxy and their calls run on this object.
	/// </summary>
	public class RoutingActions : MarshalByRefObject
    {



        #region Delegates

        public delegate void RequeueEventHandler(Object sender, RoutingEventArgs e);
        public delegate void InterflowEventHandler(Object sender, RoutingEventArgs e);
        public delegate void RouteMsgToEmployeeEventHandler(Object sender, RoutingEventArgs e);
        public delegate void SendReplyMessageEventHandler(Object sender, RoutingEventArgs e);
        public delegate void TransferToEmployeeEventHandler(Object sender, RoutingEventArgs e);
        public delegate void DeleteMessageEventHandler(Object sender, RoutingEventArgs e);
        public delegate void ChangeMessageStateEventHandler(Object sender, RoutingEventArgs e);
        public delegate void TransferToQueueEventHandler(Object sender, RoutingEventArgs e);
        public delegate void NoReplyNeededEventHandler(Object sender, RoutingEventArgs e);
        public delegate void JunkItemEventHandler(Object sender, RoutingEventArgs e);
        public delegate void ExternalInterlowEventHandler(Object sender, RoutingEventArgs e);
        public delegate void TransferExternalEventHandler(Object sender, RoutingEventArgs e);


        /// <summary>
        /// Unlike most handlers, this one has no sender and no RoutingEventArgs; subscribers get
        /// the five values directly.
        /// </summary>
        public delegate void CleanEmployeeInboxEventHandler(System.Guid EmployeeID, int MediaServerID, string AgentID, bool bAllowCallParking, DateTime OperationTime);
        public delegate void FailMessageEventHandler(Object sender, RoutingEventArgs e);
        public delegate void CreateSystemMessageEventHandler(Object sender, RoutingEventArgs e);
        /// <summary>
        /// AuditQueues and ReloadDatabase take no arguments, so their On* methods simply signal
        /// subscribers.
        /// </summary>
        public delegate void AuditQueuesEventHandler();
        public delegate void ReloadDatabaseEventHandler();

        /// <summary>
        /// Chat creation passes the raw session fields rather than a RoutingEventArgs, because
        /// RoutingEventArgs has no fields for session, name, email or subject.
        /// </summary>
        public delegate void CreateNewChatSessionEventHandler(Object sender, System.Guid QueuePKey, string SessionID, 
                                                                             string RandID, string ClientChatName,
                                                                             string ClientEmail, string Subject);
        public delegate void FinishChatSessionEventHandler(Object sender, RoutingEventArgs e);
        public delegate void UpdateChatTranscriptEventHandler(Object sender, RoutingEventArgs e);
        



        #endregion

        #region Events
        /// <summary>
        /// A C# event can only be invoked inside its declaring class, so each of these fires only
        /// through the matching On* method below.
        /// </summary>
        public event RequeueEventHandler Requeue;
        public event InterflowEventHandler Interflow;
        public event RouteMsgToEmployeeEventHandler RouteMsgToEmployee;
        public event SendReplyMessageEventHandler SendReplyMessage;
        public event TransferToEmployeeEventHandler TransferToEmployee;
        public event DeleteMessageEventHandler DeleteMessage;
        public event ChangeMessageStateEventHandler ChangeMessageState;
        public event TransferToQueueEventHandler TransferToQueue;
        public event NoReplyNeededEventHandler NoReplyNeeded;
        public event JunkItemEventHandler JunkItem;
        public event ExternalInterlowEventHandler ExternalInterlow;
        public event TransferExternalEventHandler TransferExternal;

        public event CleanEmployeeInboxEventHandler CleanEmployeeInbox;
        public event FailMessageEventHandler FailMessage;
        public event CreateSystemMessageEventHandler CreateSystemMessage;
        public event AuditQueuesEventHandler AuditQueues;
        public event ReloadDatabaseEventHandler ReloadDatabase;

        public event CreateNewChatSessionEventHandler CreateNewChatSession;
        public event FinishChatSessionEventHandler FinishChatSession;
        public event UpdateChatTranscriptEventHandler UpdateChatTranscript;
        

        #endregion

        #region Variables

        /// <summary>
        /// Static and read or written without synchronization, so all instances see one shared
        /// flag.
        /// </summary>
        private static Boolean m_ServiceStateOK = false;


        #endregion


        #region error handling
        /// <summary>
        /// Shared by all instances; every change goes through Interlocked, so concurrent callers do
        /// not lose updates.
        /// </summary>
        private static Int32 m_CurrentNumberOfErrors = 0;

  

        /// <summary>
        /// Interlocked.Increment wraps on overflow, so one increment past Int32.MaxValue gives
        /// Int32.MinValue.
        /// </summary>
        public static void IncrementErrorCount()
        {
            System.Threading.Interlocked.Increment(ref m_CurrentNumberOfErrors);
        }

        /// <summary>
        /// Overwrites the shared count with the given value; the previous count is discarded, not
        /// returned.
        /// </summary>
        public static void SetErrorCount(Int32 ErrorCount)
        {
            System.Threading.Interlocked.Exchange(ref m_CurrentNumberOfErrors, ErrorCount);
        }

        /// <summary>
        /// Static property over the unsynchronized flag; a value set through one instance or class
        /// reference is seen by all.
        /// </summary>
        public static Boolean ServiceStateOK
        {
            get { return m_ServiceStateOK; }
            set { m_ServiceStateOK = value; }
        }
        #endregion
        #region Perform Remote Routing Action
        /// <summary>
        /// Every On* method in this region follows the same steps: check for subscribers, then
        /// invoke with a null sender. An exception thrown by a handler stops the remaining handlers
        /// and propagates to the caller of the On* method.
        /// </summary>
        public void OnCreateSystemMessage(RoutingEventArgs e)
        {
            if (this.CreateSystemMessage != null)
                CreateSystemMessage(null, e);
        }

        public void OnFailMessage(RoutingEventArgs e)
        {
            if (this.FailMessage != null)
                FailMessage(null, e);
        }

        public void OnAuditQueues()
        {
            if (this.AuditQueues != null)
                AuditQueues();

        }

        /// <summary>
        /// Forwards the five arguments unchanged to each CleanEmployeeInbox subscriber.
        /// </summary>
        public void OnCleanEmployeeInbox(System.Guid EmployeeID, int MediaServerID, string AgentID, Boolean AllowCallParking, DateTime OperationTime)
        {
            if (this.CleanEmployeeInbox != null)
                CleanEmployeeInbox(EmployeeID, MediaServerID, AgentID, AllowCallParking, OperationTime);
        }

        public void OnTransferExternal(RoutingEventArgs e)
        {
            if (this.TransferExternal != null)
                TransferExternal(null, e);
        }

        public void OnExternalInterlow(RoutingEventArgs e)
        {
            if (this.ExternalInterlow != null)
                ExternalInterlow(null, e);
        }

        public void OnJunkItem(RoutingEventArgs e)
        {
            if (this.JunkItem != null)
                JunkItem(null, e);
        }

        public void OnNoReplyNeeded(RoutingEventArgs e)
        {
            if (this.NoReplyNeeded != null)
                NoReplyNeeded(null, e);
        }

        public void OnChangeMessageState(RoutingEventArgs e)
        {
            if (this.ChangeMessageState != null)
                ChangeMessageState(null, e);
        }

        public void OnRequeue(RoutingEventArgs e)
        {
            if (this.Requeue != null)
                Requeue(null, e);
        }

        public void OnInterflow(RoutingEventArgs e)
        {
            if (this.Interflow != null)
                Interflow(null, e);
        }


        public void OnReloadDatabase()
        {
            if (this.ReloadDatabase != null)
                ReloadDatabase();
        }

        public void OnRouteMsgToEmployee(RoutingEventArgs e)
        {
            if (this.RouteMsgToEmployee != null)
                RouteMsgToEmployee(null, e);
        }

        public void OnSendReplyMessage(RoutingEventArgs e)
        {
            if (this.SendReplyMessage != null)
                SendReplyMessage(null, e);
        }
        public void OnTransferToEmployee(RoutingEventArgs e)
        {
            if (this.TransferToEmployee != null)
                TransferToEmployee(null, e);
        }
        public void OnDeleteMessage(RoutingEventArgs e)
        {
            if (this.DeleteMessage != null)
                DeleteMessage(null, e);
        }

        public void OnTransferToQueue(RoutingEventArgs e)
        {
            if (this.TransferToQueue != null)
                TransferToQueue(null, e);
        }


        /// <summary>
        /// Forwards the chat fields unchanged, with a null sender.
        /// </summary>
        public void OnCreateNewChatSession(Guid QueuePKey, string SessionID,
                                           string RandID, string ClientChatName,
                                           string ClientEmail, string Subject)
        {
            if (this.CreateNewChatSession != null)
                CreateNewChatSession(null, QueuePKey, SessionID, RandID, ClientChatName, ClientEmail, Subject);
        }

        public void OnFinishChatSession(RoutingEventArgs e)
        {
            if (this.FinishChatSession != null)
                FinishChatSession(null, e);
        }

        public void OnUpdateChatTranscript(RoutingEventArgs e)
        {
            if (this.UpdateChatTranscript != null)
                UpdateChatTranscript(null, e);
        }


        #endregion

        #region Metnods used for testing communication


        /// <summary>
        /// InitTest and Test have empty bodies, so a call that returns without error only shows
        /// that the object could be reached.
        /// </summary>
        public void InitTest()
        {

        }
        public void Test()
        {

        }

        /// <summary>
        /// This is an instance method, but it resets the static counter, so it returns the total
        /// across all instances. For example, after three IncrementErrorCount calls it returns 3,
        /// and a second call right after returns 0.
        /// </summary>
        public Int32 GetErrorCount()
        {
            // Reads the count and resets it in one atomic Exchange, so no increment is dropped.
            Int32 OriginalValue = System.Threading.Interlocked.Exchange(ref m_CurrentNumberOfErrors, 0);
            return OriginalValue;
        }
        #endregion

       /// <summary>
       /// InitializeLifetimeService is called in all inheritance of MarshalByRefObject such that the remote object
       /// will last indefinitly because of the NULL return value
       /// </summary>
       /// <returns></returns>
       public override Object InitializeLifetimeService()
       {
           return null;
       }
    }


    /// <summary>
    /// RoutingEventArgs contains properties determining what Message Routing action to take
    /// </summary>
    [Serializable]
    public class RoutingEventArgs : EventArgs
	{

		#region Variables

        /// <summary>
        /// Every field is assigned in the constructor and only read afterwards, so an instance does
        /// not change once built. Being [Serializable], a copy of it is sent across a remoting
        /// boundary rather than a proxy.
        /// </summary>
        private Int32 _MediaServerID;

		/// <summary>
		/// These initializers are always overwritten, because the only constructor assigns every
		/// field.
		/// </summary>
		private System.Guid _QueueID = System.Guid.Empty;
		/// <summary>
		/// Stored as int even though the constructor accepts Int64 and the ExchangeMsgID property
		/// returns Int64.
		/// </summary>
		private int _ExchangeMsgID = 0;
		private int _EntServerMsgID = 0;
		private System.Guid _EmployeeID = System.Guid.Empty;
        private System.Guid _TransferEndPointID = System.Guid.Empty;
        private int _MessageState = 0;
        private string _AgentID = string.Empty;
        private string _Message = string.Empty; 
        private string _MailAddress = string.Empty; 

		#endregion

        /// <summary>
        /// Takes the media-server, queue, message, employee and transfer identifiers together with
        /// the message state, agent ID, mail address and message text for one routing action.
        /// </summary>
        public RoutingEventArgs(Int32 iMediaServerID, System.Guid QueueID, Int64 iExchangeMsgID, Int32 iEntServerMsgID, System.Guid EmployeeID, System.Guid TransferEndPointID, int iMessageState, string sAgentID, string sMailAddress, string sMessage)
		{
            _MediaServerID = iMediaServerID;
			_QueueID = QueueID;
			_EntServerMsgID = iEntServerMsgID;
			// Convert.ToInt32 throws OverflowException for values outside the int range. For
			// example, 3,000,000,000 throws, while 42 is stored as 42 and read back as 42L.
			_ExchangeMsgID = Convert.ToInt32( iExchangeMsgID );
			_EmployeeID = EmployeeID;
            _TransferEndPointID = TransferEndPointID;
            _MessageState = iMessageState;
            // Null strings are replaced with string.Empty, so Message, MailAddress and AgentID
            // never return null.
            _Message = (sMessage == null) ? string.Empty : sMessage;
            _MailAddress = (sMailAddress == null) ? string.Empty : sMailAddress;
            _AgentID = (sAgentID == null) ? string.Empty : sAgentID;
        }

        #region Getter/Setters
        public string Message { get { return _Message; } }

        public string MailAddress { get { return _MailAddress; } }

        public string AgentID { get { return _AgentID; } }

        public Int32 MessageState { get { return _MessageState; } }

        public System.Guid TransferEndPointID { get { return _TransferEndPointID; } }

		public System.Guid QueueID
		{
			get { return _QueueID; }
		}

		/// <summary>
		/// Returns the int field widened to Int64, so the value can never exceed the int range.
		/// </summary>
		public Int64 ExchangeMsgID
		{
			get { return _ExchangeMsgID; }
		}

		public Int32 EntServerMsgID
		{
			get { return _EntServerMsgID; }
		}

		public System.Guid EmployeeID
		{
			get { return _EmployeeID; }
		}

        public Int32 MediaServerID
        {
            get { return _MediaServerID; }
        }
        #endregion

    }
}
