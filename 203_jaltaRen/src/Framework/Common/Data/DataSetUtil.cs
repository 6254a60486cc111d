/*
 * Extension and helper methods for ADO.NET DataSet, DataTable and DataRow cover several jobs:
 * removing a table together with its relations and foreign keys, primary-key lookup and filter
 * expressions built as quoted text, XML loading and saving with gzip or encryption chosen by file
 * extension, and merges whose DataException is rewrapped as MergeFailedException. Lookups share
 * one path: ExpressionBySingleColumn and ExpressionMatching build the filter text, EscapeTicks
 * doubles single quotes in string values, and DataTable.Select or SelectSingle runs it. Loaders
 * read with constraints off and then call EnforceConstraints, which folds row errors into one
 * message. ObjectShredder turns a sequence of objects into a DataTable by reflection, keeping a
 * name-to-ordinal map that grows when more derived instances add members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Text;
using System.Transactions;
using System.Xml;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Framework.Common.Transactions;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Framework.Common.Data
{
    #region MergeFailedException

    /// <summary>
    /// Raised by MergeWithRollback and WrapMerge around a DataException from DataSet.Merge, with
    /// the original exception kept as the inner exception.
    /// </summary>
    [Serializable]
    public class MergeFailedException : Exception
    {
        #region Constructors

        public MergeFailedException() { }

        public MergeFailedException(string aMessage) :
            base(aMessage) { }

        public MergeFailedException(string aMessage, Exception aInnerException) :
            base(aMessage, aInnerException) { }

        /// <summary>
        /// Only the inner exception is given here, so the message is the empty string.
        /// </summary>
        public MergeFailedException(Exception aInnerException) :
            this("", aInnerException) { }

        public MergeFailedException(SerializationInfo aInfo, StreamingContext aContext) :
            base(aInfo, aContext) { }

        #endregion
    }
#endregion
    #region DataSetUtil

    public static class DataSetUtil
    {
        #region ConstraintCollection Extensions

        public static IEnumerable<Constraint> AsEnumerable(
            this ConstraintCollection aCollection)
        {
            return aCollection.Cast<Constraint>();
        }
        #endregion

        #region DataRelationCollection Extensions

        public static IEnumerable<DataRelation> AsEnumerable(
            this DataRelationCollection aCollection)
        {
            return aCollection.Cast<DataRelation>();
        }
        #endregion

        #region DataSet Extensions

        public static void RemoveTable(this DataSet aDataSet, DataTable aDataTable)
        {
            // Relations that use the table as parent or child are removed first, because the
            // Tables collection will not remove a table that still takes part in a relation;
            // ToList snapshots the matches so the collection is not changed while it is being
            // enumerated.
            aDataSet.Relations.AsEnumerable().Where(aRelation => aRelation.ChildTable == aDataTable ||
                                                                 aRelation.ParentTable == aDataTable).ToList().ForEach(aRelation => { aDataSet.Relations.Remove(aRelation); });

            // Foreign keys in other tables that point at this table must also go before the table
            // can be removed; each table's matches are again copied to a list before removal.
            aDataSet.Tables.AsEnumerable().ForEach(delegate(DataTable aTable)
                                                               {
                                                                   aTable.Constraints.AsEnumerable().OfType<
                                                                       ForeignKeyConstraint>().Where(
                                                                           aConstraint =>
                                                                           aConstraint.RelatedTable == aDataTable)
                                                                       .ToList()
                                                                       .ForEach(
                                                                           aConstraint =>
                                                                           aTable.Constraints.Remove((Constraint)aConstraint));
                                                               });

            aDataSet.Tables.Remove(aDataTable);
        }

        /// <summary>
        /// A name with no matching table is a no-op rather than an error.
        /// </summary>
        public static void RemoveTable(this DataSet aDataSet, string aTableName)
        {
            DataTable table = aDataSet.Tables[aTableName];

            if (table != null)
            {
                RemoveTable(aDataSet, table);
            }
        }
        #endregion

        #region DataTableCollection Extensions

        /// <summary>
        /// Cast throws InvalidCastException on enumeration if any table in the collection is not a
        /// T, so this suits a typed DataSet whose tables share a class.
        /// </summary>
        public static IEnumerable<T> AsEnumerable<T>(this DataTableCollection aTableCollection)
            where T : DataTable
        {
            return aTableCollection.Cast<T>();
        }

        public static IEnumerable<DataTable> AsEnumerable(this DataTableCollection aTableCollection)
        {
            return aTableCollection.AsEnumerable<DataTable>();
        }
        #endregion

        #region DataTable Extensions

        public static IEnumerable<DataRow> AsEnumerableAccessible(this DataTable aTable)
        {
            // Skips rows that are Deleted or Detached, whose current values cannot be read.
            return aTable.AsEnumerable().Where(IsAccessible);
        }

        public static T CreateFrom<T>(string aFileName) where T : DataSet, new()
        {
            // Constraints are off while reading so rows load in whatever order the XML has them,
            // for example child rows before their parent; they are checked all at once afterwards.
            T dataSet = new T { EnforceConstraints = false };

            dataSet.ReadXml(aFileName);

            EnforceConstraints(dataSet);

            return dataSet;
        }

        public static DataSet CreateFrom(string aFileName)
        {
            return CreateFrom<DataSet>(aFileName);
        }
        #endregion
        #region DataSet.ReadXml / WriteXml Extensions

        public static void ReadXml(this DataSet aDestDataSet, DataSet aSourceDataSet, XmlReadMode aReadMode)
        {
            // The source is turned into XML text by Serializer.ToXml and read back into the
            // destination, so the destination receives a copy shaped by the chosen read mode
            // rather than shared rows.
            aDestDataSet.ReadXml(new StringReader(Serializer.ToXml(aSourceDataSet)), aReadMode);
        }

        #endregion

        public static DataRow[] SelectByColumn(this DataTable aTable, DataColumn aColumn, object aValue)
        {
            return SelectByColumn(aTable, aColumn.ColumnName, aValue);
        }

        public static DataRow[] SelectByColumn(this DataTable aTable, string aColumnName, object aValue)
        {
            return aTable.Select(ExpressionBySingleColumn(aColumnName, aValue));
        }


        #region DataRow Extensions

        public static DataRow FindMatching(this DataTable aTable, DataRow aDataRow)
        {
            // Reads the key from the row's Default version and looks it up in aTable, which may be
            // a different table with the same key columns; the result is null when no row matches.
            return aTable.FindByPkey(aDataRow.GetPrimaryKey());
        }

        public static object[] GetPrimaryKey(this DataRow aDataRow)
        {
            return GetPrimaryKey(aDataRow, DataRowVersion.Default);
        }

        public static void SetPrimaryKey(this DataRow aDataRow, object[] aPrimaryKey)
        {
            // Values are assigned in the order of the table's key columns, so aPrimaryKey must
            // hold at least that many elements in the same order.
            DataColumn[] dataColumns = aDataRow.Table.PrimaryKey;

            for (int i = 0; i < dataColumns.Length; i++)
            {
                aDataRow[dataColumns[i]] = aPrimaryKey[i];
            }
        }

        /// <summary>
        /// Pass Original for a Deleted row, whose Current values cannot be read; ToRowVersion picks
        /// the right version from a row state.
        /// </summary>
        public static object[] GetPrimaryKey(this DataRow aDataRow, DataRowVersion aRowVersion)
        {
            DataColumn[] dataColumns = aDataRow.Table.PrimaryKey;
            object[] primaryKey = new object[dataColumns.Length];

            for (int i = 0; i < dataColumns.Length; i++)
            {
                primaryKey[i] = aDataRow[dataColumns[i], aRowVersion];
            }

            return primaryKey;
        }
        #endregion

        #region DataTable Extensions

        public static DataRow FindByPkey(this DataTable aTable, params object[] aPkeyValues)
        {
            if(aPkeyValues == null)
            {
                throw new ArgumentNullException("aPkeyValues");
            }

            if (aTable.PrimaryKey.Length != aPkeyValues.Length)
            {
                throw new ArgumentException("aPkeyValues does not match the table primary key count");
            }

            StringBuilder selectStatement = new StringBuilder();
            DataColumn[] dataColumns = aTable.PrimaryKey;

            for (int i = 0; i < dataColumns.Length; i++)
            {
                // Types must match exactly: a long value for an Int32 key column fails here even
                // if the number would fit.
                if (dataColumns[i].DataType != aPkeyValues[i].GetType())
                {
                    throw new ArgumentException("aPkeyValues must match table pkey types");
                }

                if (selectStatement.Length > 0)
                {
                    selectStatement.Append(" AND ");
                }

                // For a two-column key (Id, Code) with values 7 and "A'B" the built filter is
                // "[Id] = '7' AND [Code] = 'A''B'".
                selectStatement.Append(ExpressionBySingleColumn(dataColumns[i].ColumnName, aPkeyValues[i]));
            }

            return aTable.SelectSingle(selectStatement.ToString());
        }

        public static void AddRowToTable(this DataTable aTable, params object[] aRowValues)
        {
            DataRow newRow = aTable.NewRow();
            // Values are taken in column order; when fewer values than columns are given, the
            // remaining columns keep their defaults.
            newRow.ItemArray = aRowValues;
            // Adding the row can throw if it breaks a unique or foreign key constraint while
            // constraints are enforced.
            aTable.Rows.Add(newRow);
        }

        public static DataRow SelectSingle(this DataTable aTable, DataColumn aColumn, object aColumnValue)
        {
            return aTable.SelectSingle(aColumn.ColumnName, aColumnValue);
        }

        public static DataRow SelectSingle(this DataTable aTable, string aColumnName, object aColumnValue)
        {
            return aTable.SelectSingle(ExpressionBySingleColumn(aColumnName, aColumnValue));
        }

        public static DataRow SelectSingle(this DataTable aTable, string aExpression)
        {
            DataRow[] resultSet = aTable.Select(aExpression);
            // Returns the first row in Select's result order when several match, and null when
            // none do.
            return resultSet.Length > 0 ? resultSet[0] : null;
        }
        #endregion

        #region IO.TextReader/Xml.XmlReader CreateFrom

        public static DataSet CreateFrom(TextReader aTextReader, Stream aXmlSchema)
        {
            // XmlReader.Create rejects a null stream, so this overload needs a schema, unlike the
            // XmlReader one below.
            return CreateFrom(XmlReader.Create(aTextReader), XmlReader.Create(aXmlSchema));
        }

        public static DataSet CreateFrom(XmlReader aXmlDataSet, XmlReader aXmlSchema)
        {
            DataSet dataSet = new DataSet { EnforceConstraints = false };

            if (aXmlSchema != null)
            {
                // With no schema reader the DataSet starts with no tables.
                dataSet.ReadXmlSchema(aXmlSchema);
            }

            // IgnoreSchema ignores any inline schema and discards data that does not fit the
            // schema already loaded.
            dataSet.ReadXml(aXmlDataSet, XmlReadMode.IgnoreSchema);

            EnforceConstraints(dataSet);

            return dataSet;
        }
        #endregion
        #region Filtering / Converting

        public static DataTable FilterTable(this DataTable aTable, string aFilterExpression)
        {
            // Clone copies only the schema; ImportRow then copies each selected row's values and
            // row state into the new table, leaving the source unchanged.
            DataTable result = aTable.Clone();
            DataRow[] selection = aTable.Select(aFilterExpression);
            foreach (DataRow item in selection)
            {
                result.ImportRow(item);
            }
            return result;
        }

        public static string ToString(DataTable aTable)
        {
            return Serializer.ToXml(aTable);
        }
        #endregion

        #region Comparison

        public static bool AreEqual(DataTable aTable1, DataTable aTable2)
        {
            // Two null tables also compare as unequal, as does any difference in column or row
            // count.
            if (aTable1 == null || aTable2 == null || aTable1.Columns.Count != aTable2.Columns.Count || aTable1.Rows.Count != aTable2.Rows.Count)
            {
                return false;
            }

            // Columns are matched by name, but rows are compared by position, so the same rows in
            // a different order compare unequal.
            foreach (DataColumn column in aTable1.Columns)
            {
                if (!aTable2.Columns.Contains(column.ColumnName))
                {
                    return false;
                }

                for (int row = 0; row < aTable1.Rows.Count; row++)
                {
                    // Equals treats two DBNull values as equal; a boxed Int32 and a boxed Int64
                    // holding the same number are unequal.
                    if (!aTable1.Rows[row][column.ColumnName].Equals(aTable2.Rows[row][column.ColumnName]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region Utility Methods

        public static void EnforceConstraints(this DataSet aDataSet)
        {
            try
            {
                // Turning enforcement on checks every row against the constraints and throws
                // ConstraintException if any row breaks one, setting row errors as it does so.
                aDataSet.EnforceConstraints = true;
            }
            catch (ConstraintException exception)
            {
                // The rethrown exception carries one line per failing row, gathered from the row
                // errors, with the original exception kept as inner.
                throw new ConstraintException(aDataSet.GetDataSetErrors(), exception);
            }
        }

        public static string GetDataSetErrors(this DataSet aDataSet)
        {
            StringBuilder lBuilder = new StringBuilder();

            foreach (DataTable lTable in aDataSet.Tables)
            {
                if (lTable.HasErrors)
                {
                    foreach (DataRow lRow in lTable.GetErrors())
                    {
                        // Each line has the form "Orders : error text", followed by a line break.
                        lBuilder.AppendFormat(@"{0} : {1}{2}", lTable.TableName, lRow.RowError, Environment.NewLine);
                    }
                }
            }

            return lBuilder.ToString();
        }

        public static string ExpressionBySingleColumn(string aColumnName, object aValue)
        {
            // For column "Name" and value O'Brien this gives "[Name] = 'O''Brien'"; every value is
            // quoted, and DataTable expressions convert the quoted text to the column type when
            // comparing.
            return string.Format("[{0}] = '{1}'", aColumnName, EscapeTicks(aValue));
        }
        #endregion

        #region Select

        public static DataRow[] Select(this DataTable aTable, params Pair<DataColumn, object>[] aCritera)
        {
            return aTable.Select((IEnumerable<Pair<DataColumn, object>>)aCritera);
        }

        public static DataRow[] Select(this DataTable aTable, IEnumerable<Pair<DataColumn, object>> aCritera)
        {
            StringBuilder lBuilder = new StringBuilder();
            // Every criterion is followed by " AND ", and RemoveLast(4) is then applied to the
            // builder to drop the final AND.
            aCritera.ForEach(aPair => lBuilder.AppendFormat("{0} AND ", ExpressionBySingleColumn(aPair.First, aPair.Second)));
            lBuilder.RemoveLast(4);

            return aTable.Select(lBuilder.ToString());
        }

        public static DataRow[] Select(this DataTable aTable, params Pair<string, object>[] aCritera)
        {
            // Names are resolved to DataColumns through the table's Columns indexer before the
            // DataColumn overload builds the expression.
            return aTable.Select(aCritera.Select(aPair => new Pair<DataColumn, object>(aTable.Columns[aPair.First], aPair.Second)));
        }
        #endregion

        #region Merging

        public static void MergeWithRollback(ref DataSet aMergeTarget, DataSet aMergeSource)
        {
            // transaction for scoping
            Transactional<DataSet> trans = new Transactional<DataSet>(aMergeTarget);
            try
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    trans.Value.Merge(aMergeSource);
                    // Complete is reached only when Merge returns without throwing.
                    scope.Complete();
                }
                aMergeTarget = trans.Value;
            }
            catch (DataException exception)
            {
                // On failure the caller's reference is still set from trans.Value before the
                // exception is rewrapped, so the caller receives the wrapper's value rather than
                // its own earlier reference.
                aMergeTarget = trans.Value;
                throw new MergeFailedException(exception);
            }
        }
        #endregion

        #region Field Setters and Getters

        public static void SetExistingField<T>(this DataRow aDataRow, string aColumnName, T aValue)
        {
            if (aDataRow.Table.Columns.Contains(aColumnName))
            {
                // Reads the current value first so the field is written only when it differs,
                // which avoids the write and the row-state change a write makes; a missing column
                // is ignored silently.
                T d = aDataRow.Field<T>(aColumnName);

                if (!object.Equals(d, aValue))
                {
                    aDataRow.SetField(aColumnName, aValue);
                }
            }
        }

        public static T GetFieldOrDefault<T>(this DataRow aDataRow, string aColumnName)
        {
            return aDataRow.GetFieldOrDefault<T>(aColumnName, DataRowVersion.Default);
        }

        public static T GetFieldOrDefault<T>(this DataRow aDataRow, string aColumnName, DataRowVersion aRowVersion)
        {
            if (aDataRow != null)
            {
                if (aDataRow.Table.Columns.Contains(aColumnName))
                {
                    // A null row, a missing column or a DBNull value each yield default(T), for
                    // example 0 for int.
                    if (!(aDataRow.IsNull(aDataRow.Table.Columns[aColumnName], aRowVersion)))
                    {
                        // This is an unboxing cast, so T must match the stored type exactly:
                        // reading an Int32 column as long throws InvalidCastException.
                        return (T)aDataRow[aColumnName, aRowVersion];
                    }
                }
            }

            return default(T);
        }
        /// <summary>
        /// The column's value as a long, or long.MinValue (not set) when the row, the column or the
        /// value is missing.
        /// </summary>
        public static long GetLongFieldOrMinimum(this DataRow aDataRow, string aColumnName)
        {
            // Convert.ToInt64 accepts any convertible value, so an Int32 5, a decimal 5 or the
            // string "5" all return 5.
            return aDataRow != null && aDataRow.Table.Columns.Contains(aColumnName) && !aDataRow.IsNull(aColumnName)
                ? Convert.ToInt64(aDataRow[aColumnName])
                : long.MinValue;
        }
        #endregion

        #region DataSetUtil Merge Overloads

        public static void MergeEx(this DataSet aMergeTarget, DataSet aMergeSource)
        {
            WrapMerge(() => aMergeTarget.Merge(aMergeSource));
        }

        public static void Merge(this DataSet aDataSet, IEnumerable<DataRow> aChanges)
        {
            // DataSet's own Merge(DataRow[]) instance method is chosen for the array, not this
            // extension, so this does not call itself.
            WrapMerge(() => aDataSet.Merge(aChanges.ToArray()));
        }

        #endregion

        #region DataSet Creation

        public static DataTable ToDataTable<T>(this IEnumerable<T> aSource)
        {
            // A new ObjectShredder is built per call, so its column map starts empty each time.
            return new ObjectShredder<T>().Shred(aSource);
        }
        #endregion
        #region DataSet Zipped XML File Io

        public static void WriteXmlCompressed(this DataSet aDataSet, string aFileName)
        {
            // WriteSchema puts the schema in the file, so ReadXmlCompressed with Auto can rebuild
            // the tables without one supplied.
            WriteXmlCompressed(aDataSet, aFileName, XmlWriteMode.WriteSchema);
        }

        public static void WriteXmlCompressed(this DataSet aDataSet, string aFileName, XmlWriteMode aXmlWriteMode)
        {
            // FileMode.Create overwrites an existing file; the gzip stream is disposed before the
            // file stream so its final compressed block is written out.
            using (var gzipFile = new FileStream(aFileName, FileMode.Create, FileAccess.Write))
            {
                using (var gzip = new GZipStream(gzipFile, CompressionMode.Compress))
                {
                    aDataSet.WriteXml(gzip, aXmlWriteMode);
                }
            }
        }

        public static void ReadXmlCompressed(this DataSet aDataSet, string aFileName)
        {
            ReadXmlCompressed(aDataSet, aFileName, XmlReadMode.Auto);
        }

        public static void ReadXmlCompressed(this DataSet aDataSet, string aFileName, XmlReadMode aXmlReadMode)
        {
            using (var gzipFile = new FileStream(aFileName, FileMode.Open, FileAccess.Read))
            {
                using (var gzip = new GZipStream(gzipFile, CompressionMode.Decompress))
                {
                    aDataSet.ReadXml(gzip, aXmlReadMode);
                }
            }
        }

        public static void ReadFromDisk(this DataSet aDataSet, string aFileName)
        {
            ReadFromDisk(aDataSet, aFileName, XmlReadMode.Auto);
        }

        public static void ReadFromDisk(this DataSet aDataSet, string aFileName, XmlReadMode aReadMode)
        {
            // The format is chosen only from the extension: ".zip" and ".gz" are both read as
            // gzip, and the match is case-sensitive, so "DATA.GZ" is read as plain XML.
            if (IsZipFile(aFileName))
            {
                aDataSet.ReadXmlCompressed(aFileName, aReadMode);
            }
            else
            {
                aDataSet.ReadXml(aFileName, aReadMode);
            }
        }

        public static void ReadEncrptedFromDisk(this DataSet aDataSet, string aFileName, XmlReadMode aReadMode=XmlReadMode.Auto)
        {
            // The whole file is read as text and decrypted before the extension is looked at.
            var unencrypted = jaltaRen.Framework.Common.Security.SecurityUtils.Decrypt(File.ReadAllText(aFileName));
            if (IsZipFile(aFileName))
            {
                if (File.Exists(aFileName))
                {
                    // For a compressed file the decrypted text is turned back into bytes with
                    // Encoding.Default, decompressed by Serializer into XML text, and then read.
                    aDataSet.ReadXml(new StringReader((string)Serializer.DecompressFromBytes(Encoding.Default.GetBytes(unencrypted))));
                }
            }
            else
            {
                if (File.Exists(aFileName))
                {
                    aDataSet.ReadXml(new StringReader(unencrypted));
                }
            }
        }

        public static void WriteEncrypedToDisk(this DataSet aDataSet, string aFileName)
        {
            using (var writer = new StringWriter())
            {
                // The schema is written with the data so the encrypted file can be loaded into an
                // empty DataSet.
                aDataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
                var unencrypted = writer.ToString();
                if (IsZipFile(aFileName))
                {
                    // The compressed bytes are turned into text with Encoding.Default before
                    // encryption, which ReadEncrptedFromDisk reverses with the same encoding.
                    File.WriteAllText(aFileName, jaltaRen.Framework.Common.Security.SecurityUtils.Encrypt(Encoding.Default.GetString((byte[])Serializer.CompressToBytes(unencrypted))));
                }
                else
                {
                    File.WriteAllText(aFileName, jaltaRen.Framework.Common.Security.SecurityUtils.Encrypt(unencrypted));
                }
            }
        }

        public static void WriteToDisk(this DataSet aDataSet, string aFileName)
        {
            aDataSet.WriteToDisk(aFileName, XmlWriteMode.WriteSchema);
        }

        public static void WriteToDisk(this DataSet aDataSet, string aFileName, XmlWriteMode aWriteMode)
        {
            // Uses the same extension rule as ReadFromDisk, so a file written here is read back
            // the same way.
            if (IsZipFile(aFileName))
            {
                aDataSet.WriteXmlCompressed(aFileName, aWriteMode);
            }
            else
            {
                aDataSet.WriteXml(aFileName, aWriteMode);
            }
        }

        #endregion

        #region DataSet Enumeration Helpers

        public static void ForEachRowInTable(this DataSet aDataSet, string aTableName, Action<DataRow> aRowAction)
        {
            // A missing table is a no-op.
            DataTable lTable = aDataSet.Tables[aTableName];
            if (lTable != null)
            {
                // The action must not add or remove rows of this table, since changing the
                // collection during foreach makes enumeration throw.
                foreach (DataRow lRow in lTable.Rows)
                {
                    aRowAction(lRow);
                }
            }
        }
        #endregion

        #region DataTable Enumeration Helpers

        public static IEnumerable<T> AsEnumerable<T>(this DataTable aDataTable) where T : DataRow
        {
            // Cast throws InvalidCastException on enumeration if a row is not a T, as with typed
            // DataSet rows.
            return aDataTable.Rows.Cast<T>();
        }
        #endregion
        #region DataRow Misc. Helpers

        public static DataRow Clone(this DataRow aRow)
        {
            return Clone(aRow, aRow.Table);
        }

        public static DataRow Clone(this DataRow aRow, DataTable aTable)
        {
            // The new row is created from aTable but never added to it, so it is returned
            // Detached.
            DataRow rtnValue = aTable.NewRow();

            foreach (DataColumn destColumn in aTable.Columns)
            {
                string destColumnName = destColumn.ColumnName;
                // Only columns present in both tables by name are copied; the rest keep the new
                // row's defaults, and values are read from the source row's Default version.
                if (aRow.Table.Columns.Contains(destColumnName))
                {
                    rtnValue[destColumnName] = aRow[destColumnName];
                }
            }
            return rtnValue;
        }
        public static bool IsAccessible(this DataRow aRow)
        {
            // Deleted rows have no Current values and Detached rows belong to no table's rows, so
            // callers use this before reading fields.
            return aRow.RowState != DataRowState.Deleted && aRow.RowState != DataRowState.Detached;
        }
        #endregion

        #region DataView Helpers

        public static int FindMatchingIndex(this DataView aView, DataRow aRow)
        {
            for (int i = 0; i < aView.Count; i++)
            {
                // Rows are compared by reference, so an equal copy of a row is not found; the scan
                // is linear over the view's sort and filter order.
                if (aView[i].Row == aRow)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        /// <summary>
        /// Used to get matching rows to an IO collection
        /// </summary>
        /// <typeparam name="T">Must match the Type to the column, otherwise will result in an InvalidExpressionException</typeparam>
        /// <param name="dataTable">The table to search</param>
        /// <param name="column">The column to match against</param>
        /// <param name="objects">The collection of objects to ensure a match with</param>
        /// <returns>All rows where the row matches an object in the collection</returns>
        public static DataRow[] SelectIn<T>(this DataTable dataTable, DataColumn column, IEnumerable<T> objects)
        {
            return dataTable.SelectIn(column.ColumnName, objects);
        }

        public static DataRow[] SelectIn<T>(this DataTable dataTable, string columnName, IEnumerable<T> objects)
        {
            // An empty or null collection gives no rows rather than an expression with an empty IN
            // list, which ExpressionMatching would reject.
            return objects.IsNullOrEmpty()
                ? new DataRow[0]
                : dataTable.Select(ExpressionMatching(columnName, objects));
        }

        public static DataRow[] SelectNotIn<T>(this DataTable dataTable, string columnName, IEnumerable<T> objects)
        {
            // An empty or null collection excludes nothing, so every row the table's Select
            // returns is returned.
            return objects.IsNullOrEmpty() ? dataTable.Select() : dataTable.Select(ExpressionMatching(columnName, objects, false));
        }

        public static DataRow[] SelectNotIn<T>(this DataTable dataTable, DataColumn column, IEnumerable<T> objects)
        {
            return dataTable.SelectNotIn(column.ColumnName, objects);
        }

        public static string ExpressionMatching<T>(DataColumn column, IEnumerable<T> objects, bool positiveMatch = true)
        {
            return ExpressionMatching(column.ColumnName, objects, positiveMatch);
        }
        /// <summary>
        /// Creates a formatted SQL IN expression
        /// </summary>
        public static string ExpressionMatching<T>(string columnName, IEnumerable<T> objects, bool positiveMatch = true)
        {
            if (objects.IsNullOrEmpty())
            {
                throw new ArgumentException("Matching objects cannot be null or an empty collection", "objects");
            }

            StringBuilder expression = new StringBuilder();

            // Handle guids separately, as we should not compare them as guid
            expression.AppendFormat(typeof(T) == typeof(Guid) ? "Convert([{0}], 'System.String')" : "[{0}]", columnName);

            expression.Append(" IN (");
            // For columnName "Id" and values 1 and 2 the builder now holds "[Id] IN ('1','2',";
            // string values have their quotes doubled first.
            objects.ForEach(aObj => expression.AppendFormat("'{0}',", EscapeTicks(aObj)));

            // The collection was checked non-empty above, so at least one comma is present to
            // remove.
            expression.Remove(expression.Length - 1, 1); // remove trailing comma
            expression.Append(")");

            if (!positiveMatch)
            {
                // With positiveMatch false the example becomes "NOT([Id] IN ('1','2'))".
                expression.Insert(0, "NOT(").Append(")");
            }

            return expression.ToString();
        }
        #region DataTable Constraint Utility Methods

        public static void RemoveConstraints(this DataTable aDataTable)
        {
            if (aDataTable != null)
            {
                // The constraints are copied to a list first because removing while enumerating
                // the collection itself would throw.
                foreach (Constraint lConstraint in aDataTable.Constraints.Cast<Constraint>().ToList())
                {
                    // CanRemove is false for a constraint still needed, such as a unique
                    // constraint backing a relation's parent key, so such constraints stay.
                    if (aDataTable.Constraints.CanRemove(lConstraint))
                    {
                        aDataTable.Constraints.Remove(lConstraint);
                    }
                }
            }
        }

        public static void RemoveConstraintsAndData(this DataTable aDataTable)
        {
            if (aDataTable != null)
            {
                aDataTable.RemoveConstraints();
                // Delete removes Added rows at once and marks the others Deleted until
                // AcceptChanges, so the snapshot list keeps enumeration valid.
                aDataTable.Rows.Cast<DataRow>().ToList().ForEach(aRow => aRow.Delete());
            }
        }
        #endregion
        #region DataRow Misc. Utility Methods

        /// <summary>
        /// Deleted rows have no usable Current values, so their Original version is used; Detached
        /// rows read Default and the other states read Current.
        /// </summary>
        public static DataRowVersion ToRowVersion(this DataRowState state)
        {
            switch (state)
            {
                case DataRowState.Deleted:
                    return DataRowVersion.Original;
                case DataRowState.Detached:
                    return DataRowVersion.Default;
                case DataRowState.Unchanged:
                    return DataRowVersion.Current;
                case DataRowState.Added:
                    return DataRowVersion.Current;
                case DataRowState.Modified:
                    return DataRowVersion.Current;
                // Any value outside the five named states throws.
                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }

        public static void SetDbNull(this DataRow row, DataColumn column)
        {
            row.SetDbNull(column.ColumnName);
        }

        public static void SetDbNull(this DataRow row, string columnName)
        {
            // DBNull.Value, not null, is what marks a DataRow field as null.
            row[columnName] = DBNull.Value;
        }

        public static void SafeAcceptChanges(this DataRow row)
        {
            // A Detached row gets CancelEdit, discarding any pending edit, while rows in a table
            // have their changes accepted.
            if (row.RowState == DataRowState.Detached)
            {
                row.CancelEdit();
            }
            else
            {
                row.AcceptChanges();
            }
        }
        #endregion

        private static void WrapMerge(Action aMergeAction)
        {
            try
            {
                aMergeAction();
            }
            catch (DataException exception)
            {
                // ConstraintException derives from DataException, so constraint failures during a
                // merge are wrapped here as well; other exception types pass through unchanged.
                throw new MergeFailedException(exception);
            }
        }

        private static bool IsZipFile(string aFileName)
        {
            // Both extensions are handled as a single gzip stream, not as a zip archive.
            return Path.GetExtension(aFileName) == ".zip" || Path.GetExtension(aFileName) == ".gz";
        }
        #region Private Helpers

        private static string ExpressionBySingleColumn(DataColumn aColumn, object aValue)
        {
            return ExpressionBySingleColumn(aColumn.ColumnName, aValue);
        }

        private static object EscapeTicks(object aValue)
        {
            if (aValue is string)
            {
                // Single quotes are doubled so a value such as O'Brien stays inside the quoted
                // literal of a filter expression.
                return new StringBuilder((string)aValue).Replace("'", "''").ToString();
            }
            // Non-string values are returned unchanged and formatted by the caller's
            // string.Format.
            return aValue;
        }
        #endregion
    }
    #endregion

    #region ObjectShredder Class

    internal class ObjectShredder<T>
    {
        #region Constants

        /// <summary>
        /// Name of the single column used when T is a primitive type.
        /// </summary>
        private const string cPrimitiveColumn = "Value";

        #endregion

        #region Delegates

        /// <summary>
        /// Turns one source item into a row's value array laid out by column ordinal; Shred picks
        /// ShredPrimitive or ShredObject.
        /// </summary>
        private delegate Object[] ExtractValuesHandler(DataTable aTable, Object aValuesSource);

        #endregion
        #region Member Variables

        /// <summary>
        /// Public fields and properties of T itself, read once; more derived instances are
        /// reflected again in ShredObject.
        /// </summary>
        private readonly FieldInfo[] mFieldInfos;
        private readonly PropertyInfo[] mPropertyInfos;
        /// <summary>
        /// Maps each member name to its column ordinal; it grows across calls on the same instance
        /// and is filled only by UpdateTable.
        /// </summary>
        private readonly Dictionary<string, int> mOrdinalMap;

        private readonly Type mType;
        #endregion
        #region Constructor(s) / Destructor

        public ObjectShredder()
        {
            mType = typeof(T);
            mFieldInfos = mType.GetFields();
            mPropertyInfos = mType.GetProperties();
            mOrdinalMap = new Dictionary<string, int>();
        }
        #endregion

        #region Utility Methods

        public DataTable Shred(IEnumerable<T> aSource)
        {
            return Shred(aSource, null, null);
        }

        public DataTable Shred(IEnumerable<T> aSource, DataTable aTable, LoadOption? aOption)
        {
            ExtractValuesHandler extractValuesHandler;

            if (aTable == null)
            {
                // Without a supplied table, one named after T is created, so a list of Order
                // objects gives a table named "Order".
                aTable = new DataTable(typeof(T).Name);
            }

            // IsPrimitive is false for string, decimal and DateTime, so those go down the object
            // path; a string, for instance, yields a Length column and skips its indexer.
            if (mType.IsPrimitive)
            {
                if (!aTable.Columns.Contains(cPrimitiveColumn))
                {
                    // An existing "Value" column in a supplied table is reused instead of added
                    // again.
                    aTable.Columns.Add(cPrimitiveColumn, mType);
                }
                extractValuesHandler = ShredPrimitive;
            }
            else
            {
                // Adds or maps a column for every public field and property before any rows are
                // loaded.
                aTable = ExtendTable(aTable, mType);
                extractValuesHandler = ShredObject;
            }

            PopulateTable(aTable, aSource, aOption, extractValuesHandler);

            return aTable;
        }

        #endregion
        #region Private Methods

        private static object[] ShredPrimitive(DataTable aTable, object aValuesSource)
        {
            object[] values = new object[aTable.Columns.Count];

            // Only the "Value" slot is set; any other column in a supplied table stays null for
            // this row.
            values[aTable.Columns[cPrimitiveColumn].Ordinal] = aValuesSource;

            return values;
        }

        private static void PopulateTable(DataTable aTable, IEnumerable<T> aSource, LoadOption? aOption,
            ExtractValuesHandler aExtractValues)
        {
            // BeginLoadData turns off notifications, index upkeep and constraint checks until
            // EndLoadData, which may then throw if the loaded rows break a constraint.
            aTable.BeginLoadData();
            foreach (T item in aSource)
            {
                Object[] values = aExtractValues(aTable, item);
                if (aOption.HasValue)
                {
                    // With a LoadOption, rows whose primary key matches an existing row update it
                    // according to that option.
                    aTable.LoadDataRow(values, aOption.Value);
                }
                else
                {
                    // Passing true accepts each row as it loads, so rows end Unchanged rather than
                    // Added.
                    aTable.LoadDataRow(values, true);
                }
            }
            aTable.EndLoadData();
        }

        private object[] ShredObject(DataTable aTable, object aInstance)
        {
            FieldInfo[] lFieldInfos = mFieldInfos;
            PropertyInfo[] lPropertyInfos = mPropertyInfos;

            // A more derived instance adds its extra members as columns, and its own member list
            // is then used; the base type's members map to the same names and so reuse their
            // columns.
            if(aInstance.GetType() != typeof(T))
            {
                ExtendTable(aTable, aInstance.GetType());
                lFieldInfos = aInstance.GetType().GetFields();
                lPropertyInfos = aInstance.GetType().GetProperties();
            }

            // The array is sized after any extension so new columns have a slot.
            object[] values = new object[aTable.Columns.Count];

            foreach (FieldInfo fi in lFieldInfos)
            {
                values[mOrdinalMap[fi.Name]] = fi.GetValue(aInstance);
            }

            foreach (PropertyInfo pi in lPropertyInfos)
            {
                // Indexed properties are skipped because reading them needs index arguments;
                // ExtendTable still maps a column for them.
                if (pi.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                values[mOrdinalMap[pi.Name]] = pi.GetValue(aInstance, null);
            }

            return values;
        }

        private DataTable ExtendTable(DataTable aTable, Type aType)
        {
            // extend the table schema if the input type is more derived than the table type

            foreach (FieldInfo fi in aType.GetFields())
            {
                UpdateTable(aTable, fi.Name, fi.FieldType);
            }

            foreach (PropertyInfo pi in aType.GetProperties())
            {
                UpdateTable(aTable, pi.Name, pi.PropertyType);
            }

            return aTable;
        }

        private void UpdateTable(DataTable aTable, string aName, Type aType)
        {
            if (!mOrdinalMap.ContainsKey(aName))
            {
                // The first time a name is seen, a same-named column already in the table is
                // reused, otherwise a column of the member's type is added; later calls with that
                // name change nothing.
                DataColumn dc = aTable.Columns.Contains(aName) ? aTable.Columns[aName] : aTable.Columns.Add(aName, aType);
                mOrdinalMap.Add(aName, dc.Ordinal);
            }
        }
        #endregion
    }
    #endregion
}
