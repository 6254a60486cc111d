using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Workflow.Caching;
namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// This activity allows the developer to put an IVR menu on the caller.
    /// </summary>
    [ActivityToolboxName("ActivityMenu")]
    [ToolboxItem(typeof(ActivityMenuToolboxItem))]
    [System.Drawing.ToolboxBitmap(typeof(ActivityMenu), "Resources.menu_32x32.png")]
    [Designer(typeof(ActivityMenuDesigner))]
    [WorkflowSupported(WorkflowType.Voice, WorkflowType.Outbound, WorkflowType.Functional)]
    public class ActivityMenu : ActivityDecisionMenu, IAlarmPlay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityMenu" /> class.
        /// </summary>
        public ActivityMenu()
            : base()
        { 
        }

        /// <summary>
        /// Initializes the <see cref="ActivityMenu" /> class.
        /// </summary>
        ///<param name="provider">Runtime invoking this activity will pass an IServiceProvider.</param>
        protected override void Initialize(IServiceProvider provider)
        {
            base.Initialize(provider);

            //Set the handler based on activity provider type.
            ActivityExecutionContext Provider = provider as ActivityExecutionContext;

            // Provider is used without a null check, so initialization expects an
            // ActivityExecutionContext.
            StateMachineCacheService ActionStateMachineService = Provider.GetService<StateMachineCacheService>();

            // Without the cache service no handler is set here, and the handler from base
            // initialization is kept.
            if (ActionStateMachineService != null)
            {
                // The cached state machine is shared through the service rather than built for
                // each menu.
                ActivityStateMachineMenu State = ActionStateMachineService.GetStateMachine<ActivityStateMachineMenu>(Provider);

                this.Handler = new HandlerActivityAsyncStateTelephony(Provider, State);
            }

            // Base initialization runs a second time after the handler may have been replaced.
            base.Initialize(provider);
        }

        /// <summary>
        /// Property to represent the prompt mapping, RefID - PromptName
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Dictionary<Guid, string> PromptMapping
        {
            get
            {
                // A new dictionary is built on each read and holds only the instruction prompt, so
                // changes to it are not kept.
                return new Dictionary<Guid, string>() { { this.InstructionPromptRefID, this.InstructionPromptName } };
            }
        }
    }

    /// <summary>
    /// Toolbox item for the Menu Activity.
    /// </summary>
    [Serializable]
    public class ActivityMenuToolboxItem : ActivityToolboxItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityMenuToolboxItem" /> class.
        /// </summary>
        /// <param name="type">Type of the toolbox item.</param>
        public ActivityMenuToolboxItem(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityMenuToolboxItem" /> class from serialized data.
        /// </summary>
        /// <param name="si">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private ActivityMenuToolboxItem(SerializationInfo si, StreamingContext context)
        {
            this.Deserialize(si, context);
        }

        /// <summary>
        /// Creates the component for the toolbox item.
        /// </summary>
        /// <param name="designerHost">Designer host that the component lives within.</param>
        /// <returns>Component that was created.</returns>
        protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {
            ActivityMenu Menu;

            #region Menu

            //Build the menu
            Menu = new ActivityMenu()
            {
                FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameMenu,
                Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.MenuDescription,
                Attempts = int.Parse(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.defaultAttempts),
                Timeout = int.Parse(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.defaultTimeout),
                BargeEnabled = true
            };

            #endregion

            #region Timeout

            //Add the Timeout path
            ActivityBranchTimeoutBase TimeoutActivityBranch = new ActivityBranchTimeoutBase() { ID = System.Guid.NewGuid() };
            // Goto back to the menu itself, so a timeout replays the menu after the no-input
            // prompt; it is taken from the new menu's Name when the menu is built.
            ActivityGoto TimeoutGoto = new ActivityGoto() { FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ActivityGoto, ActivityName = Menu.Name };

            ActivityPlay TimeoutPlay = new ActivityPlay() { FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.PlayTimeout, GreetingPromptRefID = SystemPromptsConstants.NoInputPrompt.ID };

            // Play is added before the goto so the caller hears the prompt before the menu
            // restarts.
            TimeoutActivityBranch.Activities.Add(TimeoutPlay);
            TimeoutActivityBranch.Activities.Add(TimeoutGoto);

            //Create condition
            TimeoutActivityBranch.Condition = new ConditionActivityReturnCode(new List<eActivityReturns>() { eActivityReturns.Timeout });

            //Add to the activity
            Menu.Activities.Add(TimeoutActivityBranch);

            #endregion

            #region Invalid

            //Add the Invalid path
            ActivityBranchInvalidBase InvalidActivityBranch = new ActivityBranchInvalidBase() { ID = System.Guid.NewGuid() };
            // Same loop as the timeout branch: after the invalid-choice prompt, the goto jumps
            // back into the menu.
            ActivityGoto InvalidGoto = new ActivityGoto() { FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ActivityGoto, ActivityName = Menu.Name };

            ActivityPlay InvalidPlay = new ActivityPlay() { FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.PlayInvalid, GreetingPromptRefID = SystemPromptsConstants.InvalidChoicePrompt.ID };
           
            InvalidActivityBranch.Activities.Add(InvalidPlay);
            InvalidActivityBranch.Activities.Add(InvalidGoto);

            //Create condition
            InvalidActivityBranch.Condition = new ConditionActivityReturnCode(new List<eActivityReturns>() { eActivityReturns.Invalid });

            //Add to the activity
            Menu.Activities.Add(InvalidActivityBranch);

            #endregion
            
            #region Fault

            //Always last
            var FaultActivityBranch = new ActivityBranchFaultBase()
            {
                Condition = new ConditionActivityReturnCode(new List<eActivityReturns>() { eActivityReturns.Fault }),
                ID = System.Guid.NewGuid()
            };

            // The fault branch is added after the timeout and invalid branches and has no child
            // activities.
            Menu.Activities.Add(FaultActivityBranch);

            #endregion


            return new IComponent[] { Menu };
        }
    }
}
