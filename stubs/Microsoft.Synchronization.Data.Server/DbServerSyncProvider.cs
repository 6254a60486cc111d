// Stand-in for Sync Services for ADO.NET (Microsoft.Synchronization.Data.Server.DbServerSyncProvider):
// a server provider that runs its SyncAdapters' commands against its ADO.NET connection.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Microsoft.Synchronization.Data.Server
{
    public class DbServerSyncProvider : ServerSyncProvider
    {
        private readonly SyncAdapterCollection mSyncAdapters = new SyncAdapterCollection();

        public IDbConnection Connection { get; set; }
        public SyncAdapterCollection SyncAdapters { get { return mSyncAdapters; } }
        /// <summary>Sets the output parameter @sync_new_received_anchor (or returns it as a scalar).</summary>
        public IDbCommand SelectNewAnchorCommand { get; set; }

        /// <summary>
        /// Selects each table's inserts, updates and deletes between the table's last received
        /// anchor and a new anchor, leaving out the rows that the calling client made. Rows come as
        /// Added, Modified and Deleted rows of one table per adapter.
        /// </summary>
        public override SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession)
        {
            var lChanges = new DataSet { EnforceConstraints = false };
            object lNewAnchor = null;
            RunInTransaction(lTransaction =>
            {
                lNewAnchor = SelectNewAnchor(lTransaction);
                foreach (SyncTableMetadata lTable in groupMetadata.TablesMetadata)
                {
                    SyncAdapter lAdapter = AdapterFor(lTable.TableName);
                    var lValues = new SessionValues(syncSession, FromAnchor(lTable.LastReceivedAnchor), lNewAnchor);
                    var lDataTable = new DataTable(lTable.TableName);
                    Select(lAdapter.SelectIncrementalInsertsCommand, lTransaction, lValues, lDataTable, DataRowState.Added);
                    Select(lAdapter.SelectIncrementalUpdatesCommand, lTransaction, lValues, lDataTable, DataRowState.Modified);
                    Select(lAdapter.SelectIncrementalDeletesCommand, lTransaction, lValues, lDataTable, DataRowState.Deleted);
                    lChanges.Tables.Add(lDataTable);
                }
            });

            return new SyncContext
            {
                DataSet = lChanges,
                GroupProgress = new SyncGroupProgress(groupMetadata.GroupName),
                NewAnchor = new SyncAnchor(ToAnchor(lNewAnchor))
            };
        }

        /// <summary>
        /// Applies the client's rows through the adapters: deletes first (last table first), then
        /// inserts and updates in table order. A row whose command reports @sync_row_count = 0 is
        /// not applied (the server row changed after the client's last anchor) and is skipped.
        /// </summary>
        public override SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession)
        {
            var lTables = new List<SyncTableMetadata>(groupMetadata.TablesMetadata);
            RunInTransaction(lTransaction =>
            {
                for (int i = lTables.Count - 1; i >= 0; i--)
                {
                    Apply(lTables[i], dataSet, syncSession, lTransaction, DataRowState.Deleted);
                }
                foreach (SyncTableMetadata lTable in lTables)
                {
                    Apply(lTable, dataSet, syncSession, lTransaction, DataRowState.Added);
                    Apply(lTable, dataSet, syncSession, lTransaction, DataRowState.Modified);
                }
            });
            return new SyncContext { GroupProgress = new SyncGroupProgress(groupMetadata.GroupName) };
        }

        /// <summary>The columns of each table, read from its incremental inserts command without rows.</summary>
        public override SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession)
        {
            var lSchema = new DataSet();
            RunInTransaction(lTransaction =>
            {
                foreach (string lName in tableNames)
                {
                    IDbCommand lCommand = AdapterFor(lName).SelectIncrementalInsertsCommand;
                    Bind(lCommand, lTransaction, new SessionValues(syncSession, null, null), null);
                    var lTable = new DataTable(lName);
                    using (IDataReader lReader = lCommand.ExecuteReader(CommandBehavior.SchemaOnly))
                    {
                        AddColumns(lReader, lTable);
                    }
                    lSchema.Tables.Add(lTable);
                }
            });
            return new SyncSchema { SchemaDataSet = lSchema };
        }

        public override SyncServerInfo GetServerInfo(SyncSession syncSession)
        {
            var lInfo = new SyncServerInfo();
            foreach (SyncAdapter lAdapter in mSyncAdapters) lInfo.TableNames.Add(lAdapter.TableName);
            return lInfo;
        }

        public override void Dispose()
        {
            if (Connection != null) Connection.Dispose();
        }

        #region Private

        private sealed class SessionValues
        {
            public SessionValues(SyncSession aSession, object aLastAnchor, object aNewAnchor)
            {
                Session = aSession;
                LastAnchor = aLastAnchor;
                NewAnchor = aNewAnchor;
            }
            public readonly SyncSession Session;
            public readonly object LastAnchor;
            public readonly object NewAnchor;
        }

        private SyncAdapter AdapterFor(string aTableName)
        {
            SyncAdapter lAdapter = mSyncAdapters[aTableName];
            if (lAdapter == null) throw new InvalidOperationException("No SyncAdapter for table " + aTableName);
            return lAdapter;
        }

        private void RunInTransaction(Action<IDbTransaction> aAction)
        {
            if (Connection == null) throw new InvalidOperationException("DbServerSyncProvider.Connection is not set.");
            bool lOpened = Connection.State != ConnectionState.Open;
            if (lOpened) Connection.Open();
            try
            {
                using (IDbTransaction lTransaction = Connection.BeginTransaction())
                {
                    aAction(lTransaction);
                    lTransaction.Commit();
                }
            }
            finally
            {
                if (lOpened) Connection.Close();
            }
        }

        private object SelectNewAnchor(IDbTransaction aTransaction)
        {
            if (SelectNewAnchorCommand == null) throw new InvalidOperationException("SelectNewAnchorCommand is not set.");
            Bind(SelectNewAnchorCommand, aTransaction, null, null);
            object lScalar = SelectNewAnchorCommand.ExecuteScalar();
            IDataParameter lOutput = FindParameter(SelectNewAnchorCommand, "sync_new_received_anchor");
            return lOutput != null && lOutput.Value != null && lOutput.Value != DBNull.Value ? lOutput.Value : lScalar;
        }

        private void Select(IDbCommand aCommand, IDbTransaction aTransaction, SessionValues aValues, DataTable aTable, DataRowState aState)
        {
            if (aCommand == null) return;
            Bind(aCommand, aTransaction, aValues, null);
            using (IDataReader lReader = aCommand.ExecuteReader())
            {
                // Deleted rows carry only the key: their other columns are left out of the table.
                if (aState != DataRowState.Deleted || aTable.Columns.Count == 0) AddColumns(lReader, aTable);
                while (lReader.Read())
                {
                    DataRow lRow = aTable.NewRow();
                    for (int i = 0; i < lReader.FieldCount; i++)
                    {
                        string lName = lReader.GetName(i);
                        if (aTable.Columns.Contains(lName)) lRow[lName] = lReader.GetValue(i);
                    }
                    aTable.Rows.Add(lRow);
                    if (aState == DataRowState.Modified)
                    {
                        lRow.AcceptChanges();
                        lRow.SetModified();
                    }
                    else if (aState == DataRowState.Deleted)
                    {
                        lRow.AcceptChanges();
                        lRow.Delete();
                    }
                }
            }
        }

        private static void AddColumns(IDataReader aReader, DataTable aTable)
        {
            for (int i = 0; i < aReader.FieldCount; i++)
            {
                string lName = aReader.GetName(i);
                if (!aTable.Columns.Contains(lName)) aTable.Columns.Add(lName, aReader.GetFieldType(i));
            }
        }

        private void Apply(SyncTableMetadata aTable, DataSet aDataSet, SyncSession aSession, IDbTransaction aTransaction, DataRowState aState)
        {
            if (aDataSet == null || !aDataSet.Tables.Contains(aTable.TableName)) return;
            SyncAdapter lAdapter = AdapterFor(aTable.TableName);
            IDbCommand lCommand = aState == DataRowState.Added ? lAdapter.InsertCommand
                                : aState == DataRowState.Modified ? lAdapter.UpdateCommand : lAdapter.DeleteCommand;
            if (lCommand == null) return;
            var lValues = new SessionValues(aSession, FromAnchor(aTable.LastReceivedAnchor), null);
            foreach (DataRow lRow in aDataSet.Tables[aTable.TableName].Rows)
            {
                if (lRow.RowState != aState) continue;
                Bind(lCommand, aTransaction, lValues, lRow);
                lCommand.ExecuteNonQuery();
            }
        }

        /// <summary>Points the command at the connection and fills its session and row parameters.</summary>
        private void Bind(IDbCommand aCommand, IDbTransaction aTransaction, SessionValues aValues, DataRow aRow)
        {
            aCommand.Connection = Connection;
            aCommand.Transaction = aTransaction;
            DataRowVersion lVersion = aRow != null && aRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
            foreach (IDataParameter lParameter in aCommand.Parameters)
            {
                if (lParameter.Direction == ParameterDirection.Output) continue;
                switch (lParameter.ParameterName.TrimStart('@', ':', '?'))
                {
                    case "sync_client_id":
                        lParameter.Value = aValues != null ? (object)aValues.Session.ClientId : DBNull.Value;
                        break;
                    case "sync_last_received_anchor":
                        lParameter.Value = aValues != null && aValues.LastAnchor != null ? aValues.LastAnchor : DBNull.Value;
                        break;
                    case "sync_new_received_anchor":
                        lParameter.Value = aValues != null && aValues.NewAnchor != null ? aValues.NewAnchor : DBNull.Value;
                        break;
                    case "sync_initialized":
                        lParameter.Value = aValues != null && aValues.LastAnchor != null;
                        break;
                    case "sync_force_write":
                        lParameter.Value = false;
                        break;
                    default:
                        if (aRow != null && !string.IsNullOrEmpty(lParameter.SourceColumn))
                        {
                            lParameter.Value = aRow.Table.Columns.Contains(lParameter.SourceColumn)
                                ? aRow[lParameter.SourceColumn, lVersion] : DBNull.Value;
                        }
                        break;
                }
            }
        }

        private static IDataParameter FindParameter(IDbCommand aCommand, string aName)
        {
            foreach (IDataParameter lParameter in aCommand.Parameters)
            {
                if (lParameter.ParameterName.TrimStart('@', ':', '?') == aName) return lParameter;
            }
            return null;
        }

        /// <summary>Anchors travel as the binary serialization of the value the anchor command returned.</summary>
        private static byte[] ToAnchor(object aValue)
        {
            if (aValue == null || aValue == DBNull.Value) return null;
            using (var lStream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(lStream, aValue);
                return lStream.ToArray();
            }
        }

        private static object FromAnchor(SyncAnchor aAnchor)
        {
            if (aAnchor == null || aAnchor.Anchor == null || aAnchor.Anchor.Length == 0) return null;
            using (var lStream = new MemoryStream(aAnchor.Anchor))
            {
                return new BinaryFormatter().Deserialize(lStream);
            }
        }

        #endregion
    }
}
