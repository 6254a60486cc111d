using System;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Gives an activity's toolbox name as a resource name; the derived attribute looks it up in its
    /// own library's resources (ResourceValue).
    /// </summary>
    public abstract class ActivityToolboxNameAttributeBase : Attribute
    {
        protected ActivityToolboxNameAttributeBase(string resourceName)
        {
            ResourceName = resourceName;
        }

        public string ResourceName { get; private set; }

        public abstract string ResourceValue { get; }
    }
}
