using System;
using System.Collections; // queue
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using jaltaRen.Realtime;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;

namespace jaltaRen.RTClient
{
	/// <summary>
	/// Device handler to build and send messages to the realtime server.
	/// </summary>
	public class DeviceCtrlHandler : RTSrvrMsgHandler
	{
		// -------------------------------------------------------------------------------------------------
		// Member Variables
		// -------------------------------------------------------------------------------------------------
		private const bool ACKS_REQUIRED = true;


		/// <summary>
		/// /Constructor
		/// </summary>
		public DeviceCtrlHandler(RTClient client) : base(client) { }


        /// <summary>
        /// Agent login
        /// </summary>
        /// <param name="pkey">Agent's datakey</param>
        /// <param name="extn">Extension number the agent is logging into</param>
        public DeviceCtrlMsg AgentLogin(Guid pkey, string extn) { return this.AgentLogin(pkey, extn, null, null); } // end AgentLogin()

        /// <summary>
        /// Agent login 
        /// </summary>
        public DeviceCtrlMsg AgentLogin(Guid pkey, string extn, string pin, string[] groups)
        {
            // Every request checks the connection first, so nothing is built or queued while the
            // client is disconnected.
            VerifyConnection();

            // A null groups array is the switch for logging in to every group. An empty array is
            // not null, so it still sends AgentLogin with an empty list.
            DeviceCtrlActionType eAct = (groups == null) ? DeviceCtrlActionType.AgentLoginToAllGroups : DeviceCtrlActionType.AgentLogin;
            // A null PIN is replaced with "@" before sending, while the two-argument
            // HotDskUsrLogin overload passes an empty string instead. Keep each caller's
            // convention when adding overloads.
            DeviceCtrlMsg msg = new DeviceCtrlMsg(-1, pkey, extn, "", pin == null ? "@" : pin, groups, eAct, null);

            // With acknowledgements required, the device key stays in the client's ack-pending set
            // until the server acknowledges the request.
            m_client.SendMsg(msg, ACKS_REQUIRED);

            logEvent(string.Format("AgentLogin, pKey:{0}, extension:{1}", pkey, extn));
            // The message is returned so the caller can match it against the server's later
            // acknowledgement.
            return msg;
        } // end AgentLogin()

        /// <summary>
        /// Hot Desk User login
        /// </summary>
        /// 
        public DeviceCtrlMsg HotDskUsrLogin(Guid pkey, string extn) { return this.HotDskUsrLogin(pkey, extn, ""); } // end HotDskUsrLogin()
		public DeviceCtrlMsg HotDskUsrLogin(Guid pkey, string extn, string pin)
		{
            VerifyConnection();

            DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, extn, pin, DeviceCtrlActionType.HotDskUsrLogin, null);
			m_client.SendMsg(msg, ACKS_REQUIRED);
            logEvent(string.Format("HotDskUsrLogin with PIN, pKey:{0}, extension:{1}", pkey, extn));

            return msg;
		} // end HotDskUsrLogin()


        /// <summary>
        /// Hot Desk User logout
        /// </summary>
        /// 
        public DeviceCtrlMsg HotDskUsrLogout(Guid pkey, string extn)
        {
            VerifyConnection();

            DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, extn, "", DeviceCtrlActionType.HotDskUsrLogout, null);
            m_client.SendMsg(msg, ACKS_REQUIRED);
            logEvent(string.Format("HotDskUsrLogout, pKey:{0}, extension:{1}", pkey, extn));

            return msg;
        } // end HotDskUsrLogout()

		/// <summary>
        /// Agent logout
        /// </summary>
        public DeviceCtrlMsg AgentLogout(Guid pkey, string extn) 
		{
            VerifyConnection();
			
			DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, extn, "", DeviceCtrlActionType.AgentLogout, null);
			m_client.SendMsg(msg, ACKS_REQUIRED);
			
			logEvent(string.Format("AgentLogout, pKey:{0}, extension:{1}", pkey, extn));
			return msg;
		} // end AgentLogout()


        /// <summary>
        /// External Agent login
        /// </summary>
        /// <param name="pkey">Agent's datakey</param>
        ///
        public DeviceCtrlMsg ExternalAgentLogin(Guid pkey)
        {
            VerifyConnection();

            DeviceCtrlActionType eAct = DeviceCtrlActionType.ExternalAgentLogin;
            // External agents have no extension. They use the same "@" placeholder for the PIN
            // that AgentLogin substitutes when none is given.
            DeviceCtrlMsg msg = new DeviceCtrlMsg(-1, pkey, "", "", "@", null, eAct, null);

            m_client.SendMsg(msg, ACKS_REQUIRED);

            logEvent(string.Format("ExternalAgentLogin, pKey:{0}", pkey));
            return msg;
        } // end ExternalAgentLogin()

        /// <summary>
        /// External Agent logout
        /// </summary>
        public DeviceCtrlMsg ExternalAgentLogout(Guid pkey)
        {
            VerifyConnection();

            DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, "", "", DeviceCtrlActionType.ExternalAgentLogout, null);
            m_client.SendMsg(msg, ACKS_REQUIRED);

            // Logged with the same text as AgentLogout, so the two cannot be told apart in the
            // logs.
            logEvent(string.Format("AgentLogout, pKey:{0}", pkey));
            return msg;
        } // end ExternalAgentLogout()


        /// <summary>
        /// Test a hot desk device for a blank PIN
        /// </summary>
        public DeviceCtrlMsg TestHotDeskBlankPin(Guid devicePkey)
        {
            VerifyConnection();

            // No log entry is written, unlike the other device requests in this handler.
            DeviceCtrlMsg msg = new DeviceCtrlMsg(devicePkey, string.Empty, string.Empty, DeviceCtrlActionType.TestHotDeskBlankPin, null);
            m_client.SendMsg(msg, ACKS_REQUIRED);

            return msg;
        } // end TestHotDeskBlankPin()

        /// <summary>
        /// Cancel the reserve timer
        /// </summary>
        public DeviceCtrlMsg AgentCancelReseizeTimer(Guid pkey)
        {
            VerifyConnection();

            DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, "", "", DeviceCtrlActionType.CancelReseizeTimer, null);
            m_client.SendMsg(msg, ACKS_REQUIRED);

            // The log text names a different operation than this method performs, so search the
            // logs for that text when tracing these requests.
            logEvent(string.Format("ExternalAgentCancelWorkTimer, pKey:{0}", pkey));
            return msg;
        } // end AgentCancelReseizeTimer()

        /// <summary>
        /// External Hot Desk User login
        /// </summary>
        /// 
        public DeviceCtrlMsg ExternalHotDskUsrLogin(Guid pkey, string pin)
        {
            VerifyConnection();

            DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, "", pin, DeviceCtrlActionType.ExternalHotDskUsrLogin, null);
            
            m_client.SendMsg(msg, ACKS_REQUIRED);
            logEvent(string.Format("ExternalHotDskUsrLogin with PIN, pKey:{0}", pkey));

            return msg;
        } // end ExternalHotDskUsrLogin()


        /// <summary>
        /// External Hot Desk User logout
        /// </summary>
        /// 
        public DeviceCtrlMsg ExternalHotDskUsrLogout(Guid pkey)
        {
            VerifyConnection();

            DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, "", "", DeviceCtrlActionType.ExternalHotDskUsrLogout, null);
            m_client.SendMsg(msg, ACKS_REQUIRED);
            logEvent(string.Format("ExternalHotDskUsrLogout, pKey:{0}", pkey));

            return msg;
        } // end ExternalHotDskUsrLogout()


		/// <summary>
		/// Agent 'make busy'
		/// </summary>
		/// <param name="pkey">Agent's datakey</param>
		/// <param name="extn">Extension number the agent is in</param>
		public DeviceCtrlMsg AgentSetMKB(Guid pkey, string extn, string code, string caller = null) 
		{
			VerifyConnection();
			
			DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, extn, code, DeviceCtrlActionType.AgentSetMKB, caller);
			m_client.SendMsg(msg, ACKS_REQUIRED);
			logEvent(string.Format("AgentSetMKB, pKey:{0}, extension:{1}, makeBusyCode:{2}, caller:{3}", pkey, extn, code, caller));
			return msg;
		} // end AgentSetMKB()


        /// <summary>
		/// Agent's 'remove make busy'
		/// </summary>
		/// <param name="pkey">Agent's datakey</param>
		/// <param name="extn">Extension number the agent is in</param>
        public DeviceCtrlMsg AgentRemMKB(Guid pkey, string extn, string caller = null) 
		{
			VerifyConnection();
						
			DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, extn, "", DeviceCtrlActionType.AgentRemMKB, caller);	
			m_client.SendMsg(msg, ACKS_REQUIRED);			
			logEvent(string.Format("AgentRemMKB, pKey:{0}, extension:{1}, caller:{2}", pkey, extn, caller));
			return msg;
		} // end AgentRemMKB()

		/// <summary>
		/// Agent 'Do Not Disturb'
		/// </summary>
		/// <param name="pkey">Agent's datakey</param>
		/// <param name="extn">Extension number the agent is in</param>
		public DeviceCtrlMsg AgentSetDND(Guid pkey, string extn, string caller = null) { return AgentSetDND(pkey, extn, string.Empty, string.Empty, caller); } // end AgentSetDND()
		/// <summary>
		/// Agent 'Do Not Disturb'
		/// </summary>
		/// <param name="agentPkey">Agent's datakey</param>
		/// <param name="extn">Extension number the agent is in</param>
		public DeviceCtrlMsg AgentSetDND(Guid agentPkey, string extn, string code, string notes, string caller = null) 
		{
			VerifyConnection();
			// This overload uses the eight-argument constructor so that the notes travel in the
			// slot that AgentLogin uses for the PIN. With the five-argument form the notes would
			// be lost.
			DeviceCtrlMsg msg = new DeviceCtrlMsg(-1, agentPkey, extn, code, notes, null, DeviceCtrlActionType.ExtnSetDND, caller);
			m_client.SendMsg(msg, ACKS_REQUIRED);	
			
			logEvent(string.Format("AgentSetDND, pKey:{0}, extension:{1}, dndCode:{2}, caller:{3}", agentPkey, extn, code, caller));
			return msg;
		} // end AgentSetDND()


		/// <summary>
		/// Agent 'remove DND'
		/// </summary>
		/// <param name="pkey">Agent's datakey</param>
		/// <param name="extn">Extension number the agent is in</param>
		public DeviceCtrlMsg AgentRemDND(Guid pkey, string extn, string caller = null) 
		{
			VerifyConnection();
			
			DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, extn, string.Empty, DeviceCtrlActionType.ExtnRemDND, caller);	
			m_client.SendMsg(msg, ACKS_REQUIRED);			
			logEvent(string.Format("AgentRemDND, pKey:{0}, extension:{1}, caller:{2}", pkey, extn, caller));
			return msg;
		} // end AgentRemDND()

		/// <summary>
		/// Extension 'Do Not Disturb'
		/// </summary>
		/// <param name="extnPkey">The extension pkey</param>
		public DeviceCtrlMsg ExtnSetDND(Guid extnPkey, string code, string notes, string caller = null)
		{
			VerifyConnection();
			// Sends the agent DND action code with the extension key in the key slot and an empty
			// extension string. The server presumably tells extension DND from agent DND by that
			// empty extension, so passing an extension number here would change its meaning.
			DeviceCtrlMsg msg = new DeviceCtrlMsg(-1, extnPkey, string.Empty, code, notes, null, DeviceCtrlActionType.ExtnSetDND, caller);
			m_client.SendMsg(msg, ACKS_REQUIRED);	
			
			logEvent(string.Format("ExtnSetDND, pKey:{0}, code:{1}, notes:{2}, caller:{3}", extnPkey, code, notes,  caller));
			return msg;
		} // end ExtnSetDND()


		/// <summary>
		/// Extension 'remove DND'
		/// </summary>
		/// <param name="extnPkey">The extension pkey</param>
		public DeviceCtrlMsg ExtnRemDND(Guid extnPkey, string caller = null)
		{
			VerifyConnection();
			
			// Uses the agent remove-DND action with the extension key and empty strings, mirroring
			// ExtnSetDND.
			DeviceCtrlMsg msg = new DeviceCtrlMsg(-1, extnPkey, string.Empty, string.Empty, string.Empty, null, DeviceCtrlActionType.ExtnRemDND, caller);
			m_client.SendMsg(msg, ACKS_REQUIRED);			
			logEvent(string.Format("ExtnRemDND, pKey:{0}, caller:{1}", extnPkey, caller));
			return msg;
		} // end ExtnRemDND()


		/// <summary>
		/// Agent 'cancel work timer'
		/// </summary>
		/// <param name="pkey">Agent's datakey</param>
		/// <param name="extn">Extension number the agent is in</param>
		public DeviceCtrlMsg AgentCancelWorkTimer(Guid pkey, string extn)
		{
			VerifyConnection();
			
			DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, extn, "", DeviceCtrlActionType.CancelWorkTimer, null);	
			m_client.SendMsg(msg, ACKS_REQUIRED);			
			logEvent(string.Format("AgentCancelWorkTimer, pKey:{0}, extension:{1}", pkey, extn));
			return msg;
		} // end AgentCancelWorkTimer()


        /// <summary>
		/// Mark a queue as DND.
		/// </summary>
		public DeviceCtrlMsg QueueSetDND(Guid pkey)
		{
			VerifyConnection();			
			DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, "", "", DeviceCtrlActionType.QueueSetDND, null);	
			m_client.SendMsg(msg, ACKS_REQUIRED);			
			logEvent(string.Format("QueueSetDND, pKey:{0}", pkey));
			return msg;
		} // end QueueSetDND()


        /// <summary>
		/// Remove an active DND for the specified queue.
		/// </summary>
		/// <param name="pkey">Unique identifier for the queue</param>
		public DeviceCtrlMsg QueueRemDND(Guid pkey)
		{
			VerifyConnection();
			DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, "", "", DeviceCtrlActionType.QueueRemDND, null);	
			m_client.SendMsg(msg, ACKS_REQUIRED);			
			logEvent(string.Format("QueueRemDND, pKey:{0}", pkey));
			return msg;
		} // end QueueRemDND()


        /// <summary>
		/// Redirect a call to some destination
		/// </summary>
		/// <param name="globalID">ID of the call to redirect</param>
		/// <param name="fromQueue">Queue from which the call is coming from</param>
		/// <param name="toDN">Target DN</param>
		public DeviceCtrlMsg RedirectCall(string globalID, Guid fromQueue, string toDN)
		{
			VerifyConnection();
			
			VisualQueueCtrlMsg msg = new VisualQueueCtrlMsg(-1, fromQueue, toDN, globalID, 
				DeviceCtrlActionType.RedirectCall, null);
			m_client.SendMsg(msg, ACKS_REQUIRED);
			return msg;
		} // end RedirectCall()


		/// <summary>
		/// Send message to the server to remove call from the queue
		/// </summary>
        /// <param name="globalID">ID of the call waiting in the queue</param>
		/// <param name="fromQueue">Queue to remove call from</param>
		public DeviceCtrlMsg RemoveCall(string globalID, Guid fromQueue)
		{
			VerifyConnection();
			VisualQueueCtrlMsg msg = new VisualQueueCtrlMsg(-1, fromQueue, string.Empty, globalID, 
				DeviceCtrlActionType.RemoveCall, null);
			// This is the only request here sent with acknowledgements turned off, so it never
			// enters the ack-pending set and IsRequestPendingForDevice never reports it.
			m_client.SendMsg(msg, false);    // No need for Ack on this. If it doesn't come through, probably the call is not in the receiver queue anymore anyway.
			return msg;
		} // end RemoveCall()


		/// <summary>
		/// Remove an abandoned call
		/// </summary>
		public DeviceCtrlMsg RemoveAbandonedCall(Guid fromQueue, DateTime timeOfferedToQueue, string globalID)
		{
			VerifyConnection();
			VisualQueueCtrlMsg msg = new VisualQueueCtrlMsg(-1, fromQueue, string.Empty, globalID, timeOfferedToQueue, Guid.Empty, DeviceCtrlActionType.RemoveAbandonedCall, null);			
			// Uses the single-argument SendMsg overload, so whether an acknowledgement is awaited
			// depends on that overload's default and not on ACKS_REQUIRED.
			m_client.SendMsg(msg);
			return msg;
		}

		
		/// <summary>
		/// Schedule to callback an abandoned call
		/// </summary>
		public DeviceCtrlMsg CallbackAbandonedCall(Guid fromQueue, DateTime timeOfferedToQueue, string globalID, Guid callbackEmployee)
		{
			VerifyConnection();
			VisualQueueCtrlMsg msg = new VisualQueueCtrlMsg(-1, fromQueue, string.Empty, globalID, timeOfferedToQueue, callbackEmployee, DeviceCtrlActionType.CallbackAbandonedCall, null);
			// Sent through the same single-argument overload as RemoveAbandonedCall, so its
			// acknowledgement behaviour follows that overload's default.
			m_client.SendMsg(msg);
			return msg;
		}

        /// <summary>
		/// Call was marked a junk by the IVQ
		/// </summary>
		public DeviceCtrlMsg IVQTagAsJunk(Guid queue, string globalID)
		{
			VerifyConnection();
			VisualQueueCtrlMsg msg = new VisualQueueCtrlMsg(-1, queue, string.Empty, globalID, DeviceCtrlActionType.TagAsJunk, null);
			// Sent through the single-argument SendMsg overload, so ACKS_REQUIRED does not apply
			// here.
			m_client.SendMsg(msg);
			return msg;
		}

        /// <summary>
        /// Test whether a request is pending. Intended to disable buttons on button 
        /// click events to prevent duplicate requests.
        /// Duplicate requests ARE handled - this API is therefore purely for convenience.
        /// </summary>
		public bool IsRequestPendingForDevice(Guid pkey)
		{
			// Reports only whether this device key is in the client's ack-pending collection, so
			// the answer is per device and not per request. Logging every call at debug level can
			// be noisy when a UI polls this on each refresh.
			bool retVal = m_client.m_ackPendingMessages.Contains(pkey);
			logEvent(string.Format("IsRequestPendingForDevice, pKey:{0}, retVal {1}", pkey, retVal));
			return retVal ;
		}


        /// <summary>
        /// Employee login
        /// </summary>
        public DeviceCtrlMsg EmployeeLogin(Guid employeePkey, Guid agentPkey, string extension) { return EmployeeLogin(employeePkey, agentPkey, extension, null); } // end EmployeeLogin()
		public DeviceCtrlMsg EmployeeLogin(Guid employeePkey, Guid agentPkey, string extension, string pin) 
		{
			VerifyConnection();
			
			EmployeeDeviceCtrlMsg msg = new EmployeeDeviceCtrlMsg(employeePkey, agentPkey, extension, "", DeviceCtrlActionType.AgentLogin, pin);
			m_client.SendMsg(msg, ACKS_REQUIRED);

			return msg;
		} // end EmployeeLogin()



		/// <summary>
		/// Employee logout
		/// </summary>
		public DeviceCtrlMsg EmployeeLogout(Guid employeePkey) 
		{
			VerifyConnection();
			
			// Employee logout reuses the agent logout action. The message type, not the action,
			// marks it as an employee request, and Guid.Empty stands in for the agent key.
			EmployeeDeviceCtrlMsg msg = new EmployeeDeviceCtrlMsg(employeePkey, Guid.Empty, "", "", DeviceCtrlActionType.AgentLogout, null);
			m_client.SendMsg(msg, ACKS_REQUIRED);

			return msg;
		} // end EmployeeLogout()

		
		/// <summary>
		/// Employee setting 'make busy'
		/// </summary>
		public DeviceCtrlMsg EmployeeSetMKB(Guid employeePkey, string code) 
		{
			VerifyConnection();
			
			EmployeeDeviceCtrlMsg msg = new EmployeeDeviceCtrlMsg(employeePkey, Guid.Empty, "", code, DeviceCtrlActionType.AgentSetMKB, null);
			m_client.SendMsg(msg, ACKS_REQUIRED);

			return msg;
		} // end EmployeeSetMKB()

		
		/// <summary>
		/// Employee removing 'make busy'
		/// </summary>
		public DeviceCtrlMsg EmployeeRemMKB(Guid employeePkey) 
		{
			VerifyConnection();

			EmployeeDeviceCtrlMsg msg = new EmployeeDeviceCtrlMsg(employeePkey, Guid.Empty, "", "", DeviceCtrlActionType.AgentRemMKB, null);
			m_client.SendMsg(msg, ACKS_REQUIRED);

			return msg;
		} // end EmployeeRemMKB()


        /// <summary>
		/// Employee setting 'do not disturb'
		/// </summary>
		public DeviceCtrlMsg EmployeeSetDND(Guid employeePkey) { return EmployeeSetDND(employeePkey, "", ""); } // end EmployeeSetDND()
        /// <summary>
        /// Employee setting 'do not disturb'
        /// </summary>
		public DeviceCtrlMsg EmployeeSetDND(Guid employeePkey, string code, string notes) 
		{
			VerifyConnection();
			
			// The argument order is notes then code, which is the reverse of this method's
			// parameters. Check the EmployeeDeviceCtrlMsg constructor before reordering anything
			// here.
			EmployeeDeviceCtrlMsg msg = new EmployeeDeviceCtrlMsg(employeePkey, Guid.Empty, notes, code, DeviceCtrlActionType.ExtnSetDND, null);	
			m_client.SendMsg(msg, ACKS_REQUIRED);			

			return msg;
		} // end EmployeeSetDND()

		
		/// <summary>
		/// Employee removing 'do not disturb'
		/// </summary>
		public DeviceCtrlMsg EmployeeRemDND(Guid employeePkey) 
		{
			VerifyConnection();
			
			EmployeeDeviceCtrlMsg msg = new EmployeeDeviceCtrlMsg(employeePkey, Guid.Empty, "", "", DeviceCtrlActionType.ExtnRemDND, null);	
			m_client.SendMsg(msg, ACKS_REQUIRED);			
			
			return msg;
		} // end EmployeeRemDND()


		/// <summary>
		/// Employee 'cancel work timer'
		/// </summary>
		public DeviceCtrlMsg EmployeeCancelWorkTimer(Guid employeePkey)
		{
			VerifyConnection();
			
			EmployeeDeviceCtrlMsg msg = new EmployeeDeviceCtrlMsg(employeePkey, Guid.Empty, "", "", DeviceCtrlActionType.CancelWorkTimer, null);	
			m_client.SendMsg(msg, ACKS_REQUIRED);			

			return msg;
		} // end EmployeeCancelWorkTimer()

        /// <summary>
		/// Cancel the reserve timer
		/// </summary>
		public DeviceCtrlMsg EmployeeCancelReseizeTimer(Guid employeePkey)
		{
			VerifyConnection();
			
			EmployeeDeviceCtrlMsg msg = new EmployeeDeviceCtrlMsg(employeePkey, Guid.Empty, "", "", DeviceCtrlActionType.CancelReseizeTimer, null);	
			m_client.SendMsg(msg, ACKS_REQUIRED);			

			return msg;
		} // end EmployeeCancelReseizeTimer()



        /// <summary>
        /// Agent joins group
        /// </summary>
        public DeviceCtrlMsg DeviceJoinGroups(Guid agentPkey, string extn, string[] groups) { return DeviceJoinGroups(agentPkey, extn, groups, ""); } // end DeviceJoinGroups()
        /// <summary>
        /// Agent joins group
        /// </summary>
        public DeviceCtrlMsg DeviceJoinGroups(Guid devicePkey, string extn, string[] groups, string invokerDn)
        {
            VerifyConnection();

            // As with login, a null groups array selects the all-groups action, and an empty array
            // does not.
            DeviceCtrlActionType eAct = (groups == null) ? DeviceCtrlActionType.DeviceJoinAllGroups : DeviceCtrlActionType.DeviceJoinGroup;
            // The invoker DN travels in the fourth string slot, the same slot AgentLogin uses for
            // the PIN.
            DeviceCtrlMsg msg = new DeviceCtrlMsg(-1, devicePkey, extn, string.Empty, invokerDn, groups, eAct, null);
            m_client.SendMsg(msg, ACKS_REQUIRED);

            return msg;
        } // end DeviceJoinGroups()


        /// <summary>
        /// Agent leaves group
        /// </summary>
        public DeviceCtrlMsg DeviceLeaveGroups(Guid devicePkey, string extn, string[] groups) { return DeviceLeaveGroups(devicePkey, extn, groups, ""); } // end DeviceLeaveGroups()
        /// <summary>
        /// Agent leaves group
        /// </summary>
        public DeviceCtrlMsg DeviceLeaveGroups(Guid devicePkey, string extn, string[] groups, string invokerDn)
        {
            VerifyConnection();
            
            // A null groups array means leave every group.
            DeviceCtrlActionType eAct = (groups == null) ? DeviceCtrlActionType.DeviceLeaveAllGroups : DeviceCtrlActionType.DeviceLeaveGroup;
            DeviceCtrlMsg msg = new DeviceCtrlMsg(-1, devicePkey, extn, string.Empty, invokerDn, groups, eAct, null);
            m_client.SendMsg(msg, ACKS_REQUIRED);

            return msg;
        } // end DeviceLeaveGroups()

        /// <summary>
        /// Agent's classifcation code
        /// </summary>
        /// <param name="pkey">Agent's datakey</param>
        /// <param name="extn">Extension number the agent is in</param>
        /// <param name="code">Classification code's datakey</param>
        public DeviceCtrlMsg AgentAddClassificationCode(Guid pkey, string extn, string code)
        {
            VerifyConnection();

            DeviceCtrlMsg msg = new DeviceCtrlMsg(pkey, extn, code, DeviceCtrlActionType.ExtnAddClassificationCode, null);
            m_client.SendMsg(msg, ACKS_REQUIRED);
            // The log label says Extn, although the action sent is the agent classification
            // action.
            logEvent(string.Format("ExtnAddClassificationCode, pKey:{0}, extension:{1}, classificationCode:{2}", pkey, extn, code));
            return msg;
        } // end AgentAddClassificationCode()


        // -------------------------------------------------------------------------------------------------
        // Inherited 
        // -------------------------------------------------------------------------------------------------

        /// <summary>
        /// Handles dispatching of specific messages.
        /// </summary>
        /// <param name="msg">The message to be handled</param>
        protected internal override void Handle(SrvrMsg msg)
		{
			// The server never routes messages to this handler; it only builds and sends requests.
			// Any dispatch here throws NotImplementedException.
			throw new NotImplementedException("DeviceCtrlHandler::Handle() is not implemented");
		} // end Handle()
		  

		// -------------------------------------------------------------------------------------------------
		// Internal implementation
		// -------------------------------------------------------------------------------------------------

		protected  void logEvent(string evt) { Logger.Log(Level.Debug, evt); }
	} // end DeviceCtrlHandler

	
	/// <summary>
	/// Carries the server's acknowledgement message for a request sent with acknowledgements on.
	/// </summary>
	public class SrvrAckEventArgs : EventArgs
	{
		protected SrvrAckMsg m_msg;

		public SrvrAckEventArgs(SrvrAckMsg msg) { m_msg = msg; }

		public SrvrAckMsg Msg { get { return m_msg; } }

	} // end SrvrAckEventArgs

	public class SrvrConnectionAckEventArgs : EventArgs
	{
		protected SrvrConnectionAckMsg m_msg;

		public SrvrConnectionAckEventArgs(SrvrConnectionAckMsg msg) { m_msg = msg; }

		/// <summary>
		/// Reads through the stored message on each access, so constructing these args with a null
		/// message throws here rather than in the constructor.
		/// </summary>
		public bool Accepted { get { return m_msg.Accepted; } }
	} // end SrvrConnectionAckEventArgs


	/// <summary>
	/// Wraps only the server's return code for a login attempt.
	/// </summary>
	public class SrvrLoginAckEventArgs : EventArgs
	{
		protected RTServerReturnCode m_RC;

		public SrvrLoginAckEventArgs(RTServerReturnCode RC) { m_RC = RC; }

		public RTServerReturnCode RC { get { return m_RC; } }
	} // end SrvrLoginAckEventArgs

	/// <summary>
	/// NumberOfAttempts reports the count exactly as passed to the constructor; no range is
	/// enforced.
	/// </summary>
	public class SrvrConnectionAttemptEventArgs : EventArgs
	{
		protected int m_attemptNumber;

		public SrvrConnectionAttemptEventArgs(int attemptNumber) { m_attemptNumber = attemptNumber; }

		public int NumberOfAttempts { get { return m_attemptNumber; } }
	} // end SrvrConnectionAttemptEventArgs

	public class MonitorEventArgs : EventArgs
    {
        protected BaseStateData m_data;
        public MonitorEventArgs(BaseStateData data) { m_data = data; }
        /// <summary>
        /// Dereferences the stored data on each access, so this property throws if the args were
        /// built with null data.
        /// </summary>
        public Guid DevicePKey { get { return m_data.PKey; } }
    } // end MonitorEventArgs


    public class ExtensionNowEventArgs : MonitorEventArgs
    {
        public ExtensionNowEventArgs(BaseStateData data) : base(data) { }
        /// <summary>
        /// The "as" cast yields null when the data is a different BaseStateData subtype, so callers
        /// must check for null. The same holds for every Stats property below.
        /// </summary>
        public ExtensionNowData Stats { get { return m_data as ExtensionNowData; } }
    } // end ExtensionNowEventArgs


    public class QueueNowEventArgs : MonitorEventArgs
    {
        public QueueNowEventArgs(BaseStateData stats) : base(stats) { }
        public QueueNowData Stats { get { return m_data as QueueNowData; } }
    } // end QueueNowEventArgs

    public class ConcurrentAgentsEventArgs : MonitorEventArgs
    {
        public ConcurrentAgentsEventArgs(BaseStateData stats) : base(stats) { }
        public ConcurrentAgentStateData Stats { get { return m_data as ConcurrentAgentStateData; } }
    } // end ConcurrentAgentsEventArgs

    public class QueueByPeriodEventArgs : MonitorEventArgs
	{
		public QueueByPeriodEventArgs(BaseStateData stats) : base(stats) { }
		public QueueByPeriodStateData Stats { get { return m_data as QueueByPeriodStateData; } }
	} // end QueueByPeriodEventArgs

	public class QueueGroupByPeriodEventArgs : MonitorEventArgs
	{
		public QueueGroupByPeriodEventArgs(BaseStateData stats) : base(stats) { }
		public QueueGroupByPeriodStateData Stats { get { return m_data as QueueGroupByPeriodStateData; } }
	} // end QueueGroupByPeriodEventArgs

	public class QueueTotalsEventArgs : MonitorEventArgs
	{
		public QueueTotalsEventArgs(BaseStateData stats) : base(stats) { }
		public QueueTotalsData Stats { get { return m_data as QueueTotalsData; } }
	} // end QueueTotalsEventArgs

	public class AgentStateChangedEventArgs : MonitorEventArgs
	{
		public AgentStateChangedEventArgs(BaseStateData stats) : base(stats) { }
		public AgentStateData Stats { get { return m_data as AgentStateData; } }
	} // end AgentStateChangedEventArgs

	public class AgentShiftEventArgs : MonitorEventArgs
	{
		public AgentShiftEventArgs(BaseStateData stats) : base(stats) { }
		public AgentShiftData Stats { get { return m_data as AgentShiftData; } }
	} // end AgentShiftEventArgs

	public class ExtensionStateChangedEventArgs : MonitorEventArgs
	{
		public ExtensionStateChangedEventArgs(BaseStateData stats) : base(stats) { }
		public ExtensionStateData Stats { get { return m_data as ExtensionStateData; } }
	} // end ExtensionStateChangedEventArgs

	public class EmployeeStateChangedEventArgs : MonitorEventArgs
	{
		public EmployeeStateChangedEventArgs(BaseStateData stats) : base(stats) { }
		public EmployeeStateData Stats { get { return m_data as EmployeeStateData; } }
	} // end EmployeeStateChangedEventArgs
	
    public class EmployeeMultiMediaStateChangedEventArgs : MonitorEventArgs
    {
        public EmployeeMultiMediaStateChangedEventArgs(BaseStateData stats) : base(stats) { }
        public EmployeeMultiMediaStateData Stats { get { return m_data as EmployeeMultiMediaStateData; } }
    } // end EmployeeMultiMediaStateChangedEventArgs

    public class AgentGroupEventArgs : MonitorEventArgs
    {
        public AgentGroupEventArgs(BaseStateData stats) : base(stats) { }
        public AgentGroupData Stats { get { return m_data as AgentGroupData; } }
    } // end AgentGroupEventArgs

    public class EmployeeAdherenceChangedEventArgs : MonitorEventArgs
    {
        public EmployeeAdherenceChangedEventArgs(BaseStateData stats) : base(stats) { }
        public EmployeeAdherenceData Stats { get { return m_data as EmployeeAdherenceData; } }
    } // end EmployeeAdherenceChangedEventArgs

    public class ActualEventAdherenceSnapShotEventArgs : MonitorEventArgs
    {
        public ActualEventAdherenceSnapShotEventArgs(BaseStateData stats) : base(stats) { }
        /// <summary>
        /// Unlike the Stats properties, this casts and then dereferences, so a mismatched data type
        /// throws NullReferenceException instead of returning null.
        /// </summary>
        public System.Collections.Generic.IList<ActualEventAdherenceData> ActualEventList { get { return (m_data as ActualEventAdherenceSnapShotData).ActualEventList; } }
    } // end ActualEventAdherenceSnapShotEventArgs

    public class ActualEventAdherenceDeltaEventArgs : MonitorEventArgs
    {
        public ActualEventAdherenceDeltaEventArgs(BaseStateData stats) : base(stats) { }
        /// <summary>
        /// This casts and then dereferences, so it throws NullReferenceException rather than
        /// returning null if the data is another subtype.
        /// </summary>
        public ActualEventAdherenceData Stats { get { return (m_data as ActualEventAdherenceDeltaData).ActualEventRecord; } }
        /// <summary>
        /// Performs the same unchecked cast as Stats, and fails the same way on mismatched data.
        /// </summary>
        public AdherenceRecordsOperation Operation { get { return (m_data as ActualEventAdherenceDeltaData).Operation; } }
    } // end ActualEventAdherenceDeltaEventArgs

    public class OutOfAdherenceSnapShotEventArgs : MonitorEventArgs
    {
        public OutOfAdherenceSnapShotEventArgs(BaseStateData stats) : base(stats) { }
        /// <summary>
        /// This casts and then dereferences, so it throws rather than returning null when the data
        /// type does not match.
        /// </summary>
        public System.Collections.Generic.IList<OutOfAdherenceData> OutOfAdherenceList { get { return (m_data as OutOfAdherenceSnapShotData).OutOfAdherenceList; } }
    } // end OutOfAdherenceSnapShotEventArgs

}
