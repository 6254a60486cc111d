/*
 * Toolbox entry that creates a new incoming callback activity with a not-assigned label, a
 * resource description and a zero timeout.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel.Design;
using System.Collections;
using jaltaRen.Ivr.Workflow.Activities.Properties;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Queue callback activity toolbox object
    /// </summary>
    [Serializable]
    public class ActivityIncomingCallbackWorkflowToolboxItem : ActivityToolboxItem
    {
        public ActivityIncomingCallbackWorkflowToolboxItem(Type type) : base(type) {}

        /// <summary>
        /// Used when the serialized toolbox item is restored; it rebuilds its state from the
        /// serialization info.
        /// </summary>
        private ActivityIncomingCallbackWorkflowToolboxItem(System.Runtime.Serialization.SerializationInfo si,
            System.Runtime.Serialization.StreamingContext context)
        {
            Deserialize(si, context);
        }

        /// <summary>
        /// The not-assigned label stays until a plan name is set, because the CallbackPlanName
        /// setter overwrites FriendlyName.
        /// </summary>
        protected override IComponent[] CreateComponentsCore(IDesignerHost host)
        {
            ActivityIncomingCallback callbackActivity = new ActivityIncomingCallback()
			{
				FriendlyName = Resource.NotAssigned,
				Description = Resource.CallbackPlanDescription,
				Timeout = 0
			};
            return new IComponent[] { callbackActivity };
        }
    }
}
