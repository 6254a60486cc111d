/*
 * Toolbox entry that, when dropped onto a workflow, creates a variable-compare decision whose name
 * and description come from resources and which already holds a NoMatch fault branch.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel;

using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [Serializable]
    public class ActivityDecisionVariableCompareToolboxItem : ActivityToolboxItem
    {
        public ActivityDecisionVariableCompareToolboxItem(Type type) : base(type) { }

        /// <summary>
        /// Serialization constructor for the toolbox's deserialization; Deserialize restores the
        /// state the base item saved.
        /// </summary>
        private ActivityDecisionVariableCompareToolboxItem(SerializationInfo si, StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            ActivityDecisionVariableCompare activity = new ActivityDecisionVariableCompare { FriendlyName = Resource.nameVariableCompare, Description = Resource.VariableCompareDescription };

            // Pre-adds a NoMatch fault branch built from resource strings, so a newly dropped
            // decision starts with that path.
            activity.Activities.Add(new ActivityBranchFaultBase(Resource.NoMatch, Resource.NoMatch, Resource.NoMatchDescription));

            return new IComponent[] { activity };
        }
    }
}
