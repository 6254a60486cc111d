using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    /// <summary>
    /// How an EntityDataReader&lt;T&gt; turns an entity into columns. Default gives a fresh copy, so
    /// callers may change it.
    /// </summary>
    public class EntityDataReaderOptions
    {
        public EntityDataReaderOptions(bool exposeNullableTypes, bool flattenRelatedObjects, bool prefixRelatedObjectColumns, bool recreateForeignKeysForEntityFrameworkEntities)
        {
            ExposeNullableTypes = exposeNullableTypes;
            FlattenRelatedObjects = flattenRelatedObjects;
            PrefixRelatedObjectColumns = prefixRelatedObjectColumns;
            RecreateForeignKeysForEntityFrameworkEntities = recreateForeignKeysForEntityFrameworkEntities;
        }

        public static EntityDataReaderOptions Default
        {
            get { return new EntityDataReaderOptions(true, false, true, false); }
        }

        /// <summary>Nullable properties report Nullable&lt;X&gt; as their field type; else X (DataTable needs X).</summary>
        public bool ExposeNullableTypes { get; set; }

        /// <summary>The scalar properties of a related (reference-typed) object become columns too.</summary>
        public bool FlattenRelatedObjects { get; set; }

        /// <summary>Flattened columns are named Related_Property rather than Property.</summary>
        public bool PrefixRelatedObjectColumns { get; set; }

        /// <summary>With an object context, each EntityReference adds its key values as Related_Key columns.</summary>
        public bool RecreateForeignKeysForEntityFrameworkEntities { get; set; }
    }

    /// <summary>
    /// A forward-only IDataReader over a collection of objects: one row an item, one column a public
    /// scalar property (string, primitive, enum, decimal, DateTime, Guid, byte[] ... and their
    /// nullables), read as the collection is enumerated.
    /// </summary>
    public class EntityDataReader<T> : IDataReader
    {
        private sealed class Column
        {
            public string Name;
            public Type Type;
            public Func<object, object> Get;
        }

        private readonly List<Column> mColumns = new List<Column>();
        private readonly IEnumerator<T> mItems;
        private object mCurrent;
        private bool mClosed;

        public EntityDataReader(IEnumerable<T> collection)
            : this(collection, EntityDataReaderOptions.Default, null)
        {
        }

        public EntityDataReader(IEnumerable<T> collection, EntityDataReaderOptions options)
            : this(collection, options, null)
        {
        }

        public EntityDataReader(IEnumerable<T> collection, EntityDataReaderOptions options, ObjectContext context)
        {
            mItems = collection.GetEnumerator();
            foreach (var property in ReadableProperties(typeof(T)))
            {
                var get = (Func<object, object>)property.GetValue;
                if (IsScalar(property.PropertyType))
                {
                    AddColumn(property.Name, property.PropertyType, get, options);
                }
                else if (options.RecreateForeignKeysForEntityFrameworkEntities && context != null && typeof(EntityReference).IsAssignableFrom(property.PropertyType))
                {
                    AddForeignKeys(property, get, options);
                }
                else if (options.FlattenRelatedObjects && !typeof(System.Collections.IEnumerable).IsAssignableFrom(property.PropertyType))
                {
                    foreach (var related in ReadableProperties(property.PropertyType).Where(p => IsScalar(p.PropertyType)))
                    {
                        var name = options.PrefixRelatedObjectColumns ? property.Name + "_" + related.Name : related.Name;
                        var relatedProperty = related;
                        AddColumn(name, related.PropertyType, item => { var owner = get(item); return owner == null ? null : relatedProperty.GetValue(owner); }, options);
                    }
                }
            }
        }

        private static IEnumerable<PropertyInfo> ReadableProperties(Type type)
        {
            // EntityObject's own members (EntityKey, EntityState) are bookkeeping, not data.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && !IsEntityBase(p.DeclaringType));
        }

        private static bool IsEntityBase(Type type)
        {
            return type == typeof(EntityObject) || type == typeof(StructuralObject) || type == typeof(ComplexObject);
        }

        private static bool IsScalar(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(byte[]);
        }

        private void AddColumn(string name, Type type, Func<object, object> get, EntityDataReaderOptions options)
        {
            mColumns.Add(new Column { Name = name, Type = options.ExposeNullableTypes ? type : Nullable.GetUnderlyingType(type) ?? type, Get = get });
        }

        /// <summary>
        /// The key members are the target entity's properties marked EntityKeyProperty; their
        /// values come from the reference's EntityKey, which is set even when the target is not loaded.
        /// </summary>
        private void AddForeignKeys(PropertyInfo property, Func<object, object> get, EntityDataReaderOptions options)
        {
            var target = property.PropertyType.IsGenericType ? property.PropertyType.GetGenericArguments()[0] : null;
            if (target == null)
            {
                return;
            }
            var prefix = property.Name.EndsWith("Reference") ? property.Name.Substring(0, property.Name.Length - "Reference".Length) : property.Name;
            foreach (var key in target.GetProperties().Where(p => p.GetCustomAttributes(typeof(EdmScalarPropertyAttribute), true).Cast<EdmScalarPropertyAttribute>().Any(a => a.EntityKeyProperty)))
            {
                var keyName = key.Name;
                var type = key.PropertyType.IsValueType && Nullable.GetUnderlyingType(key.PropertyType) == null ? typeof(Nullable<>).MakeGenericType(key.PropertyType) : key.PropertyType;
                AddColumn(prefix + "_" + keyName, type, item =>
                {
                    var entityKey = ((EntityReference)get(item))?.EntityKey;
                    return entityKey?.EntityKeyValues?.FirstOrDefault(k => k.Key == keyName)?.Value;
                }, options);
            }
        }

        public int FieldCount
        {
            get { return mColumns.Count; }
        }

        public bool Read()
        {
            if (!mClosed && mItems.MoveNext())
            {
                mCurrent = mItems.Current;
                return true;
            }
            mCurrent = null;
            return false;
        }

        public object GetValue(int i)
        {
            return mColumns[i].Get(mCurrent) ?? DBNull.Value;
        }

        public int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, mColumns.Count);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public bool IsDBNull(int i)
        {
            return GetValue(i) == DBNull.Value;
        }

        public string GetName(int i)
        {
            return mColumns[i].Name;
        }

        public int GetOrdinal(string name)
        {
            int index = mColumns.FindIndex(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                throw new IndexOutOfRangeException(name);
            }
            return index;
        }

        public Type GetFieldType(int i)
        {
            return mColumns[i].Type;
        }

        public string GetDataTypeName(int i)
        {
            return mColumns[i].Type.Name;
        }

        public DataTable GetSchemaTable()
        {
            var table = new DataTable("SchemaTable");
            table.Columns.Add("ColumnName", typeof(string));
            table.Columns.Add("ColumnOrdinal", typeof(int));
            table.Columns.Add("ColumnSize", typeof(int));
            table.Columns.Add("DataType", typeof(Type));
            table.Columns.Add("AllowDBNull", typeof(bool));
            for (int i = 0; i < mColumns.Count; i++)
            {
                var type = mColumns[i].Type;
                table.Rows.Add(mColumns[i].Name, i, -1, Nullable.GetUnderlyingType(type) ?? type, !type.IsValueType || Nullable.GetUnderlyingType(type) != null);
            }
            return table;
        }

        public object this[int i]
        {
            get { return GetValue(i); }
        }

        public object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public bool GetBoolean(int i) { return (bool)GetValue(i); }
        public byte GetByte(int i) { return (byte)GetValue(i); }
        public char GetChar(int i) { return (char)GetValue(i); }
        public DateTime GetDateTime(int i) { return (DateTime)GetValue(i); }
        public decimal GetDecimal(int i) { return (decimal)GetValue(i); }
        public double GetDouble(int i) { return (double)GetValue(i); }
        public float GetFloat(int i) { return (float)GetValue(i); }
        public Guid GetGuid(int i) { return (Guid)GetValue(i); }
        public short GetInt16(int i) { return (short)GetValue(i); }
        public int GetInt32(int i) { return (int)GetValue(i); }
        public long GetInt64(int i) { return (long)GetValue(i); }
        public string GetString(int i) { return (string)GetValue(i); }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            return Copy((byte[])GetValue(i), fieldOffset, buffer, bufferoffset, length);
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            return Copy(GetString(i).ToCharArray(), fieldoffset, buffer, bufferoffset, length);
        }

        private static long Copy<TItem>(TItem[] source, long offset, TItem[] buffer, int bufferOffset, int length)
        {
            if (buffer == null)
            {
                return source.Length;
            }
            int count = (int)Math.Max(0, Math.Min(length, source.Length - offset));
            Array.Copy(source, offset, buffer, bufferOffset, count);
            return count;
        }

        public IDataReader GetData(int i)
        {
            throw new NotSupportedException();
        }

        public int Depth
        {
            get { return 0; }
        }

        public bool IsClosed
        {
            get { return mClosed; }
        }

        public int RecordsAffected
        {
            get { return -1; }
        }

        public bool NextResult()
        {
            return false;
        }

        public void Close()
        {
            mClosed = true;
        }

        public void Dispose()
        {
            Close();
            mItems.Dispose();
        }
    }
}
