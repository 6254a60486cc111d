/*
 * Wraps a data reader in a SafeDataReader and gives typed access to fields of the current record,
 * turning absent or null values into per-type sentinels. Callers advance with NextRecord and read
 * fields. Disposing runs the optional pretask first, then disposes the reader, then each linked
 * item in array order.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using Csla;
using Csla.Data;
using jaltaRen.Framework.Common.Reflection;

namespace jaltaRen.Configuration.BusinessObjects.Reusable
{
    public class QueryResult : IQueryResult, IDisposable
    {
        private readonly Action mPretask;
        private readonly IDisposable[] mLinkedItems;
        private readonly SafeDataReader mReader;

        public QueryResult(IDataReader aReader, params IDisposable[] aLinkedItems) : this(aReader, null, aLinkedItems)
        { }

        public QueryResult(IDataReader aReader, Action aPretask, params IDisposable[] aLinkedItems)
        {
            mPretask = aPretask;
            mLinkedItems = aLinkedItems;
            mReader = new SafeDataReader(aReader);
        }

        public IDataReader GetReader()
        {
            return mReader;
        }

        public TProperty GetField<TProperty>(PropertyInfo<TProperty> aPropertyInfo)
        {
            // The raw value is looked up by the property's FieldName and FieldType, then handed
            // with the property info to the converter.
            return PropertyConverter.GetInstance().FromDb(aPropertyInfo, GetField(aPropertyInfo.FieldName, aPropertyInfo.FieldType));
        }

        public T GetField<T>(string aFieldName)
        {
            return (T) GetField(aFieldName, typeof(T));
        }

        public bool NextRecord()
        {
            return mReader.Read();
        }

        public void Dispose()
        {
            // The pretask runs while the reader is still open, so it can still use it.
            if (mPretask != null) mPretask();
            mReader.Dispose();
            if (mLinkedItems != null) foreach (IDisposable linkedItem in mLinkedItems) linkedItem.Dispose();
        }

        private object GetField(string aFieldName, Type aFieldType)
        {
            DataTable schema = GetReader().GetSchemaTable();
            if (schema.PrimaryKey.IsNullOrEmpty()) schema.PrimaryKey = new[] {schema.Columns[0]};
            return ReaderGetValue(aFieldName, aFieldType);
        }

        private object ReaderGetValue(string aFieldName, Type aFieldType)
        {
            // An unknown field name gives null instead of an exception, so it gets the same
            // sentinel as a null value.
            object retVal = mReader.FieldExists(aFieldName) ? mReader.GetValue(aFieldName) : null;
            return retVal ?? ReaderGetNullValue(retVal, aFieldType);
        }

        private static object ReaderGetNullValue(object aRawReaderValue, Type aType)
        {
            object retVal;

            // Example: asking for an int on a null column returns int.MinValue. Byte uses MaxValue
            // instead, and other types get the result of Default().
            if (aType == typeof(long)) retVal = long.MinValue;
            else if (aType == typeof(int)) retVal = int.MinValue;
            else if (aType == typeof(short)) retVal = short.MinValue;
            else if (aType == typeof(double)) retVal = double.MinValue;
            else if (aType == typeof(byte)) retVal = byte.MaxValue;
            else if (aType == typeof(DateTime)) retVal = DateTime.MinValue;
            else retVal = aType.Default();

            // The raw value passed in is always null here, so INullable types such as SqlInt32
            // come back as null rather than a sentinel.
            return retVal is INullable ? aRawReaderValue : retVal;
        }
    }
}
