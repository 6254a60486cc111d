/*
 * Wraps a ConditionSchedule in an object designer whose child is a
 * ConditionScheduleMemberListDesigner. SyncFromDataSource tears down all existing children and
 * builds that child anew. It gives the child the schedule's Groupings as its grouping provider and
 * the schedule's member list as its data. The validity and dirty callbacks are constant, so this
 * designer always reports valid and never dirty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost
{
    public class ScheduleConditionDesigner : ObjectDesigner<ConditionSchedule>
    {
        #region Logic

        #region ConditionScheduleMemberListDesigners

        public ConditionScheduleMemberListDesigner GroupingDesigner
        {
            get
            {
                // Returns the first child of the member-list type, or null when none has been
                // added.
                if (ChildDesigners.OfType<ConditionScheduleMemberListDesigner>().Count() > 0)
                {
                    return ChildDesigners.OfType<ConditionScheduleMemberListDesigner>().First();
                }

                return null;
            }
            // Setting appends a child rather than replacing an existing one.
            private set
            {
                AddChildDesigners(new List<NestedDesigner> { value });
            }
        }

        #endregion


        #endregion

        #region Construction
        
        public ScheduleConditionDesigner(INestedDesignerHost hostControl) : base(hostControl, GroupedObjectCollectionDesigner<List<ConditionScheduleMember>, ConditionScheduleMember, GuidGrouping, CombinationOperator>.Types.CollectionRoot, f_isDirty, f_isValid) { }
        public ScheduleConditionDesigner(NestedDesigner parentDesigner) : base(parentDesigner, GroupedObjectCollectionDesigner<List<ConditionScheduleMember>, ConditionScheduleMember, GuidGrouping, CombinationOperator>.Types.CollectionRoot, f_isDirty, f_isValid) { }


        public override void SyncFromDataSource()
        {
            // The whole rebuild runs inside the NDLoader scope, which is disposed when the block
            // ends, even if an exception is thrown.
            using (var loader = new NDLoader<ScheduleConditionDesigner>(this))
            {
                // Each old child is detached from Controls and ChildDesigners before disposal, so
                // no disposed designer stays reachable from this one.
                while (ChildDesigners.Count > 0)
                {
                    var oldChild = ChildDesigners.First();
                    Controls.Remove(oldChild);
                    ChildDesigners.Remove(oldChild);
                    oldChild.Dispose();
                }

                if (DataSource != null)
                {
                    var dropDownDesigner = new ConditionScheduleMemberListDesigner(this, DataSource.Groupings);

                    AddChildDesigners(new List<NestedDesigner> { dropDownDesigner });
                }
                
                
                // Every child was removed above, so a grouping designer exists here only if one
                // was created from a non-null DataSource. That keeps DataSource non-null when
                // GetDataSource is called.
                if (GroupingDesigner != null)
                {
                    GroupingDesigner.DataSource = DataSource.GetDataSource();
                }
            }
        }

        #endregion

        /// <summary>
        /// These are static and shared by both constructors; they are initialized before the first
        /// constructor passes them to the base.
        /// </summary>
        private static Func<ObjectDesigner<ConditionSchedule>, bool> f_isValid = (cvc) => { return true; };
        private static Func<ObjectDesigner<ConditionSchedule>, bool> f_isDirty = (cvc) => { return false; };
    }
}
