/*
 * Defines a digit-pattern decision activity that matches on the dialed number (DNIS) of the
 * current call, along with the toolbox item that places it on the designer surface. At run time,
 * Execute copies the call record's DNIS into Pattern and then hands off to the inherited
 * digit-pattern evaluation to pick the branch. At design time, the toolbox item builds one
 * preconfigured activity with a name and description taken from resources. It also attaches a
 * single no-match fault branch, so the activity starts with a fallback path.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Activities;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using System.Runtime.Serialization;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [ToolboxItem(typeof(ActivityDecisionDnisToolboxItem))]
    [Designer(typeof(ActivityDecisionDnisDesigner))]
    [ToolboxBitmap(typeof(ActivityDecisionDnis), "Resources.dnis.png")]
    [ActivityToolboxName("ActivityDecisionDnis")]
    [WorkflowSupported(EnterpriseVWMLicense.Ivr, WorkflowType.Universal, WorkflowType.Subroutine, WorkflowType.Callflow)]
    [ActivityValidator(typeof(ActivityDecisionDnisValidator))]
    public class ActivityDecisionDnis : ActivityDecisionDigitPattern
    {
        public ActivityDecisionDnis()
            : base() {}

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Pattern is overwritten on every execution, before base.Execute runs. Any pattern
            // entered in the designer is therefore replaced by the live call's DNIS for the
            // inherited evaluation.
            this.Pattern = this.Port.CallRecord.Dnis;

            // Evaluate as we normally would.
            return base.Execute(executionContext);
        }
    }

    [Serializable]
    public class ActivityDecisionDnisToolboxItem : ActivityToolboxItem
    {
        public ActivityDecisionDnisToolboxItem(Type type)
            : base(type)
        { }

        /// <summary>
        /// Deserialization constructor for the [Serializable] toolbox item. It restores state
        /// through Deserialize instead of chaining to the constructor that takes a type.
        /// </summary>
        private ActivityDecisionDnisToolboxItem(SerializationInfo si, StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            ActivityDecisionDnis activity = new ActivityDecisionDnis()
            {
                FriendlyName = Ivr.Workflow.Activities.Properties.Resource.nameDnis,
                Description = Ivr.Workflow.Activities.Properties.Resource.DnisDescription,
            };

            // The no-match fault branch is added at creation time. The same resource string is
            // passed as both of its first two arguments, followed by the description.
            activity.Activities.Add(new ActivityBranchFaultBase(Ivr.Workflow.Activities.Properties.Resource.NoMatch, Ivr.Workflow.Activities.Properties.Resource.NoMatch, Ivr.Workflow.Activities.Properties.Resource.NoMatchDescription));
            return new IComponent[] { activity };
        }
    }
}
