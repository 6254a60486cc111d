/*
 * Keeps an ordered collection of N items grouped into nested ranges: each GuidGrouping marks a
 * range by the Guids of its first and last item, and an item belongs to a group when its ordered
 * index falls between those two items. Item identity, ordering and per-group join data (O) come
 * from virtual hooks that derived designers supply, and the query functions build on them to find
 * what a group holds directly or through nested groups. The Action methods change the DataSource
 * and DataSourceGroupings, renumber ordered indices with Resolve_OrderedIndices, move group
 * boundaries so that ranges stay on live items, and then optionally resync CollectionRoot from the
 * DataSource. Group data is kept in GroupingDataLookup and is copied onto the items, or read back
 * from them, by the SyncGroupingData methods. GroupPreserver records each group's member positions
 * and rebuilds the groups at those positions after a change that leaves the item count the same.
 */
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace YourSiteExplorer.NestedDesignerHost
{
    /// <summary>
    /// Every query and action maps group boundaries to positions through GetEntityByGroupingID and
    /// Get_OrderedIndex. Those hooks, and GroupingID and Set_OrderedIndex, throw
    /// NotImplementedException in this class, so a derived designer has to override them before any
    /// grouping work can run.
    /// </summary>
    public class GuidGroupedObjectCollectionDesigner<M, N, O> : GroupedObjectCollectionDesigner<M, N, GuidGrouping, O> where M : IEnumerable<N>, ICollection, IEnumerable
    { 
        #region Constructors
        public GuidGroupedObjectCollectionDesigner(INestedDesignerHost hostControl, Func<ObjectDesigner<M>, bool> isDirtyFunction, Func<ObjectDesigner<M>, bool> isValidFunction, Func<ObjectDesigner<N>, bool> isChildDirtyFunction, Func<ObjectDesigner<N>, bool> isChildValidFunction) : base(hostControl, isDirtyFunction, isValidFunction, isChildDirtyFunction, isChildValidFunction)
        {
        }

        public GuidGroupedObjectCollectionDesigner(NestedDesigner parentDesigner, Func<ObjectDesigner<M>, bool> isDirtyFunction, Func<ObjectDesigner<M>, bool> isValidFunction, Func<ObjectDesigner<N>, bool> isChildDirtyFunction, Func<ObjectDesigner<N>, bool> isChildValidFunction) : base(parentDesigner, isDirtyFunction, isValidFunction, isChildDirtyFunction, isChildValidFunction)
        {
        }

        protected GuidGroupedObjectCollectionDesigner(GuidGroupedObjectCollectionDesigner<M, N, O> parentDesigner, GuidGrouping group, O groupData, Func<ObjectDesigner<M>, bool> isDirtyFunction, Func<ObjectDesigner<M>, bool> isValidFunction, Func<ObjectDesigner<N>, bool> isChildDirtyFunction, Func<ObjectDesigner<N>, bool> isChildValidFunction) : base(parentDesigner, group, groupData, isDirtyFunction, isValidFunction, isChildDirtyFunction, isChildValidFunction)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes the group's stored data onto each item linked to it, or writes the default join
        /// when the group is null (the top level). The target must already have an entry in
        /// GroupingDataLookup, because the dictionary indexer throws KeyNotFoundException
        /// otherwise.
        /// </summary>
        protected override void SyncGroupingDataTo(GuidGrouping target)
        {
            foreach (N obj in Get_Objects_LinkedTo_GroupingData(target))
            {
                if (target != null)
                {
                    Set_Object_JoinData(obj, GroupingDataLookup[target]);
                }
                else
                {
                    Set_Object_JoinData(obj, Get_Default_Join());
                }
            }
        }

        /// <summary>
        /// Reads the join data back from the first linked item only, so all linked items are
        /// assumed to carry the same value. If no item is linked, Enumerable.First throws
        /// InvalidOperationException.
        /// </summary>
        protected override void SyncGroupingDataFrom(GuidGrouping target)
        {
            // Get the data associated 
            O groupData = Get_Object_JoinData(Enumerable.First(Get_Objects_LinkedTo_GroupingData(target)));

            if (GroupingDataLookup.ContainsKey(target))
            {
                GroupingDataLookup[target] = groupData;
            }
            else
            {
                GroupingDataLookup.Add(target, groupData);
            }
        }

        protected virtual O Get_Default_Join()
        {
            throw new NotImplementedException("");
        }

        protected virtual void Set_Object_JoinData(N obj, O join)
        {
            throw new NotImplementedException("");
        }

        protected virtual O Get_Object_JoinData(N obj)
        {
            throw new NotImplementedException("");
        }

        /// <summary>
        /// Linked items are the group's direct member items plus the end item of each direct child
        /// group, without the group's own end item. For example, with items A to F, group A..F and
        /// child group B..C: the direct items are A, D, E and F, and C is added as the end of the
        /// child. F is then dropped, which leaves A, C, D and E.
        /// </summary>
        protected virtual List<N> Get_Objects_LinkedTo_GroupingData(GuidGrouping target)
        {
            List<GuidGrouping> childGroups = GF_Group_Contained_Groups_Exclusive(target);
            List<N> childObjs = GF_Group_Contained_Objects_Exclusive(target);

            if (target != null)
            {
                return GF_Group_Contained_Objects(target).Where(n => GroupingID(n) != target.EndingCondition && (childGroups.Any(cg => cg.EndingCondition == GroupingID(n)) || childObjs.Contains(n))).ToList();
            }
            else
            {
                // With no group, the end item of the range spanning the whole DataSource is the
                // one left out.
                return GF_Group_Contained_Objects(target).Where(n => GroupingID(n) != (GF_DataSource_SpanningGroup().EndingCondition) && (childGroups.Any(cg => cg.EndingCondition == GroupingID(n)) || childObjs.Contains(n))).ToList();
            }
        }

        protected virtual Guid GroupingID(N entity)
        {
            throw new NotImplementedException();
        }

        protected virtual N GetEntityByGroupingID(Guid groupingID)
        {
            throw new NotImplementedException("");
        }
        #endregion     

        #region Group Query Functions
        /// <summary>
        /// A group is contained when its start lies in [searchStart, searchEnd) and its end lies in
        /// (searchStart, searchEnd]. For a search range from 2 to 8, the range 2..5 is contained,
        /// while 8..9 and 2..8 are not.
        /// </summary>
        protected override bool GF_Group_Contains(GuidGrouping toSearch, GuidGrouping target)
        {
            int searchStart = Get_OrderedIndex(GetEntityByGroupingID(toSearch.StartingCondition));
            int searchEnd = Get_OrderedIndex(GetEntityByGroupingID(toSearch.EndingCondition));
            int targetStart = Get_OrderedIndex(GetEntityByGroupingID(target.StartingCondition));
            int targetEnd = Get_OrderedIndex(GetEntityByGroupingID(target.EndingCondition));

            if ((targetStart >= searchStart && targetStart < searchEnd) && (targetEnd <= searchEnd && targetEnd > searchStart))
            {
                //An equal group is not considered contained
                if (!(targetStart == searchStart && targetEnd == searchEnd))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Item containment includes both boundary items, so the start and end items of a group
        /// count as its members.
        /// </summary>
        protected override bool GF_Group_Contains(GuidGrouping toSearch, N target)
        {
            if (toSearch == null) //Top level group has no starting or ending conditions, so naturally contains everything
                return true;
            else
            {
                int searchStart = Get_OrderedIndex(GetEntityByGroupingID(toSearch.StartingCondition));
                int searchEnd = Get_OrderedIndex(GetEntityByGroupingID(toSearch.EndingCondition));
                int target_index = Get_OrderedIndex(target);
                return ((target_index >= searchStart) && (target_index <= searchEnd));
            }
        }

        /// <summary>
        /// The lookup goes to CollectionRoot's groupings, not this designer's, so nested designers
        /// search the full set of groups.
        /// </summary>
        protected override List<GuidGrouping> GF_Group_Contained_Groups(GuidGrouping toSearch)
        {
            if (toSearch == null)
                return CollectionRoot.DataSourceGroupings.ToList();
            else
                return CollectionRoot.DataSourceGroupings.Where(gg => GF_Group_Contains(toSearch, gg)).ToList();
        }

        /// <summary>
        /// Keeps only the direct children. If G holds H and H holds K, both H and K are contained
        /// in G, but K is dropped because H contains it.
        /// </summary>
        protected override List<GuidGrouping> GF_Group_Contained_Groups_Exclusive(GuidGrouping toSearch)
        {
            List<GuidGrouping> contained = GF_Group_Contained_Groups(toSearch);
            return contained.Where(gg => !contained.Any(other => GF_Group_Contains(other, gg))).ToList();
        }

        /// <summary>
        /// The result is sorted by ordered index, and it is empty when there is no DataSource.
        /// Callers such as GroupPreserver rely on First and Last being the lowest and highest
        /// positions.
        /// </summary>
        protected override List<N> GF_Group_Contained_Objects(GuidGrouping toSearch)
        {
            if (toSearch == null)
            {
                if (DataSource != null)
                    return Get_List_As_OrderedList(DataSource.OfType<N>().ToList());
                else
                    return new List<N>();
            }
            else
            {
                if (DataSource != null)
                {
                    int start = Get_OrderedIndex(GetEntityByGroupingID(toSearch.StartingCondition));
                    int end = Get_OrderedIndex(GetEntityByGroupingID(toSearch.EndingCondition));
                    return Get_List_As_OrderedList(DataSource.Where(n => (Get_OrderedIndex(n) >= start && Get_OrderedIndex(n) <= end)).ToList());
                }
                else
                {
                    return new List<N>();
                }
            }
        }

        /// <summary>
        /// These are the items outside every direct child group, which are the items that belong to
        /// this level alone.
        /// </summary>
        protected override List<N> GF_Group_Contained_Objects_Exclusive(GuidGrouping toSearch)
        {
            return GF_Group_Contained_Objects(toSearch).Where(e => !GF_Group_Contained_Groups_Exclusive(toSearch).Any(g => GF_Group_Contains(g, e))).ToList();
        }

        /// <summary>
        /// A new GuidGrouping is built from the first and last items on each call. It is null when
        /// the DataSource is missing or empty, and it is not one of the stored groupings.
        /// </summary>
        protected override GuidGrouping GF_DataSource_SpanningGroup()
        {
            if (this.DataSource != null)
            {
                if (DataSource.Count > 0)
                {
                    List<N> orderedDS = Get_DataSource_As_OrderedList();
                    return new GuidGrouping(GroupingID(Enumerable.First(orderedDS)), GroupingID(Enumerable.Last(orderedDS)));
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty list when the entity is not in the DataSource.
        /// </summary>
        protected override List<GuidGrouping> GF_Group_Containing(N entity)
        {
            if (this.DataSource != null && DataSource.Contains(entity))
            {
                return DataSourceGroupings.Where(g => GF_Group_Contained_Objects(g).Any(e => Objects_Are_Equal(e, entity))).ToList();
            }
            return null;
        }

        protected override GuidGrouping GF_Group_Containing_Exclusive(N entity)
        {
            if (this.DataSource != null && DataSource.Contains(entity))
            {
                List<GuidGrouping> containing = GF_Group_Containing(entity);
                // Picks the innermost group, meaning the one with no nested group that also holds
                // the entity, and considers only groups that pass isValidGrouping. If no
                // containing group is valid, DefaultIfEmpty gives a null candidate and the result
                // is null. If more than one group qualifies, SingleOrDefault throws
                // InvalidOperationException.
                return containing.Count == 0 ? null : containing.Where(group => isValidGrouping(group)).DefaultIfEmpty(null).SingleOrDefault(g => !GF_Group_Contained_Groups(g).Any(c => GF_Group_Contains(c, entity)));
            }
            return null;
        }
        #endregion

        #region Group-Sensitive Declarations
        protected bool GF_Entity_Is_GroupingBoundry(N entity)
        {
            return GF_Entity_Is_GroupingStart(entity) || GF_Entity_Is_GroupingEnd(entity);
        }

        /// <summary>
        /// Checks the boundaries of one given group only, while the overload above checks against
        /// every grouping.
        /// </summary>
        protected bool GF_Entity_Is_GroupingBoundry(N entity, GuidGrouping group)
        {
            return GroupingID(entity) == group.StartingCondition || GroupingID(entity) == group.EndingCondition;
        }

        protected bool GF_Entity_Is_GroupingStart(N entity)
        {
            return DataSourceGroupings.Any(g => g.StartingCondition == GroupingID(entity));
        }

        protected bool GF_Entity_Is_GroupingEnd(N entity)
        {
            return DataSourceGroupings.Any(g => g.EndingCondition == GroupingID(entity));
        }
        #endregion

        #region Action Queue Actions
        /// <summary>
        /// Creates a new N and adds it to the DataSource. The new object is placed directly after the end of the given group,
        /// or at the end of the collection when no group is given, and the group is extended to end at the new object.
        /// </summary>
        public override void Action_Entity_Add(GuidGrouping group, bool doSync)
        {
            // Taking the last ordered item as the new one assumes that Generate_Child_DataSource
            // gives the new item the highest ordered index. For example, with A, B, C, D and group
            // A..B, the new item X is removed from the list, inserted at index 2 to give A, B, X,
            // C, D, and the items are renumbered 0 to 4.
            using (new DebugStopWatch("Action_Entity_Add[" + this.GetType().Name + "]"))
            {
                /* Add at end of total collection. Add to DataSource */
                DataSource_Add(Generate_Child_DataSource());
                List<N> orderedDS = Get_DataSource_As_OrderedList();
                N newEntity = Enumerable.Last(orderedDS);
                orderedDS.Remove(newEntity);

                // The new item goes right after the group's end item, or at the end when there is
                // no group. The group's end, and that of each group around it ending on the same
                // item, is then moved onto it, so they grow by one.
                int startIndex = group != null ? orderedDS.IndexOf(GetEntityByGroupingID(group.EndingCondition)) + 1 : orderedDS.Count;

                orderedDS.Insert(startIndex, newEntity);
                Resolve_OrderedIndices(orderedDS);
                if (group != null)
                {
                    // The old end is captured before any change, because the search for enclosing
                    // groups compares their ends with it.
                    Guid old_endingCondition = group.EndingCondition;
                    // This line moves only groups that share the old end and strictly contain the
                    // group. The group itself fails GF_Group_Contains (an equal range is not
                    // contained), so the next line moves its end separately.
                    DataSourceGroupings.Where(gg => gg.EndingCondition == old_endingCondition && GF_Group_Contains(gg, group)).ToList().ForEach(gg => gg.EndingCondition = GroupingID(newEntity));
                    group.EndingCondition = GroupingID(newEntity);
                }
                if (doSync)
                    CollectionRoot.SyncFromDataSource();
            }
        }

        /// <summary>
        /// Inserts objects at the desired OrderedIndex of this collection. 
        /// The objects passed into this function must already exist, as they will be added to the parent collection, not created and then added. 
        /// </summary>
        public virtual void Action_Import_At(int importIndex, List<N> objectsToImport, List<GuidGrouping> groupsToImport, bool doSync)
        {
            // Positions are set before the objects are added, so each imported item is already
            // numbered when it joins the DataSource. For example, importing X and Y at index 1
            // into A, B, C gives A, X, Y, B, C numbered 0 to 4. importIndex must be between 0 and
            // the current count, or InsertRange throws ArgumentOutOfRangeException.
            using (new NestedDesigner.NDLoader<GuidGroupedObjectCollectionDesigner<M, N, O>>(this))
            {
                List<N> ordered = Get_DataSource_As_OrderedList();
                ordered.InsertRange(importIndex, Get_List_As_OrderedList(objectsToImport));
                Resolve_OrderedIndices(ordered);

                objectsToImport.ForEach(n => { DataSource_Add(n); });
                // Imported groups are added as they are, with no boundary changes. An existing
                // range such as A..B now also covers anything imported between those two items.
                groupsToImport.ForEach(gg => { DataSourceGroupings_Add(gg); });

                if (doSync)
                    CollectionRoot.SyncFromDataSource();
            }
        }

  
        public override void Action_Entity_Remove(N toRemove, bool doSync)
        {
            using (new DebugStopWatch("Action_Entity_Remove[" + this.GetType().Name + "]"))
            {
                List<N> orderedDS = Get_DataSource_As_OrderedList();
                // The group to check is taken from the designer for the innermost group holding
                // the item, and it is null when the item sits at the top level.
                GroupedObjectCollectionDesigner<M, N, GuidGrouping, O> designer = GF_Designer_GetDesignerForGroup(GF_Group_Containing_Exclusive(toRemove));
                GuidGrouping group = designer.Grouping;

                /* If the object being removed is within a group that holds only one group and the object being removed, UnGroup the parent, and then remove the object */
                if (group != null && GF_Group_Contained_Groups_Exclusive(group).Count == 1 && GF_Group_Contained_Objects_Exclusive(group).Count == 1)
                {
                    Action_Group_UnGroup(group, false);
                }
                // Boundaries have to move before the item is removed and renumbered, because the
                // neighbouring item is found at the removed item's current index plus or minus
                // one.
                Resolve_Groupings_Before_Remove(toRemove);
                orderedDS.Remove(toRemove);
                // Renumbering closes the gap so that indices stay contiguous, which later
                // neighbour lookups depend on.
                Resolve_OrderedIndices(orderedDS);
                DataSource_Remove(toRemove);
                if (doSync)
                    CollectionRoot.SyncFromDataSource();
            }
        }

        /// <summary>
        /// Moves an object out of the group that directly contains it. 
        /// It also removes the groupings that surround the object unwound, and corrects the IndexOrder as appropriate. 
        /// </summary>
        public override void Action_Entity_UnGroup(N toUnGroup, bool doSync)
        {
            using (new DebugStopWatch("Action_Entity_UnGroup[" + this.GetType().Name + "]"))
            {
                List<N> orderedDS = Get_DataSource_As_OrderedList();
                GuidGrouping containingGroup = GF_Group_Containing_Exclusive(toUnGroup);

                // Counting the two boundary items, a group that holds two items would be left with
                // one after the move, so the whole group is dissolved instead.
                if (GF_Group_Contained_Objects(containingGroup).Count == 2)
                {
                    Action_Group_UnGroup(containingGroup, false);
                }
                else
                {
                    // Finds the group that directly wraps the containing group. SingleOrDefault
                    // throws if more than one grouping lists it as a direct child.
                    GuidGrouping higherOrderGroupingToUpDate = DataSourceGroupings.DefaultIfEmpty(null).SingleOrDefault(g => GF_Group_Contained_Groups_Exclusive(g).Contains(containingGroup));

                    Resolve_Groupings_Before_Remove(toUnGroup);
                    orderedDS.Remove(toUnGroup);
                    // The item is placed right after the wrapping group's end, or at the very end
                    // of the list when there is no wrapper. For example, with A..F wrapping B..D,
                    // ungrouping C gives A, B, D, E, F, C.
                    N endEntity = higherOrderGroupingToUpDate != null ? GetEntityByGroupingID(higherOrderGroupingToUpDate.EndingCondition) : Enumerable.LastOrDefault(orderedDS);
                    orderedDS.Insert(orderedDS.IndexOf(endEntity) + 1, toUnGroup);
                    Resolve_OrderedIndices(orderedDS);
                    if (higherOrderGroupingToUpDate != null)
                    {
                        Guid old_endingCondition = higherOrderGroupingToUpDate.EndingCondition;
                        Guid new_endingCondition = GroupingID(toUnGroup);
                        // The wrapper, and any other group ending on the same item, is extended to
                        // the moved item, so it stays inside the wrapper. The containing group is
                        // left out so that it does not stretch back over the item it just lost.
                        DataSourceGroupings.Where(gg => gg != containingGroup && gg.EndingCondition == old_endingCondition).ToList().ForEach(gg => gg.EndingCondition = new_endingCondition);
                    }
                }
                if (doSync)
                    CollectionRoot.SyncFromDataSource();
            }
        }

        /// <summary>
        /// Groups the given objects into a GuidGrouping that starts at the first and ends at the last of them by OrderedIndex.
        /// If a grouping with the same Start and End points already exists, only its group data is replaced by the data passed in.
        /// doSync determines whether the collection root is synced from the DataSource afterwards; pass false when calling 
        /// this function repeatedly and sync once at the end.
        /// </summary>
        public override void Action_Group_Add(List<N> toGroup, O groupData, bool doSync)
        {
            using (new DebugStopWatch("Action_Group_Add[" + this.GetType().Name + "]"))
            {
                // The range runs from the lowest to the highest ordered index among the given
                // items, whatever order they are passed in. An empty list makes First throw
                // InvalidOperationException.
                List<N> ordered = toGroup.OrderBy(x => Get_OrderedIndex(x)).ToList();
                GuidGrouping toAdd = new GuidGrouping(GroupingID(ordered.First()), GroupingID(ordered.Last()));

                // A duplicate range is matched by boundary Guids, not by reference. If two stored
                // groupings share both boundaries, SingleOrDefault throws
                // InvalidOperationException.
                GuidGrouping matching = DataSourceGroupings.DefaultIfEmpty(null).SingleOrDefault(gg => gg != null && gg.EndingCondition == toAdd.EndingCondition && gg.StartingCondition == toAdd.StartingCondition);

                if (matching != null)
                {
                    GroupingDataLookup[matching] = groupData;
                    SyncGroupingDataTo(matching);
                }
                else
                {
                    DataSourceGroupings_Add(toAdd);
                    GroupingDataLookup.Add(toAdd, groupData);
                    // The lookup entry has to exist before syncing, because SyncGroupingDataTo
                    // reads it through the dictionary indexer.
                    SyncGroupingDataTo(toAdd);
                }

                if (doSync)
                    CollectionRoot.SyncFromDataSource();
            }
        }

        /// <summary>
        /// Removes a GuidGrouping from the DataSourceGroupings, and all of the objects that lie along it's associated group domain.
        /// </summary>
        public override void Action_Group_Remove(GuidGrouping group, bool doSync)
        {
            using (new DebugStopWatch("Action_Group_Remove[" + this.GetType().Name + "]"))
            {
                // Members and nested groups are collected before anything changes, because
                // ungrouping and removing items alters what later range queries would return.
                List<N> grouped = GF_Group_Contained_Objects(group);
                List<GuidGrouping> grpsToModify = GF_Group_Contained_Groups(group);
                grpsToModify.Add(group);

                GroupedObjectCollectionDesigner<M, N, GuidGrouping, O> parentDesigner = GF_Designer_GetDesignerForGroup(group);

                /* If the group being removed is wrapped by another group that holds exactly two groups and no objects of its own, then UnGroup that wrapper */
                if (parentDesigner.ParentDesigner is GroupedObjectCollectionDesigner<M, N, GuidGrouping, O> && parentDesigner.ParentDesigner != CollectionRoot)
                {
                    GuidGrouping higherOrder = (parentDesigner.ParentDesigner as GroupedObjectCollectionDesigner<M, N, GuidGrouping, O>).Grouping;
                    if (GF_Group_Contained_Groups_Exclusive(higherOrder).Count == 2 && GF_Group_Contained_Objects_Exclusive(higherOrder).Count == 0)
                    {
                        grpsToModify.Add(higherOrder);
                    }
                }

                // All of the affected groups are dissolved before any item is removed, so the
                // removals do not shift boundaries of groups that are about to disappear.
                foreach (GuidGrouping gg in grpsToModify)
                {
                    Action_Group_UnGroup(gg, false);
                }

                foreach (N n in grouped)
                {
                    // Each removal renumbers the DataSource, which is fine because the list holds
                    // item references, not positions.
                    Action_Entity_Remove(n, false);
                }

                if (doSync)
                    CollectionRoot.SyncFromDataSource();
            }
        }

  
        /// <summary>
        /// A null group, meaning the top level, is ignored. Items keep any join data already
        /// written to them, because only the lookup entry and the grouping are removed.
        /// </summary>
        public override void Action_Group_UnGroup(GuidGrouping group, bool doSync)
        {
            if (group != null)
            {
                using (new DebugStopWatch("Action_Group_UnGroup[" + GetType().Name + "]"))
                {
                    GroupingDataLookup.Remove(group);
                    DataSourceGroupings_Remove(group);
                    if (doSync)
                        CollectionRoot.SyncFromDataSource();
                }
            }
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Equality is by both boundary Guids, so two separate GuidGrouping instances over the same
        /// range count as equal.
        /// </summary>
        protected override bool Groups_Are_Equal(GuidGrouping a, GuidGrouping b)
        {
            return (a.EndingCondition == b.EndingCondition && a.StartingCondition == b.StartingCondition);
        }

        #endregion

        #region Object Operations

        #region Order Operations
        public virtual int Get_OrderedIndex(N entity)
        {
            throw new NotImplementedException("");
        }

        /// <summary>
        /// The item is returned only when exactly one item has the index. No match, or a duplicated
        /// index, gives default(N).
        /// </summary>
        public virtual N Get_By_OrderedIndex(int orderedIndex)
        {
            if (DataSource.Count(n => Get_OrderedIndex(n) == orderedIndex) == 1)
            {
                return DataSource.Single(n => Get_OrderedIndex(n) == orderedIndex);
            }
            else
            {
                return default(N);
            }
        }

        protected virtual void Set_OrderedIndex(N entity, int value)
        {
            throw new NotImplementedException("");
        }

        #region Ordered Lists
        public List<N> Get_DataSource_As_OrderedList()
        {
            return Get_List_As_OrderedList(DataSource.ToList());
        }

        /// <summary>
        /// OrderBy is stable, so items with equal indices keep their order in the input list.
        /// </summary>
        public List<N> Get_List_As_OrderedList(List<N> entities)
        {
            return entities.OrderBy(rr => Get_OrderedIndex(rr)).ToList();
        }

        /// <summary>
        /// Each item's index becomes its position in the list. For example, [C(5), A(0)] becomes C
        /// = 0 and A = 1. IndexOf returns the first match, so a list holding the same item twice
        /// gives both entries the first position.
        /// </summary>
        protected void Resolve_OrderedIndices(List<N> newOrder)
        {
            foreach (N n in newOrder)
                Set_OrderedIndex(n, newOrder.IndexOf(n));
        }
        #endregion
        #endregion

        #region Problem Solving
        protected override void Resolve_Groupings_Before_Remove(N toBeRemoved)
        {
            if (GF_Entity_Is_GroupingStart(toBeRemoved))
            {
                // For example, with A(0), B(1), C(2) and group A..C, removing A moves the start to
                // B, giving B..C. If there is no next item, the group keeps its start.
                N toInherit = DataSource.DefaultIfEmpty(default(N)).SingleOrDefault(n => Get_OrderedIndex(n) == Get_OrderedIndex(toBeRemoved) + 1);
                if (toInherit != null)
                    DataSourceGroupings.Where(gg => gg.StartingCondition == GroupingID(toBeRemoved)).ToList().ForEach(gg => gg.StartingCondition = GroupingID(toInherit));
            }
            else if (GF_Entity_Is_GroupingEnd(toBeRemoved))
            {
                // Removing an end item moves the ends of groups that finish on it back to the item
                // before it, so A..C loses C and becomes A..B.
                N toInherit = DataSource.DefaultIfEmpty(default(N)).SingleOrDefault(n => Get_OrderedIndex(n) == Get_OrderedIndex(toBeRemoved) - 1);
                if (toInherit != null)
                    DataSourceGroupings.Where(gg => gg.EndingCondition == GroupingID(toBeRemoved)).ToList().ForEach(gg => gg.EndingCondition = GroupingID(toInherit));
            }
            // After the boundaries move, any grouping that isValidGrouping rejects is removed.
            DataSourceGroupings.Where(gg => !isValidGrouping(gg)).ToList().ForEach(gg => DataSourceGroupings_Remove(gg));
        }
        #endregion
        #endregion       

        #region Preserver
        /// <summary>
        /// Encapsulates a certain state of GroupPreserver in which CollectionRoot.DataSourceGroupings are retained. This object should
        /// be used in a using statement such that the behavior of Marshalling Occurs in the inside of the using statement
        /// and DataSourceGroupings are checked against their start and end conditions at the end of the using statement to Preserve their Existance appropriately. 
        /// </summary>
        public class GroupPreserver<T> : IDisposable where T : GuidGroupedObjectCollectionDesigner<M, N, O>
        {
            /// <summary>
            /// Maps a copy of each grouping to the ordered indices of its members at construction
            /// time.
            /// </summary>
            private Dictionary<GuidGrouping, List<int>> d_PersistedMemberLookup;

            private T m_target;
            public T Target
            {
                get
                {
                    return m_target;
                }
            }
            /// <summary>
            /// The item count at construction; Dispose rebuilds the groups only when the count is
            /// still the same.
            /// </summary>
            private int m_InitialCount;

            public GroupPreserver(T target)
            {
                m_target = target;
                d_PersistedMemberLookup = new Dictionary<GuidGrouping, List<int>>();
                m_InitialCount = Target.DataSource.Count;
                // The keys are new GuidGrouping copies, so later changes to the live groupings do
                // not alter the snapshot.
                Target.DataSourceGroupings.ToList().ForEach(group =>
                {
                    List<int> inGroupByOrderedIndex = new List<int>();
                    // Indices come in ascending order because GF_Group_Contained_Objects returns a
                    // sorted list, so First and Last in Dispose are the group's lowest and highest
                    // positions.
                    Target.GF_Group_Contained_Objects(group).ForEach(obj => { inGroupByOrderedIndex.Add(Target.Get_OrderedIndex(obj)); });
                    d_PersistedMemberLookup.Add(new GuidGrouping(group.StartingCondition, group.EndingCondition), inGroupByOrderedIndex);
                });

            }

            public void Dispose()
            {
                // If items were added or removed, the recorded positions no longer line up, and
                // the groupings are left as they are.
                if (m_InitialCount == Target.DataSource.Count)
                {
                    Target.DataSourceGroupings.ToList().ForEach(g => Target.DataSourceGroupings_Remove(g));
                    d_PersistedMemberLookup.Keys.ToList().ForEach(gGuid =>
                    {
                        List<int> objsContained = d_PersistedMemberLookup[gGuid];
                        // Groups are kept on positions, not on items. A group that covered
                        // positions 2 to 4 is rebuilt from whichever items now hold 2 and 4 after
                        // the reordering.
                        gGuid.StartingCondition = Target.GroupingID(Target.Get_By_OrderedIndex(objsContained.First()));
                        gGuid.EndingCondition = Target.GroupingID(Target.Get_By_OrderedIndex(objsContained.Last()));
                        Target.DataSourceGroupings_Add(gGuid);
                    });
                }
            }
        }
        #endregion
    }
}
