/*
 * Queue decision activity and its toolbox item. The activity's Validate method goes through its
 * queue branches and collects each branch's validation results into separate error and warning
 * lists. Each message is prefixed with the branch's friendly name. The four result properties stay
 * null or false until Validate is called, so callers must run it first. The toolbox item creates
 * the activity with a no-match branch as its first child, which the branch-count rule takes into
 * account.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Xml.Serialization;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [WorkflowSupported(new WorkflowType[] { WorkflowType.PortListener, WorkflowType.Ntier_OLD, WorkflowType.CommCapture })]
    [ActivityToolboxName("ActivityDecisionQueue")]
    [ToolboxBitmap(typeof(ActivityDecisionQueue), "Resources.queues32x32.png")]
    [Designer(typeof(ActivityDecisionQueueDesigner))]
    [ActivityValidator(typeof(ActivityDecisionQueueValidator))]
    [System.ComponentModel.ToolboxItem(typeof(ActivityDecisionQueueToolboxItem))]
    public class ActivityDecisionQueue : ActivityDecisionTelephony
    {
        public ActivityDecisionQueue()
            : base()
        {

        }

        // Hidden from the property grid; this and the three properties below are written only by
        // Validate.
        [Browsable(false)]
        public bool HasErrors { get; set; }

        [Browsable(false)]
        public List<ValidationError> Errors { get; set; }

        [Browsable(false)]
        public bool HasWarnings { get; set; }

        [Browsable(false)]
        public List<ValidationError> Warnings { get; set; }

        /// <summary>
        /// Validates the queue activity and collects the errors and warnings
        /// reported by its queue branches.
        /// </summary>
        public void Validate()
        {
            // All four results are reset at the start of each call, so validating again replaces
            // earlier results instead of adding to them.
            HasErrors = false;
            Errors = new List<ValidationError>();
            HasWarnings = false;
            Warnings = new List<ValidationError>();
            // The no-match branch counts as one child, so at least one more is needed; with the
            // no-match branch plus two queue branches, Count is 3 and both queue branches are
            // validated. A second child of any type passes this check.
            if (this.Activities.Count > 1) // more than one branch is required
            {
                foreach (Activity act in this.Activities)
                {
                    // Children that are not ActivityBranchQueue, such as the no-match fault
                    // branch, add no errors or warnings.
                    if (act is ActivityBranchQueue)
                    {
                        ActivityBranchQueue branch = act as ActivityBranchQueue;
                        List<ValidationError> validationErrors = branch.Validate();
                        if (validationErrors.Count > 0)
                        {
                            foreach (ValidationError vError in validationErrors)
                            {
                                if (vError.IsWarning)
                                {
                                    HasWarnings = true;
                                    // The message is rebuilt with the branch name in front, so a
                                    // branch named "Sales" with the text "No agents" gives "Sales
                                    // No agents", with code 100 and the warning flag set.
                                    ValidationError bWarning = new ValidationError(branch.FriendlyName + " " + vError.ErrorText, 100, true);
                                    Warnings.Add(bWarning);
                                }
                                else
                                {
                                    HasErrors = true;
                                    // The same prefixing applies to errors, except the flag is
                                    // false so the entry counts as an error.
                                    ValidationError bError = new ValidationError(branch.FriendlyName + " " + vError.ErrorText, 100, false);
                                    Errors.Add(bError);
                                }
                            }
                        }
                    }
                }
            }
            else // there are no branches, need atleast 1 queue configured
            {
                HasErrors = true;
                // With one child or none, a single error is recorded against the FriendlyName
                // property and no branch is validated.
                ValidationError vError = new ValidationError(Resource.QueueConditionHasNoBranches, 100, false, "FriendlyName");
                Errors.Add(vError);
            }
        }
    }

    [Serializable]
    public class ActivityDecisionQueueToolboxItem : ActivityToolboxItem
    {
        public ActivityDecisionQueueToolboxItem(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Deserialization constructor for the [Serializable] toolbox item; it restores state
        /// through the inherited Deserialize.
        /// </summary>
        private ActivityDecisionQueueToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {
            // Create the activity
            ActivityDecisionQueue activityToPlace = new ActivityDecisionQueue() { FriendlyName = Resource.nameQueue, Description = Resource.QueueDescription };

            // The no-match branch makes the new activity start with one child, which Validate
            // treats as having no queue configured until another branch is added.
            activityToPlace.Activities.Add(new ActivityBranchFaultBase(Resource.NoMatch, Resource.NoMatch, Resource.NoMatchDescription));
            return new System.ComponentModel.IComponent[] { activityToPlace };
        }
    }
}
