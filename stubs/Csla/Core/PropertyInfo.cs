// Stand-in for CSLA .NET: property metadata (PropertyInfo<T>, IPropertyInfo, RelationshipTypes) and
// the per-type registry that RegisterProperty fills and FieldManager.GetRegisteredProperties reads.
using System;
using System.Collections.Generic;

namespace Csla
{
    /// <summary>How a registered property relates to its owner and where its value is kept.</summary>
    [Flags]
    public enum RelationshipTypes
    {
        None = 0,
        Child = 1,
        LazyLoad = 2,
        PrivateField = 4,
        Private = 8,
        Foreign = 16,
        LinkedPrimitive = 32
    }

    /// <summary>Metadata of one business object property.</summary>
    [Serializable]
    public class PropertyInfo<T> : Core.IPropertyInfo, IComparable
    {
        private readonly T _defaultValue;
        private readonly bool _hasDefault;

        public PropertyInfo(string name) : this(name, null, RelationshipTypes.None) { }
        public PropertyInfo(string name, RelationshipTypes relationship) : this(name, null, relationship) { }
        public PropertyInfo(string name, string friendlyName) : this(name, friendlyName, RelationshipTypes.None) { }
        public PropertyInfo(string name, string friendlyName, RelationshipTypes relationship)
        {
            Name = name;
            FriendlyNameValue = friendlyName;
            RelationshipType = relationship;
            Index = -1;
        }
        public PropertyInfo(string name, string friendlyName, T defaultValue)
            : this(name, friendlyName, defaultValue, RelationshipTypes.None) { }
        public PropertyInfo(string name, string friendlyName, T defaultValue, RelationshipTypes relationship)
            : this(name, friendlyName, relationship)
        {
            _defaultValue = defaultValue;
            _hasDefault = true;
        }

        private string FriendlyNameValue { get; }
        public string Name { get; }
        public string FriendlyName => string.IsNullOrEmpty(FriendlyNameValue) ? Name : FriendlyNameValue;
        public Type Type => typeof(T);
        public RelationshipTypes RelationshipType { get; }
        public int Index { get; set; }

        /// <summary>Default value: the one given, else "" for strings and default(T) otherwise.</summary>
        public virtual T DefaultValue
        {
            get
            {
                if (_hasDefault) return _defaultValue;
                if (typeof(T) == typeof(string)) return (T)(object)string.Empty;
                return default(T);
            }
        }
        object Core.IPropertyInfo.DefaultValue => DefaultValue;

        // Storage mapping the program's data layer reads and writes.
        public string FieldName { get; set; }
        public Type FieldType { get; set; }
        public string SecondaryTableName { get; set; }
        public string PrimaryJoinFieldName { get; set; }
        public string SecondaryJoinFieldName { get; set; }
        public Core.IPropertyInfo LinkedProperty { get; set; }

        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(Name, (obj as Core.IPropertyInfo)?.Name);
        }

        public override string ToString() => Name;
    }
}

namespace Csla.Core
{
    /// <summary>Untyped view of a registered property.</summary>
    public interface IPropertyInfo
    {
        string Name { get; }
        string FriendlyName { get; }
        Type Type { get; }
        object DefaultValue { get; }
        RelationshipTypes RelationshipType { get; }
        int Index { get; set; }
        string FieldName { get; set; }
        Type FieldType { get; set; }
        string SecondaryTableName { get; set; }
        string PrimaryJoinFieldName { get; set; }
        string SecondaryJoinFieldName { get; set; }
        IPropertyInfo LinkedProperty { get; set; }
    }

    /// <summary>Registered properties, per business object type, in registration order.</summary>
    public static class PropertyInfoManager
    {
        private static readonly Dictionary<Type, List<IPropertyInfo>> _byType = new Dictionary<Type, List<IPropertyInfo>>();

        public static P RegisterProperty<P>(Type objectType, P info) where P : IPropertyInfo
        {
            lock (_byType)
            {
                List<IPropertyInfo> list;
                if (!_byType.TryGetValue(objectType, out list))
                    _byType[objectType] = list = new List<IPropertyInfo>();
                info.Index = list.Count;
                list.Add(info);
            }
            return info;
        }

        /// <summary>The properties of the type and of its base types, base types first.</summary>
        public static List<IPropertyInfo> GetRegisteredProperties(Type objectType)
        {
            var chain = new List<Type>();
            for (var t = objectType; t != null && t != typeof(object); t = t.BaseType)
                chain.Insert(0, t);
            var result = new List<IPropertyInfo>();
            foreach (var t in chain)
            {
                // make sure the type's static fields (where registration happens) have run
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (var nested in t.GetNestedTypes(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                    if (nested.IsAbstract && nested.IsSealed && !nested.ContainsGenericParameters)
                        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(nested.TypeHandle);
                lock (_byType)
                {
                    List<IPropertyInfo> list;
                    if (_byType.TryGetValue(t, out list)) result.AddRange(list);
                }
            }
            return result;
        }
    }
}
