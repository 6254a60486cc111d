/*
 * Toolbox entry that adds a new ActivityDelay whose friendly name and description come from the
 * resources. Delay stays at 0, so the validator raises its zero-delay warning until a value is
 * set.
 */
using System;
using System.Workflow.ComponentModel.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.Serialization;

using resources = jaltaRen.Ivr.Workflow.Activities.Properties.Resource;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Summary description for ActivityDelayToolboxItem.
    /// </summary>
    [Serializable]
    public class ActivityDelayToolboxItem : ActivityToolboxItem
    {
        /// <summary>
        /// The default constructor for ActivityDelayToolboxItem.
        /// </summary>
        public ActivityDelayToolboxItem(Type type) : base(type) { }

        /// <summary>
        /// Constructor used when a serialized toolbox item is rebuilt; Deserialize restores the
        /// base item's stored state.
        /// </summary>
        private ActivityDelayToolboxItem(SerializationInfo si, StreamingContext context) : base()
        {
            Deserialize(si, context);
        }

        /// <summary>
        /// CreateComponentCore - will create the component 
        /// </summary>
        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            ActivityDelay activityDelay = new ActivityDelay() { FriendlyName = resources.nameDelay, Description = resources.DelayDescription };
            
            // A single component is produced for each drop onto the design surface.
            return new IComponent[] {activityDelay};
        }
    }
}
