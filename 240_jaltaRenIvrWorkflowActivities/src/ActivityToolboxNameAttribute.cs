using System;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ActivityToolboxNameAttribute : ActivityToolboxNameAttributeBase
    {
        public ActivityToolboxNameAttribute(string name) : base(name) { }
        public ActivityToolboxNameAttribute() : base(string.Empty) { }

	    public override string ResourceValue
	    {
		    get { return Properties.Resource.ResourceManager.GetString(ResourceName); }
	    }
    } 
}
