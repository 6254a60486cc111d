// Stand-in for CSLA .NET: Csla.BusinessListBase<T,C>, the editable list of child objects. It sets
// itself as each child's parent, keeps removed children in DeletedList (marked deleted) until the
// save, rolls the children's dirty/valid state up, and supports undo and Save.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Csla.Core;
using Csla.Validation;

namespace Csla
{
    [Serializable]
    public abstract class BusinessListBase<T, C> : ExtendedBindingList<C>, IEditableCollection, IParent, ISavable, ICloneable
        where T : BusinessListBase<T, C>
        where C : IEditableBusinessObject
    {
        // field names are read and written by name by the program (see EntityCollection)
        private List<C> _deletedList;
        private bool _completelyRemoveChild;
        private bool _isChild;
        [NonSerialized] private IParent _parent;
        private Stack<KeyValuePair<List<C>, List<C>>> _undoStack = new Stack<KeyValuePair<List<C>, List<C>>>();
        [NonSerialized] private EventHandler<SavedEventArgs> _saved;

        protected BusinessListBase()
        {
            AllowNew = false;
        }

        /// <summary>Children removed from the list since the last save.</summary>
        protected List<C> DeletedList => _deletedList ?? (_deletedList = new List<C>());

        public bool ContainsDeleted(C item) => _deletedList != null && _deletedList.Contains(item);

        #region State

        [Browsable(false)] public bool IsChild => _isChild;
        protected void MarkAsChild() => _isChild = true;

        [Browsable(false)] public virtual bool IsDirty => (_deletedList != null && _deletedList.Count > 0) || this.Any(c => c.IsDirty);
        [Browsable(false)] public bool IsSelfDirty => IsDirty;
        [Browsable(false)] public virtual bool IsValid => this.All(c => c.IsValid);
        [Browsable(false)] public bool IsSelfValid => IsValid;
        [Browsable(false)] public virtual bool IsSavable => IsDirty && IsValid;
        bool ITrackStatus.IsDeleted => false;
        bool ITrackStatus.IsNew => false;

        #endregion

        #region Parent and children

        [Browsable(false)]
        protected IParent Parent => _parent;
        IParent IParent.Parent => _parent;
        protected virtual void SetParent(IParent parent) => _parent = parent;
        void IEditableCollection.SetParent(IParent parent) => SetParent(parent);

        protected override void InsertItem(int index, C item)
        {
            item.EditLevelAdded = EditLevel;
            item.SetParent(this);
            base.InsertItem(index, item);
        }

        /// <summary>Removes a child; unless it is new (or removal is complete) it goes to DeletedList to be deleted on save.</summary>
        protected override void RemoveItem(int index)
        {
            var child = this[index];
            OnRemovingItem(child);
            base.RemoveItem(index);
            if (!_completelyRemoveChild)
            {
                child.DeleteChild();
                if (!child.IsNew && !DeletedList.Contains(child)) DeletedList.Add(child);
            }
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(0);
            base.ClearItems();
        }

        protected override void SetItem(int index, C item)
        {
            var old = this[index];
            if (!ReferenceEquals(old, item))
            {
                if (!_completelyRemoveChild)
                {
                    old.DeleteChild();
                    if (!old.IsNew && !DeletedList.Contains(old)) DeletedList.Add(old);
                }
                item.EditLevelAdded = EditLevel;
                item.SetParent(this);
            }
            base.SetItem(index, item);
        }

        void IParent.RemoveChild(IEditableBusinessObject child) => Remove((C)child);
        void IEditableCollection.RemoveChild(IEditableBusinessObject child) => Remove((C)child);
        void IParent.ApplyEditChild(IEditableBusinessObject child) { }

        #endregion

        #region Undo

        protected int EditLevel => _undoStack.Count;

        public void BeginEdit()
        {
            foreach (var child in this) child.BeginEdit();
            _undoStack.Push(new KeyValuePair<List<C>, List<C>>(this.ToList(), DeletedList.ToList()));
        }

        public void CancelEdit()
        {
            if (_undoStack.Count == 0) return;
            var state = _undoStack.Pop();
            var raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                while (Count > 0) base.RemoveItem(0);
                foreach (var child in state.Key) base.InsertItem(Count, child);
                _deletedList = state.Value;
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }
            foreach (var child in this) child.CancelEdit();
            foreach (var child in DeletedList) child.CancelEdit();
            ResetBindings();
        }

        public void ApplyEdit()
        {
            if (_undoStack.Count == 0) return;
            _undoStack.Pop();
            foreach (var child in this) child.ApplyEdit();
        }

        #endregion

        #region Save and clone

        public virtual T Save()
        {
            if (IsChild) throw new NotSupportedException("A child list can not be saved directly");
            if (EditLevel > 0) throw new InvalidOperationException("List is still being edited and can not be saved");
            if (!IsValid) throw new ValidationException("List is not valid and can not be saved");
            T result;
            try
            {
                result = IsDirty ? DataPortal.Update<T>((T)this) : (T)this;
            }
            catch (Exception ex)
            {
                OnSaved(null, ex, null);
                throw;
            }
            OnSaved(result, null, null);
            return result;
        }

        object ISavable.Save() => Save();
        void ISavable.SaveComplete(object newObject) => OnSaved((T)newObject, null, null);

        public event EventHandler<SavedEventArgs> Saved
        {
            add { _saved = (EventHandler<SavedEventArgs>)Delegate.Combine(_saved, value); }
            remove { _saved = (EventHandler<SavedEventArgs>)Delegate.Remove(_saved, value); }
        }

        protected virtual void OnSaved(T newObject, Exception error, object userState)
        {
            _saved?.Invoke(this, new SavedEventArgs(newObject, error, userState));
        }

        public virtual T Clone() => (T)ObjectCloner.Clone(this);
        object ICloneable.Clone() => Clone();

        [OnDeserialized]
        private void OnDeserializedHandler(StreamingContext context)
        {
            _undoStack = _undoStack ?? new Stack<KeyValuePair<List<C>, List<C>>>();
            foreach (var child in this) child.SetParent(this);
            if (_deletedList != null) foreach (var child in _deletedList) child.SetParent(this);
            OnDeserialized(context);
        }

        protected virtual void OnDeserialized(StreamingContext context) { }

        #endregion

        #region Data access (called by the data portal)

        protected virtual void DataPortal_Create() { }
        protected virtual void DataPortal_Fetch(object criteria) => throw new NotSupportedException("Fetch not implemented");
        protected virtual void DataPortal_Update() => throw new NotSupportedException("Update not implemented");
        protected virtual void DataPortal_Delete(object criteria) => throw new NotSupportedException("Delete not implemented");
        protected virtual void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }

        #endregion
    }
}

namespace Csla.Core
{
    /// <summary>A BindingList that tells before an item goes and can take many items at once.</summary>
    [Serializable]
    public class ExtendedBindingList<T> : BindingList<T>
    {
        [NonSerialized] private EventHandler<RemovingItemEventArgs> _removingItem;

        public event EventHandler<RemovingItemEventArgs> RemovingItem
        {
            add { _removingItem = (EventHandler<RemovingItemEventArgs>)Delegate.Combine(_removingItem, value); }
            remove { _removingItem = (EventHandler<RemovingItemEventArgs>)Delegate.Remove(_removingItem, value); }
        }

        protected void OnRemovingItem(T removedItem) => _removingItem?.Invoke(this, new RemovingItemEventArgs(removedItem));

        public void AddRange(IEnumerable<T> range)
        {
            foreach (var item in range) Add(item);
        }
    }

    public class RemovingItemEventArgs : EventArgs
    {
        public RemovingItemEventArgs(object removingItem) { RemovingItem = removingItem; }
        public object RemovingItem { get; }
    }
}
