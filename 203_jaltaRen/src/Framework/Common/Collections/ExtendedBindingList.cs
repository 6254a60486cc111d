using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// Provides a superset of <see cref="BindingList{T}"/>, providing more detailed notification services.
    /// </summary>
    /// <typeparam name="T">Type held within infrastructure list.</typeparam>
    /// <remarks>The following serializable constructs are provided:
    /// <list type="number">
    /// <item>
    /// <term><see cref="RemovingItem"/></term>
    /// <description>Event which fires once(due to the underlying event demuxer) before an entry is removed from the underlying collection.
    /// </description>
    /// </item>
    /// <item>
    /// <term><see cref="RemovedItem"/></term>
    /// <description>Event which fires once(due to the underlying event demuxer) after an entry is removed from the underlying collection.
    /// </description>
    /// </item>
    /// </list>
    /// </remarks>
    [Serializable]
    public class ExtendedBindingList<T> : BindingList<T>, IExtendedBindingList
    {
        #region Events
        /* Handlers on public static methods, or on public methods of serializable types, are kept with the list when
         * it is serialized; all other handlers are not.
         */

        [NonSerialized]
        private EventHandler<RemovingItemEventArgs> mNonSerializableRemovingHandlers;
        /// <summary>
        /// Field that is serialized with the list, holding the handlers that can be restored after
        /// deserialization.
        /// </summary>
        private EventHandler<RemovingItemEventArgs> mSerializableRemovingHandlers;
        [NonSerialized]
        private EventHandler<RemovingItemEventArgs> mNonSerializableRemovedHandlers;
        private EventHandler<RemovingItemEventArgs> mSerializableRemovedHandlers;

        public event EventHandler<RemovingItemEventArgs> RemovingItem
        {
            add
            {
                // Public instance methods of serializable types and public static methods go to
                // the serialized field. Lambdas, private methods and the rest are dropped on
                // serialization.
                if (value.Method.IsPublic)
                {
                    if (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic)
                    {
                        mSerializableRemovingHandlers += value;
                        return;
                    }
                }

                mNonSerializableRemovingHandlers += value;
            }
            remove
            {
                // Uses the same test as add, so removal looks in the field the handler was added
                // to.
                if (value.Method.IsPublic)
                {
                    if (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic)
                    {
                        mSerializableRemovingHandlers -= value;
                        return;
                    }
                }

                mNonSerializableRemovingHandlers -= value;
            }
        }

        public event EventHandler<RemovingItemEventArgs> RemovedItem
        {
            add
            {
                if (value.Method.IsPublic)
                {
                    if (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic)
                    {
                        mSerializableRemovedHandlers += value;
                        return;
                    }
                }

                mNonSerializableRemovedHandlers += value;
            }
            remove
            {
                if (value.Method.IsPublic)
                {
                    if (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic)
                    {
                        mSerializableRemovedHandlers -= value;
                        return;
                    }
                }

                mNonSerializableRemovedHandlers -= value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>Initializes an empty instance of <see cref="ExtendedBindingList{T}"/>.</summary>
        public ExtendedBindingList()
            : base()
        {
        }

        /// <summary>Initializes an instance of <see cref="ExtendedBindingList{T}"/> with list.</summary>
        public ExtendedBindingList(IList<T> list) :
            base(list)
        {
        }

        #endregion

        /// <summary>Marks the item as being removed from the collection.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected void OnRemovingItem(T removedItem)
        {
            // Non-serialized handlers run first. Each handler group gets its own args instance.
            if (mNonSerializableRemovingHandlers != null)
            {
                mNonSerializableRemovingHandlers(this, new RemovingItemEventArgs(removedItem));
            }
            if (mSerializableRemovingHandlers != null)
            {
                mSerializableRemovingHandlers(this, new RemovingItemEventArgs(removedItem));
            }
        }

        /// <summary>Marks the item as having been removed from the collection.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected void OnRemovedItem(T removedItem)
        {
            if (mNonSerializableRemovedHandlers != null)
            {
                mNonSerializableRemovedHandlers(this, new RemovingItemEventArgs(removedItem));
            }
            if (mSerializableRemovedHandlers != null)
            {
                mSerializableRemovedHandlers(this, new RemovingItemEventArgs(removedItem));
            }
        }

        /// <summary>Provides abstraction for firing <see cref="ExtendedBindingList{T}.RemovingItem"/> and
        /// <see cref="ExtendedBindingList{T}.RemovedItem"/> events.</summary>
        protected override void RemoveItem(int index)
        {
            // The item is captured before removal because the index no longer refers to it
            // afterwards.
            T RemovedItem = this[index];

            // Runs before base removal, so handlers still find the item in the list. ListChanged
            // from the base class fires between the two events.
            OnRemovingItem(RemovedItem);
            base.RemoveItem(index);
            OnRemovedItem(RemovedItem);
        }
    }
}
