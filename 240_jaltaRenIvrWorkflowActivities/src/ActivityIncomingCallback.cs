/*
 * Defines a telephony workflow activity that, when executed, builds a fresh callback request from
 * its designer-set plan and destination, then hands control to an incoming-callback state machine
 * taken from the StateMachineCacheService. The designer-time properties CallbackPlanId,
 * Destination, DestinationRefId and DestinationType feed the lazily built CallbackRequest, and
 * SetCallbackRequestDestinationField chooses which destination field is filled. Execute discards
 * any earlier request so each run starts from the current property values. It may resolve the
 * number from a call variable, refreshes the plan, raises or clears a missing-device alarm, and
 * subscribes to WorkflowStopped. When the workflow stops, an abandoned request is stored with an
 * abandon reason.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using jaltaRen.Ivr.Workflow;
using System.Collections;
using System.IO.Ports;
using System.Diagnostics;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using System.Xml.Serialization;
using jaltaRen.Ivr.Common;
using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System.ServiceModel;
using System.Web.Services.Description;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Ivr.Common.DataContracts;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Workflow.Caching;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Ivr.Workflow.Callback;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Callbacks.States;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace jaltaRen.Ivr.Workflow.Activities
{
	/// <summary>
	/// This activity customizes the queue vq calback request associated with a caller.
	/// <para></para>
	/// This activity executes the VQ callback state machine which processes the workflow in order to
	/// add the caller to the VQ callback list.
	/// </summary>
	[ToolboxItem(typeof(ActivityIncomingCallbackWorkflowToolboxItem))]
	[ToolboxBitmap(typeof(ActivityIncomingCallback), "Resources.CallbackRequest32x32.png")]
	[ActivityValidator(typeof(ActivityIncomingCallbackValidator))]
	[ActivityToolboxName("ActivityIncomingCallback")]
	[Designer(typeof(ActivityIncomingCallbackWorkflowDesigner))]
	public class ActivityIncomingCallback : ActivityAsyncTelephony, IActivityReturnCode
	{
		#region Constructor

		/// <summary>
		/// All state comes from the field initialisers: no plan, empty ids and an empty destination
		/// string.
		/// </summary>
		public ActivityIncomingCallback()
		{
		}

        #endregion

		#region Fields
		/// <summary>
		/// Cached plan, overwritten by every read of the CallbackPlan property and by
		/// RefreshCallbackPlan.
		/// </summary>
		private CallbackPlan m_callbackPlan = null;
		/// <summary>
		/// Copied into each newly built CallbackRequest as FKCallbackPlan; Guid.Empty makes the
		/// validator report that no plan is assigned.
		/// </summary>
		private Guid m_callbackPlanId = Guid.Empty;
        /// <summary>
        /// Id of the chosen destination entity, used by every destination type except String.
        /// </summary>
        private Guid m_destinationRefId = Guid.Empty;
		/// <summary>
		/// Holds either a literal number or the chosen entity's name; it becomes DestinationNumber
		/// only for the String type and for unknown types.
		/// </summary>
		private string m_destination = string.Empty;
        private string m_callbackPlanName = string.Empty;
		/// <summary>
		/// Null means the request is rebuilt from the current properties on the next
		/// CallbackRequest read.
		/// </summary>
		private CallbackRequest m_callbackRequest = null;
		#endregion

		#region Properties
		#region IActivityReturnCode Members
		[Browsable(false)]
		public eActivityReturns ReturnCode { get; set; }
		#endregion
        
        #region Non Browsable Properties
        
        /// <summary>
		/// Get the destination type associated with this activity
		/// </summary>
        [Browsable(false)]
        public eCallbackDestinationType DestinationType { get; set; }

        /// <summary>
        /// Gets the destination ref object
        /// </summary>
        [Browsable(false)]
        public Guid DestinationRefId 
        {
            get { return m_destinationRefId; }
            // Clearing the id also forces DestinationType back to String, so the request then uses
            // the Destination text. A non-empty id leaves the type unchanged, so
            // SetDestinationType has to be called separately.
            set { Set<Guid>(ref m_destinationRefId, value, "DestinationRefId"); if (value == Guid.Empty) DestinationType = eCallbackDestinationType.String; }
        }
        #endregion
        #region Browsable Properties [GlobalizedProperty]

		#region Destination and CallbackPlan
        /// <summary>
        /// The edited destination text, shown in the property grid under the Activity category.
        /// </summary>
        [GlobalizedProperty("Destination", Description = "Desc_Destination", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
		[Category("Activity")]
		[Browsable(true)]
		public string Destination
		{
			get { return m_destination; }
			set { Set<string>(ref m_destination, value, "Destination"); }
		}
		#endregion

		#region NotAssigned handlers
		/// <summary>
		/// Hidden alias that writes the same field under the "Destination" change name; the
		/// designer sets the selected entity's name through it.
		/// </summary>
		[Browsable(false)]
		public string DestinationEntityChange
		{
			get { return Destination; }
			set
			{
				Set<string>(ref m_destination, value, "Destination");
			}
		}
        #endregion

        #region CallbackPlan
        [Browsable(false)]
        public CallbackPlan CallbackPlan
        {
            // Each read looks the plan up by the request's FKCallbackPlan, which was captured from
            // CallbackPlanId when the request was built, and stores the result in the cache field.
            // Reading it also builds CallbackRequest if none exists yet.
            get { return m_callbackPlan = CallbackPlan.GetByID(CallbackRequest.FKCallbackPlan); }
            // Used only by RefreshCallbackPlan, which loads the plan by CallbackPlanId instead.
            private set { m_callbackPlan = value; }
        }

		[Browsable(false)]
        public Guid CallbackPlanId
		{
			get { return m_callbackPlanId; }
			// A new id does not change an existing request; it is only picked up when the request
			// is rebuilt, which Execute forces.
			set { Set<Guid>(ref m_callbackPlanId, value, "CallbackPlanId"); }
		}

        [GlobalizedProperty("CallbackPlanName", Description = "Desc_CallbackPlanName", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Category("Activity")]
        public string CallbackPlanName
        {
            get { return m_callbackPlanName; }
            // Also copies the name into FriendlyName, replacing the not-assigned label that the
            // toolbox item sets.
            set { Set<string>(ref m_callbackPlanName, value, "CallbackPlanName"); FriendlyName = m_callbackPlanName; }
        }
        #endregion

        #region CallbackRequest
        [Browsable(false)]
        public CallbackRequest CallbackRequest
        {
            get
            {
                // Lazy build: plan id, status, audit names and exactly one destination field are
                // all taken from the properties at this moment.
                if (m_callbackRequest == null)
                {
                    m_callbackRequest = new CallbackRequest();
                    m_callbackRequest.Status = CallbackRequestStatus.Waiting;
                    m_callbackRequest.FKCallbackPlan = CallbackPlanId;
                    // The audit fields are always set to the fixed "MessagingService" name.
                    m_callbackRequest.CreatedBy = "MessagingService";
                    m_callbackRequest.ModifiedBy = "MessagingService";
                    // Must run after m_callbackRequest is assigned, because it writes into that
                    // field directly.
                    SetCallbackRequestDestinationField();
                }
                return m_callbackRequest;
            }
            private set { m_callbackRequest = value; }
        }
        #endregion
        #endregion
        #endregion

		#region Methods

        #region Initialize
        /// <summary>
        /// Adds nothing beyond the base initialisation.
        /// </summary>
        protected override void Initialize(IServiceProvider provider)
        {
            base.Initialize(provider);
        }
        #endregion

        # region Execute
        protected override System.Workflow.ComponentModel.ActivityExecutionStatus Execute(System.Workflow.ComponentModel.ActivityExecutionContext executionContext)
        {
            #region Get the state
            // Without this service, all setup is skipped and base.Execute runs with whatever
            // Handler was set before.
            StateMachineCacheService stateMachineCacheService = executionContext.GetService<StateMachineCacheService>();

            if (stateMachineCacheService != null)
            {
                #region Init
                //Re-create the callback object
                m_callbackRequest = null;
                // Reading CallbackRequest here rebuilds the request that was just set to null, so
                // this run starts from the current properties.
                CallbackRequest.Status = CallbackRequestStatus.Waiting;

                #region Hook To Variable
                // Check if the callback request is mapped to variable [SCR: 24656]
                if (CallbackRequest.FKVariable != null)
                {
                    // FKVariable is assigned only in the Variable branch of
                    // SetCallbackRequestDestinationField, so this path follows a destination that
                    // was picked as a call variable.
                    Logger.Log(Level.DEBUG, String.Format("{0} - Callback is mapped to variable ", this));
                    
                    // If the variable is not found, an error is logged and DestinationNumber is
                    // left as the builder set it.
                    CallVariable variable = CallVariable.GetByID(CallbackRequest.FKVariable.Value);

                    if (variable != null)
                    {
                        CallRecord callRecord = TelephonyActivityHelper.GetCallRecord(executionContext);
                        Logger.Log(Level.DEBUG, String.Format("{0} - Callback is mapped to variable is [{1}] ", this, variable.Name));
                        // The variable's value in this call becomes the number; for example, a
                        // variable holding "1234" makes DestinationNumber "1234".
                        CallbackRequest.DestinationNumber = callRecord.GetVariableData<string>(variable.Name);
                        Logger.Log(Level.DEBUG, String.Format("{0} - Callback is mapped to variable value is [{1}] ", this, CallbackRequest.DestinationNumber));
                    }
                    else {
                        Logger.Log(Level.ERROR, String.Format("{0} - Callback is mapped to variable but can't find it  [{1}] ", this, CallbackRequest.FKVariable.Value));
                    }



                }
                #endregion Hook To Variable
                
                // Update the cached callback plan
                RefreshCallbackPlan();

                // Register for stopped event
                stateMachineCacheService.WorkflowStopped += new EventHandler(WorkflowStopped);

                // Remove previous state machine from cache
                stateMachineCacheService.RemoveFromCache<ActivityStateMachineIncoming>();

                // Get state machine
                ActivityStateMachineIncoming stateMachine = stateMachineCacheService.GetStateMachine<ActivityStateMachineIncoming>(executionContext);
                #endregion
                
                // Hook up the handler with the state machine we got from the cache
                Handler = new HandlerActivityAsyncStateTelephony(executionContext, stateMachine);
            }
            #endregion

            // The base execution runs with the Handler just built around the cached state machine.
            return base.Execute(executionContext);
        }
        #endregion

        #region RefreshCallbackPlan
        /// <summary>
        /// Reloads the plan by CallbackPlanId. The alarm call gets the activity name, the workflow
        /// name and a flag that is true when no plan is found.
        /// </summary>
        private void RefreshCallbackPlan()
        {
            CallbackPlan = CallbackPlan.GetByID(CallbackPlanId);
            jaltaRen.Ivr.Workflow.ActivityHelper.SendVwmMissingCallflowDeviceAlarm(Name, ActivityHelper.GetWorkflowName(this), CallbackPlan == null);
        }
        #endregion

        #region WorkflowStopped
        void WorkflowStopped(object sender, EventArgs e)
        {
            // Execute adds a new subscription on every run, so the handler removes itself here.
            // The -= works because delegates with the same target and method compare equal.
            WorkflowRuntime workflowRuntime = sender as WorkflowRuntime;
            StateMachineCacheService service = workflowRuntime.GetService<StateMachineCacheService>();
            if (service != null)
            {
                // There is no point of having a callback on a stopped workflow object.
				service.WorkflowStopped -= new EventHandler(WorkflowStopped);
            }

            // The port supplies the call record and device id used when storing the request.
            IPort port = Port;

            // Only abandoned requests are stored, with the reason NewRequest_Abandon.
            if (CallbackRequest.IsAbandoned)
            {
                CallbackRequest.Reason = CallbackRequestReason.NewRequest_Abandon;
                CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(CallbackRequest, port.CallRecord, port.DeviceID);
            }
        } 
        #endregion

        #region SetCallbackRequestDestinationField
        /// <summary>
        /// Each type sets exactly one field. For example, Queue copies DestinationRefId into
        /// FKQueueDestination and VirtualQueue copies it into FKQueueGroup, while String and any
        /// unlisted type copy m_destination into DestinationNumber.
        /// </summary>
        private void SetCallbackRequestDestinationField()
        {
            switch (DestinationType)
            {
                case eCallbackDestinationType.String:
                    m_callbackRequest.DestinationNumber = m_destination;
                    break;
                case eCallbackDestinationType.Queue:
                    m_callbackRequest.FKQueueDestination = DestinationRefId;
                    break;
                case eCallbackDestinationType.VirtualQueue:
                    m_callbackRequest.FKQueueGroup = DestinationRefId;
                    break;
                case eCallbackDestinationType.Variable:
                    m_callbackRequest.FKVariable = DestinationRefId;
                    break;
                case eCallbackDestinationType.Extension:
                    m_callbackRequest.FKExtension = DestinationRefId;
                    break;
                case eCallbackDestinationType.Agent:
                    m_callbackRequest.FKAgent = DestinationRefId;
                    break;
                default:
                    m_callbackRequest.DestinationNumber = m_destination;
                    break;
            }
        } 
        #endregion

        #region SetDestinationType
        /// <summary>
        /// Maps the selected entity's runtime type to a destination type, and the first matching
        /// check wins; null and unrecognised entities both give String. The designer calls this
        /// after setting DestinationRefId and DestinationEntityChange.
        /// </summary>
        public void SetDestinationType(IEntity entity)
        {
            if (entity == null)
            {
                DestinationType = eCallbackDestinationType.String;
            }
            else if (entity is CallVariable)
            {
                DestinationType = eCallbackDestinationType.Variable;
            }
            else if (entity is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase)
            {
                DestinationType = eCallbackDestinationType.Queue;
            }
            else if (entity is jaltaRen.Configuration.BusinessObjects.Extension)
            {
                DestinationType = eCallbackDestinationType.Extension;
            }
            else if (entity is jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent)
            {
                DestinationType = eCallbackDestinationType.Agent;
            }
            else if (entity is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup)
            {
                DestinationType = eCallbackDestinationType.VirtualQueue;
            }
            else
            {
                DestinationType = eCallbackDestinationType.String;
            }
        }
        #endregion
		#endregion Methods
	}

}
