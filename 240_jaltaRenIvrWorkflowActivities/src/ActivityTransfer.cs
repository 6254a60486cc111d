using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Workflow.Runtime.Configuration;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Workflow.Telephony.Activities;
using StateMachineWorkflow = System.Workflow.Activities.StateMachineWorkflowActivity;
using jaltaRen.Configuration.BusinessObjects.Enums;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Ivr.Common;
using jaltaRen.Workflow.Caching;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// An Activity that facilitates the transfer of a call to the desination specified 
    /// by the Destination property.
    /// </summary>
    [Designer(typeof(ActivityTransferDesigner))]
    [ToolboxItem(typeof(ActivityTransferToolboxItem))]
    [ToolboxBitmap(typeof(ActivityTransfer), "Resources.transfer32x32.png")]
    [ActivityToolboxName("ActivityTransfer")]
    [WorkflowSupported(WorkflowType.Incoming, WorkflowType.AdjunctVDN)]
    [ActivityValidator(typeof(ActivityTransferValidator))]
    public class ActivityTransfer : ActivityDecisionAsyncReturnCode
    {
        #region CDL Section

        /// <summary>
        /// Where the destination gets its media from.
        /// </summary>
        private Guid m_mediaServer = Guid.Empty;

        /// <summary>
        /// Destination reference id.
        /// </summary>
        private Guid m_destinationRefId = Guid.Empty;

        /// <summary>
        /// ARS Digit for external transfers.
        /// </summary>
        private string m_arsDigit = string.Empty;

        /// <summary>
        /// Destination of the transfer.
        /// </summary>
        private string m_destination = string.Empty;

        /// <summary>
        /// Gets or sets the destination whether its a queue or extension dn. Used
        /// at run time to transfer the call.
        /// </summary>
        [GlobalizedPropertyAttribute("Destination", Description = "Desc_Destination", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Browsable(true), Category("Dialing")]
        public string Destination
        {
            get
            {
                return m_destination;
            }
            set
            {
                // Set takes the property name, which presumably lets it raise change notification
                // for Destination.
                Set(ref m_destination, value, "Destination");
            }
        }

        [Browsable(false)]
        public Guid DestinationRefId
        {
            get { return m_destinationRefId; }
            set
            {
                // Clearing the reference back to Guid.Empty also resets the destination type to a
                // plain string. Setting a non-empty id does not change the type;
                // SetDestinationType handles that.
                Set(ref m_destinationRefId, value, "DestinationRefId");

                if (value == Guid.Empty)
                {
                    this.DestinationType = eTransferDestinationType.String;    
                }
            }
        }

        [Browsable(false)]
        public string DestinationEntityChange
        {
            // DestinationEntityChange reads and writes the same field as Destination. Both paths
            // report the change as "Destination", so listeners see one property.
            get { return this.Destination; }
            set
            {
                Set(ref m_destination, value, "Destination");
            }
        }

        /// <summary>
        /// Gets or sets whether this activity is an external transfer.
        /// </summary>
        [GlobalizedPropertyAttribute("ExternalTransfer", Description = "Desc_ExtTransfer", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [DefaultValue(null)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Browsable(true), Category("Dialing")]
        public bool ExternalTransfer
        {
            get
            {
                return m_extTransfer;
            }
            set { Set(ref m_extTransfer, value, "ExternalTransfer"); }
        }

        /// <summary>
        /// The type of transfer that was just initiated.
        /// </summary>
        [DefaultValue(eTransferType.Blind)]
        [GlobalizedPropertyAttribute("TransferType", Description = "Desc_TransferType", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Category("Dialing")]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public eTransferType TransferType
        {
            get { return m_transferType; }
            set { Set(ref m_transferType, value, "TransferType"); }
        }

        /// <summary>
        /// RefID of the Prompt to be played to the callers that are in queue
        /// while the phone system is attempting to transfer the call.
        /// </summary>
        [Category("Prompts")]
        [Browsable(false)]
        [GlobalizedPropertyAttribute("TransferPromptRefID", Description = "Desc_TransferPrompts", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        public Guid TransferPromptRefID
        {
            get { return m_transferPromptRefID; }
            set
            {
                Set(ref m_transferPromptRefID, value, "TransferPromptRefID");
            }
        }

        [Browsable(false)]
        public string TransferPromptName { get; set; }

        [Browsable(false)]
        public eTransferDestinationType DestinationType { get; set; }

        /// <summary>
        /// Gets or sets whether the call camps on to a busy destination.
        /// </summary>
        [DefaultValue(false)]
        [GlobalizedPropertyAttribute("CampOnBusy", Description = "Desc_CampOnBusy", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Category("Dialing")]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool CampOnBusy
        {
            get { return m_campOnBusy; }
            set { Set(ref m_campOnBusy, value, "CampOnBusy"); }
        }

        /// <summary>
        /// Type of transfer.
        /// </summary>
        private eTransferType m_transferType;

        /// <summary>
        /// Prompt reference id to be played while the call is transferring.
        /// </summary>
        private Guid m_transferPromptRefID;

        /// <summary>
        /// Determines if this transfer is external to the enterprise.
        /// </summary>
        private bool m_extTransfer;

        /// <summary>
        /// Determines if the call should camp on to the extension whether or not
        /// they are busy(a failure will atleast be recorded instead of busy in).
        /// </summary>
        private bool m_campOnBusy;

        #endregion

        /// <summary>
        /// Default constructor used by designer.
        /// </summary>
        public ActivityTransfer() : base() { }

        /// <summary>
        /// Performs the targeted activity specific initialization.
        /// </summary>
        /// <param name="serviceProvider">Workflow provider used for Services.</param>
        protected override void Initialize(IServiceProvider serviceProvider)
        {
            base.Initialize(serviceProvider);
            ActivityExecutionContext context = serviceProvider as ActivityExecutionContext;
            // The handler is created only when the state-machine cache service is present. Without
            // that service, Handler is left as the base set it. The cast to
            // ActivityExecutionContext is used without a null check, so the provider must be an
            // execution context.
            StateMachineCacheService cache = context.GetService<StateMachineCacheService>();
            if (cache != null)
            {
                // The transfer state machine comes from the cache, not from a new instance, and
                // drives the asynchronous handler.
                ActivityStateMachineTransfer machine = cache.GetStateMachine<ActivityStateMachineTransfer>(context);
                this.Handler =
                    new HandlerActivityAsyncStateTelephony(context, machine);
            }
        }
        
        /// <summary>
        /// All rules needed to write this activity.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();
        }

        /// <summary>
        /// Derives DestinationType from the kind of entity chosen as the destination. The checks
        /// run in order and the first match wins, so an entity matching more than one of these
        /// types takes the earliest type in the list.
        /// </summary>
        public void SetDestinationType(IEntity entity)
        {
            if (entity == null)
            {
                // No entity means a typed-in string destination. The reference id is cleared so no
                // stale link to an entity remains.
                this.DestinationType = eTransferDestinationType.String;
                this.DestinationRefId = Guid.Empty;
                return;
            }

            if (entity is CallVariable)
            {
                // Only the type changes. DestinationRefId is left for the caller to set.
                this.DestinationType = eTransferDestinationType.Variable;
                return;
            }

            if (entity is QueueBase)
            {
                // QueueBase is checked before QueueGroup. Both are kept apart so ordinary queues
                // and virtual queues get different destination types.
                this.DestinationType = eTransferDestinationType.Queue;
                return;
            }

            if (entity is QueueGroup)
            {
                this.DestinationType = eTransferDestinationType.VirtualQueue;
                return;
            }

            if (entity is Extension)
            {
                this.DestinationType = eTransferDestinationType.Extension;
                return;
            }

            // Any other entity is treated like no entity: it becomes a string destination and its
            // reference id is cleared.
            this.DestinationType = eTransferDestinationType.String;
            this.DestinationRefId = Guid.Empty;
        }
    }
}
