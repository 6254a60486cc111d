/*
 * Builds a designer host for a variable-compare condition tied to one comparison target. It uses
 * NDDVariableCompareSingle both for the five static members handed to the NDHost base and for the
 * Definition, while the host's generic definition parameter stays NDDVariableCompare.
 */
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Definitions;

namespace YourSiteExplorer.NestedDesignerHost.Hosts
{
    [System.Serializable]
    public class NDHVariableCompareSingle : NDHost<Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare, VariableCompareCondition, NDDVariableCompare>
    {
        #region Constructors
        /// <summary>
        /// This is the only constructor, so a comparison target must always be supplied; DataSource
        /// starts as a blank ConditionVariableCompare with a new GuidGroupingContainer, as in
        /// NDHVariableCompare.
        /// </summary>
        public NDHVariableCompareSingle(CallVariable comparisonTarget) :
            base(NDDVariableCompareSingle.f_CollectionAccess, NDDVariableCompareSingle.f_GroupAccess, NDDVariableCompareSingle.f_GetID, NDDVariableCompareSingle.f_EntityDisplay, NDDVariableCompareSingle.f_JoinDisplay)
        {
            Definition = new NDDVariableCompareSingle(comparisonTarget);
            {
                Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare t_entity = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare();
                t_entity.Groupings = new jaltaRen.Configuration.BusinessObjects.GuidGroupingContainer();
                DataSource = t_entity;
            }
        }
        #endregion
    }
}
