/*
 * Defines a collect-digits telephony decision activity and the toolbox item that places it in the
 * designer. The activity holds designer-editable settings: variable collection settings, a
 * readback confirmation digit and prompt, an attempt count and a no-digit timeout. At runtime,
 * Initialize gets a cached ActivityStateMachineCollectDigits and wraps it in a telephony handler.
 * The toolbox item's CreateComponentsCore builds the default tree that appears when the activity
 * is dropped: a success branch, timeout and invalid branches that play a system prompt and jump
 * back to the activity, and a fault branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Common;
using System.ComponentModel;
using System.ComponentModel.Design;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using System.Workflow.ComponentModel;
using jaltaRen.Workflow.Caching;
using System.Workflow.Runtime;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.Data;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Workflow.Telephony;
using System.Runtime.Serialization;
using System.Media;
using System.Drawing;
using System.Workflow.ComponentModel.Compiler;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow;
using System.Workflow.ComponentModel.Design;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Activity Collect Digits
    /// </summary>
    [Designer(typeof(ActivityCollectDigitsDesigner))]
    [WorkflowSupported(EnterpriseVWMLicense.Corteva, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Telephony, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Branch, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Plugin)]
    [ToolboxItem(typeof(ActivityCollectDigitsToolboxItem))]
    [ActivityValidator(typeof(ActivityCollectDigitsValidator))]
    [ToolboxBitmap(typeof(ActivityCollectDigits), "Resources.CollectDigits32x32.png")]
    [ActivityToolboxNameAttribute("ActivityDecisionCollectDigits")]
    public class ActivityCollectDigits : jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions.ActivityDecisionCollectDigits, IAlarmPlay
    {
        #region Fields
        /// <summary>
        /// PromptMapping pairs this ID with ConfirmationPromptName, so the two are meant to be set
        /// together.
        /// </summary>
        private Guid m_confirmationPromptRefID;

        private eDigitNoDefault m_confirmationDigit = eDigitNoDefault.DigitNo;

        /// <summary>
        /// The field initialisers here must match the DefaultValue attributes on their properties,
        /// because the designer compares against those attributes to decide whether a value needs
        /// serialising.
        /// </summary>
        private int m_attempts = 3;

        private int m_noDigitTimeout = 5000;

        /// <summary>
        /// Backing store for CollectionSettings, which exposes it to callers only as array copies.
        /// </summary>
        private List<VariableCollectionSetting> m_collectionSettings = new List<VariableCollectionSetting>();
        #endregion

        #region Constructors
        public ActivityCollectDigits()
        { }
        #endregion

        #region Properties
        [jaltaRen.Framework.Common.GlobalizedProperty("CollectionSettings", Description = "Desc_CollectionSettings", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Category("Variable")]
        [Browsable(true)]
        [jaltaRen.Framework.Common.EditorDialogType(typeof(CollectDigitsForm))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public VariableCollectionSetting[] CollectionSettings
        {
            get
            {
                // Returns a fresh array each time, so changing an element slot in the returned
                // array does not change the activity. The whole array has to be assigned back
                // through the setter.
                return this.m_collectionSettings.ToArray();
            }
            set
            {
                // Copies the incoming array into a new list, so later edits to the caller's array
                // are not seen. A null value throws ArgumentNullException from the List
                // constructor.
                List<VariableCollectionSetting> oList = new List<VariableCollectionSetting>(value);
                base.Set(ref m_collectionSettings, oList, "CollectionSettings");
            }
        }

        /// <summary>
        /// Hides the inherited Timeout from the property grid while still reading and writing the
        /// same base value, so code that goes through the base class sees no difference.
        /// </summary>
        [Browsable(false)]
        public new int Timeout
        {
            get { return base.Timeout; }
            set { base.Timeout = value; }
        }

        protected override void Initialize(IServiceProvider provider)
        {
            base.Initialize(provider);

            // The provider is expected to be the execution context. The state machine comes from
            // the cache service for that context instead of being built here.
            ActivityExecutionContext oExecContext = provider as ActivityExecutionContext;
            StateMachineCacheService cacheService = oExecContext.GetService<StateMachineCacheService>();
            // If no cache service is registered, Handler is not assigned by this method.
            if (cacheService != null)
            {
                ActivityStateMachineCollectDigits oStates = cacheService.GetStateMachine<ActivityStateMachineCollectDigits>(oExecContext);
                Handler = new HandlerActivityAsyncStateTelephony(oExecContext, oStates);
            }
        }
        #endregion

        #region Dependency Properties

        [jaltaRen.Framework.Common.GlobalizedProperty("ConfirmationDigit", Description = "Desc_ConfirmationDigit", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [DefaultValue(eDigitNoDefault.DigitNo)]
        [Category("Readback")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public eDigitNoDefault ConfirmationDigit
        {
            get { return m_confirmationDigit; }
            set { base.Set(ref m_confirmationDigit, value, "ConfirmationDigit"); }
        }

        [jaltaRen.Framework.Common.GlobalizedProperty("ConfirmationPromptRefID", Description = "Desc_ConfirmationPrompts", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Category("Readback")]
        [Browsable(true)]
        public Guid ConfirmationPromptRefID
        {
            get { return m_confirmationPromptRefID; }
            set { base.Set(ref m_confirmationPromptRefID, value, "ConfirmationPromptRefID"); }
        }

        [Browsable(false)]
        public string ConfirmationPromptName { get; set; }

        [Browsable(false)]
        public PromptTypes ConfirmationPromptType { get; set; }

        [jaltaRen.Framework.Common.GlobalizedProperty("Attempts", Name = "Text_Attempts", Description = "Desc_Attempts", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Category("Options")]
        [DefaultValue(3)]
        [Browsable(true)]
        public int Attempts
        {
            get { return m_attempts; }
            set { base.Set(ref m_attempts, value, "Attempts"); }
        }

        [jaltaRen.Framework.Common.GlobalizedProperty("NoDigitTimeout", Description = "Desc_NoDigitTimeout", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Category("Options")]
        [DefaultValue(5000)]
        [Browsable(true)]
        public int NoDigitTimeout
        {
            get { return m_noDigitTimeout; }
            set { base.Set(ref m_noDigitTimeout, value, "NoDigitTimeout"); }
        }


        [Browsable(false)]
        public Dictionary<Guid, string> PromptMapping
        {
            // Builds a new one-entry dictionary on every read, so changes made to the returned
            // dictionary are discarded.
            get { return new Dictionary<Guid, string>() { { ConfirmationPromptRefID, ConfirmationPromptName } }; }
        }



        #endregion
    }

    /// <summary>
    /// Activity Collect Digits Toolbox Item
    /// </summary>
    [Serializable]
    public class ActivityCollectDigitsToolboxItem : ActivityToolboxItem
    {
        public ActivityCollectDigitsToolboxItem(Type type)
            : base(type)
        { }

        /// <summary>
        /// Serialization constructor: it rebuilds the toolbox item from serialized data through
        /// Deserialize when the toolbox reloads it.
        /// </summary>
        private ActivityCollectDigitsToolboxItem(SerializationInfo si, StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            // This function will determine what is displayed when we drag it into the designer - We need to start
            // at the very root and work our way up.
            // ActivityCollectDigits\{ActivityBranchSuccess|ActivityBranchTimeout|ActivityBranchInvalid|ActivityBranchFault}\{ActivityPlay|ActivityGoto}
            ActivityCollectDigits oActivity = new ActivityCollectDigits()
            {
                FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameCollectDigits,
                Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CollectDigitsDescription
            };

            // The success branch is added first, so it is the first child of the activity. Its
            // ConditionCollectDigits decides when the collection counts as successful.
            ActivityBranchSuccessReportableBase branchSuccess = new ActivityBranchSuccessReportableBase(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameSuccess, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameSuccess, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.SuccessDescription );
            branchSuccess.Condition = new ConditionCollectDigits();
            oActivity.Activities.Add(branchSuccess);


            // Create the Timeout Branch...
            ActivityBranchTimeoutBase branchTimeout = new ActivityBranchTimeoutBase();
            ActivityGoto activityGotoTimeout = new ActivityGoto();
            activityGotoTimeout.FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ActivityGoto;
            // The goto targets the new activity by the name it has at this point. A timeout
            // therefore loops back to ask for digits again.
            activityGotoTimeout.ActivityName = oActivity.Name;

            ActivityPlay activityPlayTimeout = new ActivityPlay();
            activityPlayTimeout.FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.PlayTimeout;
            activityPlayTimeout.GreetingPromptRefID = SystemPromptsConstants.NoInputPrompt.ID;

            // The play is added before the goto, so the no-input prompt is heard before control
            // jumps back.
            branchTimeout.Activities.Add(activityPlayTimeout);
            branchTimeout.Activities.Add(activityGotoTimeout);

            branchTimeout.Condition = new ConditionActivityReturnCode(
                new List<eActivityReturns>()
                {
                    eActivityReturns.Timeout
                });


            // Create the Invalid Branch...
            ActivityBranchInvalidBase branchInvalid = new ActivityBranchInvalidBase();
            ActivityGoto activityGotoInvalid = new ActivityGoto();
            activityGotoInvalid.FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ActivityGoto;
            // Like the timeout branch, this branch loops back to the same activity by name.
            activityGotoInvalid.ActivityName = oActivity.Name;

            ActivityPlay activityPlayInvalid = new ActivityPlay();
            activityPlayInvalid.FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.PlayInvalid;
            activityPlayInvalid.GreetingPromptRefID = SystemPromptsConstants.InvalidChoicePrompt.ID;

            branchInvalid.Activities.Add(activityPlayInvalid);
            branchInvalid.Activities.Add(activityGotoInvalid);
            // The invalid branch is selected by the Digit return code, not by a dedicated invalid
            // code.
            branchInvalid.Condition = new ConditionActivityReturnCode(
                new List<eActivityReturns>()
                {
                    eActivityReturns.Digit
                });


            // Final child order is Success, Timeout, Invalid, then a Fault branch that has no
            // children of its own.
            oActivity.Activities.Add(branchTimeout);
            oActivity.Activities.Add(branchInvalid);
            oActivity.Activities.Add(new ActivityBranchFaultBase());

            return new IComponent[] { oActivity };
        }



        public override void Initialize(Type type)
        {
            base.Initialize(type);
        }
    }
}
