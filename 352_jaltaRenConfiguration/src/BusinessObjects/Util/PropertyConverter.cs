/*
 * Converts CSLA property values between the property type and the field type stored in the
 * database, through one shared instance. Register keeps a pair of delegates per property after
 * checking that the database-side type K equals the property's FieldType. ToDb and FromDb both go
 * through ConvertProperty, which calls the stored delegate for a registered property and otherwise
 * falls back to Convert.ChangeType. Reset drops the shared instance, so the next GetInstance
 * starts with an empty map and earlier registrations are gone.
 */
using System.Collections.Generic;
using Csla;
using Csla.Core;
using jaltaRen.Framework.Common.TimeServices;
using System;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    internal class PropertyConverter
    {
        public static PropertyConverter GetInstance()
        {
            return mInstance ?? (mInstance = new PropertyConverter());
        }

        private readonly IDictionary<IPropertyInfo, ConverterPair> mPropertyMap = new Dictionary<IPropertyInfo, ConverterPair>();

        class ConverterPair
        {
            public ConverterPair(Delegate aToDbConvert, Delegate aFromDbConverter)
            {
                ToDbConvert = aToDbConvert;
                FromDbConverter = aFromDbConverter;
            }

            public Delegate ToDbConvert { get; private set; }
            public Delegate FromDbConverter { get; private set; }
        }

        private PropertyConverter()
        {
        }

        public void Register<T, K>(PropertyInfo<T> aPropertyInfo, Func<T, K> aToDbConverter, Func<K, T> aFromDbConverter)
        {
            var actualFieldType = typeof(K);
            if (aPropertyInfo.FieldType != actualFieldType)
            {
                throw new ArgumentException(string.Format("Property {0} FieldType {1} does not match converter functions field type {2}", aPropertyInfo.Name, aPropertyInfo.FieldType, actualFieldType));
            }

            // Dictionary.Add throws ArgumentException if the same property is registered twice, so
            // each property holds exactly one converter pair.
            mPropertyMap.Add(aPropertyInfo, new ConverterPair(aToDbConverter, aFromDbConverter));
        }

        public object ToDb(IPropertyInfo aPropertyInfo, object aValue)
        {
            return ConvertProperty(aPropertyInfo, aValue, aPropertyInfo.FieldType, 
                (aPair => aPair.ToDbConvert));
        }

        public T FromDb<T, K>(PropertyInfo<T> aPropertyInfo, K aValue)
        {
            return (T) ConvertProperty(aPropertyInfo, aValue, typeof (T), (aPair => aPair.FromDbConverter));
        }

        /// <summary>
        /// Takes the local clock time of the offset and clamps it to the range from
        /// TimeUtil.SqlMinDate to SqlMaxDate, so an out-of-range value returns the nearest limit.
        /// </summary>
        public static DateTime ToSqlDateTime(DateTimeOffset aDateTime)
        {
            DateTime dt = aDateTime.LocalDateTime;
            if (dt < TimeUtil.SqlMinDate)
            {
                return TimeUtil.SqlMinDate;
            }

            if (dt > TimeUtil.SqlMaxDate)
            {
                return TimeUtil.SqlMaxDate;
            }

            return dt;
        }

        internal static void Reset()
        {
            mInstance = null;
        }
        
        private object ConvertProperty(IPropertyInfo aPropertyInfo, object aValue, Type aType, Func<ConverterPair, Delegate> aConvertSelector)
        {
            // An exception thrown inside a registered delegate reaches the caller wrapped in the
            // TargetInvocationException that DynamicInvoke raises.
            return mPropertyMap.ContainsKey(aPropertyInfo) ? aConvertSelector(mPropertyMap[aPropertyInfo]).DynamicInvoke(aValue) : Convert.ChangeType(aValue, aType);
        }

        private static PropertyConverter mInstance = new PropertyConverter();
    }
}
