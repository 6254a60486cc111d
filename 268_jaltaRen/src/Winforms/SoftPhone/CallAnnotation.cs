/*
 * Defines a softphone toolbar button and a UIP task that show and add notes for the active call.
 * Clicking the button starts the annotation task, or asks the real-time client to invoke call
 * answered if the task is already running. The controller ties the state's handlers to the
 * real-time client's events when the task starts and unties them when it completes, with
 * CccObjectModel.IsCallAnnotationsRunning marking that window. The state keeps the current call
 * ID, media server key, annotation list and call details behind one lock and raises events for the
 * views. AddAnnotation sends a new note to the server and adds it locally only if the server
 * accepted it.
 */
using System;
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone {
    #region Buttons

    /// <summary>
    /// Toolbar button that opens the call annotation task or, when the task is already open,
    /// forwards a call-answered request to the real-time client.
    /// </summary>
    public class CallAnnotationDefinition : PhoneButtonDefinition {
        public CallAnnotationDefinition(SoftPhoneState state, string strData) :
            base(state, strData) {
        }

        #region BaseClass Overrides
        public override string Caption
        {
            get
            {
                return MyResources.LabelCallAnnotation;
            }
        }
        public override string ToolTip
        {
            get
            {
                return Caption;
            }
        }
        public override System.Drawing.Image SmallButtonImage
        {
            get
            {
                return MyResources.callHistorySmall;
            }
        }
        public override System.Drawing.Image BigButtonImage
        {
            get
            {
                return MyResources.callHistoryBig;
            }
        }
        /// <summary>
        /// Setting AlwaysVisible here is a side effect on every read, so the button's visibility
        /// follows ShowCallAnnotations, while being enabled also needs a device state whose
        /// controller can annotate.
        /// </summary>
        public override bool IsAvailable
        {
            get
            {
                this.AlwaysVisible = SoftPhoneState.ShowCallAnnotations;
                bool available = SoftPhoneState.ShowCallAnnotations &&
                    SoftPhoneState.DeviceState != null &&
                    SoftPhoneState.DeviceState.Controller.CanAnnotate;
                return available;
            }
        }
        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get
            {
                return null;
            }
        }
        public override bool IsContextMenuVisible(string MenuKey)
        {
            return false;
        }

        /// <summary>
        /// The running flag is the one the controller sets in EnterTask and clears in CompleteTask.
        /// </summary>
        internal override void handleButtonClick()
        {
            Logger.Log(Level.Info, "CallAnnotationDefinition::handleButtonClick - User pressed CallAnnotation button.");
            if(!CccObjectModel.IsCallAnnotationsRunning)
            {
                UIPManager.StartNavigationTask("CallAnnotationTask",
                    new TaskArgumentsHolder(CccObjectModel.ShellTaskId, CccObjectModel.ShellNavGraph) );
            }
            else
            {
                RealTimeFactory.GetRealtimeClient().InvokeCallAnswered();
            }
        }
        #endregion BaseClass Overrides
    }

    #endregion Buttons

    #region SoftPhone UIP
    public class CallAnnotationController : ControllerBase
    {
        public CallAnnotationController(Navigator navigator) : base(navigator)
        {
        }

        public CallAnnotationState CallAnnotationState
        {
            get
            {
                return State as CallAnnotationState;
            }
        }

        /// <summary>
        /// Each handler belongs to the task's CallAnnotationState, so events from the real-time
        /// client update that state for as long as the task is open.
        /// </summary>
        public override void EnterTask(TaskArgumentsHolder taskArguments)
        {
            base.EnterTask(taskArguments);

            IRealTimeClient hubClient = RealTimeFactory.GetRealtimeClient();

            hubClient.CallAnnotationsReceived += new EventHandler<CallAnnotationsEventArgs>(CallAnnotationState.CallAnnotationState_CallAnnotationsReceived);
            hubClient.NewCallReceived += new EventHandler(CallAnnotationState.CallAnnotationState_NewCallReceived);
            hubClient.CallDetailsReceived += new EventHandler<CallDetailsArgs>(CallAnnotationState.CallAnnotationState_CallDetailsReceived);
            hubClient.CallAnswerInvoked += new EventHandler(CallAnnotationState.CallAnnotationState_CallAnswerInvoked);

            CccObjectModel.IsCallAnnotationsRunning = true;
        }

        /// <summary>
        /// Unsubscribing with newly built delegates works because delegates to the same method on
        /// the same target compare equal. The four events must match those added in EnterTask, or
        /// the state keeps receiving events after the task ends.
        /// </summary>
        public override void CompleteTask()
        {
            CccObjectModel.IsCallAnnotationsRunning = false;

            IRealTimeClient hubClient = RealTimeFactory.GetRealtimeClient();

            hubClient.CallAnnotationsReceived -= new EventHandler<CallAnnotationsEventArgs>(CallAnnotationState.CallAnnotationState_CallAnnotationsReceived);
            hubClient.NewCallReceived -= new EventHandler(CallAnnotationState.CallAnnotationState_NewCallReceived);
            hubClient.CallDetailsReceived -= new EventHandler<CallDetailsArgs>(CallAnnotationState.CallAnnotationState_CallDetailsReceived);
            hubClient.CallAnswerInvoked -= new EventHandler(CallAnnotationState.CallAnnotationState_CallAnswerInvoked);

            base.CompleteTask();
        }

        /// <summary>
        /// Sends the note to the server for the current media and call, stamped with the media
        /// server's node time. That same time goes on the local copy, so the local and server
        /// entries agree.
        /// </summary>
        public void AddAnnotation(string strAnnotation, string strEnteredBy)
        {
            bool bAnnotationAdded;

            // The lock keeps media, call ID and the list consistent with the annotations handler,
            // which replaces them under the same lock.
            lock(this.CallAnnotationState.m_sync)
            {
                DateTime dateLTB = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().MediaServerState.FindByPkey(CallAnnotationState.m_currentMedia).NodeTime;

                IRealTimeClient hubClient = RealTimeFactory.GetRealtimeClient();
                bAnnotationAdded = hubClient.AttachNewAnnotation(this.CallAnnotationState.m_currentMedia, CccObjectModel.CurrentExtension, CallAnnotationState.m_currentCallID, strAnnotation, strEnteredBy, dateLTB);

                if (bAnnotationAdded)
                {
                    CallAnnotationState.addAnnotationToList(strAnnotation, dateLTB);
                }
            }
            // The event is raised after the lock is released, so view handlers do not run while
            // holding m_sync.
            if (bAnnotationAdded)
            {
               CallAnnotationState.OnAnnotationsChanged();
            }
        }
    }

    /// <summary>
    /// Holds the annotation data for the current call, filled by real-time client events on any
    /// thread and read by the views. Every field below that is shared across threads is read and
    /// written under m_sync.
    /// </summary>
    [Serializable]
    public class CallAnnotationState : DockingState {
        public event EventHandler AnnotationsChanged;
        public event EventHandler CallDetailsChanged;
        public event EventHandler CallAnswerInvoked;
        public event EventHandler NewCall;

        private List<jaltaRen.RTStream.CallAnnotation> m_currentAnnotations;
        internal string m_currentCallID = string.Empty;
        private string m_previousCallID = string.Empty;
        internal System.Guid m_currentMedia = System.Guid.Empty;
        internal System.Collections.Specialized.NameValueCollection m_callDetails;
        /// <summary>
        /// Guards the call fields and is also the monitor for the new-call wait/pulse handshake in
        /// checkNewCall and endNewCall.
        /// </summary>
        internal object m_sync = new object();
        /// <summary>
        /// True while one handler is switching to a new call; other handlers wait in checkNewCall
        /// until endNewCall clears it.
        /// </summary>
        private bool m_bIsNewCall;

        public CallAnnotationState() : base() {
        }

        public CallAnnotationState(System.Guid taskId)
            : base(taskId) {
        }

        public CallAnnotationState(IStatePersistence statePersistenceProvider)
            :base(statePersistenceProvider)
        {
        }

        public CallAnnotationState(System.Guid taskId, string navGraph)
            : base(taskId, navGraph) {
        }

        public CallAnnotationState(System.Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView) {
        }

        public CallAnnotationState(System.Guid taskId, string navigationGraph,
            string currentView, string navigateValue, IStatePersistence statePersistence) :
            base(taskId, navigationGraph, currentView, navigateValue, statePersistence){
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public CallAnnotationState(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
            : base(si, context) {
        }

        protected internal void OnAnnotationsChanged()
        {
            if (this.AnnotationsChanged != null)
            {
                this.AnnotationsChanged(this, EventArgs.Empty);
            }
        }

        protected internal void OnCallDetailsChanged()
        {
            if (this.CallDetailsChanged != null)
            {
                this.CallDetailsChanged(this, EventArgs.Empty);
            }
        }

        protected internal void OnCallAnswerInvoked()
        {
            if (this.CallAnswerInvoked != null)
            {
                this.CallAnswerInvoked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The list of call annotations for the current call ID. Returns null if the the CallAnnoationState
        /// has not yet received a CallAnnotationsReceived event.
        /// </summary>
        public List<jaltaRen.RTStream.CallAnnotation> CurrentAnnotations
        {
            get
            {
                List<jaltaRen.RTStream.CallAnnotation> listAnnos = null;
                lock (this.m_sync)
                {
                    if (this.m_currentAnnotations != null)
                    {
                        // I don't want anyone to be able to muck with the list, manipulate it, etc, but callers want
                        // to be able to insert their own annotation as well, so we'll give them a copy of the list.
                        listAnnos = new List<jaltaRen.RTStream.CallAnnotation>(m_currentAnnotations);
                    }
                }
                return listAnnos;
            }
        }

        /// <summary>
        /// Call details for the current call ID. Returns null if the CallAnnotationState has not yet
        /// received a CallDetailsReceived event.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection CallDetails
        {
            // The lock only orders the read; the collection itself is returned as is, not copied.
            get
            {
                lock (this.m_sync)
                {
                    return m_callDetails;
                }
            }
        }

        /// <summary>
        /// Used by CallAnnotationsRecieved and CallDetailsReceived to adjust the internal flag used by
        /// those two functions to deal with new vs. existing calls.
        /// </summary>
        /// <param name="strNewCallID">New call ID received</param>
        /// <returns>True if this is a new call</returns>
        private bool checkNewCall(string strNewCallID)
        {
            // A handler that finds a switch in progress blocks until endNewCall pulses, then
            // compares the incoming ID with m_currentCallID. Only the annotations handler updates
            // that ID, so if current is "A" and details for "B" arrive, they report new;
            // annotations for "B" arriving next still see "A" and also report new.
            bool bIsNewCall;
            lock (this.m_sync)
            {
                if (this.m_bIsNewCall)
                {
                    System.Threading.Monitor.Wait(m_sync);
                }
                bIsNewCall = strNewCallID != this.m_currentCallID;
                this.m_bIsNewCall = bIsNewCall;
            }
            // NewCall is raised outside the lock, so its handlers can call back into this state
            // without holding m_sync.
            if (bIsNewCall && this.NewCall != null)
            {
                this.NewCall(this, EventArgs.Empty);
            }
            return bIsNewCall;
        }

        /// <summary>
        /// Must follow every checkNewCall that returned true, or later handlers stay blocked in
        /// Monitor.Wait.
        /// </summary>
        private void endNewCall()
        {
            lock (this.m_sync)
            {
                this.m_bIsNewCall = false;
                System.Threading.Monitor.PulseAll(m_sync);
            }
        }

        /// <summary>
        /// A new call ID also replaces the media key; the list is copied so later changes to the
        /// event's list do not reach this state.
        /// </summary>
        public void CallAnnotationState_CallAnnotationsReceived(object sender, CallAnnotationsEventArgs e)
        {
            bool bIsNewCall = this.checkNewCall(e.MiTAICallID);

            lock (this.m_sync)
            {
                m_previousCallID = m_currentCallID;
                m_currentMedia = e.Media;
                m_currentCallID = e.MiTAICallID;
                // The real-time client hands over a list of its own, so keep a copy.
                this.m_currentAnnotations = new List<jaltaRen.RTStream.CallAnnotation>(e.Annotations);
            }

            this.OnAnnotationsChanged();

            // Annotation listeners are notified before the new-call flag is released.
            if (bIsNewCall)
            {
                this.endNewCall();
            }

        }

        /// <summary>
        /// Leaves an empty, non-null list, so CurrentAnnotations returns an empty list and a note
        /// added afterwards has a list to go into.
        /// </summary>
        public void CallAnnotationState_NewCallReceived(object sender, EventArgs e)
        {
            this.m_currentAnnotations = new List<jaltaRen.RTStream.CallAnnotation>();
            this.OnAnnotationsChanged();
        }

        /// <summary>
        /// Media is taken from the details only on a new call; the call ID is left unchanged here.
        /// </summary>
        public void CallAnnotationState_CallDetailsReceived(object sender, CallDetailsArgs e)
        {
            bool bIsNewCall = this.checkNewCall(e.CallID);

            lock (this.m_sync)
            {
                this.m_callDetails = e.CallDetails;
                if (bIsNewCall)
                {
                   this.m_currentMedia = e.Media;
                }
            }

            if (bIsNewCall)
            {
                this.endNewCall();
            }

           this.OnCallDetailsChanged();
        }

        public void CallAnnotationState_CallAnswerInvoked(object sender, EventArgs e)
        {
            this.OnCallAnswerInvoked();
        }

        /// <summary>
        /// Runs inside AddAnnotation's lock; the entry's author is the resource label for the local
        /// user, not the entered-by name sent to the server.
        /// </summary>
        internal void addAnnotationToList(string strAnnotation, DateTime dateEntered)
        {
            jaltaRen.RTStream.CallAnnotation net = new jaltaRen.RTStream.CallAnnotation(dateEntered,MyResources.CallAnnotationYourselfLbl, strAnnotation);
            this.m_currentAnnotations.Add(net);
        }
        #region ISerializable Members

        /// <summary>
        /// None of this class's own fields are written, so a restored instance has no call,
        /// annotations or details until events arrive again.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
        }
        #endregion
    }

    #endregion SoftPhone UIP
}
