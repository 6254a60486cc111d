/*
 * Specializes the grouped collection designer for entity collections whose groups are keyed by
 * Guid. Setting DataSource first runs Validate on every entity, then hands the collection to the
 * base designer. A designer counts as dirty or valid by checking only the entities in its own
 * group, through the static functions below. Entities are matched by ID, adds and removes go
 * straight to the collection, and each entity gets an EntityDesigner child.
 */
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace YourSiteExplorer.NestedDesignerHost
{
    public abstract class GroupedEntityCollectionDesigner<M, N, O> : GuidGroupedObjectCollectionDesigner<M, N, O>
        where M : IEntityCollection, IEnumerable<N>
        where N : IEntity, new()
    {
        public M DataSource
        {
            get
            {
                return base.DataSource;
            }
            set
            {
                // ToList enumerates the whole collection before anything is assigned, so every
                // entity is validated first; a null value makes Enumerable.ToList throw
                // ArgumentNullException before base.DataSource is touched.
                Enumerable.ToList<N>(value).ForEach(n => n.Validate());
                base.DataSource = value;
            }
        }

        #region Constructors
        public GroupedEntityCollectionDesigner(NestedDesignerHost.Interfaces.INestedDesignerHost hostControl, Func<ObjectDesigner<M>, bool> isDirty, Func<ObjectDesigner<M>, bool> isValid, Func<ObjectDesigner<N>, bool> isChildDirty, Func<ObjectDesigner<N>, bool> isChildValid)
            : base(hostControl, isDirty, isValid, isChildDirty, isChildValid) { }
        /// <summary>
        /// The shorter constructors plug in the group-wide dirty and valid functions and pass null
        /// for both child functions.
        /// </summary>
        public GroupedEntityCollectionDesigner(NestedDesignerHost.Interfaces.INestedDesignerHost hostControl)
            : this(hostControl, f_isDirtyFunction, f_isValidFunction, null, null) { }

        public GroupedEntityCollectionDesigner(NestedDesigner parentDesigner, Func<ObjectDesigner<M>, bool> isDirty, Func<ObjectDesigner<M>, bool> isValid, Func<ObjectDesigner<N>, bool> isChildDirty, Func<ObjectDesigner<N>, bool> isChildValid)
            : base(parentDesigner, isDirty, isValid, isChildDirty, isChildValid)
        { }

        public GroupedEntityCollectionDesigner(NestedDesigner parentDesigner)
            : this(parentDesigner, f_isDirtyFunction, f_isValidFunction, null, null) {  }

        protected GroupedEntityCollectionDesigner(GroupedEntityCollectionDesigner<M, N, O> parentDesigner, GuidGrouping group, O groupData,
            Func<ObjectDesigner<M>, bool> isDirty, Func<ObjectDesigner<M>, bool> isValid, Func<ObjectDesigner<N>, bool> isChildDirty, Func<ObjectDesigner<N>, bool> isChildValid)
            : base(parentDesigner, group, groupData, isDirty, isValid, isChildDirty, isChildValid) { }
        protected GroupedEntityCollectionDesigner(GroupedEntityCollectionDesigner<M, N, O> parentDesigner, GuidGrouping group, O groupData)
            : this(parentDesigner, group, groupData, f_isDirtyFunction, f_isValidFunction, null, null) { }
        #endregion Constructors

        #region Static Functions
        /// <summary>
        /// Dirty when any entity in this designer's group is dirty; an empty group is never dirty.
        /// </summary>
        static Func<ObjectDesigner<M>, bool> f_isDirtyFunction = (ObjectDesigner<M> This) => (This as GroupedEntityCollectionDesigner<M, N, O>).InGroup.Any(n => n.IsDirty);
        /// <summary>
        /// Valid unless some entity in the group is invalid, so an empty group counts as valid.
        /// </summary>
        static Func<ObjectDesigner<M>, bool> f_isValidFunction = (ObjectDesigner<M> This) => !(This as GroupedEntityCollectionDesigner<M, N, O>).InGroup.Any(n => !n.IsValid);

        static Func<ObjectDesigner<N>, bool> f_isChildDirtyFunction = (ObjectDesigner<N> This) => This.DataSource.IsDirty;
        static Func<ObjectDesigner<N>, bool> f_isChildValidFunction = (ObjectDesigner<N> This) => This.DataSource.IsValid;
        #endregion Static Functions

        #region GroupedObjectCollectionDesignerBase<M, G, O> Implementation
        protected override N GetEntityByGroupingID(Guid groupingID) {
            // SingleOrDefault throws if two entities share the grouping ID; when none matches, a
            // fresh N is returned without being added to DataSource.
            var result = Enumerable.SingleOrDefault<N>(DataSource, e => GroupingID(e) == groupingID);
            if (result == null) { result = new N(); }
            return result;
        }

        protected override bool Objects_Are_Equal(N a, N b)
        {
            // Only IDs are compared, so two distinct instances with the same ID count as one;
            // designer reuse during sync depends on this.
            return a.ID == b.ID;
        }

        protected override void DataSource_Remove(N toRemove)
        {
            DataSource.Remove(toRemove);
        }

        protected override void DataSource_Add(N toAdd)
        {
            DataSource.Add(toAdd);
        }

        protected override GroupedObjectCollectionDesigner<M, N, GuidGrouping, O> Generate_Group_Designer(GuidGrouping group, O groupData)
        {
            throw new NotImplementedException();
        }

        protected override ObjectDesigner<N> Generate_Child_Designer(N entity)
        {
            // Each child is an EntityDesigner parented to this designer and marked as an
            // Object-level designer.
            return new EntityDesigner<N>(this, Types.Object) { DataSource = entity };
        }
        #endregion GroupedObjectCollectionDesignerBase<M, G, O> Implementation
    }
}
