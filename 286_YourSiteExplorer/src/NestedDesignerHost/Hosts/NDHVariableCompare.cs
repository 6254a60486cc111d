/*
 * Builds a designer host for variable-compare conditions, with four constructors that differ only
 * in the arguments given to the NDDVariableCompare definition. Every constructor passes the same
 * five static NDDVariableCompare members to the NDHost base, then assigns Definition, then seeds
 * DataSource with a new, empty ConditionVariableCompare entity. In each case the entity's
 * Groupings is set to a fresh GuidGroupingContainer, so no host starts with a null grouping
 * container.
 */
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Definitions;

namespace YourSiteExplorer.NestedDesignerHost.Hosts
{
    [System.Serializable]
    public class NDHVariableCompare : NDHost<Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare, VariableCompareCondition, NDDVariableCompare>
    {
        #region Constructors
        /// <summary>
        /// The parameterless form gives the definition default(WorkflowType) and no comparison
        /// target; the inner braces only limit the scope of t_entity.
        /// </summary>
        public NDHVariableCompare()
            : base(NDDVariableCompare.f_CollectionAccess, NDDVariableCompare.f_GroupAccess, NDDVariableCompare.f_GetID, NDDVariableCompare.f_EntityDisplay, NDDVariableCompare.f_JoinDisplay)
        {
            Definition = new NDDVariableCompare(default(WorkflowType));
            {
                Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare t_entity = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare();
                // Groupings is filled before the entity is assigned to DataSource, so the host
                // receives an entity whose container already exists.
                t_entity.Groupings = new jaltaRen.Configuration.BusinessObjects.GuidGroupingContainer();
                DataSource = t_entity;
            }
        }

        /// <summary>
        /// Use this form when the comparison target is known; the workflow type is still left at
        /// default(WorkflowType).
        /// </summary>
        public NDHVariableCompare(CallVariable comparisonTarget)
            : base(NDDVariableCompare.f_CollectionAccess, NDDVariableCompare.f_GroupAccess, NDDVariableCompare.f_GetID, NDDVariableCompare.f_EntityDisplay, NDDVariableCompare.f_JoinDisplay)
        {
            Definition = new NDDVariableCompare(default(WorkflowType), comparisonTarget);
            {
                Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare t_entity = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare();
                t_entity.Groupings = new jaltaRen.Configuration.BusinessObjects.GuidGroupingContainer();
                DataSource = t_entity;
            }
        }

        /// <summary>
        /// Passes the caller's workflow type through to the definition, with no comparison target
        /// or activity type.
        /// </summary>
        public NDHVariableCompare(WorkflowType workflowType)
            : base(NDDVariableCompare.f_CollectionAccess, NDDVariableCompare.f_GroupAccess, NDDVariableCompare.f_GetID, NDDVariableCompare.f_EntityDisplay, NDDVariableCompare.f_JoinDisplay)
        {
            Definition = new NDDVariableCompare(workflowType);
            {
                Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare t_entity = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare();
                t_entity.Groupings = new jaltaRen.Configuration.BusinessObjects.GuidGroupingContainer();
                DataSource = t_entity;
            }
        }

        /// <summary>
        /// Adds an activity Type alongside the workflow type; both go straight to the
        /// NDDVariableCompare constructor, and the entity is built the same blank way as in the
        /// other constructors.
        /// </summary>
        public NDHVariableCompare(WorkflowType workflowType, Type activityType)
            : base(NDDVariableCompare.f_CollectionAccess, NDDVariableCompare.f_GroupAccess, NDDVariableCompare.f_GetID, NDDVariableCompare.f_EntityDisplay, NDDVariableCompare.f_JoinDisplay)
        {
            Definition = new NDDVariableCompare(workflowType, activityType);
            {
                Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare t_entity = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare();
                t_entity.Groupings = new jaltaRen.Configuration.BusinessObjects.GuidGroupingContainer();
                DataSource = t_entity;
            }
        }
        #endregion
    }
}
