// Stand-in for CSLA .NET: the field manager that holds a business object's managed property values
// with a dirty flag per field, and rolls child objects' state up to their owner.
using System;
using System.Collections.Generic;

namespace Csla.Core.FieldManager
{
    public interface IFieldData : ITrackStatus
    {
        string Name { get; }
        object Value { get; set; }
        void MarkClean();
    }

    /// <summary>One managed value.</summary>
    [Serializable]
    public class FieldData<T> : IFieldData
    {
        private T _data;
        private bool _isDirty;

        public FieldData(string name) { Name = name; }

        public string Name { get; }
        public virtual T Value
        {
            get { return _data; }
            set { _data = value; _isDirty = true; }
        }
        object IFieldData.Value
        {
            get { return _data; }
            set { Value = value == null ? default(T) : (T)value; }
        }
        private ITrackStatus Child => _data as ITrackStatus;

        public bool IsDirty => Child != null ? Child.IsDirty : _isDirty;
        public bool IsSelfDirty => IsDirty;
        public bool IsValid => Child == null || Child.IsValid;
        public bool IsSelfValid => IsValid;
        public bool IsDeleted => false;
        public bool IsNew => false;
        public bool IsSavable => IsDirty && IsValid;
        public void MarkClean() { _isDirty = false; }
    }

    /// <summary>Values of the managed properties of one object, by registered property.</summary>
    [Serializable]
    public class FieldDataManager
    {
        private readonly Type _objectType;
        private readonly Dictionary<string, IFieldData> _fields = new Dictionary<string, IFieldData>();

        public FieldDataManager(Type objectType) { _objectType = objectType; }

        public List<IPropertyInfo> GetRegisteredProperties()
        {
            return PropertyInfoManager.GetRegisteredProperties(_objectType);
        }

        public bool FieldExists(IPropertyInfo property) => _fields.ContainsKey(property.Name);

        public IFieldData GetFieldData(IPropertyInfo property)
        {
            IFieldData data;
            return _fields.TryGetValue(property.Name, out data) ? data : null;
        }

        internal FieldData<P> GetOrCreate<P>(PropertyInfo<P> property)
        {
            IFieldData data;
            if (!_fields.TryGetValue(property.Name, out data))
            {
                var created = new FieldData<P>(property.Name);
                created.Value = property.DefaultValue;
                created.MarkClean();
                _fields[property.Name] = data = created;
            }
            return (FieldData<P>)data;
        }

        internal IFieldData GetOrCreate(IPropertyInfo property)
        {
            IFieldData data;
            if (!_fields.TryGetValue(property.Name, out data))
            {
                var type = typeof(FieldData<>).MakeGenericType(property.Type);
                data = (IFieldData)Activator.CreateInstance(type, property.Name);
                data.Value = property.DefaultValue;
                data.MarkClean();
                _fields[property.Name] = data;
            }
            return data;
        }

        public void RemoveField(IPropertyInfo property) { _fields.Remove(property.Name); }

        public bool IsDirty()
        {
            foreach (var f in _fields.Values) if (f.IsDirty) return true;
            return false;
        }

        public bool IsValid()
        {
            foreach (var f in _fields.Values) if (!f.IsValid) return false;
            return true;
        }

        public void MarkClean()
        {
            foreach (var f in _fields.Values) f.MarkClean();
        }

        internal IEnumerable<IFieldData> Fields => _fields.Values;

        internal Dictionary<string, object> Snapshot()
        {
            var copy = new Dictionary<string, object>();
            foreach (var kv in _fields) copy[kv.Key] = kv.Value.Value;
            return copy;
        }

        internal void Restore(Dictionary<string, object> snapshot)
        {
            foreach (var kv in _fields)
            {
                object v;
                if (snapshot.TryGetValue(kv.Key, out v)) kv.Value.Value = v;
            }
        }
    }
}
