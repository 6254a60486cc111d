/*
 * Binds business entities and entity collections to the nested designer tree. EntityDesigner shows
 * one IEntity and reports its dirty and valid state through static delegates handed to the
 * ObjectDesigner base. EntityCollectionDesigner holds a collection of entities and supplies an
 * EntityDesigner as the child designer for an entity. It also offers add, remove and reorder
 * actions. Each action edits the collection inside an NDLoader scope and then calls
 * SyncFromDataSource, so the host view reloads only when the outermost scope closes.
 */
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace YourSiteExplorer.NestedDesignerHost
{
    public class EntityDesigner<T> : ObjectDesigner<T> where T : IEntity
    {

        #region Types
        public enum Types
        { Root, Branch, Node };

        #endregion Types

        /// <summary>
        /// Hides the base property to expose the value typed as T; when the base holds null,
        /// default(T) is returned.
        /// </summary>
        public new T DataSource
        {
            get
            {
                if (base.DataSource != null)
                {
                    return base.DataSource;
                }
                return default(T);
            }
            set
            {
                base.DataSource = value;
            }
        }

        public EntityDesigner(YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost hostControl, Enum designerType)
            : base(hostControl, designerType, f_isDirtyFunction, f_isValidFunction)
        {

        }

        public EntityDesigner(NestedDesigner parentDesigner, Enum designerType)
            : base(parentDesigner, designerType, f_isDirtyFunction, f_isValidFunction)
        {

        }

        /// <summary>
        /// Each call reads the bound entity's own flags at that moment; static initialization
        /// places both delegates before any constructor passes them to the base.
        /// </summary>
        private static Func<ObjectDesigner<T>, bool> f_isDirtyFunction = This => { return This.DataSource.IsDirty; };
        private static Func<ObjectDesigner<T>, bool> f_isValidFunction = This => { return This.DataSource.IsValid; };
    }

    public class EntityCollectionDesigner<M, N> : ObjectCollectionDesigner<M, N>
        where M : IEntityCollection, IEnumerable<N>
        where N : IEntity
    {

        public new M DataSource
        {
            get
            {
                if (base.DataSource != null)
                {
                    return base.DataSource;
                }
                return default(M);
            }
            set
            {
                // Every entity is validated before the collection is stored; a null value makes
                // Enumerable.ToList throw ArgumentNullException, so the previous DataSource stays
                // in place.
                Enumerable.ToList<N>(value).ForEach(n => n.Validate());
                base.DataSource = value;
            }
        }

        public EntityCollectionDesigner(YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost hostControl, Enum designerType)
            : base(hostControl, designerType, f_isDirtyFunction, f_isValidFunction, f_isChildDirtyFunction, f_isChildValidFunction)
        {


        }

        public EntityCollectionDesigner(NestedDesigner parentDesigner, Enum designerType)
            : base(parentDesigner, designerType, f_isDirtyFunction, f_isValidFunction, f_isChildDirtyFunction, f_isChildValidFunction)
        { }


        public EntityCollectionDesigner(YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost hostControl)
            : base(hostControl, Types.CollectionRoot, f_isDirtyFunction, f_isValidFunction, f_isChildDirtyFunction, f_isChildValidFunction)
        {


        }

        public EntityCollectionDesigner(NestedDesigner parentDesigner)
            : base(parentDesigner, Types.CollectionRoot, f_isDirtyFunction, f_isValidFunction, f_isChildDirtyFunction, f_isChildValidFunction)
        { }


        /// <summary>
        /// The child designer is parented to this collection designer and receives the entity
        /// through the initializer, after construction.
        /// </summary>
        protected override ObjectDesigner<N> Generate_Child_Designer(N entity)
        { return new EntityDesigner<N>(this, Types.Entity) { DataSource = entity }; }
        //ENTITY LEVEL ACTION
        private void p_Action_Entity_Insert(N entity, int index)
        {
            DataSource.Insert(index, entity);
        }

        /// <summary>
        /// The returned instance is whatever GetByID finds for the entity's ID, which may be a
        /// different object from the argument; the removal itself uses the argument.
        /// </summary>
        private N p_Action_Entity_Remove(N entity)
        {
            N result = (N)DataSource.GetByID(entity.ID);
            DataSource.Remove(entity);
            return result;
        }

        /// <summary>
        /// Callers compute the target index before the removal. Example: an entity at 3 moved up
        /// targets 2 and lands at 2. Moved down it targets 4, and because removal shifts later
        /// items left, inserting at 4 places it just after the entity that was at 4.
        /// </summary>
        private void p_Action_Entity_Move(N entity, int index)
        {
            N toRestore = p_Action_Entity_Remove(entity);
            p_Action_Entity_Insert(toRestore, index);
        }

        public virtual void Action_Entity_New()
        {
            // The loader mutes events across the tree while the item is added and the designers
            // resync; disposing it refreshes appearance and, if it is the last open loader,
            // reloads the view.
            using (new NDLoader<EntityCollectionDesigner<M, N>>(this))
            {
                DataSource.Add(Generate_Child_DataSource());
                SyncFromDataSource();
            }
        }

        public virtual N Action_Object_Remove(N entity)
        {
            // Returns default(N) when the entity is not in the collection.
            var result = Action_Entity_Remove(new List<N>() { entity });
            if (result.Count > 0)
            {
                return result.First();
            }
            return default(N);
        }
        public virtual List<N> Action_Entity_Remove(List<N> entities)
        {
            List<N> result = new List<N>();
            using (new NDLoader<EntityCollectionDesigner<M, N>>(this))
            {
                // Entities not in the collection are skipped, so the result can be shorter than
                // the input; one SyncFromDataSource covers all removals.
                foreach (N entity in entities)
                {
                    if (DataSource.Contains(entity))
                    {
                        result.Add(p_Action_Entity_Remove(entity));
                    }
                }
                SyncFromDataSource();
            }
            return result;
        }

        public virtual void Action_Entity_Move_UP(N entity)
        {
            using (new NDLoader<EntityCollectionDesigner<M, N>>(this))
            {
                p_Action_Entity_Move(entity, DataSource.IndexOf(entity) - 1);
                SyncFromDataSource();
            }
        }

        public virtual void Action_Entity_Move_DOWN(N entity)
        {
            using (new NDLoader<EntityCollectionDesigner<M, N>>(this))
            {
                p_Action_Entity_Move(entity, DataSource.IndexOf(entity) + 1);
                SyncFromDataSource();
            }
        }

        /// <summary>
        /// Any dirty entity makes the collection dirty, and any invalid one makes it invalid; an
        /// empty collection is clean and valid. The cast reaches the typed M DataSource so it can
        /// be enumerated as N.
        /// </summary>
        private static Func<ObjectDesigner<M>, bool> f_isDirtyFunction = This => { return Enumerable.ToList<N>((This as EntityCollectionDesigner<M, N>).DataSource).Any(n => n.IsDirty); };
        private static Func<ObjectDesigner<M>, bool> f_isValidFunction = This => { return !(Enumerable.ToList<N>((This as EntityCollectionDesigner<M, N>).DataSource).Any(n => !n.IsValid)); };
        private static Func<ObjectDesigner<N>, bool> f_isChildDirtyFunction = This => { return This.DataSource.IsDirty; };
        private static Func<ObjectDesigner<N>, bool> f_isChildValidFunction = This => { return This.DataSource.IsValid; };
    }

}
