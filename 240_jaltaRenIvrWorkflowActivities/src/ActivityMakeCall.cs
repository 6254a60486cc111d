/*
 * Defines a workflow activity that places an outbound call, and the toolbox item that creates it
 * already filled with its outcome branches. The destination is either a literal dial string or a
 * link to a configured entity. The property setters keep Destination, DestinationRefId and
 * DestinationType consistent: entering a dial string drops the link, and dropping the link resets
 * the type to String. At run time Initialize takes a cached make-call state machine from the
 * execution context and wraps it, with that context, in a telephony handler assigned to Handler.
 * Each branch condition matches eActivityReturns codes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.Activities;
using System.Workflow.ComponentModel.Design;
using System.Collections.Generic;
using System.Collections;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.MediaServers;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [ActivityToolboxName("ActivityMakeCall")]
    [ActivityValidator(typeof(ActivityMakeCallValidator))]
    [ToolboxItem(typeof(ActivityMakeCallToolboxItem))]
    [WorkflowSupported(WorkflowType.SERVICE)]
    [System.ComponentModel.Designer(typeof(ActivityMakeCallDesigner))]
    [System.Drawing.ToolboxBitmap(typeof(ActivityMakeCall), "Resources.MakeCall32x32.png")]
    public class ActivityMakeCall : ActivityDecisionAsyncReturnCode
    {
        #region Make Outbound Call - Use Call Variable as destination
        /// <summary>
        /// Shared backing field for Destination and DestinationEntityChange, so both properties
        /// read and write the same string.
        /// </summary>
        private string mDestination = string.Empty;
        [Category("Dialing"), GlobalizedPropertyAttribute("Destination", Description = "Desc_Destination", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource"), Browsable(true)]
        public string Destination
        {
            get
            {
                return mDestination;
            }
            set
            {
                // A literal dial string replaces any entity link, as checked by the star-and-pound
                // phone-number test. Clearing DestinationRefId here also resets DestinationType to
                // String through that property's setter. This runs before the value is stored, so
                // link and text change together.
                if (value.IsValidPhoneNumberWithStarAndPound())
                {
                    DestinationRefId = Guid.Empty;
                }

                Set(ref mDestination, value, "Destination");
            }
        }

        private bool mExtCall = true;
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(null)]
        [GlobalizedPropertyAttribute("ExternalCall", Description = "Desc_ExtCall", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource"), Browsable(true), Category("Dialing")]
        public bool ExternalCall
        {
            get
            {
                return mExtCall;
            }
            set
            {
                Set(ref mExtCall, value, "ExternalCall");
            }
        }

        /// <summary>
        /// Guid.Empty means the destination is a plain string rather than a linked entity.
        /// </summary>
        private Guid mDestinationRefId = Guid.Empty;
        [System.ComponentModel.Browsable(false)]
        public Guid DestinationRefId
        {
            get
            {
                return mDestinationRefId;
            }
            set
            {
                Set(ref mDestinationRefId, value, "DestinationRefId");

                // Clearing the link forces the type back to String, so a stale kind such as Queue
                // cannot outlive the entity it described. Setting a non-empty id leaves
                // DestinationType untouched; SetDestinationType sets the kind.
                if (value == Guid.Empty)
                {
                    DestinationType = eTransferDestinationType.String;
                }
            }
        }

        /// <summary>
        /// Writes the same field as Destination but skips the dial-string check, so text changed
        /// here never clears DestinationRefId or DestinationType. The change is still announced
        /// under the name Destination.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string DestinationEntityChange
        {
            get
            {
                return Destination;
            }
            set
            {
                Set(ref mDestination, value, "Destination");
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsDestinationVirtualQueue
        {
            get;
            set;
        }

        [System.ComponentModel.Browsable(false)]
        public eTransferDestinationType DestinationType { get; set; }
        /// <summary>
        /// Classifies a selected entity by its runtime type, checked in this order: call variable,
        /// queue, queue group, extension. A null or unrecognised entity resets the type to String
        /// and clears DestinationRefId. A recognised entity leaves the ref id untouched, so the
        /// caller sets it separately. Assigning Guid.Empty to it afterwards would turn the
        /// classification back to String.
        /// </summary>
        public void SetDestinationType(jaltaRen.Configuration.BusinessObjects.IEntity entity)
        {
            if (entity == null)
            {
                DestinationType = eTransferDestinationType.String;
                DestinationRefId = Guid.Empty;
                return;
            }

            if (entity is CallVariable)
            {
                DestinationType = eTransferDestinationType.Variable;
                return;
            }

            if (entity is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase)
            {
                DestinationType = eTransferDestinationType.Queue;
                return;
            }
            else if (entity is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup)
            {
                DestinationType = eTransferDestinationType.VirtualQueue;
                return;
            }
            else if (entity is Extension)
            {
                DestinationType = eTransferDestinationType.Extension;
                return;
            }

            DestinationType = eTransferDestinationType.String;
            DestinationRefId = Guid.Empty;
        }
        #endregion

        public ActivityMakeCall()
            : base() { }

        /// <summary>
        /// Method use to cache the ActivityStateMachineMakeCall state machine.
        /// </summary>
        /// <param name="provider"></param>
        protected override void Initialize(IServiceProvider provider)
        {
            base.Initialize(provider);
            // The provider must be an ActivityExecutionContext; otherwise context is null and the
            // GetService call throws. When no StateMachineCacheService is registered, Handler is
            // not assigned here.
            ActivityExecutionContext context = provider as ActivityExecutionContext;
            jaltaRen.Workflow.Caching.StateMachineCacheService cacheStateMachine = context.GetService<jaltaRen.Workflow.Caching.StateMachineCacheService>();
            if (cacheStateMachine != null)
            {
                // The cached state machine is paired with this execution context inside the
                // handler.
                ActivityStateMachineMakeCall stateMachine = cacheStateMachine.GetStateMachine<ActivityStateMachineMakeCall>(context);
                Handler = new jaltaRen.Workflow.Telephony.Activities.HandlerActivityAsyncStateTelephony(context, stateMachine);
            }
        }
    }

    [Serializable]
    public class ActivityMakeCallToolboxItem : ActivityToolboxItem
    {
        public ActivityMakeCallToolboxItem(System.Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Deserialization constructor needed by the [Serializable] toolbox item; it restores the
        /// item's state through ToolboxItem.Deserialize.
        /// </summary>
        private ActivityMakeCallToolboxItem(SerializationInfo si, StreamingContext context)
        {
            Deserialize(si, context);
        }

        /// <summary>
        /// Builds the activity dropped from the toolbox with five branches: Success, NoAnswer,
        /// Busy, Invalid and Failure. Each branch matches exactly one eActivityReturns code and
        /// gets a fresh Guid ID on every call, so two drops never share branch ids.
        /// </summary>
        protected override IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {
            Branch.ActivityBranchTimeoutBase decisionBranchNoAnswer = new Branch.ActivityBranchTimeoutBase(Ivr.Workflow.Properties.Resources.typeNameBranchDestinationNoAnswer, Ivr.Workflow.Properties.Resources.typeNameBranchDestinationNoAnswer, Ivr.Workflow.Properties.Resources.Desc_TimeoutNoAnswer)
            {
                ID = Guid.NewGuid(),
                Condition = new ConditionActivityReturnCode(new List<Ivr.Workflow.eActivityReturns> { Ivr.Workflow.eActivityReturns.NoAnswer }),
            };

            Branch.ActivityBranchInvalidBase decisionBranchInvalidDestination = new Branch.ActivityBranchInvalidBase(Ivr.Workflow.Properties.Resources.typeNameBranchInvalidDestination, Ivr.Workflow.Properties.Resources.typeNameBranchInvalidDestination, Ivr.Workflow.Properties.Resources.Desc_InvalidDestination)
            {
                ID = Guid.NewGuid(),
                Condition = new ConditionActivityReturnCode(new List<Ivr.Workflow.eActivityReturns> { Ivr.Workflow.eActivityReturns.Invalid }),
            };

            Branch.ActivityBranchDestinationBusyBase decisionBranchDestinationBusy = new Branch.ActivityBranchDestinationBusyBase(Ivr.Workflow.Properties.Resources.typeNameBranchDestinationBusy, Ivr.Workflow.Properties.Resources.typeNameBranchDestinationBusy, Ivr.Workflow.Properties.Resources.Desc_DestinationBusy)
            {
                ID = Guid.NewGuid(),
                Condition = new ConditionActivityReturnCode(new List<Ivr.Workflow.eActivityReturns> {
                    Ivr.Workflow.eActivityReturns.Busy }),
            };


            // Unlike the other branches, the failure branch uses the parameterless constructor, so
            // no name or description resource is passed.
            Branch.ActivityBranchFaultBase decisionBranchFailure = new Branch.ActivityBranchFaultBase
            {
                Condition = new ConditionActivityReturnCode(new List<Ivr.Workflow.eActivityReturns> { Ivr.Workflow.eActivityReturns.Failure }),
                ID = Guid.NewGuid(),
            };

            Branch.ActivityBranchSuccessBase decisionSuccess = new Branch.ActivityBranchSuccessBase(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameSuccess, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameSuccess, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.SuccessDescription)
            {
                Condition = new ConditionActivityReturnCode(new List<Ivr.Workflow.eActivityReturns> { Ivr.Workflow.eActivityReturns.Success }),
                ID = Guid.NewGuid(),
            };

            // The branches are added after construction in the order Success, NoAnswer, Busy,
            // Invalid, Failure.
            ActivityMakeCall activity = new ActivityMakeCall() { FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameMakeCall, Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.MakeCallDescription, Timeout = 20000 };
            activity.Activities.Add(decisionSuccess);
            activity.Activities.Add(decisionBranchNoAnswer);
            activity.Activities.Add(decisionBranchDestinationBusy);
            activity.Activities.Add(decisionBranchInvalidDestination);
            activity.Activities.Add(decisionBranchFailure);
            return new IComponent[] { activity };
        }
    }
}
