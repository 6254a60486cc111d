/*
 * Defines the Play activity, which holds a greeting prompt reference and a barge flag, together
 * with the toolbox item that creates it. When a prompt is chosen, the designer writes
 * GreetingPromptRefID, GreetingPromptName and PromptType, and it reacts to changes of
 * BargeEnabled. At run time, Initialize fetches a play state machine from the state machine cache
 * service. It then wraps that machine, together with the execution context, in the handler that
 * drives the asynchronous telephony work.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Collections.Generic;

using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Workflow.Caching;

using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Common;
using jaltaRen.CustomControls;
using jaltaRen.Lookup;
using jaltaRen;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Interfaces.Activities;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// This activity will play a prompt to the Caller. User can optionally define if Caller can press any key to disconnect from the prompt.
    /// </summary>
    [ActivityToolboxName("ActivityPlay")]
    [Designer(typeof(ActivityPlayDesigner))]
    [ActivityValidatorAttribute(typeof(ActivityPlayValidator))]
    [ToolboxBitmap(typeof(ActivityPlay), "Resources.playMessage32x32.png")]
    [ToolboxItem(typeof(ActivityPlayToolboxItem))]
    [WorkflowSupported(WorkflowType.Main, WorkflowType.Menu, WorkflowType.ClientWebService, WorkflowType.StoredProcedure)]
    public class ActivityPlay : ActivityAsyncTelephony, IAlarmPlay
    {
        #region Member
        /// <summary>
        /// Backing fields, written only through Set in the property setters below.
        /// </summary>
        private Guid m_greetingPromptRefID;
        private bool m_bargedEnabled;
        #endregion Member

        #region Constructor
        public ActivityPlay()
        {
        } // ActivityPlay
        #endregion Constructor

        #region Properties
        [Browsable(true)]
        [Category("Prompts")]
        [GlobalizedProperty("GreetingPromptRefID", Description = "Desc_GreetingPrompts", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        public Guid GreetingPromptRefID
        {
            get
            {
                return m_greetingPromptRefID;
            }
            set
            {
                Set<Guid>(ref m_greetingPromptRefID, value, "GreetingPromptRefID");
            }
        }

        [Browsable(false)]
        public string GreetingPromptName { get; set; }

        [Browsable(false)]
        public Dictionary<Guid, string> PromptMapping
        {
            get
            {
                // Each read builds a new one-entry dictionary from the greeting prompt ID to its
                // name, so changes to the returned dictionary are lost. The name is null until the
                // designer sets it.
                return new Dictionary<Guid, string>
                {
                    {GreetingPromptRefID, GreetingPromptName}
                };
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [GlobalizedProperty("BargeEnabled", Description = "Desc_BargeEnabled", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Category("Prompts")]
        [Browsable(true)]
        public bool BargeEnabled
        {
            get
            {
                return m_bargedEnabled;
            }
            set
            {
                // Keep the name string equal to "BargeEnabled", because the designer's
                // PropertyChanged handler matches on that exact text.
                Set<bool>(ref m_bargedEnabled, value, "BargeEnabled");
            }
        }


        [Browsable(false)]
        public int Timeout { get; set; }

        /// <summary>
        /// The designer sets this to Preset for a call variable chosen through AddVariableToPrompt
        /// and to None for any other prompt option.
        /// </summary>
        [Browsable(false)]
        public PromptTypes PromptType
        {
            get;
            set;
        }

        [Browsable(false)]
        public string FileName { get; set; }

        [Browsable(false)]
        public Languages? LanguageType
        {
            get; set;
        }

        public static DependencyProperty BargeEnabledProperty = DependencyProperty.Register("BargeEnabled", typeof(bool), typeof(ActivityPlay));
        #endregion Properties

        #region Methods

        protected override void Initialize(IServiceProvider serviceProvider)
        {
            base.Initialize(serviceProvider);

            // The cast needs the service provider to be an ActivityExecutionContext; any other
            // provider throws InvalidCastException.
            ActivityExecutionContext aec = (ActivityExecutionContext)serviceProvider;
            StateMachineCacheService smcs = aec.GetService<StateMachineCacheService>();
            // Without a registered StateMachineCacheService, Handler is left as the base set it.
            if (smcs != null)
            {
                ActivityStateMachinePlay stateMachine = smcs.GetStateMachine<ActivityStateMachinePlay>(aec);
                Handler = new HandlerActivityAsyncStateTelephony(aec, stateMachine);
            }
        }
        #endregion Methods
    }

    [Serializable]
    public class ActivityPlayToolboxItem : ActivityToolboxItem
    {
        public ActivityPlayToolboxItem(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Deserialization constructor, used when the toolbox item is restored from its serialized
        /// form.
        /// </summary>
        private ActivityPlayToolboxItem(SerializationInfo si, StreamingContext context)
        {
            Deserialize(si, context);
        }
        protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {
            // Each drop creates a fresh ActivityPlay with the localized friendly name and
            // description already filled in.
            return new IComponent[] { new ActivityPlay() { FriendlyName = Resource.namePlay, Description = Resource.PlayDescription } };
        }
    }
}
