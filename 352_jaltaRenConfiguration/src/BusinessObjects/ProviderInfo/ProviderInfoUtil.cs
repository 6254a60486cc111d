using System;
using System.Data;
using jaltaRen.Framework.Common.SerializationServices;

namespace jaltaRen.Configuration.BusinessObjects.ProviderInfo
{
    /// <summary>
    /// Reads and writes a provider's settings table: one row a setting, with its Key, the Caption
    /// the SMS service gives it and its Value (the columns SmsProviderPage shows).
    /// </summary>
    public static class ProviderInfoUtil
    {
        public const string KeyColumn = "Key";
        public const string CaptionColumn = "Caption";
        public const string ValueColumn = "Value";

        /// <summary>
        /// A settings table with an empty value for each (key, caption) the SMS service names.
        /// </summary>
        public static DataTable GetTableFromTupleArray(Tuple<string, string>[] properties)
        {
            var table = new DataTable();
            table.Columns.Add(KeyColumn, typeof(string));
            table.Columns.Add(CaptionColumn, typeof(string));
            table.Columns.Add(ValueColumn, typeof(string));
            foreach (var property in properties)
            {
                AddRowToTable(table, property.Item1, property.Item2, string.Empty);
            }
            return table;
        }

        public static void AddRowToTable(DataTable table, string key, string caption, string value)
        {
            table.Rows.Add(key, caption, value);
        }

        public static bool HasValueFor(DataTable table, string key)
        {
            return RowFor(table, key) != null;
        }

        /// <summary>
        /// The value of the setting, null when the table has no row for the key.
        /// </summary>
        public static string GetValueFor(DataTable table, string key)
        {
            var row = RowFor(table, key);
            return row == null ? null : row[ValueColumn] as string;
        }

        /// <summary>
        /// Sets the setting's value, adding a row (captioned by its key) when the table has none.
        /// </summary>
        public static void SetValueOn(DataTable table, string key, string value)
        {
            var row = RowFor(table, key);
            if (row == null)
            {
                AddRowToTable(table, key, key, value);
            }
            else
            {
                row[ValueColumn] = value;
            }
        }

        /// <summary>
        /// The table from its stored text, as DataSetUtil.ToString wrote it.
        /// </summary>
        public static DataTable Deserialize(string providerString)
        {
            return providerString.FromXml<DataTable>();
        }

        private static DataRow RowFor(DataTable table, string key)
        {
            if (table == null)
            {
                return null;
            }
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Deleted && key == row[KeyColumn] as string)
                {
                    return row;
                }
            }
            return null;
        }
    }
}
