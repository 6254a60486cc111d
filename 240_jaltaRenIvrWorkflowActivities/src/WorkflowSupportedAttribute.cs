using System;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Names the workflow types an activity may be placed in, and the licence it needs when one is
    /// given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class WorkflowSupportedAttribute : Attribute
    {
        public WorkflowSupportedAttribute(params WorkflowType[] workflowTypes)
        {
            WorkflowTypes = workflowTypes;
        }

        public WorkflowSupportedAttribute(EnterpriseVWMLicense license, params WorkflowType[] workflowTypes)
            : this(workflowTypes)
        {
            License = license;
        }

        public EnterpriseVWMLicense? License { get; private set; }

        public WorkflowType[] WorkflowTypes { get; private set; }
    }
}
