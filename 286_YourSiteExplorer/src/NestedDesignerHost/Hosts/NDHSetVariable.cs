/*
 * Edits a VariableCollection of Variable items through the NDDSetVariable definition, for a given
 * WorkflowType. The parameterless constructor chains to the typed one with WorkflowType.Unknown.
 * The definition's callback reads ParentRule from this host when it runs. Assigning ParentRule
 * replaces the data source with that parent's variables.
 */
using System;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Definitions;
using YourSiteExplorer.Controls.NestedDesignerHost;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost.Hosts
{
    [Serializable]
    public class NDHSetVariable : NDHost<VariableCollection, Variable, NDDSetVariable>
    {
        #region Constructor
        public NDHSetVariable()
            : this(WorkflowType.Unknown)
        {
        }

        public NDHSetVariable(WorkflowType workflowType)
            : base(YourSiteExplorer.NestedDesignerHost.Definitions.NDDSetVariable.f_CollectionAccess
            , YourSiteExplorer.NestedDesignerHost.Definitions.NDDSetVariable.f_GroupAccess
            , YourSiteExplorer.NestedDesignerHost.Definitions.NDDSetVariable.f_GetID
            , YourSiteExplorer.NestedDesignerHost.Definitions.NDDSetVariable.f_EntityDisplay
            , YourSiteExplorer.NestedDesignerHost.Definitions.NDDSetVariable.f_JoinDisplay)
        {
            // The cast back to NDHSetVariable lets the definition see the ParentRule current at
            // call time. The workflow type given to this constructor is passed on to the
            // definition.
            this.Definition = new YourSiteExplorer.NestedDesignerHost.Definitions.NDDSetVariable((This) =>
                {
                    return (This as NDHSetVariable).ParentRule;
                },workflowType);
            // Starts empty until ParentRule is assigned.
            this.DataSource = new VariableCollection();
        }
        #endregion
        private Rules m_ParentRule;

        public Rules ParentRule
        {
            get { return m_ParentRule; }
            set 
            { 
                m_ParentRule = value;
                // GetVariables is called on the assigned value, so ParentRule must not be set to
                // null.
                this.DataSource = m_ParentRule.GetVariables();
            }
        }
    }
}
