/*
 * Gives activities the type of the running workflow. The host must call SetInstance first.
 * WorkflowType then takes the instance's definition as a DynamicActivity, builds its
 * implementation and reads Type from it as a WorkflowCanvasBase.
 */
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System;
using System.Activities;
using System.Activities.Hosting;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Activities.Extensions
{
    public class WorkflowInstanceInfo : IWorkflowInstanceExtension, IWorkflowInstanceInfo
    {
        private WorkflowInstanceProxy mInstance;

        public IEnumerable<object> GetAdditionalExtensions()
        {
            yield break;
        }

        public void SetInstance(WorkflowInstanceProxy instance)
        {
            mInstance = instance;
        }

        public WorkflowType WorkflowType()
        {
            var activity = ((DynamicActivity)mInstance.WorkflowDefinition).Implementation() as WorkflowCanvasBase;

            return activity.Type;
        }
    }
}
