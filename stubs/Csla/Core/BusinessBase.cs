// Stand-in for CSLA .NET: Csla.Core.BusinessBase, the editable business object. It keeps the
// new/deleted/dirty/child state that the data portal and parents read, managed property values in a
// FieldDataManager, validation rules that run on property changes, n-level undo and IDataErrorInfo.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Csla.Core.FieldManager;
using Csla.Validation;

namespace Csla.Core
{
    [Serializable]
    public abstract class BusinessBase : BindableBase, IEditableBusinessObject, IEditableObject, ICloneable, IDataErrorInfo,
        IParent
    {
        // field names are read and written by name by the program (see Entity.IsChild)
        private bool _isNew = true;
        private bool _isDeleted;
        private bool _isDirty = true;
        private bool _isChild;
        [NotUndoable] private bool _disableIEditableObject;
        [NotUndoable] private bool _bindingEdit;
        [NotUndoable] private int _editLevelAdded;
        [NotUndoable] [NonSerialized] private IParent _parent;
        [NotUndoable] private FieldDataManager _fieldManager;
        [NotUndoable] private ValidationRules _validationRules;
        [NotUndoable] private Stack<KeyValuePair<Dictionary<FieldInfo, object>, Dictionary<string, object>>> _undoStack
            = new Stack<KeyValuePair<Dictionary<FieldInfo, object>, Dictionary<string, object>>>();

        protected BusinessBase()
        {
            InitializeBusinessRules();
        }

        private void InitializeBusinessRules()
        {
            ValidationRules.SetTarget(this);
            AddInstanceBusinessRules();
            AddBusinessRules();
        }

        #region Rules

        protected ValidationRules ValidationRules => _validationRules ?? (_validationRules = CreateValidationRules());

        internal virtual ValidationRules CreateValidationRules() => new ValidationRules(this);

        /// <summary>Override to add the object's rules; runs for each new or deserialized object.</summary>
        protected virtual void AddBusinessRules() { }
        protected virtual void AddInstanceBusinessRules() { }
        protected virtual void AddAuthorizationRules() { }

        [Browsable(false)]
        public virtual BrokenRulesCollection BrokenRulesCollection => ValidationRules.GetBrokenRules();

        public virtual bool CanReadProperty(string propertyName) => true;
        public virtual bool CanReadProperty(string propertyName, bool throwOnFalse)
        {
            var ok = CanReadProperty(propertyName);
            if (!ok && throwOnFalse) throw new System.Security.SecurityException("Property get not allowed: " + propertyName);
            return ok;
        }
        public virtual bool CanWriteProperty(string propertyName) => true;
        public virtual bool CanWriteProperty(string propertyName, bool throwOnFalse)
        {
            var ok = CanWriteProperty(propertyName);
            if (!ok && throwOnFalse) throw new System.Security.SecurityException("Property set not allowed: " + propertyName);
            return ok;
        }
        public virtual bool CanExecuteMethod(string methodName) => true;

        #endregion

        #region State

        [Browsable(false)] public bool IsNew => _isNew;
        [Browsable(false)] public bool IsDeleted => _isDeleted;
        [Browsable(false)] public bool IsChild => _isChild;
        [Browsable(false)] public virtual bool IsSelfDirty => _isDirty || (_fieldManager != null && _fieldManager.IsDirty());
        [Browsable(false)] public virtual bool IsDirty => IsSelfDirty || UndoState.Children(this).OfType<ITrackStatus>().Any(c => c.IsDirty);
        [Browsable(false)] public virtual bool IsSelfValid => ValidationRules.IsValid;
        [Browsable(false)] public virtual bool IsValid => IsSelfValid && (_fieldManager == null || _fieldManager.IsValid())
                                                           && UndoState.Children(this).OfType<ITrackStatus>().All(c => c.IsValid);
        [Browsable(false)] public virtual bool IsSavable => IsDirty && IsValid;

        protected void MarkNew()
        {
            _isNew = true;
            _isDeleted = false;
            MarkDirty();
        }

        protected virtual void MarkOld()
        {
            _isNew = false;
            MarkClean();
        }

        protected void MarkDeleted()
        {
            _isDeleted = true;
            MarkDirty();
        }

        protected void MarkDirty() => MarkDirty(false);

        protected void MarkDirty(bool suppressEvent)
        {
            _isDirty = true;
            if (!suppressEvent) OnUnknownPropertyChanged();
        }

        protected void MarkClean()
        {
            _isDirty = false;
            _fieldManager?.MarkClean();
            OnUnknownPropertyChanged();
        }

        protected void MarkAsChild() => _isChild = true;

        /// <summary>Marks a root object for deletion on its next save.</summary>
        public virtual void Delete()
        {
            if (IsChild) throw new NotSupportedException("Child objects are deleted through their parent");
            MarkDeleted();
        }

        internal void DeleteChild()
        {
            if (!IsChild) throw new NotSupportedException("Only a child can be deleted by its parent");
            MarkDeleted();
        }
        void IEditableBusinessObject.DeleteChild() => DeleteChild();

        [Browsable(false)]
        public bool DisableIEditableObject
        {
            get { return _disableIEditableObject; }
            set { _disableIEditableObject = value; }
        }

        #endregion

        #region Parent

        [Browsable(false)]
        protected IParent Parent => _parent;
        internal object ParentObject => _parent;
        IParent IParent.Parent => _parent;

        protected virtual void SetParent(IParent parent) => _parent = parent;
        void IEditableBusinessObject.SetParent(IParent parent) => SetParent(parent);

        int IEditableBusinessObject.EditLevelAdded
        {
            get { return _editLevelAdded; }
            set { _editLevelAdded = value; }
        }

        void IParent.ApplyEditChild(IEditableBusinessObject child) { }
        void IParent.RemoveChild(IEditableBusinessObject child)
        {
            foreach (var f in _fieldManagerFields())
                if (ReferenceEquals(f.Value, child)) f.Value = null;
        }
        private IEnumerable<IFieldData> _fieldManagerFields() => _fieldManager == null ? Enumerable.Empty<IFieldData>() : _fieldManager.Fields;

        #endregion

        #region Managed properties

        protected FieldDataManager FieldManager => _fieldManager ?? (_fieldManager = new FieldDataManager(GetType()));

        public static PropertyInfo<P> RegisterProperty<P>(Type objectType, PropertyInfo<P> info)
            => PropertyInfoManager.RegisterProperty(objectType, info);

        protected P GetProperty<P>(PropertyInfo<P> propertyInfo)
        {
            CanReadProperty(propertyInfo.Name, true);
            return ReadProperty(propertyInfo);
        }

        protected P GetProperty<P>(PropertyInfo<P> propertyInfo, P field)
        {
            CanReadProperty(propertyInfo.Name, true);
            return field;
        }

        protected object GetProperty(IPropertyInfo propertyInfo)
        {
            CanReadProperty(propertyInfo.Name, true);
            return ReadProperty(propertyInfo);
        }

        protected P ReadProperty<P>(PropertyInfo<P> propertyInfo) => FieldManager.GetOrCreate(propertyInfo).Value;

        protected object ReadProperty(IPropertyInfo propertyInfo) => FieldManager.GetOrCreate(propertyInfo).Value;

        protected void SetProperty<P>(PropertyInfo<P> propertyInfo, P newValue)
        {
            CanWriteProperty(propertyInfo.Name, true);
            var data = FieldManager.GetOrCreate(propertyInfo);
            if (Equals(data.Value, newValue)) return;
            data.Value = newValue;
            HookChild(newValue);
            PropertyHasChanged(propertyInfo.Name);
        }

        protected void SetProperty<P>(PropertyInfo<P> propertyInfo, ref P field, P newValue)
        {
            SetProperty(propertyInfo.Name, ref field, newValue);
        }

        protected void SetProperty<P>(string propertyName, ref P field, P newValue)
        {
            CanWriteProperty(propertyName, true);
            if (Equals(field, newValue)) return;
            field = newValue;
            PropertyHasChanged(propertyName);
        }

        protected void SetProperty(IPropertyInfo propertyInfo, object newValue)
        {
            CanWriteProperty(propertyInfo.Name, true);
            var data = FieldManager.GetOrCreate(propertyInfo);
            if (Equals(data.Value, newValue)) return;
            data.Value = newValue;
            HookChild(newValue);
            PropertyHasChanged(propertyInfo.Name);
        }

        /// <summary>Sets a managed value without rules, dirty marking or events.</summary>
        protected void LoadProperty<P>(PropertyInfo<P> propertyInfo, P newValue)
        {
            var data = FieldManager.GetOrCreate(propertyInfo);
            data.Value = newValue;
            data.MarkClean();
            HookChild(newValue);
        }

        protected void LoadProperty(IPropertyInfo propertyInfo, object newValue)
        {
            var data = FieldManager.GetOrCreate(propertyInfo);
            data.Value = newValue;
            data.MarkClean();
            HookChild(newValue);
        }

        private void HookChild(object value)
        {
            if (value is IEditableBusinessObject child) child.SetParent(this);
            else if (value is IEditableCollection list) list.SetParent(this);
        }

        #endregion

        #region Change notification

        /// <summary>Runs the property's rules, marks the object dirty and raises PropertyChanged.</summary>
        protected virtual void PropertyHasChanged(string propertyName)
        {
            MarkDirty(true);
            var names = ValidationRules.CheckRules(propertyName);
            if (names.Length == 0) OnPropertyChanged(propertyName);
            foreach (var name in names) OnPropertyChanged(name);
        }

        protected virtual void PropertyHasChanged(IPropertyInfo propertyInfo) => PropertyHasChanged(propertyInfo.Name);

        /// <summary>Called from a property's setter: the property is the one whose set_ method called this.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void PropertyHasChanged()
        {
            var name = new System.Diagnostics.StackFrame(1).GetMethod().Name;
            PropertyHasChanged(name.StartsWith("set_", StringComparison.Ordinal) ? name.Substring(4) : name);
        }

        protected virtual void OnPropertyChanged(IPropertyInfo propertyInfo) => OnPropertyChanged(propertyInfo.Name);


        #endregion

        #region Undo

        [Browsable(false)]
        protected int EditLevel => _undoStack.Count;
        int IUndoableObject.EditLevel => EditLevel;

        public void BeginEdit()
        {
            foreach (var child in UndoState.Children(this).ToList()) child.BeginEdit();
            _undoStack.Push(new KeyValuePair<Dictionary<FieldInfo, object>, Dictionary<string, object>>(
                UndoState.Take(this), _fieldManager?.Snapshot()));
            var state = _undoStack.Peek().Key;
            state[typeof(BusinessBase).GetField("_isNew", BindingFlags.Instance | BindingFlags.NonPublic)] = _isNew;
            state[typeof(BusinessBase).GetField("_isDeleted", BindingFlags.Instance | BindingFlags.NonPublic)] = _isDeleted;
            state[typeof(BusinessBase).GetField("_isDirty", BindingFlags.Instance | BindingFlags.NonPublic)] = _isDirty;
        }

        public void CancelEdit()
        {
            if (_undoStack.Count == 0) return;
            var top = _undoStack.Pop();
            UndoState.Restore(this, top.Key);
            if (top.Value != null) _fieldManager?.Restore(top.Value);
            foreach (var child in UndoState.Children(this).ToList()) child.CancelEdit();
            foreach (var property in ValidationRules.GetRuleArgs().Select(a => a.PropertyName).Distinct().ToList())
                ValidationRules.CheckRules(property);
            OnUnknownPropertyChanged();
        }

        public void ApplyEdit()
        {
            if (_undoStack.Count == 0) return;
            _undoStack.Pop();
            foreach (var child in UndoState.Children(this).ToList()) child.ApplyEdit();
            _parent?.ApplyEditChild(this);
        }

        void IEditableObject.BeginEdit()
        {
            if (_disableIEditableObject || _bindingEdit) return;
            _bindingEdit = true;
            BeginEdit();
        }

        void IEditableObject.CancelEdit()
        {
            if (_disableIEditableObject || !_bindingEdit) return;
            _bindingEdit = false;
            CancelEdit();
        }

        void IEditableObject.EndEdit()
        {
            if (_disableIEditableObject || !_bindingEdit) return;
            _bindingEdit = false;
            ApplyEdit();
        }

        #endregion

        #region Clone and serialization

        /// <summary>A deep copy made through serialization.</summary>
        object ICloneable.Clone() => GetClone();

        protected virtual object GetClone() => ObjectCloner.Clone(this);

        [OnDeserialized]
        private void OnDeserializedHandler(StreamingContext context)
        {
            _undoStack = _undoStack ?? new Stack<KeyValuePair<Dictionary<FieldInfo, object>, Dictionary<string, object>>>();
            ValidationRules.SetTarget(this);
            AddInstanceBusinessRules();
            AddBusinessRules();
            foreach (var f in _fieldManagerFields()) HookChild(f.Value);
            OnDeserialized(context);
        }

        protected virtual void OnDeserialized(StreamingContext context) { }

        #endregion

        #region IDataErrorInfo

        string IDataErrorInfo.Error
        {
            get
            {
                if (IsSelfValid) return string.Empty;
                return BrokenRulesCollection.ToString(RuleSeverity.Error);
            }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                var rule = BrokenRulesCollection.GetFirstBrokenRule(columnName);
                return rule?.Description ?? string.Empty;
            }
        }

        #endregion

        #region Data access (called by the data portal)

        protected virtual void DataPortal_Create(object criteria) => DataPortal_Create();
        protected virtual void DataPortal_Create() => ValidationRules.CheckRules();
        protected virtual void DataPortal_Fetch(object criteria) => throw new NotSupportedException("Fetch not implemented");
        protected virtual void DataPortal_Insert() => throw new NotSupportedException("Insert not implemented");
        protected virtual void DataPortal_Update() => throw new NotSupportedException("Update not implemented");
        protected virtual void DataPortal_DeleteSelf() => throw new NotSupportedException("Delete not implemented");
        protected virtual void DataPortal_Delete(object criteria) => throw new NotSupportedException("Delete not implemented");
        protected virtual void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }
        protected virtual void Child_Create() => ValidationRules.CheckRules();

        #endregion
    }
}
