/*
 * Edits a ConditionSchedule of ConditionScheduleMember items through the NDDScheduleCondition
 * definition. The constructor wires the definition's accessors into the base host and starts with
 * a new definition and an empty schedule. GetExpression builds a ScheduleConditionExpression for a
 * caller-supplied schedule, not for this host's DataSource. It combines NDUtility's persisted
 * expression with a lookup of members by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using jaltaRen.Framework.Common.Logging;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Definitions;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using YourSiteExplorer.Controls.NestedDesignerHost;

namespace YourSiteExplorer.NestedDesignerHost.Hosts
{
    [Serializable]
    public class NDHScheduleCondition : NDHost<ConditionSchedule, ConditionScheduleMember, YourSiteExplorer.NestedDesignerHost.Definitions.NDDScheduleCondition>
    {
        public NDHScheduleCondition()
            : base(YourSiteExplorer.NestedDesignerHost.Definitions.NDDScheduleCondition.f_CollectionAccess
            , YourSiteExplorer.NestedDesignerHost.Definitions.NDDScheduleCondition.f_GroupAccess
            , YourSiteExplorer.NestedDesignerHost.Definitions.NDDScheduleCondition.f_GetID
            , YourSiteExplorer.NestedDesignerHost.Definitions.NDDScheduleCondition.f_EntityDisplay
            , YourSiteExplorer.NestedDesignerHost.Definitions.NDDScheduleCondition.f_JoinDisplay)
        {
            // Definition and DataSource are set so the host has something to edit before any
            // schedule is loaded.
            this.Definition = new YourSiteExplorer.NestedDesignerHost.Definitions.NDDScheduleCondition();
            this.DataSource = new ConditionSchedule();
        }
        public ScheduleConditionExpression GetExpression(ConditionSchedule parent, Guid queueID)
        {
            // Maps each member's ID to the member so the resulting expression can resolve members
            // by ID.
            Dictionary<Guid, ConditionScheduleMember> map = new Dictionary<Guid, ConditionScheduleMember>();
            // Dictionary.Add throws ArgumentException on a repeated key, so every member of parent
            // must have a distinct ID.
            parent.Members.ToList().ForEach(m => map.Add(m.ID, m));
            return new ScheduleConditionExpression(NDUtility.GetPersistedExpression< ConditionSchedule, ConditionScheduleMember>(
                parent
                , YourSiteExplorer.NestedDesignerHost.Definitions.NDDScheduleCondition.f_CollectionAccess
                , YourSiteExplorer.NestedDesignerHost.Definitions.NDDScheduleCondition.f_MemberToExperession
                , YourSiteExplorer.NestedDesignerHost.Definitions.NDDScheduleCondition.f_MemberJoinExperession
                    , parent.Groupings.GetGroupings()

                    #region GetID
                , YourSiteExplorer.NestedDesignerHost.Definitions.NDDScheduleCondition.f_GetID), map, null, "YSE", new Token(string.Empty));
            #endregion
        }
    }
}
