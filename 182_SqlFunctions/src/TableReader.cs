/*
 * Presents a list of result rows, where each ColumnInfo2 row may hold several values under one
 * name, as a reader with fixed string columns. The constructor tries to load the procedure's
 * schema, then BuildColumns scans every row once to derive the column list, sizing each column
 * from the matching schema entry. Reading requires IsClosed to move currentIndex onto a row before
 * GetValue is called. GetValue maps a column name back to a single value, several values joined by
 * separator, or one numbered value. When the connection asks for flat results, each name yields at
 * most one column.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace SqlFunctions
{
    /// <summary>
    /// Reads result rows with repeated values as flat table columns
    /// </summary>
    internal class TableReader : DataReaderBase
    {
        /// <summary>
        /// Column metadata rows in ordinal order; FieldCount, GetRows and ToDataTable all read this
        /// list.
        /// </summary>
        private ItemList<ColumnInfo2> columns = new ItemList<ColumnInfo2>();
        private ItemList<ColumnInfo2> rows = null;
        /// <summary>
        /// Starts at -1, before the first row; IsClosed moves it forward.
        /// </summary>
        private int currentIndex = -1;
        private EntryMap<int, int> indexMap = new EntryMap<int, int>();
        /// <summary>
        /// Appended after every value of a multi-valued name, including the last one.
        /// </summary>
        private string separator = ";";
        private ItemList<ColumnInfo2> columnSchema = new ItemList<ColumnInfo2>();
        private CacheConnection connection;

        public TableReader(string procedureName, ItemList<string> columnNames, ItemList<ColumnInfo2> rows, CacheConnection connection)
        {
            this.rows = rows;
            this.connection = connection;
            try
            {
                // Any failure while loading the schema is swallowed, leaving the empty list from
                // the field initialiser, so every column falls back to the default size.
                columnSchema = connection.GetProcedureSchema(procedureName);
            }
            catch (System.Exception)
            {
            }
            InitializeColumns(procedureName, columnNames, connection.GetFlatProcedureResults());
        }

        private void InitializeColumns(string procedureName, ItemList<string> columnNames, bool flatten)
        {
            bool selectAll = false;
            columns.Clear();
            // An empty list or one containing "*" means all columns, and "*" alongside any other
            // name throws. Either way, the column list is derived from the rows.
            if (columnNames.Size() == 0 || columnNames.IndexOf("*") >= 0)
            {
                selectAll = true;
            }
            if (selectAll)
            {
                if (columnNames.Size() > 1)
                {
                    throw CacheErrors.Create("QueryException", "'*' must be the only column in the query when used.");
                }
            }
            BuildColumns(procedureName, flatten);
        }

        private void BuildColumns(string procedureName, bool flatten)
        {
            int ordinal;
            ItemList<string> seen;
            int rowIndex;
            ColumnInfo2 row;
            string[] names;
            int nameIndex;
            string name;
            int valueCount;
            string groupName;
            ColumnInfo2 column;
            int valueIndex;
            string columnName;
            // No rows means no columns, so FieldCount returns 0.
            if (rows.Size() == 0)
            {
                return;
            }
            ordinal = (int)(0);
            seen = new ItemList<string>();
            for (rowIndex = 0; rowIndex < rows.Size(); rowIndex++)
            {
                row = rows.ItemAt(rowIndex);
                names = row.GetNames();
                for (nameIndex = 0; nameIndex < names.Length; nameIndex++)
                {
                    name = names[nameIndex];
                    valueCount = row.GetValueCount(name);
                    // Flat mode keeps one column per name that has values, and in GetValue that
                    // single column still reads all of the name's values joined together.
                    if (flatten)
                    {
                        valueCount = (valueCount > 0 ? 1 : 0);
                    }
                    // A multi-valued name first gets a group column "name#", then one column per
                    // value. For example, id with one value and tag with two values give id, tag#,
                    // tag#1 and tag#2 with ordinals 0 to 3.
                    if (valueCount > 1)
                    {
                        groupName = (string)(name + "#");
                        if (!seen.Contains(groupName))
                        {
                            column = CreateColumn(procedureName, groupName, ordinal++);
                            columns.Add(column);
                            seen.Add(groupName);
                        }
                    }
                    for (valueIndex = 0; valueIndex < valueCount; valueIndex++)
                    {
                        if (valueCount > 1)
                        {
                            columnName = (string)(name + "#" + CoreHelpers.IntToString(valueIndex + 1));
                        }
                        else
                        {
                            columnName = name;
                        }
                        // seen spans all rows, so each column is added once, at the ordinal where
                        // it first appears. A later row in which tag has three values adds only
                        // tag#3.
                        if (!seen.Contains(columnName))
                        {
                            column = CreateColumn(procedureName, columnName, ordinal++);
                            columns.Add(column);
                            seen.Add(columnName);
                        }
                    }// for
                }
            } // for
        }

        /// <summary>
        /// Size comes from the schema entry whose info:name matches ignoring case; it is "2000"
        /// when there is no such entry or its size is empty. Every column is typed "string".
        /// </summary>
        private ColumnInfo2 CreateColumn(string procedureName, string name, int ordinal)
        {
            ColumnInfo2 schema = FindColumnSchema(name);
            string size = (string)(null);
            if (schema != null)
            {
                size = schema.GetValue("info:columnsize");
            }
            if (size == null || size.Length <= 0)
            {
                size = "2000";
            }
            ColumnInfo2 column = MetadataBuilder.BuildColumnRow(procedureName, name, size, ordinal, "string", false, true, (string)(null), "", "", "", false, (string)(null), false);
            return column;
        }

        private ColumnInfo2 FindColumnSchema(string name)
        {
            // visit all the columns
            EntryEnumerator<ColumnInfo2> iterator = columnSchema.Iterate();
            try
            {
                while (iterator.MoveNext())
                {
                    ColumnInfo2 schema = iterator.Current;
                    if (StringUtil.EqualsIgnoreCase(name, schema.GetValue("info:name")))
                    {
                        return schema;
                    }
                }
            }
            finally
            {
                if (iterator != null)
                    ((IDisposable)iterator).Dispose();
            }
            return null;
        }

        public override List<ColumnInfo2> GetRows()
        {
            List<ColumnInfo2> e = (List<ColumnInfo2>)((ItemList<ColumnInfo2>)columns);
            return e;
        }

        public override DataTable ToDataTable()
        {
            DataTable e = MetadataQueryBuilder.CreateTable((List<ColumnInfo2>)((ItemList<ColumnInfo2>)columns));
            return e;
        }

        public override bool IsClosed()
        {
            bool e;
            // Each call moves currentIndex forward by one and returns true while it is still below
            // the row count; with rows null it returns false without moving.
            e = (rows == (ItemList<ColumnInfo2>)null) ? false : ((++this.currentIndex < rows.Size()) ? true : false);
            return e;
        }

        public override bool Advance()
        {
            // Leaves the index alone and returns true only while currentIndex lies between 0 and
            // the last row.
            if (rows == (ItemList<ColumnInfo2>)null)
                return false;
            if (this.currentIndex < 0)
                return false;
            if (this.currentIndex >= rows.Size())
                return false;
            return true;
        }

        public override object GetValue(int index)
        {
            object e;
            ColumnInfo2 column;
            string columnName;
            ColumnInfo2 row;
            object value;
            int valueCount;
            TextBuilder text;
            int valueIndex;
            if (index < 0 || index >= columns.Size())
            {
                throw new Exception("IndexOutOfRangeException");
            }
            column = columns.ItemAt(index);
            columnName = column.GetValueAt("ColumnName", 0);
            // The row is read at currentIndex, so IsClosed must have moved the index off -1 first.
            row = rows.ItemAt(this.currentIndex);
            value = null;
            // The value is looked up by the column's own name; a group column such as "tag#" reads
            // all values of "tag", and "tag#2" reads the second value of "tag".
            valueCount = row.GetValueCount(columnName);
            // The direct lookup is tried first, so a name that itself contains "#" and has values
            // is read as is. The "#" handling runs only when that lookup finds nothing and "#" is
            // not the first character.
            if (valueCount == 0 && columnName.LastIndexOf('#') > 0)
            {
                int hash = columnName.LastIndexOf('#');
                string baseName = columnName.Substring(0, hash);
                int position;
                if (hash == columnName.Length - 1)
                {
                    columnName = baseName;
                    valueCount = row.GetValueCount(columnName);
                }
                else if (int.TryParse(columnName.Substring(hash + 1), out position) && position >= 1 && position <= row.GetValueCount(baseName))
                {
                    return row.GetValueAt(baseName, position - 1);
                }
            }
            // Reached with a count of 0 when neither the name nor its base has values, or when a
            // numbered suffix is not a number or is out of range; the result is then null.
            if (valueCount == 0)
            {
                value = null;
            }
            else
            {
                if (valueCount == 1)
                {
                    value = row.GetValue(columnName);
                }
                else
                {
                    // Every value is followed by the separator, so values a and b give "a;b;".
                    text = new TextBuilder();
                    for (valueIndex = 0; valueIndex < valueCount; valueIndex++)
                    {
                        text.Append(row.GetValueAt(columnName, valueIndex));
                        text.Append(separator);
                    }
                    value = text.ToString();
                }
            }
            e = value;
            return e;
        }

        public override void Reset()
        {
            // After a reset, rows is null, so HasRows would then dereference null.
            rows = (ItemList<ColumnInfo2>)null;
            // With rows null, IsClosed and Advance both return false.
            this.currentIndex = -1;
        }

        public override bool HasRows()
        {
            bool e = rows.Size() > 0;
            return e;
        }

        public override int FieldCount()
        {
            // This returns the number of columns.
            int e = columns.Size();
            return e;
        }
    }
}
