/*
 * Edits a RoutingRuleCollection of RoutingRule items through the DDRoutingRuleCollection
 * definition. The constructor passes the definition's accessors to the base host and installs a
 * definition whose callback reaches back into this host for ParentRules. It then starts with an
 * empty collection. Assigning ParentRules replaces the data source with that parent's routing
 * rules, and DisplayValue uses the parent's own rules string once a parent is set.
 */
using System;
using System.ComponentModel;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Definitions;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using System.Linq.Expressions;
namespace YourSiteExplorer.NestedDesignerHost.Hosts
{
    [global::System.Serializable]
    public class NDHRoutingRules : NDHost<RoutingRuleCollection, RoutingRule, YourSiteExplorer.NestedDesignerHost.Definitions.DDRoutingRuleCollection>
    {
        #region Constructor
        public NDHRoutingRules()
            : base(YourSiteExplorer.NestedDesignerHost.Definitions.DDRoutingRuleCollection.f_CollectionAccess
            , YourSiteExplorer.NestedDesignerHost.Definitions.DDRoutingRuleCollection.f_GroupAccess
            , YourSiteExplorer.NestedDesignerHost.Definitions.DDRoutingRuleCollection.f_GetID
            , YourSiteExplorer.NestedDesignerHost.Definitions.DDRoutingRuleCollection.f_EntityDisplay
            , YourSiteExplorer.NestedDesignerHost.Definitions.DDRoutingRuleCollection.f_JoinDisplay)
        {
            // The callback receives the host and casts it, so the definition reads ParentRules
            // when it runs instead of capturing the null value present during construction.
            this.Definition = new YourSiteExplorer.NestedDesignerHost.Definitions.DDRoutingRuleCollection((This) =>
                {
                    return (This as NDHRoutingRules).ParentRules;
                });
            // Gives the host an empty data source until a parent is assigned.
            this.DataSource = new RoutingRuleCollection();
        }
        #endregion

        private Rules m_ParentRules;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rules ParentRules
        {
            get { return m_ParentRules; }
            set
            {
                m_ParentRules = value;
                // GetRoutingRules is called on the assigned value, so a non-null Rules is required
                // here.
                this.DataSource = m_ParentRules.GetRoutingRules();
            }
        }
        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String DisplayValue
        {
            get
            {
                // Until a parent is known, the base host's display text is used.
                if (this.ParentRules == null) return base.DisplayValue;
                return this.ParentRules.RoutingRulesString;
            }
        }
        #endregion
    }
}
