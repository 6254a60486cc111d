/*
 * Helpers for connection settings held as a three-column key/value DataTable (Caption, Key, Value)
 * built from one shared template. Recorders create tables with CreateFrom or CreateTemplate, read
 * and write single values by key, and rebuild tables from XML with Deserialize.
 * AssertCorrectFormat checks a supplied table against a template and throws
 * BadConnectionDataException at the first mismatch. Key is unique, so each setting appears at most
 * once per table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using jaltaRen.Framework.Common.Data;

namespace jaltaRen.CallRecording
{
    using jaltaRen.CallRecording.Properties;
    public static class ConnectionUtil
    {
        private const string mCaptionColumnName = "Caption";
        private const string mKeyColumnName = "Key";
        private const string mValueColumnName = "Value";
        /// <summary>
        /// Schema-only template built once in the static constructor. Callers only ever receive
        /// copies or clones of it.
        /// </summary>
        private static readonly DataTable mTemplateTable;

        static ConnectionUtil()
        {
            mTemplateTable = new DataTable("Connection Info");
            mTemplateTable.Columns.Add(mCaptionColumnName).Caption = Resources.CaptionColumnCaption;
            // The uniqueness constraint on Key makes adding a second row with the same key throw,
            // for example when CreateFrom is given duplicate keys.
            mTemplateTable.Columns.Add(mKeyColumnName).Unique = true;
            mTemplateTable.Columns.Add(mValueColumnName).Caption = Resources.ValueColumnCaption;
        }

        public static DataTable CreateTemplate(string tableName)
        {
            // Copy brings over schema and rows, but the template has no rows, so the result is an
            // empty table with the given name.
            var newTemplateTable = mTemplateTable.Copy();
            newTemplateTable.TableName = tableName;
            return newTemplateTable;
        }

        public static string GetValueFor(DataTable dataTable, string key)
        {
            // Throws if no row has the key, because First has nothing to return; a DBNull value
            // also makes the string cast fail.
            return (string)GetRowsForKeyFrom(dataTable, key).First()[mValueColumnName];
        }

        public static DataTable CreateFrom(params KeyValuePair<string, string>[] defaultValues)
        {
            // Clone copies only the schema. Each pair becomes a row whose caption and key are both
            // set to the pair's key.
            DataTable table = mTemplateTable.Clone();

            foreach (var entry in defaultValues)
            {
                var row = table.NewRow();
                row[mCaptionColumnName] = entry.Key;
                row[mKeyColumnName] = entry.Key;
                row[mValueColumnName] = entry.Value;
                table.Rows.Add(row);
            }

            return table;
        }

        public static DataTable Deserialize(string serializedConnectionInfo)
        {
            var serializedDoc = new XmlDocument();
            // Clearing the resolver stops the parser from fetching external resources such as
            // DTDs.
            serializedDoc.XmlResolver = null;
            serializedDoc.LoadXml(serializedConnectionInfo);
            var root = serializedDoc.DocumentElement;
            // A missing root or one with no child elements gives null rather than an empty table.
            if (root == null || root.ChildNodes.Count <= 0) return null;

            var dataTable = mTemplateTable.Clone();
            // The first child element names the table, with XML-encoded spaces restored, so
            // "Connection_x0020_Info" becomes "Connection Info" and the rows in the XML map onto
            // this table.
            dataTable.TableName = root.ChildNodes[0].Name.Replace("_x0020_", " ");
            dataTable.ReadXml(new StringReader(serializedConnectionInfo));
            return dataTable;
        }

        /// <summary>
        /// Checks run in this order: not null, same row count, every template column present with
        /// the same data type, then every template key present with a value of the same runtime
        /// type.
        /// </summary>
        public static void AssertCorrectFormat(DataTable connectionInfo, DataTable connectionTemplate)
        {
            AssertNotNull(connectionInfo);
            AssertMatchingRowCount(connectionInfo, connectionTemplate);
            AssertMatchingColumns(connectionInfo, connectionTemplate);
            AssertMatchingKeyValues(connectionInfo, connectionTemplate);
        }

        public static void SetValueOn(DataTable dataTable, string key, object value)
        {
            var row = GetRowsForKeyFrom(dataTable, key);
            if (row.Length == 0) throw new BadConnectionDataException("Key not found in table");
            // The new value must have the same runtime type as the stored one, for example a
            // string replacing a string.
            if (row[0][mValueColumnName].GetType() != value.GetType()) throw new BadConnectionDataException("Value type must match type for key");
            row[0][mValueColumnName] = value;
        }

        public static DataRow[] GetRowsForKeyFrom(DataTable dataTable, string key)
        {
            return DataSetUtil.SelectByColumn(dataTable, mKeyColumnName, key);
        }

        private static void AssertMatchingKeyValues(DataTable connectionInfo, DataTable connectionTemplate)
        {
            foreach (DataRow row in connectionTemplate.Rows)
            {
                var rowKey = (string)row[mKeyColumnName];
                var templateType = row[mValueColumnName].GetType();
                // Single quotes in the key are doubled so the filter stays a valid string literal:
                // a'b becomes 'a''b'.
                var matchingRows = connectionInfo.Select(string.Format("{0} = '{1}'", mKeyColumnName, rowKey.Replace("'", "''")));
                if (matchingRows.Length == 0) throw new BadConnectionDataException(string.Format("ConnectionInfo must have key {0}", rowKey));
                var infoType = matchingRows[0][mValueColumnName].GetType();
                // Runtime types are compared, so a DBNull value on one side does not match a
                // string on the other.
                if (infoType != templateType) throw new BadConnectionDataException(string.Format("ConnectionInfo key {0} expects value of type {1} but was given type {2}", rowKey, templateType, infoType));
            }
        }

        private static void AssertMatchingColumns(DataTable connectionInfo, DataTable connectionTemplate)
        {
            foreach (DataColumn column in connectionTemplate.Columns)
            {
                if (!connectionInfo.Columns.Contains(column.ColumnName)) throw new BadConnectionDataException(string.Format("ConnectionInfo must have column {0}", column.ColumnName));
                if (connectionInfo.Columns[column.ColumnName].DataType != column.DataType) throw new BadConnectionDataException(string.Format("Column {0} must have DataType {1}", column.ColumnName, column.DataType));
            }
        }

        private static void AssertMatchingRowCount(DataTable connectionInfo, DataTable connectionTemplate)
        {
            if (connectionInfo.Rows.Count != connectionTemplate.Rows.Count) throw new BadConnectionDataException("ConnectionInfo must have the same number of rows as the template.");
        }

        private static void AssertNotNull(DataTable connectionInfo)
        {
            if (connectionInfo == null) throw new BadConnectionDataException("ConnectionInfo must not be null");
        }
    }
}
