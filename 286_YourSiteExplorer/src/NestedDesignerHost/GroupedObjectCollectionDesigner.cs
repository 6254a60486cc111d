/*
 * Displays a collection split into nested groups as a tree of designers. The root designer owns
 * the data source and the group-data dictionary. Each group designer stores the root and reads
 * both through it. SyncFromDataSource rebuilds one level. It dissolves groupings that are no
 * longer valid, keeps child designers whose object or subgroup is still directly under this
 * grouping, and disposes the rest. It then adds either an object designer or one designer per
 * subgroup, and each group designer syncs itself in turn. The grouping queries (GF_*), the
 * designer and group-data factories and the Action_* edits are virtual hooks. The base versions
 * throw, so a subclass must override whichever ones its calls reach.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace YourSiteExplorer.NestedDesignerHost
{
    public abstract class GroupedObjectCollectionDesigner<M, N, G, D> : ObjectCollectionDesigner<M, N>
        where M : IEnumerable<N>, System.Collections.ICollection
    {
        #region Data
        /// <summary>
        /// Points to this designer on the root; group designers copy their parent's root, so every
        /// level shares one root.
        /// </summary>
        private GroupedObjectCollectionDesigner<M, N, G, D> m_CollectionRoot;
        private G m_Grouping;
        /// <summary>
        /// Only the root constructors create this dictionary; group designers leave it unset and
        /// read the root's through GroupingDataLookup.
        /// </summary>
        protected Dictionary<G, D> d_GroupData;

        /// <summary>
        /// Group designers always read the root's collection, so the whole tree sees one data
        /// source.
        /// </summary>
        public new M DataSource {
            get
            {
                if (this == CollectionRoot) //this is the root
                {
                    return base.DataSource;
                }
                else
                {
                    return CollectionRoot.DataSource;
                }
            }
            // Assignments on a non-root designer are silently ignored.
            set
            {
                if (this == CollectionRoot)
                {
                    base.DataSource = value;
                }
            }
        }

        public virtual ICollection<G> DataSourceGroupings
        {
            get { throw new NotImplementedException(); }
        }
        #endregion Data

        #region Common Designer Properties & Functions
        public GroupedObjectCollectionDesigner<M, N, G, D> CollectionRoot
        {
            get { return m_CollectionRoot; }
        }

        public G Grouping{ get{ return m_Grouping; } }
        /// <summary>
        /// Recomputed on every read through GF_Group_Contained_Objects, so it reflects the current
        /// data source.
        /// </summary>
        public List<N> InGroup{ get{ return GF_Group_Contained_Objects(Grouping); } }
        /// <summary>
        /// Returns default(D) when there is no grouping, as on the root unless G is a value type,
        /// or when the lookup has no entry.
        /// </summary>
        public D GroupingData
        {
            get
            {
                if (Grouping != null)
                {
                    if (!GroupingDataLookup.ContainsKey(Grouping))
                    {
                        return default(D);
                    }
                    else
                    {
                        return GroupingDataLookup[Grouping];
                    }
                }
                else
                {
                    return default(D);
                }
            }
            // The value is stored only when a grouping is set, but SyncGroupingDataTo runs either
            // way.
            set
            {
                if (Grouping != null)
                {
                    GroupingDataLookup[Grouping] = value;
                }

                SyncGroupingDataTo(Grouping);
            }
        }
        public Dictionary<G, D> GroupingDataLookup
        {
            get { return CollectionRoot.d_GroupData; }
        }
        #endregion Common Designer Properties
        #region Root Constructors
        public GroupedObjectCollectionDesigner(NestedDesignerHost.Interfaces.INestedDesignerHost hostControl,
            Func<ObjectDesigner<M>, bool> isDirtyFunction, Func<ObjectDesigner<M>, bool> isValidFunction,
            Func<ObjectDesigner<N>, bool> isChildDirtyFunction, Func<ObjectDesigner<N>, bool> isChildValidFunction)
            : base(hostControl, Types.CollectionRoot, isDirtyFunction, isValidFunction, isChildDirtyFunction, isChildValidFunction)
        {
            this.d_GroupData = new Dictionary<G, D>();
			// Setting the root to itself marks this designer as the top of the tree; DataSource
			// and OnDataSourceSet test for this.
			this.m_CollectionRoot = this;
        }

        public GroupedObjectCollectionDesigner(NestedDesigner parentDesigner,
            Func<ObjectDesigner<M>, bool> isDirtyFunction, Func<ObjectDesigner<M>, bool> isValidFunction,
            Func<ObjectDesigner<N>, bool> isChildDirtyFunction, Func<ObjectDesigner<N>, bool> isChildValidFunction)
            : base(parentDesigner, Types.CollectionRoot, isDirtyFunction, isValidFunction, isChildDirtyFunction, isChildValidFunction)
        {
            this.d_GroupData = new Dictionary<G, D>();
			this.m_CollectionRoot = this;
        }
        #endregion Root Constructors

        #region Grouped Constructors
        protected GroupedObjectCollectionDesigner(GroupedObjectCollectionDesigner<M, N, G, D> parentDesigner, G group, D groupData,
            Func<ObjectDesigner<M>, bool> isDirtyFunction, Func<ObjectDesigner<M>, bool> isValidFunction,
            Func<ObjectDesigner<N>, bool> isChildDirtyFunction, Func<ObjectDesigner<N>, bool> isChildValidFunction)
            : base(parentDesigner, Types.Grouping, isDirtyFunction, isValidFunction, isChildDirtyFunction, isChildValidFunction)
        {
            // Root and grouping must be set before GroupingData is assigned. The setter writes
            // into CollectionRoot.d_GroupData and skips the store while Grouping is still null.
            this.m_CollectionRoot = parentDesigner.CollectionRoot;

            this.m_Grouping = group;
            this.GroupingData = groupData;
        }
        #endregion Grouped Constructors

        #region Common Functions
        public override void SyncFromDataSource()
        {
            // Only the root is timed; a using statement over null is allowed and disposes nothing.
            using (this == CollectionRoot ? new jaltaRen.Framework.Common.Utils.DebugStopWatch("SyncFromDataSource" + "[" + GetType().Name + "]") : null)
            {
                try
                {
                    using (new NDLoader<GroupedObjectCollectionDesigner<M, N, G, D>>(this))
                    {
                        // The list is built before the loop because ungrouping can change
                        // DataSourceGroupings while it is iterated. With the default
                        // isValidGrouping, any grouping with fewer than two objects is dissolved.
                        // Passing false stops each ungroup from starting its own sync.
                        var toRemove = DataSourceGroupings.Where(p => !isValidGrouping(p)).ToList();
                        foreach (var i in toRemove)
                        {
                            Action_Group_UnGroup(i, false);
                        }
                        // Each child control is detached from this control's Controls before the
                        // designers are rebuilt.
                        foreach (NestedDesigner child in ChildDesigners)
                        {
                            this.Controls.Remove(child);
                        }

                        // Objects in this list get their own designer at this level; any other
                        // contained object is shown through the subgroup in the second list.
                        List<N> exclusive = GF_Group_Contained_Objects_Exclusive(Grouping);
                        List<G> exclusiveGroup = GF_Group_Contained_Groups_Exclusive(Grouping);

                        // Designers worth keeping are taken out first, because the following call
                        // removes and disposes every child still attached.
                        List<ObjectDesigner<N>> existingObjectDesigners = RemoveChildDesigners(Get_ObjectDesigners_ToPreserve(exclusive)).OfType<ObjectDesigner<N>>().ToList();
                        List<GroupedObjectCollectionDesigner<M, N, G, D>> existingGroupDesigners = RemoveChildDesigners(Get_GroupDesigners_ToPreserve(exclusiveGroup)).OfType<GroupedObjectCollectionDesigner<M, N, G, D>>().ToList();
                        RemoveChildDesigners().ForEach(child => { child.Dispose(); });

                        if (this.DataSource != null)
                        {
                            List<NestedDesigner> designers = new List<NestedDesigner>();
                            List<G> groupings = new List<G>();

                            // Children are added in order of each entity's first appearance in
                            // this grouping.
                            var dsObjects = GF_Group_Contained_Objects(Grouping);
                            foreach (N entity in dsObjects)
                            {
                                if (exclusive.Contains(entity))
                                {
                                    // Reuses a kept designer for an equal object, else creates
                                    // one, and gives it this designer's AllowDirtying.
                                    ObjectDesigner<N> synced = Get_SynchedDesigner_ForObject(entity, existingObjectDesigners);
                                    synced.AllowDirtying = this.AllowDirtying;
                                    designers.Add(synced);
                                }
                                else if (exclusiveGroup.Any(g => GF_Group_Contains(g, entity)))
                                    {
                                    // SingleOrDefault throws if an entity lies in two of these
                                    // subgroups. The groupings list ensures one designer per
                                    // subgroup. For example, if entities a and b are both in
                                    // subgroup g, a adds g and b is then skipped.
                                    G newGroup = exclusiveGroup.SingleOrDefault(g => GF_Group_Contains(g, entity));
                                        if (!groupings.Contains(newGroup))
                                        {
                                            groupings.Add(newGroup);

                                            // Group data is created before the designer is built,
                                            // because building a new group designer reads
                                            // GroupingDataLookup[group] directly.
                                            if (!GroupingDataLookup.ContainsKey(newGroup))
                                            {
                                                GroupingDataLookup.Add(newGroup, Generate_Group_DataSource(newGroup));
                                            }

                                            GroupedObjectCollectionDesigner<M, N, G, D> synced = Get_SynchedDesigner_ForGroup(newGroup, existingGroupDesigners);
                                            synced.AllowDirtying = this.AllowDirtying;
                                            designers.Add(synced);
                                        }

                                    }

                            }
                            // Pushes this grouping's data out once the children are known, before
                            // they are attached.
                            SyncGroupingDataTo(Grouping);

                            this.AddChildDesigners(designers);
                        }//if
                    }//using
                }
                catch (Exception ex)
                {
                    // Any failure while rebuilding is passed to the host rather than thrown to the
                    // caller.
                    Host.RespondBadDataSource(ex);
                }//try
            }//using

        }//function

        /// <summary>
        /// Contains uses the default equality of N here, not Objects_Are_Equal.
        /// </summary>
        protected List<NestedDesigner> Get_ObjectDesigners_ToPreserve(List<N> exclusive) { return ChildDesigners.OfType<ObjectDesigner<N>>().Where(od => od.DataSource != null && exclusive.Contains(od.DataSource)).ToList<NestedDesigner>(); }
        /// <summary>
        /// A group designer is kept only while its grouping still exists and still sits directly
        /// under this grouping.
        /// </summary>
        protected List<NestedDesigner> Get_GroupDesigners_ToPreserve(List<G> exclusive) { return ChildDesigners.OfType<GroupedObjectCollectionDesigner<M, N, G, D>>().Where(gd => DataSourceGroupings.Contains(gd.Grouping) && exclusive.Contains(gd.Grouping)).ToList<NestedDesigner>(); }

        protected ObjectDesigner<N> Get_SynchedDesigner_ForObject(N obj, List<ObjectDesigner<N>> existing)
        {
            // Single throws if two kept designers match the same object. A newly generated
            // designer is returned without a separate sync.
            return (existing.Any(nd => Objects_Are_Equal(nd.DataSource, obj)) ? existing.Single(gd => Objects_Are_Equal(gd.DataSource, obj)) : Generate_Child_Designer(obj));
        }

        protected GroupedObjectCollectionDesigner<M, N, G, D> Get_SynchedDesigner_ForGroup(G group, List<GroupedObjectCollectionDesigner<M, N, G, D>> existing)
        {
            // An existing group designer is reused when one matches, else a new one is built.
            // Either way it is fully synced, so subgroups are synced recursively.
            var result = (existing.Any(gd => Groups_Are_Equal(gd.Grouping, group)) ? existing.Single(gd => Groups_Are_Equal(gd.Grouping, group)) : Generate_Group_Designer(group, GroupingDataLookup[group]));
            // Syncing here makes nested groups rebuild recursively down the tree.
            result.SyncFromDataSource();
            return result;
        }

        /// <summary>
        /// Only the root rebuilds group data. It clears the dictionary and reloads each grouping
        /// through SyncGroupingDataFrom, whose base version does nothing.
        /// </summary>
        protected override void OnDataSourceSet()
        {
            if (this == CollectionRoot)
            {
                d_GroupData.Clear();
                foreach (var g in DataSourceGroupings)
                {
                    SyncGroupingDataFrom(g);
                }
            }
        }

        /// <summary>
        /// Empty hooks for copying group data to and from the underlying groupings; subclasses
        /// override them as needed.
        /// </summary>
        protected virtual void SyncGroupingDataTo(G group) { }
        protected virtual void SyncGroupingDataFrom(G group) { }
        #endregion Common Functions

        #region Common Utility Functions
        protected virtual bool GF_Group_Contains(G toSearch, G target) { throw new NotImplementedException(); }
        protected virtual bool GF_Group_Contains(G toSearch, N target) { throw new NotImplementedException(); }

        protected virtual List<G> GF_Group_Contained_Groups(G toSearch) { throw new NotImplementedException(); }
        protected virtual List<G> GF_Group_Contained_Groups_Exclusive(G toSearch) { throw new NotImplementedException(); }

        protected virtual List<N> GF_Group_Contained_Objects(G toSearch) { throw new NotImplementedException(); }
        protected virtual List<N> GF_Group_Contained_Objects_Exclusive(G toSearch) { throw new NotImplementedException(); }

        protected virtual G GF_DataSource_SpanningGroup() { throw new NotImplementedException(); }

        protected virtual List<G> GF_Group_Containing(N entity) { throw new NotImplementedException(); }
        protected virtual G GF_Group_Containing_Exclusive(N entity) { throw new NotImplementedException(); }

        /// <summary>
        /// A null group maps to the root. A group missing from DataSourceGroupings maps to null.
        /// Otherwise the designers under the root are searched for one whose grouping matches.
        /// </summary>
        protected virtual GroupedObjectCollectionDesigner<M, N, G, D> GF_Designer_GetDesignerForGroup(G group)
        {
            if (group == null)
            {
                return CollectionRoot;
            }
            else
            {
                if (DataSourceGroupings.Contains(group))
                {
                    return CollectionRoot.GetAll().OfType<GroupedObjectCollectionDesigner<M, N, G, D>>().DefaultIfEmpty().SingleOrDefault(designer => Groups_Are_Equal(designer.Grouping, group));
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion Common Utility Functions

        #region Child Designer Utils
        protected virtual GroupedObjectCollectionDesigner<M, N, G, D> Generate_Group_Designer(G group, D groupData) { throw new NotImplementedException(); }
        protected override ObjectDesigner<N> Generate_Child_Designer(N obj)
        {
            // A plain ObjectDesigner that uses the child dirty and valid functions.
            ObjectDesigner<N> result = new ObjectDesigner<N>(this, Types.Object, f_isChildDirty, f_isChildValid)
            {
                DataSource = obj
            };
            return result;
        }
        protected virtual D Generate_Group_DataSource(G groupObject) { throw new NotImplementedException(); }
        #endregion Child Designer Utils

        #region Unused
        protected override N Generate_Child_DataSource() { throw new NotImplementedException(); }
        protected override M Generate_This_DataSource() { throw new NotImplementedException(); }

        #endregion Unused

        #region Commit Functions
        public virtual void Action_Entity_Add(G group, bool doSync = true) { throw new NotImplementedException(); }
        public virtual void Action_Entity_Remove(N toRemove, bool doSync = true) { throw new NotImplementedException(); }
        public virtual void Action_Entity_UnGroup(N toUnGroup, bool doSync = true) { throw new NotImplementedException(); }

        public virtual void Action_Group_Add(List<N> toGroup, D groupData, bool doSync = true) { throw new NotImplementedException(); }
        public virtual void Action_Group_Remove(G group, bool doSync = true) { throw new NotImplementedException(); }
        public virtual void Action_Group_UnGroup(G group, bool doSync = true) { throw new NotImplementedException(); }

        /// <summary>
        /// Always syncs from the root, so calling this on any group designer rebuilds the whole
        /// tree.
        /// </summary>
        public void Action_Designer_Sync() { CollectionRoot.SyncFromDataSource(); }

        #endregion Commit Functions

        #region Extension Functions
        protected virtual bool Objects_Are_Equal(N a, N b) { throw new NotImplementedException(""); }
        protected virtual bool Groups_Are_Equal(G a, G b) { throw new NotImplementedException(""); }

        protected virtual void DataSource_Remove(N toRemove) { throw new NotImplementedException(""); }
        protected virtual void DataSource_Add(N toAdd) { throw new NotImplementedException(""); }

        protected virtual void DataSourceGroupings_Remove(G toRemove) { throw new NotImplementedException(""); }
        protected virtual void DataSourceGroupings_Add(G toAdd) { throw new NotImplementedException(""); }

        /// <summary>
        /// By default a grouping must hold at least two objects. A group left with one object fails
        /// this check and is ungrouped at the next sync.
        /// </summary>
        protected virtual bool isValidGrouping(G grouping)
        {
            return GF_Group_Contained_Objects(grouping).Count > 1;
        }

        protected virtual void Resolve_Groupings_Before_Remove(N toBeRemoved)
        {
            throw new NotImplementedException("");
        }
        #endregion Extension Functions

        #region Types
        /// <summary>
        /// Passed to the base constructor to mark a designer as the root, a group level or a single
        /// object.
        /// </summary>
        public enum Types
        {
            CollectionRoot = 0,
            Grouping = 1,
            Object = 2
        }
        #endregion Types
    }





}
