/*
 * Builds the root designer for a condition queue. Each sync with a data source replaces its single
 * grouping child, a QueueConditionCollectionDesigner, with a fresh one fed by the queue's
 * groupings and condition collection. The four dirty and valid functions stored here are not
 * evaluated by this designer; they are handed on to that grouping designer for its groups and
 * single conditions. Built for a host, the root takes its own dirty and valid state from the
 * current grouping designer. Built under a parent designer, it reports itself as not dirty and
 * valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using jaltaRen.Configuration.BusinessObjects;
using Csla;
using jaltaRen.Common;

namespace YourSiteExplorer.NestedDesignerHost
{
    public class ConditionQueueDesigner : ObjectDesigner<Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionQueue>
    {
        /// <summary>
        /// Group and per-condition tests handed to each new grouping designer built in
        /// SyncFromDataSource. The convenience constructors fill them with defaults. A group is
        /// dirty when any InGroup item is dirty, and valid when none is invalid, so an empty group
        /// counts as valid. A condition counts as dirty or valid only when its DataSource is
        /// non-null.
        /// </summary>
        Func<ObjectDesigner<QueueConditionCollection>, bool> f_isGroupDirty;
        Func<ObjectDesigner<QueueConditionCollection>, bool> f_isGroupValid;
        Func<ObjectDesigner<QueueCondition>, bool> f_isChildDirty;
        Func<ObjectDesigner<QueueCondition>, bool> f_isChildValid;

        /// <summary>
        /// Holds null until the first sync with a non-null DataSource. After that, each such sync
        /// replaces it with a new designer instead of reusing the old one.
        /// </summary>
        private QueueConditionCollectionDesigner c_GroupingDesigner;

        #region Public Properties
        /// <summary>
        /// Returns a simple reference to the only nested collection designer
        /// </summary>
        public QueueConditionCollectionDesigner GroupingDesigner
        {
            get
            {
                return this.c_GroupingDesigner;
            }
        }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Root designer accessible from ThisDesignerHost
        /// </summary>
        public ConditionQueueDesigner(INestedDesignerHost hostControl, Func<ObjectDesigner<QueueConditionCollection>, bool> isGroupDirty, Func<ObjectDesigner<QueueConditionCollection>, bool>isGroupValid, Func<ObjectDesigner<QueueCondition>, bool> isChildDirty, Func<ObjectDesigner<QueueCondition>, bool> isChildValid)
            : base(hostControl, GroupedObjectCollectionDesigner<QueueConditionCollection, QueueCondition, GuidGrouping, CombinationOperator>.Types.CollectionRoot,
                    This => ((This as ConditionQueueDesigner).GroupingDesigner != null && (This as ConditionQueueDesigner).GroupingDesigner.isDirty),
                    This => ((This as ConditionQueueDesigner).GroupingDesigner != null && (This as ConditionQueueDesigner).GroupingDesigner.isValid))
        {
            // The root's own tests read GroupingDesigner and return false while it is null. So
            // before the first sync this designer reports neither dirty nor valid.
            this.f_isGroupDirty = isGroupDirty;
            this.f_isGroupValid = isGroupValid;
            this.f_isChildDirty = isChildDirty;
            this.f_isChildValid = isChildValid;
        }

        /// <summary>
        /// Root designer accessible from ThisDesignerHost
        /// </summary>
        public ConditionQueueDesigner(INestedDesignerHost hostControl)
            : this(hostControl,
                    Grouping => (Grouping as QueueConditionCollectionDesigner).InGroup
                                                .Any(n => n.IsDirty),
                    Grouping => !(Grouping as QueueConditionCollectionDesigner).InGroup
                                                .Any(n => !n.IsValid),
                    Child => Child.DataSource != null && Child.DataSource.IsDirty,
                    Child => Child.DataSource != null && Child.DataSource.IsValid)
        { }

        /// <summary>
        /// Root designer accessible from another NestedDesigner's Refresh_SubDesigner_Callbacks
        /// </summary>
        public ConditionQueueDesigner(NestedDesigner parentDesigner, Func<ObjectDesigner<QueueConditionCollection>, bool> isGroupDirty, Func<ObjectDesigner<QueueConditionCollection>, bool> isGroupValid, Func<ObjectDesigner<QueueCondition>, bool> isChildDirty, Func<ObjectDesigner<QueueCondition>, bool> isChildValid)
            : base(parentDesigner, GroupedObjectCollectionDesigner<QueueConditionCollection, QueueCondition, GuidGrouping, CombinationOperator>.Types.CollectionRoot,
                   This => false,
                   This => true)
        {
            // Unlike the host constructor, this one fixes the root's own state to not dirty and
            // valid, so it never consults its grouping designer for that.
            this.f_isGroupDirty = isGroupDirty;
            this.f_isGroupValid = isGroupValid;
            this.f_isChildDirty = isChildDirty;
            this.f_isChildValid = isChildValid;
        }

        /// <summary>
        /// Root designer accessible from another NestedDesigner's Refresh_SubDesigner_Callbacks
        /// </summary>
        public ConditionQueueDesigner(NestedDesigner parentDesigner)
            : this(parentDesigner,
                    Grouping => (Grouping as QueueConditionCollectionDesigner).InGroup
                                                .Any(n => n.IsDirty),
                    Grouping => !(Grouping as QueueConditionCollectionDesigner).InGroup
                                                .Any(n => !n.IsValid),
                    Child => Child.DataSource != null && Child.DataSource.IsDirty,
                    Child => Child.DataSource != null && Child.DataSource.IsValid)
        { }
        #endregion Constructors

        #region Public Methods
        public override void SyncFromDataSource()
        {
            using (var loader = new NDLoader<ConditionQueueDesigner>(this))
            {
                // With no data source nothing changes, and any previous grouping designer stays
                // attached.
                if (this.DataSource != null)
                {
                    this.RemoveChildDesigner(this.c_GroupingDesigner);
                    // The id function ignores its argument and reads this.DataSource each time it
                    // runs. If QueueEntity implements IEntityReference, its Reference is cast to
                    // Guid; otherwise it returns Guid.Empty. The new designer also gets the
                    // queue's Groupings container and the four stored tests.
                    this.c_GroupingDesigner = new QueueConditionCollectionDesigner(this, ds => (this.DataSource.QueueEntity is Elderix.Routing.Workflow.Activities.Interfaces.IEntityReference ? (Guid)(this.DataSource.QueueEntity as Elderix.Routing.Workflow.Activities.Interfaces.IEntityReference).Reference : Guid.Empty),
                                                                                    this.DataSource.Groupings,
                                                                                    this.f_isGroupDirty, this.f_isGroupValid, this.f_isChildDirty, this.f_isChildValid);
                    // The collection is assigned after construction and before the designer is
                    // added through a one-item list.
                    this.c_GroupingDesigner.DataSource = this.DataSource.GetQueueCollection();
                    this.AddChildDesigners(new List<NestedDesigner>() { c_GroupingDesigner });
                }
            }
        }

        #endregion
    }
}
