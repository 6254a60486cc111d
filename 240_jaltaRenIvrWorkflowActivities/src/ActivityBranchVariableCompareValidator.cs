/*
 * Runs the standard activity checks first. Then, only for an ActivityBranchVariableCompare that
 * has a parent, it appends the errors returned by that branch's own Validate. Any other object
 * gets the base result unchanged.
 */
using System.Workflow.ComponentModel.Compiler;


namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityBranchVariableCompareValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection baseErrorCollection = base.Validate(manager, obj);

            ActivityBranchVariableCompare activity = obj as ActivityBranchVariableCompare;

            if ((activity != null) && (activity.Parent != null))
            {
                baseErrorCollection.AddRange(activity.Validate());
            }

            return baseErrorCollection;
        }
    }
}
