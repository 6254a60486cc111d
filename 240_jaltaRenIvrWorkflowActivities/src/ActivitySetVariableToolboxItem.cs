/*
 * Toolbox entry that creates a set-variable activity named with the not-assigned resource text and
 * described from resources. Its private constructor restores the item when the toolbox
 * deserializes it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Workflow.ComponentModel.Design;

using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Properties;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [Serializable]
    public class ActivitySetVariableToolboxItem : ActivityToolboxItem
    {
        public ActivitySetVariableToolboxItem(Type type)
            : base(type)
        {
        }

        private ActivitySetVariableToolboxItem(SerializationInfo si, StreamingContext context)
        {
            Deserialize(si, context);
        }
        
        protected override IComponent[] CreateComponentsCore(IDesignerHost host)
        {
            return new IComponent[] { new ActivitySetVariable { FriendlyName = Resource.NotAssigned, Description = Resource.SetVariableDescription } };
        }
    }
}
