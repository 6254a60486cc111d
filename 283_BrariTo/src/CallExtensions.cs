/*
 * Turns a call object into a list of database fields by reflection. GetDatabaseFields scans every
 * instance field and then every instance property of the call's runtime type, public or not. Each
 * member marked with a DatabaseFieldAttribute goes through GetDatabaseField or
 * GetDatabaseProperty, which choose a conversion from the attribute's FieldType and the member's
 * CLR type. The fields the call returns from GetExtraDatabaseFields are appended last. A member
 * whose type the declared field type does not support throws InvalidOperationException instead of
 * being skipped, so one badly typed attribute stops the whole list.
 */
using System.Collections.Generic;
using System.Reflection;
using System;

namespace BrariTo
{
    public static class CallExtensions
    {
        /// <summary>
        /// Result order is fields, then properties, then extras. Unmarked members add nothing, and
        /// a Text or DateTime member whose value converts to null is left out.
        /// </summary>
        public static List<IDatabaseField> GetDatabaseFields(this ICall call)
        {
            // The runtime type is used, so members declared by the concrete call class are found,
            // not only those of ICall. Type.GetFields with NonPublic still leaves out private
            // fields declared in base classes.
            var callType = call.GetType();

            // Get list of Private, Public and Non-Private Field Objects of class
            FieldInfo[] Fis = callType.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            PropertyInfo[] Pis = callType.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            List<IDatabaseField> filteredList = new List<IDatabaseField>();

            IDatabaseField dbfield;
            foreach (FieldInfo Fi in Fis)
            {
                dbfield = GetDatabaseField(Fi, call);
                // Members without the attribute come back null and are skipped here.
                if (dbfield != null)
                {
                    filteredList.Add(dbfield);
                }
            }

            IDatabaseField dbproperty;
            // Properties are visited after all fields, so their entries always follow the field
            // entries in the list.
            foreach (PropertyInfo Pi in Pis)
            {
                dbproperty = GetDatabaseProperty(Pi, call);
                if (dbproperty != null)
                {
                    filteredList.Add(dbproperty);
                }
            }

            // A null from GetExtraDatabaseFields, as AbstractCall returns, means no extras; the
            // check is needed because AddRange throws on null.
            var extraFields = call.GetExtraDatabaseFields();
            if (extraFields != null)
            {
                filteredList.AddRange(extraFields);
            }

            return filteredList;
        }

        /// <summary>
        /// Returns the member's attribute, also looking through inherited declarations, or null
        /// when there is none. The attribute allows only one per member, so a length of one is the
        /// only case that yields a value.
        /// </summary>
        private static DatabaseFieldAttribute GetDatabaseFieldAttribute(MemberInfo info)
        {
            var attributes = info.GetCustomAttributes(typeof(DatabaseFieldAttribute), true) as DatabaseFieldAttribute[];

            if (attributes.Length == 1)
            {
                return attributes[0];
            }
            
            return null;
        }

        /// <summary>
        /// Reads the field's current value from the call and wraps it as the attribute says:
        /// Integer and TimeSpan give an IntegerDatabaseField, Long a LongDatabaseField, and Text
        /// and DateTime a TextDatabaseField carrying the attribute's MaxSize. Returns null when
        /// there is no attribute, when a Text or DateTime value comes out null, or when FieldType
        /// has no case here.
        /// </summary>
        private static IDatabaseField GetDatabaseField(FieldInfo fieldInfo, ICall call)
        {
            IDatabaseField databaseField = null;
            DatabaseFieldAttribute attribute = GetDatabaseFieldAttribute(fieldInfo);

            if (attribute != null)
            {
                switch (attribute.FieldType)
                {
                    case DatabaseFieldType.Integer:
                        uint value;
                        // The checks match exact types, so other numeric types such as short or
                        // byte fall through to the exception even under Integer.
                        if (fieldInfo.FieldType == typeof(uint))
                        {
                            value = (uint)fieldInfo.GetValue(call);
                        }
                        else if (fieldInfo.FieldType == typeof(int))
                        {
                            // Unboxing to int first is needed because a boxed int cannot be
                            // unboxed straight to uint. The cast then wraps negatives, so -1 is
                            // stored as 4294967295.
                            value = (uint)(int)fieldInfo.GetValue(call);
                        }
                        else if (fieldInfo.FieldType.IsEnum)
                        {
                            // Convert.ChangeType converts the enum's underlying value, so a member
                            // equal to 3 is stored as 3. A negative underlying value makes it
                            // throw OverflowException.
                            value = (uint)Convert.ChangeType(fieldInfo.GetValue(call), typeof(uint));
                        }
                        else if (fieldInfo.FieldType == typeof(TimeSpan))
                        {
                            TimeSpan timespan = (TimeSpan)fieldInfo.GetValue(call);
                            // Under Integer a TimeSpan is stored as whole seconds, truncated, so
                            // 90.7 seconds becomes 90. The TimeSpan case stores milliseconds
                            // instead.
                            value = (uint)timespan.TotalSeconds;
                        }
                        else
                        {
                            // Throwing here reports a wrongly typed member the first time any call
                            // of that type is converted.
                            throw new InvalidOperationException($"The type: {fieldInfo.FieldType.Name} of the field {fieldInfo.Name} is not supported");
                        }

                        databaseField = new IntegerDatabaseField(attribute.Field, value);
                        break;
                    case DatabaseFieldType.Text:
                        string s = null;

                        if (fieldInfo.FieldType == typeof(string))
                        {
                            s = fieldInfo.GetValue(call) as string;
                        }
                        else if (fieldInfo.FieldType == typeof(int))
                        {
                            // An int is stored as its decimal text, so 42 becomes "42".
                            s = fieldInfo.GetValue(call).ToString() as string;
                        }
                        else
                        {
                            throw new InvalidOperationException($"The type: {fieldInfo.FieldType.Name} of the field {fieldInfo.Name} is not supported");
                        }

                        // A null string member adds no entry at all, not an empty value.
                        if (s != null)
                        {
                            databaseField = new TextDatabaseField(attribute.Field, s, attribute.MaxSize);
                        }
                        break;
                    case DatabaseFieldType.DateTime:
                        string dateTime = null;

                        if (fieldInfo.FieldType == typeof(DateTime))
                        {
                            // The DateTime is stored as text, in the form the interop helper
                            // produces, limited by the attribute's MaxSize.
                            dateTime = BrariTo.Interop.RecorderInteropHelper.DateTimeToExtDandT((DateTime)fieldInfo.GetValue(call));
                        }
                        else
                        {
                            throw new InvalidOperationException($"The type: {fieldInfo.FieldType.Name} of the field {fieldInfo.Name} is not supported");
                        }

                        if (dateTime != null)
                        {
                            databaseField = new TextDatabaseField(attribute.Field, dateTime, attribute.MaxSize);
                        }
                        break;
                    case DatabaseFieldType.TimeSpan:
                        TimeSpan timeSpan = TimeSpan.Zero;

                        if (fieldInfo.FieldType == typeof(TimeSpan))
                        {
                            timeSpan = (TimeSpan)fieldInfo.GetValue(call);
                        }
                        else
                        {
                            throw new InvalidOperationException($"The type: {fieldInfo.FieldType.Name} of the field {fieldInfo.Name} is not supported");
                        }

                        // Stored as whole milliseconds, truncated: 1.5 seconds becomes 1500 and
                        // 0.4 milliseconds becomes 0.
                        databaseField = new IntegerDatabaseField(attribute.Field, (uint)timeSpan.TotalMilliseconds);
                        break;
                    case DatabaseFieldType.Long:
                        ulong v;
                        if (fieldInfo.FieldType == typeof(ulong))
                        {
                            v = (ulong)fieldInfo.GetValue(call);
                        }
                        else if (fieldInfo.FieldType == typeof(long))
                        {
                            // The same unboxing rule as the int case applies, and a negative long
                            // wraps, so -1 becomes 18446744073709551615.
                            v = (ulong)(long)fieldInfo.GetValue(call);
                        }
                        else if (fieldInfo.FieldType.IsEnum)
                        {
                            v = (ulong)Convert.ChangeType(fieldInfo.GetValue(call), typeof(ulong));
                        }
                        else if (fieldInfo.FieldType == typeof(TimeSpan))
                        {
                            TimeSpan timespan = (TimeSpan)fieldInfo.GetValue(call);
                            // As under Integer, a TimeSpan here is stored as whole seconds.
                            v = (ulong)timespan.TotalSeconds;
                        }
                        else
                        {
                            throw new InvalidOperationException($"The type: {fieldInfo.FieldType.Name} of the field {fieldInfo.Name} is not supported");
                        }

                        databaseField = new LongDatabaseField(attribute.Field, v);
                        break;
                }
            }
            return databaseField;
        }

        /// <summary>
        /// Mirrors GetDatabaseField branch for branch, but reads the value through the property
        /// getter with no index arguments instead of from a field. The same type rules, exceptions
        /// and null results apply.
        /// </summary>
        private static IDatabaseField GetDatabaseProperty(PropertyInfo propertyInfo, ICall call)
        {
            IDatabaseField databaseField = null;
            DatabaseFieldAttribute attribute = GetDatabaseFieldAttribute(propertyInfo);

            if (attribute != null)
            {
                switch (attribute.FieldType)
                {
                    case DatabaseFieldType.Integer:
                        uint value;
                        if (propertyInfo.PropertyType == typeof(uint))
                        {
                            value = (uint)propertyInfo.GetValue(call, null);
                        }
                        else if (propertyInfo.PropertyType == typeof(int))
                        {
                            value = (uint)(int)propertyInfo.GetValue(call, null);
                        }
                        else if (propertyInfo.PropertyType.IsEnum)
                        {
                            value = (uint)Convert.ChangeType(propertyInfo.GetValue(call, null), typeof(uint));
                        }
                        else if (propertyInfo.PropertyType == typeof(TimeSpan))
                        {
                            TimeSpan timespan = (TimeSpan)propertyInfo.GetValue(call, null);
                            value = (uint)timespan.TotalSeconds;
                        }
                        else
                        {
                            throw new InvalidOperationException($"The type: {propertyInfo.PropertyType.Name} of the field {propertyInfo.Name} is not supported");
                        }

                        databaseField = new IntegerDatabaseField(attribute.Field, value);
                        break;
                    case DatabaseFieldType.Text:
                        string s = null;

                        if (propertyInfo.PropertyType == typeof(string))
                        {
                            s = propertyInfo.GetValue(call, null) as string;
                        }
                        else if (propertyInfo.PropertyType == typeof(int))
                        {
                            s = propertyInfo.GetValue(call, null).ToString() as string;
                        }
                        else
                        {
                            throw new InvalidOperationException($"The type: {propertyInfo.PropertyType.Name} of the field {propertyInfo.Name} is not supported");
                        }

                        if (s != null)
                        {
                            databaseField = new TextDatabaseField(attribute.Field, s, attribute.MaxSize);
                        }
                        break;
                    case DatabaseFieldType.DateTime:
                        string dateTime = null;

                        if (propertyInfo.PropertyType == typeof(DateTime))
                        {
                            dateTime = BrariTo.Interop.RecorderInteropHelper.DateTimeToExtDandT((DateTime)propertyInfo.GetValue(call, null));
                        }
                        else
                        {
                            throw new InvalidOperationException($"The type: {propertyInfo.PropertyType.Name} of the field {propertyInfo.Name} is not supported");
                        }

                        if (dateTime != null)
                        {
                            databaseField = new TextDatabaseField(attribute.Field, dateTime, attribute.MaxSize);
                        }
                        break;
                    case DatabaseFieldType.TimeSpan:
                        TimeSpan timeSpan = TimeSpan.Zero;

                        if (propertyInfo.PropertyType == typeof(TimeSpan))
                        {
                            timeSpan = (TimeSpan)propertyInfo.GetValue(call, null);
                        }
                        else
                        {
                            throw new InvalidOperationException($"The type: {propertyInfo.PropertyType.Name} of the field {propertyInfo.Name} is not supported");
                        }

                        // Milliseconds here too, matching the field version, so a TimeSpan of 2
                        // seconds is stored as 2000.
                        databaseField = new IntegerDatabaseField(attribute.Field, (uint)timeSpan.TotalMilliseconds);
                        break;
                    case DatabaseFieldType.Long:
                        ulong v;
                        if (propertyInfo.PropertyType == typeof(ulong))
                        {
                            v = (ulong)propertyInfo.GetValue(call, null);
                        }
                        else if (propertyInfo.PropertyType == typeof(long))
                        {
                            v = (ulong)(long)propertyInfo.GetValue(call, null);
                        }
                        else if (propertyInfo.PropertyType.IsEnum)
                        {
                            v = (ulong)Convert.ChangeType(propertyInfo.GetValue(call, null), typeof(ulong));
                        }
                        else if (propertyInfo.PropertyType == typeof(TimeSpan))
                        {
                            TimeSpan timespan = (TimeSpan)propertyInfo.GetValue(call, null);
                            v = (ulong)timespan.TotalSeconds;
                        }
                        else
                        {
                            throw new InvalidOperationException($"The type: {propertyInfo.PropertyType.Name} of the field {propertyInfo.Name} is not supported");
                        }

                        databaseField = new LongDatabaseField(attribute.Field, v);
                        break;
                }
            }
            return databaseField;
        }
    }
}
