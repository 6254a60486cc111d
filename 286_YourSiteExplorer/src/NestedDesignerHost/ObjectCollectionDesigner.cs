/*
 * Shows a collection M of N items by creating one child ObjectDesigner per item.
 * SyncFromDataSource tears down all existing children, then walks the collection and asks the
 * virtual Generate_Child_Designer for each item's designer, copying this designer's AllowDirtying
 * onto it. The collection's own dirty and valid tests go to the ObjectDesigner base, while the
 * per-item tests are kept here for the default child designers. Subclasses override the Generate_
 * methods to supply custom children or to create new collections and items; by default, creating
 * either throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using YourSiteExplorer.NestedDesignerHost.Interfaces;


namespace YourSiteExplorer.NestedDesignerHost
{
    public class ObjectCollectionDesigner<M, N> : ObjectDesigner<M>
        where M : IEnumerable<N>, ICollection
    {
        /// <summary>
        /// Hides the inherited Types member. CollectionRoot is used for this designer, and Entity
        /// for each default per-item child.
        /// </summary>
        new public enum Types
        {
            CollectionRoot,
            Entity
        }

        #region Private Fields

        /// <summary>
        /// Per-item tests passed to each default child designer; this class never evaluates them
        /// itself.
        /// </summary>
        protected Func<ObjectDesigner<N>, bool> f_isChildDirty;
        protected Func<ObjectDesigner<N>, bool> f_isChildValid;

        #endregion

        #region Public Properties
        public new M DataSource
        {
            get
            {
                // Returns default(M) both when nothing is stored and when the stored value is not
                // an M.
                if (base.DataSource is M)
                    return ((M)base.DataSource);
                return default(M);
            }
            set
            {
                base.DataSource = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Every constructor forwards the collection tests to ObjectDesigner and stores the item
        /// tests. This overload and the next take the designer type from the caller.
        /// </summary>
        public ObjectCollectionDesigner(INestedDesignerHost hostControl,
                                        Enum designerType,
                                        Func<ObjectDesigner<M>, bool> isDirtyFunction,
                                        Func<ObjectDesigner<M>, bool> isValidFunction,
                                        Func<ObjectDesigner<N>, bool> isChildDirtyFunction,
                                        Func<ObjectDesigner<N>, bool> isChildValidFunction)
            : base(hostControl, designerType, isDirtyFunction, isValidFunction)
        {
            this.f_isChildDirty = isChildDirtyFunction;
            this.f_isChildValid = isChildValidFunction;
        }

        public ObjectCollectionDesigner(NestedDesigner parentDesigner,
                                        Enum designerType,
                                        Func<ObjectDesigner<M>, bool> isDirtyFunction,
                                        Func<ObjectDesigner<M>, bool> isValidFunction,
                                        Func<ObjectDesigner<N>, bool> isChildDirtyFunction,
                                        Func<ObjectDesigner<N>, bool> isChildValidFunction)
            : base(parentDesigner, designerType, isDirtyFunction, isValidFunction)
        {
            this.f_isChildDirty = isChildDirtyFunction;
            this.f_isChildValid = isChildValidFunction;
        }

        /// <summary>
        /// Forced collection root type
        /// </summary>
        public ObjectCollectionDesigner(INestedDesignerHost hostControl,
                                        Func<ObjectDesigner<M>, bool> isDirtyFunction,
                                        Func<ObjectDesigner<M>, bool> isValidFunction,
                                        Func<ObjectDesigner<N>, bool> isChildDirtyFunction,
                                        Func<ObjectDesigner<N>, bool> isChildValidFunction)
            : base(hostControl, Types.CollectionRoot, isDirtyFunction, isValidFunction)
        {
            // This overload and the next always pass this class's Types.CollectionRoot, whether
            // the parent is a host or another designer.
            this.f_isChildDirty = isChildDirtyFunction;
            this.f_isChildValid = isChildValidFunction;
        }

        /// <summary>
        /// Forced SubDesigner Type
        /// </summary>
        public ObjectCollectionDesigner(NestedDesigner parentDesigner,
                                        Func<ObjectDesigner<M>, bool> isDirtyFunction,
                                        Func<ObjectDesigner<M>, bool> isValidFunction,
                                        Func<ObjectDesigner<N>, bool> isChildDirtyFunction,
                                        Func<ObjectDesigner<N>, bool> isChildValidFunction)
            : base(parentDesigner, Types.CollectionRoot, isDirtyFunction, isValidFunction)
        {
            this.f_isChildDirty = isChildDirtyFunction;
            this.f_isChildValid = isChildValidFunction;
        }

        #endregion

        #region Public Methods


        public override void SyncFromDataSource()
        {
            using (var loader = new NDLoader<ObjectCollectionDesigner<M, N>>(this))
            {
                // Takes the first child on each pass until the list is empty. Each one is removed
                // from Controls and ChildDesigners before it is disposed, so neither list keeps a
                // disposed designer.
                while (ChildDesigners.Count > 0)
                {
                    var oldChild = ChildDesigners.First();
                    Controls.Remove(oldChild);
                    ChildDesigners.Remove(oldChild);
                    oldChild.Dispose();
                }
                // A null collection leaves the designer with no children at all.
                if (this.DataSource != null)
                {
                    List<NestedDesigner> NewChildDesigners = new List<NestedDesigner>();
                    // Children are built in the collection's enumeration order and added together
                    // in one call after the loop.
                    foreach (N obj in DataSource)
                    {
                        ObjectDesigner<N> objectDesigner = Generate_Child_Designer(obj);
                        // Each child copies the current AllowDirtying. A later change on this
                        // designer is not pushed to children that already exist.
                        objectDesigner.AllowDirtying = this.AllowDirtying;
                        NewChildDesigners.Add(objectDesigner);
                    }
                    // Add Children
                    this.AddChildDesigners(NewChildDesigners);
                }
            }
        }
              
        #endregion

        #region Protected Methods

        /// <summary>
        /// Empty hook that subclasses may override.
        /// </summary>
        protected virtual void OnDataSourceSet()
        {
        }

        /// <summary>
        /// Gives the item's zero-based position in enumeration order, or -1 when the collection is
        /// null or lacks the item. For items a, b, c, passing c yields 2; with duplicates, the
        /// first match is reported.
        /// </summary>
        protected int CF_Object_IndexOf(N obj)
        {
            if (this.DataSource != null && this.DataSource.Contains(obj))
            {
                return this.DataSource.ToList().IndexOf(obj);
            }
            return -1;
        }

        /// <summary>
        /// Returns the single matching designer among the GetAll() results. It returns null when
        /// the item is not in the collection or no designer matches. Single throws if more than one
        /// designer matches.
        /// </summary>
        protected ObjectDesigner<N> CF_Designer_GetDesignerForObject(N obj)
        {
            if (this.DataSource.Contains(obj) && this.GetAll().OfType<ObjectDesigner<N>>().Any(d => d.Equals(obj)))
            {
                return this.GetAll().OfType<ObjectDesigner<N>>().Single(d => d.Equals(obj));
            }
            return null;
        }
        #endregion

        #region Virtual Methods
        /// <summary>
        /// The default child is a plain ObjectDesigner&lt;N&gt; of type Entity. Its DataSource is
        /// the item, and its tests are the stored per-item functions.
        /// </summary>
        protected virtual ObjectDesigner<N> Generate_Child_Designer(N obj)
        {
            ObjectDesigner<N> returnValue = new ObjectDesigner<N>(this, Types.Entity, this.f_isChildDirty, this.f_isChildValid) { DataSource = obj };
            return returnValue;
        }

        #region Handling For Empty ObjectCollectionDesigners

        /// <summary>
        /// Generates a new M object, to be assigned to this.DataSource
        /// </summary>
        protected virtual M Generate_This_DataSource()
        {
            // Throws unless a subclass overrides it to create an empty collection.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Generates a new N object, to be held by DataSource (of type M)
        /// </summary>
        protected virtual N Generate_Child_DataSource()
        {
            // Throws unless a subclass overrides it to create a new item for the collection.
            throw new NotSupportedException();
        }
        #endregion
        #endregion
    }
}
