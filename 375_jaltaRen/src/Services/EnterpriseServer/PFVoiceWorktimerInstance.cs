using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Interfaces;
using jaltaRen.RTStream;
using System;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Used for supporting Classification Codes on Voice Devices.
    /// </summary>
    /// <see cref="VoiceAgent"/>
    public class PFVoiceWorktimerInstance : ALVOTOWorktimerInstance
    {
        #region Constants
        /// <summary>
        /// Not referenced in this class.
        /// </summary>
        private const int DEFAULTHANDLE = -99;
        #endregion
        #region Fields
        private VoiceExtn m_extn;
        private DateTime m_expiry = DateTime.MinValue;
        #endregion
        #region Constructors
        /// <summary>
        /// Create a Worktimer instance for the specified target.
        /// </summary>
        /// <param name="target">The target this Worktimer is for</param>
        /// <param name="timerDuration">The time to wait from the start time</param>
        /// <param name="startTime">The time the countdown began</param>
        /// <param name="killWorktimerOnClassificationCode">Whether or not to terminate the Worktimer when a classification is entered</param>
        /// <param name="usingClassificationCodes">Whether or not the device supports classification codes</param>
        /// <param name="manager">The worktimer manager</param>
        /// <param name="statisticMgr">The statistics manager</param>
        public PFVoiceWorktimerInstance( VoiceAgent target, System.TimeSpan timerDuration, System.DateTime startTime,  bool killWorktimerOnClassificationCode, bool usingClassificationCodes, PFWorktimerManager manager, StatisticMgr statisticMgr ) 
            : base( target, timerDuration, startTime, manager, statisticMgr )
        {
            // Null when the associated extension is not a VoiceExtn; Intercept and CancelWorktimer
            // read Extn without a null check.
            m_extn = target.AssocExtn as VoiceExtn;
            // Expiry is start plus duration, e.g. 10:00:00 plus 30 seconds gives 10:00:30.
            m_expiry = startTime + timerDuration;
            KillOnClassificationCode = killWorktimerOnClassificationCode;
            UsingClassificationCodes = usingClassificationCodes;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Get the Extension associated with this worktimer.
        /// </summary>
        public VoiceExtn Extn
        {
            get {return m_extn;}
            set { m_extn = value;}
        }
        #endregion
        #region Operations
        /// <summary>
        /// Enter a classification code 
        /// </summary>
        /// <param name="classificationCode">The classification code to enter</param>
        public virtual void EnterClassificationCode( Device classificationCode )
        {
            //if the user doesn't provide a default code, then we don't enter one
            if( classificationCode == null ) 
            {  //if we aren't logging this it is confusing to debug why a timer hasn't been canceled.
                if ( Logger.ShouldLog(Level.INFO) )
                    Logger.Log(Level.INFO, new Token(typeof(PFWorktimerManager)), "No default classification code specified, so none can be entered");
                return;
            }
            //retrieve the agent and media server.  From these two devices we construct a classification code record to inject.
            VoiceAgent agent = m_agent as VoiceAgent;
            // Follows the agent onto secondary media when active, so the code is recorded against
            // the server the agent is on.
            MediaServer media = agent == null ? null : (agent.IsOnSecondaryMedia ? agent.SecondaryMediaServer : agent.MediaServer);
            if( agent == null || media == null)
            {
                Logger.Log(Level.WARN, new Token(typeof(PFVoiceWorktimerInstance)), "Unable to enter default classification code because either the target or its media server is null");
                return;
            }
            VoiceAccCode voiceClassificationCode = classificationCode as VoiceAccCode;
            // Only voice account codes flagged as classification codes are entered; any other
            // device is refused with a warning.
            if( voiceClassificationCode == null || !voiceClassificationCode.IsClassificationCode )
            {
                Logger.Log(Level.WARN, new Token(typeof(PFVoiceWorktimerInstance)), "Default code is not a classification code.");
                return;
            }
            //construct a record and then inject it
            string record = SX2KACDParser.CreateClassificationCodeRecord( (media as VoiceMediaServer).ACDTime, agent.AssocExtn.ID,
                agent.ID, classificationCode.ID );
            // The record is injected by media PKey rather than ID, as a real ACD classification
            // code record would arrive.
            this.InjectRecord(media.PKey, record);
        }
        #endregion
        #region Implementation
        /// <summary>
        /// Inject a classification code into the system
        /// </summary>
        /// <param name="mediaKey">The PKey of the media on which the code was entered.</param>
        /// <param name="record">The record to inject into the system</param>
        protected virtual void InjectRecord( Guid mediaKey, string record )
        {
            // Virtual so the injection target can be replaced without changing
            // EnterClassificationCode.
            EnterpriseServer.GetInstance().RealtimeServer.InjectACDRecord(mediaKey, record);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Allows potentially redirecting a device control message for handling by the PFWorktimer.
        /// </summary>
        /// <param name="device">The device that the direct is targeted for</param>
        /// <param name="msg">The device control message to intercept</param>
        /// <param name="clientHandle">The communication server clientHandle</param>
        /// <returns>True if the message was intercepted and was handled, false otherwise</returns>
        public override bool Intercept(Device device, DeviceCtrlMsg msg, long clientHandle, string clientMachineIP, string clientUserName)
        {
            bool handled = false;
            // Only cancel-worktimer requests are intercepted; every other action returns false and
            // is handled elsewhere.
            switch (msg.ActionType)
            {
                case DeviceCtrlActionType.CancelWorkTimer:
                    //confirm device is in an overriding state, if not then this message should not have been generated
                    if (Extn.GetOverridingState() == AgentStates.POSTCALLPROCESSING)
                    {
                        // When the extension is not in post-call processing the request is left
                        // unhandled and passes through.
                        handleCancelWorktimerRequestForPFWorktimer(clientHandle, clientMachineIP, clientUserName, msg.SeqNumber);
                        handled = true;
                    }
                    break;
            }
            return handled;
        }

        /// <summary>
        /// Handle cancel worktimer requests for devices that use a PFWorktimer
        /// </summary>
        /// <param name="clientHandle">unique communication server handle for this client session</param>
        /// <param name="clientMachineIP">client computer ip address for this client session</param>
        /// <param name="clientUserName">client user name for this client session</param>
        /// <param name="seq">sequence number used by this client session</param>
        private void handleCancelWorktimerRequestForPFWorktimer(long clientHandle, string clientMachineIP, string clientUserName, short seq)
        {
            VoiceQueue queue = Extn.AssocQueue as VoiceQueue;
            // Cancellation is refused while the queue mandates classification codes and none has
            // arrived since the extension was last idle.
            if (queue != null && queue.IsClassificationCodeMandatory && !Extn.ClassificationCodeReceivedSinceLastIdle)
            {
                Logger.Log(Level.NOTICE, new Token(typeof(PFVoiceWorktimerInstance)), "Intercepted device control message removing worktimer for agent {0}.  The request has been canceled because no classification code has been entered yet and queue {1} requires classification codes.", Extn.ID, queue.ID);
                // The request is dropped after logging, with no reply to the client, and the timer
                // keeps running.
                return;
            }
            //store the values of the requesting client so that the state change appears to be made by that client
            this.storedClientHandle = clientHandle;
            this.storedClientUserName = clientUserName;
            this.storedClientMachineIP = clientMachineIP;
            this.storedSequenceNum = seq;
            CancelWorktimer();
        }
        /// <summary>
        /// Cancel this worktimer by injecting a device control message to the communication server
        /// </summary>
        public override void CancelWorktimer()
        {
            // Routing follows secondary media when active, and the message body below carries
            // the same media server ID.
            int mediaID = this.Agent.IsOnSecondaryMedia ? Convert.ToInt32(this.Agent.SecondaryMediaServer.ID) : Convert.ToInt32(this.Agent.GetMediaID());

            // The extension ID is the normal device; a hotdesking agent uses the agent ID instead.
            string deviceID = this.Extn.ID;
            // MR 31720 - for hotdesk agent, use device id so computer name is used in history
            if (Agent.IsHotdesking)
            {
                // Per MR 31720, the agent ID makes history show the computer name for hotdesk
                // agents.
                deviceID = Agent.ID;
            }

            //construct a device control message to be injected to the communication server
            string devCtrlMsg =
                CollectorServerMsg.CreateDeviceControlMsg(
                storedClientHandle,
                storedClientMachineIP,
                storedClientUserName,
                storedSequenceNum,
                mediaID,
                Agent.ID,
                deviceID,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                (short)DeviceCtrlActionType.CancelWorkTimer );
            //use the device control message constructed above to send the cancel worktimer request.
            EnterpriseServer.GetInstance().CollectorServer.SendToCollector(mediaID, devCtrlMsg);
        }
        #endregion
    }
}
