/*
 * Picks a branch by the caller's ANI and supplies the toolbox item that places the activity in a
 * workflow. At run time, Execute copies the ANI from the port's current call record into the
 * inherited Pattern and hands off to the digit-pattern base. The designer, validator and toolbox
 * item named in the attributes are the companion classes. The toolbox item always adds a no-match
 * branch, so a freshly dropped activity holds exactly one child.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Workflow.Activities;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [WorkflowSupported(EnterpriseVWMLicense.Advanced, WorkflowType.Ntier, WorkflowType.AppServer)]
    [Designer(typeof(ActivityDecisionAniDesigner))]
    [ToolboxBitmap(typeof(ActivityDecisionAni), "Resources.ani.png")]
    [ActivityValidator(typeof(ActivityDecisionAniValidator))]
    [ActivityToolboxName("ActivityDecisionAni")]
    [System.ComponentModel.ToolboxItem(typeof(ActivityDecisionAniToolboxItem))]
    public class ActivityDecisionAni : ActivityDecisionDigitPattern
    {
        public ActivityDecisionAni()
            : base()
        {
        }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Pattern is set before delegating so the base Execute works on this call's ANI; it is
            // re-read from the call record on every run, not kept from design time.
            base.Pattern = base.Port.CallRecord.Ani;
            return base.Execute(executionContext);
        }
    }

    /// <summary>
    /// Handles activities when they get dragged into the designer
    /// </summary>
    [Serializable]
    public class ActivityDecisionAniToolboxItem : ActivityToolboxItem
    {
        public ActivityDecisionAniToolboxItem(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Deserialization constructor for the [Serializable] toolbox item; it restores state
        /// through the inherited Deserialize instead of chaining to the Type constructor.
        /// </summary>
        private ActivityDecisionAniToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {
            // Create the activity
            ActivityDecisionAni activityToPlace = new ActivityDecisionAni() { FriendlyName = Resource.nameAni, Description = Resource.AniDescription };

            // This no-match branch is the single child a new activity starts with; the validator
            // reports a count of one as not configured, and export skips it because it is not a
            // pattern branch.
            activityToPlace.Activities.Add(new ActivityBranchFaultBase(Resource.NoMatch, Resource.NoMatch, Resource.NoMatchDescription));
            return new System.ComponentModel.IComponent[] { activityToPlace };
        }
    }
}
