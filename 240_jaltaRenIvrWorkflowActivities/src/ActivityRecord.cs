using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.EventBroker;

using jaltaRen.Interfaces.Activities;

using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.States;
using jaltaRen.Ivr.Workflow.Activities.Telephony;

using jaltaRen.Workflow.Caching;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Themes;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Ivr.Common.Configuration;

using jaltaRen.Ivr.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Records a message into a prompt
    /// </summary>
    [ToolboxItem(typeof(ActivityRecordToolboxItem))]
    [WorkflowSupported(WorkflowType.IVR, WorkflowType.Route)]
    [Designer(typeof(ActivityRecordDesigner))]
    [ActivityValidator(typeof(ActivityRecordValidator))]
    [ToolboxBitmap(typeof(ActivityRecord), "Resources.record32x32.png")]
    [ActivityToolboxName("ActivityRecord")]
    public class ActivityRecord : ActivityAsyncTelephony, IActivityReturnCode
    {
        /// <summary>
        /// Instruction Prompt containing the text-to-speech instructions for recording
        /// </summary>
        private Guid mRecordingInstructionPromptRefId;

        /// <summary>
        /// Name of the recorded message stored
        /// </summary>
        private string mRecordingOutputPromptName;

        /// <summary>
        /// Flag to determine if the prompts to be recorded should include the date stamp in its name.
        /// </summary>
        private bool mAppendDateTimeStampToOutputPromptName;

        /// <summary>
        /// Number of miliseconds allowed to pass before timeout
        /// </summary>
        private int mRecordingTimeout = 120000;

        /// <summary>
        /// Number of miliseconds allowed to pass before timeout
        /// </summary>
        [Browsable(true)]
        [DefaultValue(120000)]
        [GlobalizedProperty("RecordingTimeout", Description = "Desc_RecordingTimeout", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        [Category("RecordingOptions")]
        public int RecordingTimeout
        {
            // The value is in milliseconds, and the default of 120000 is two minutes.
            get { return mRecordingTimeout; }
            // Set raises the property change notice, so the designer and serialization see the
            // edit.
            set { this.Set(ref mRecordingTimeout, value, "RecordingTimeout"); }
        }

        /// <summary>
        /// Id of a text-to-speech prompt containing recording instructions
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("RecordingInstructionPromptRefId", Name = "Text_RecordingInstructionPromptRefId", Description = "Desc_RecordingInstructionPromptRefId", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        [Category("Prompt")]
        public Guid RecordingInstructionPromptRefId
        {
            get { return mRecordingInstructionPromptRefId; }
            set { this.Set(ref mRecordingInstructionPromptRefId, value, "RecordingInstructionPromptRefId"); }
        }
        [Browsable(true)]
        [GlobalizedProperty("AppendDateTimeStampToOutputPromptName", Description = "Desc_AppendDateTimeStampToOutputPromptName", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        [Category("RecordingOptions")]
        public bool AppendDateTimeStampToOutputPromptName
        {
            get { return mAppendDateTimeStampToOutputPromptName; }
            set { this.Set(ref mAppendDateTimeStampToOutputPromptName, value, "AppendDateTimeStampToOutputPromptName"); }
        }
        /// <summary>
        /// Name of the recorded file when output, [DO NOT APPEND ANY FILE EXTENSION]
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("RecordingOutputPromptName", Description = "Desc_RecordingOutputPromptName", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        [Category("RecordingOptions")]
        public string RecordingOutputPromptName
        {
            get { return mRecordingOutputPromptName; }
            // The setter always passes Guid.Empty, so a name typed in the grid has no prompt id.
            // The stored value is the formatted name, which may differ from what was assigned.
            set { SynchronizeRecordingOutputPromptName(Guid.Empty, value); }
        }

        /// <summary>
        /// Initialize event called when activity is executed
        /// </summary>
        /// <param name="provider">instance of a service provider</param>
        protected override void Initialize(IServiceProvider provider)
        {
            base.Initialize(provider);

            // This assumes the provider is an ActivityExecutionContext. Any other provider leaves
            // context null, and the next line throws.
            ActivityExecutionContext context = provider as ActivityExecutionContext;

            StateMachineCacheService cache = context.GetService<StateMachineCacheService>();

            // When no cache service is present, Handler is not replaced and stays as the base set
            // it.
            if (null != cache)
            {
                ActivityStateMachineRecord state = cache.GetStateMachine<ActivityStateMachineRecord>(context);

                this.Handler = new HandlerActivityAsyncStateTelephony(context, state);
            }
        }

        /// <summary>
        /// Synchronizes the prompt name and the identifier
        /// </summary>
        /// <param name="aIdentifier">Id of the prompt if it exists</param>
        /// <param name="aName">Name of the prompt</param>
        public void SynchronizeRecordingOutputPromptName(Guid aIdentifier, string aName)
        {
            // All name changes go through here, so the stored name is always in the format
            // FormatPromptName gives.
            this.Set(ref mRecordingOutputPromptName, WFPromptHelper.FormatPromptName(aIdentifier, aName), "RecordingOutputPromptName");
        }

        [Browsable(false)]
        public eActivityReturns ReturnCode { get; set; }
    }
}
