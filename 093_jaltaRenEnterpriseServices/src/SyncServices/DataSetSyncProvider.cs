/*
 * Keeps a DataSet as the client side of a sync session, with each table's received anchor stored
 * as serialized DateTime bytes in a separate anchor DataSet. Both DataSets are persisted through a
 * shared DataSetCache under their DataSet names and are reloaded when the provider is built.
 * GetChanges selects rows whose Created, Modified or Deleted timestamps fall after the table's
 * last received anchor and up to the new anchor. It skips rows stamped with the session's client
 * id and marks the rest Added, Modified or Deleted in a fresh change set. ApplyChanges and
 * ForceUpdate merge incoming rows into the DataSet, write the cache, then advance the anchors.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Framework.Common.Threading;

#endregion

namespace jaltaRen.EnterpriseServices.SyncServices
{
    public class DataSetSyncProvider : ClientSyncProvider
    {
        #region ClassConstants

        /// <summary>
        /// cTableName and cDeletedOn are columns of the delete-tracking table; the other three name
        /// the anchor table and its columns.
        /// </summary>
        private const string cAnchorTable = "Achors";
        private const string cKeyColumn = "TableName";
        private const string cValueColumn = "AnchorData";
        private const string cTableName = "Tablename";
        private const string cDeletedOn = "DeletedOn";

        #endregion

        #region StaticFields

        /// <summary>
        /// Shared by every instance: one cache for persisted DataSets and one anchor schema that
        /// each instance clones.
        /// </summary>
        private static readonly DataSetCache mCache;
        private static readonly DataSet mAnchorSchema;

        #endregion

        #region ClassInitialization

        static DataSetSyncProvider()
        {
            mCache = DataSetCache.GetInstance();

            mAnchorSchema = new DataSet("Anchor Schema") { Namespace = "http://schemas.jaltaren.com/AnchorSchema.xsd" };
            var lTable = new DataTable(cAnchorTable);
            // One anchor row per synced table, keyed by the table name.
            lTable.PrimaryKey = new[] { lTable.Columns.Add(cKeyColumn) };
            lTable.Columns.Add(cValueColumn, typeof(byte[]));
            mAnchorSchema.Tables.Add(lTable);
        }

        #endregion

        #region InstanceFields

        private readonly DataSet mAnchorDataSet;
        private readonly string mDeleteTrackingTableName;

        #endregion

        #region Constructor

        public DataSetSyncProvider(DataSet aDataSet, string aDeleteTrackingTableName)
        {
            mDeleteTrackingTableName = aDeleteTrackingTableName;
            ClientId = Guid.NewGuid();

            SyncDataSet = aDataSet;
            // With constraints off, merges into this DataSet do not check unique or foreign-key
            // constraints on incoming rows.
            SyncDataSet.EnforceConstraints = false;

            mAnchorDataSet = mAnchorSchema.Clone();
            // This name is the cache key for the anchors; for example, a DataSet named Orders
            // stores its anchors under OrdersAnchors.
            mAnchorDataSet.DataSetName = SyncDataSet.DataSetName + "Anchors";

            // When cached copies exist, they replace the rows the given DataSet held.
            RestoreData();
        }

        /// <summary>
        /// Leaves SyncDataSet unset and reads no cache; a derived class assigns SyncDataSet through
        /// the protected setter.
        /// </summary>
        protected DataSetSyncProvider(string aDeleteTrackingTableName)
        {
            ClientId = Guid.NewGuid();
            mAnchorDataSet = mAnchorSchema.Clone();
            mAnchorDataSet.DataSetName = "Test Anchors";
            mDeleteTrackingTableName = aDeleteTrackingTableName;
        }

        #endregion

        #region Properties
        
        public DataSet SyncDataSet { get; protected set; }

        public DateTime SyncAchor
        {
            get
            {
                // Only the first anchor row is read, and UpdateAnchorTimes writes the same bytes
                // to every table it updates; an empty anchor table gives DateTime.MinValue.
                return AnchorTable.Rows.Count != 0
                           ? (DateTime)Serializer.FromBytes((byte[])AnchorTable.Rows[0][cValueColumn])
                           : DateTime.MinValue;
            }
        }

        public override Guid ClientId { get; set; }

        #endregion

        #region Methods

        public override SyncContext ApplyChanges(SyncGroupMetadata aGroupMetadata, DataSet aChangeSet, SyncSession aSyncSession)
        {
            // A null or unchanged change set leaves the data alone, but the anchors are still
            // advanced below.
            if (aChangeSet != null && aChangeSet.HasChanges())
            {
                LogChanges(aChangeSet, Level.Medium, "ApplyChanges", "Received");

                // Pending local row states are committed before the incoming rows are merged and
                // the DataSet is written to the cache.
                SyncDataSet.AcceptChanges();
                MergeSyncChanges(aChangeSet);
            }

            UpdateAnchorTimes(aGroupMetadata);

            return new SyncContext();
        }

        public override SyncAnchor GetTableSentAnchor(string aTableName)
        {
            // No sent anchor is kept, so an empty anchor is returned for every table.
            return new SyncAnchor();
        }

        public override SyncAnchor GetTableReceivedAnchor(string aTableName)
        {
            // The anchor bytes are null for a table that has never received an anchor.
            return new SyncAnchor { Anchor = GetAnchorFor(aTableName) };
        }

        public override void SetTableReceivedAnchor(string aTableName, SyncAnchor aAnchor)
        {
            SetAnchorFor(aTableName, aAnchor.Anchor);
        }

        public override void BeginTransaction(SyncSession aSyncSession) { }

        public override void EndTransaction(bool commit, SyncSession syncSession) { }

        public override void SetTableSentAnchor(string aTableName, SyncAnchor aAnchor)
        {
            // Only received anchors are stored; setting a sent anchor or creating a schema throws.
            throw new NotSupportedException();
        }

        public override void CreateSchema(SyncTable aSyncTable, SyncSchema aSyncSchema)
        {
            throw new NotSupportedException();
        }

        public override SyncContext GetChanges(SyncGroupMetadata aGroupMetadata, SyncSession aSyncSession)
        {
            var lChanges = new DataSet(SyncDataSet.DataSetName) { EnforceConstraints = false };
            var lNewAnchor = aGroupMetadata.NewAnchor;
            // Without a new anchor from the server, the current UTC time closes the window, and
            // that time is sent back as the new anchor.
            DateTime lNewAnchorTime = lNewAnchor != null ? (DateTime)Serializer.FromBytes(lNewAnchor.Anchor) : DateTime.UtcNow;

            // Per table, deletions are merged first, then modifications, then inserts, each over
            // the window (last received anchor, new anchor]. For example, with a last anchor of
            // 10:00 and a new anchor of 10:05, a row created at 10:03 is selected but one created
            // at exactly 10:00 is not.
            foreach (var lMetadata in aGroupMetadata.TablesMetadata)
            {
                MergeDeletedRows(lChanges, lMetadata, lNewAnchorTime, aSyncSession.ClientId);
                MergeModifiedRows(lChanges, lMetadata, lNewAnchorTime, aSyncSession.ClientId);
                MergeAddedRows(lChanges, lMetadata, lNewAnchorTime, aSyncSession.ClientId);
            }

            LogChanges(lChanges, Level.High, "GetChanges", "Sending");

            return new SyncContext
                   {
                       DataSet = lChanges,
                       GroupProgress = new SyncGroupProgress(aGroupMetadata.GroupName),
                       NewAnchor = new SyncAnchor(Serializer.ToBytes(lNewAnchorTime))
                   };
        }

        public void Clear()
        {
            // Only the in-memory copies are cleared; the disk cache is rewritten on the next merge
            // or anchor update.
            ClearDataSet(SyncDataSet);
            ClearDataSet(mAnchorDataSet);
        }

        public virtual void ForceUpdate(ForceUpdateData aData)
        {
            // Clone copies the schema without rows, so the forced data is built in an empty copy.
            var lDataSet = SyncDataSet.Clone();
            aData.PopulateDataSet(lDataSet);

            LogInfo("DataSetSyncProvider - ForceUpdate", "Forcing full update of {0}", lDataSet.DataSetName);
            // Must run before Clear, because it looks up deleted rows in the current SyncDataSet
            // and compares them against the current SyncAchor.
            InjectDeletedRows(lDataSet);

            Clear();
            MergeSyncChanges(lDataSet);
            // Every table in SyncDataSet gets the forced timestamp as its anchor, and the anchors
            // are then cached.
            UpdateAnchorTime(aData.TimeStamp);
        }

        #endregion

        #region Local Sync changes

        public DateTime GetOldestDeleteData()
        {
            var lDeleteTriggerRows = SyncDataSet.Tables[mDeleteTrackingTableName].AsEnumerable();

            // With no tracked deletions, the current UTC time is returned.
            if (!lDeleteTriggerRows.Any())
            {
                return DateTime.UtcNow;
            }

            // Each DeletedOn value is cast to DateTime, so the column must hold non-null dates.
            return lDeleteTriggerRows.Min(aRow => (DateTime) aRow[cDeletedOn]);
        }

        #endregion

        #region Properties

        private DataTable AnchorTable
        {
            get { return mAnchorDataSet.Tables[cAnchorTable]; }
        }

        #endregion

        #region PrivateMethods

        private void RestoreData()
        {
            try
            {
                var lAnchors = mCache.GetDataSet(mAnchorDataSet.DataSetName);

                if (lAnchors != null)
                {
                    // Cached anchors replace the rows of the freshly cloned anchor set.
                    mAnchorDataSet.Clear();
                    mAnchorDataSet.Merge(lAnchors);
                }

                var lCache = mCache.GetDataSet(SyncDataSet.DataSetName);

                if (lCache != null)
                {
                    SyncDataSet.Clear();
                    SyncDataSet.Merge(lCache);
                }
                else
                {
                    // Without cached data the anchors are dropped too, so no table reports a
                    // received anchor for data that is not present.
                    ClearDataSet(mAnchorDataSet);
                }
            }
            catch (DataException lException)
            {
                Logger.Log(Level.Low, "Unable to load startup disk cache:  {0}", lException);
                ClearDataSet(mAnchorDataSet);
                ClearDataSet(SyncDataSet);
            }
        }

        private byte[] GetAnchorFor(string aTableName)
        {
            var lRow = AnchorTable.FindByPkey(aTableName);
            // Null when the table has no anchor row yet.
            return lRow != null ? (byte[])lRow[cValueColumn] : null;
        }

        private void SetAnchorFor(string aTableName, byte[] aAnchor)
        {
            // Inserts or updates the table's anchor row; writing it to the cache is left to
            // UpdateAnchorTimes.
            var lRow = AnchorTable.FindByPkey(aTableName);

            if (lRow != null)
            {
                lRow[cValueColumn] = aAnchor;
            }
            else
            {
                AnchorTable.AddRowToTable(aTableName, aAnchor);
            }
        }

        private static void LogInfo(string aMessageHeader, string aMessage, params object[] aMessageParams)
        {
            LogFormat(Level.Medium, aMessageHeader, aMessage, aMessageParams);
        }

        private static void LogFormat(Level aEventLevel, string aMessageHeader, string aMessageFormat, params object[] aMessageParams)
        {
            // The message is formatted here and passed to the logger as a single argument.
            var lMessage = string.Format(aMessageFormat, aMessageParams);
            Logger.Log(aEventLevel, "{0} {1}", aMessageHeader, lMessage);
        }

        #endregion

        #region privateStatic Methods

        private static void CacheToDisk(DataSet aDataSet)
        {
            LogFormat(Level.High, "DataSetSyncProvider - CacheToDisk", "Caching {0} to disk", aDataSet.DataSetName);
            mCache.CacheDataSet(aDataSet);
        }

        private static void ClearDataSet(DataSet aDataSet)
        {
            aDataSet.Clear();
        }


        #endregion

        #region Private Update Methods

        private void MergeSyncChanges(DataSet aChanges)
        {
            // After the rows are applied, the whole SyncDataSet is written to the cache, so each
            // merge persists the full DataSet.
            SyncDataSet.MergeEx(aChanges);
            CacheToDisk(SyncDataSet);
        }

        private void UpdateAnchorTime(DateTime aTimeStamp)
        {
            byte[] lAnchorBytes = Serializer.ToBytes(aTimeStamp);

            UpdateAnchorTimes(SyncDataSet.Tables.AsEnumerable().ToList(), aTable =>
            {
                SetAnchorFor(aTable.TableName, lAnchorBytes);
            });
        }

        private void UpdateAnchorTimes(SyncGroupMetadata aGroupMetadata)
        {
            // The server's new anchor bytes are stored unchanged for every table listed in the
            // metadata.
            byte[] lAnchorBytes = aGroupMetadata.NewAnchor.Anchor;

            UpdateAnchorTimes(aGroupMetadata.TablesMetadata, aTableMetadata =>
            {
                SetAnchorFor(aTableMetadata.TableName, lAnchorBytes);
            });
        }

        private void UpdateAnchorTimes<T>(IEnumerable<T> aAnchorData, Action<T> aUpdateAnchorAction)
        {
            // Applies the action to each item, then writes the anchor DataSet to the cache once.
            aAnchorData.ForEach(aUpdateAnchorAction);
            CacheToDisk(mAnchorDataSet);
        }

        #endregion

        #region Private Methods

        #region Inserted rows

        private IEnumerable<DataRow> AddedRows(SyncTableMetadata aMetadata, DateTime aNewAnchor, Guid aClientId)
        {
            return MatchRows(aMetadata, aNewAnchor, aClientId);
        }

        private IEnumerable<DataRow> MatchRows(SyncTableMetadata aMetadata, DateTime aNewAnchor, Guid aClientId)
        {
            // Added rows are those whose CreatedOn lies in the window and whose CreatedByClientId
            // is not the session's client.
            return SyncDataSet.Tables[aMetadata.TableName].Select(MatchRowCriteria(aMetadata, aNewAnchor, aClientId, "Created"));
        }

        private static string MatchRowCriteria(SyncTableMetadata aMetadata, DateTime aMaxTime, Guid aClientId, string aIdentifier)
        {
            // For example, with identifier Created, last anchor A, max time M and client C, this
            // gives ([CreatedOn] > 'A' AND [CreatedOn] <= 'M') AND (([CreatedByClientId] IS NULL
            // OR [CreatedByClientId] <> 'C')); rows with no client id are kept.
            return string.Format("({0}) AND (([{1}] IS NULL OR [{1}] <> '{2}'))",
                                 FieldInRange(aIdentifier + "On", LastReceivedAnchorFrom(aMetadata), aMaxTime),
                                 aIdentifier + "ByClientId",
                                 aClientId);
        }

        private static DateTime LastReceivedAnchorFrom(SyncTableMetadata aMetadata)
        {
            // The table's last received anchor must hold serialized DateTime bytes; it sets the
            // lower bound of the window.
            return (DateTime) Serializer.FromBytes(aMetadata.LastReceivedAnchor.Anchor);
        }

        private static string FieldInRange<T>(string aFieldName, T aMinValue, T aMaxValue) where T : IComparable
        {
            // Both bounds are written as their string form in quotes, which DataTable.Select
            // converts back to the column type.
            return string.Format("[{0}] > '{1}' AND [{0}] <= '{2}'", aFieldName, aMinValue, aMaxValue);
        }

        #endregion

        #region Updated Rows

        private IEnumerable<DataRow> ModifiedRows(SyncTableMetadata aMetadata, DateTime aMaxTime, Guid aClientId)
        {
            // The extra CreatedOn <= last-anchor term leaves rows created inside the window to
            // MergeAddedRows. For example, with a last anchor of 10:00, a row created at 10:02 and
            // modified at 10:04 is sent only as added, while one created at 09:00 and modified at
            // 10:04 is sent as modified.
            return SyncDataSet.Tables[aMetadata.TableName].Select(string.Format("({0}) AND ([CreatedOn] <= '{1}')", MatchRowCriteria(aMetadata, aMaxTime, aClientId, "Modified"), LastReceivedAnchorFrom(aMetadata)));
        }

        private void MergeAddedRows(DataSet aChanges, SyncTableMetadata aMetadata, DateTime aNewAnchor, Guid aClientId)
        {
            var lAddedRows = AddedRows(aMetadata, aNewAnchor, aClientId);
            var lTable = aChanges.Tables[aMetadata.TableName];

            if (lTable == null)
            {
                // When the change set has no table of this name yet, merging the rows brings their
                // table schema with them; otherwise the rows are imported into the existing table.
                aChanges.Merge(lAddedRows);
            }
            else
            {
                lAddedRows.ForEach(lTable.ImportRow);
            }

            // Merged and imported rows keep their source state; resetting them to Added makes the
            // server insert them.
            ChangeRowStates(aChanges, aMetadata.TableName, aRow =>
            {
                aRow.SetAdded();
            }, GetPrimaryKeysFrom(lAddedRows));
        }

        private void MergeModifiedRows(DataSet aChanges, SyncTableMetadata aMetadata, DateTime aNewAnchor, Guid aClientId)
        {
            var lModifiedRows = ModifiedRows(aMetadata, aNewAnchor, aClientId);
            var lTable = aChanges.Tables[aMetadata.TableName];

            if (lTable == null)
            {
                aChanges.Merge(lModifiedRows);
            }
            else
            {
                lModifiedRows.ForEach(lTable.ImportRow);
            }

            // AcceptChanges followed by SetModified makes each row Modified, whatever state it had
            // after the import.
            ChangeRowStates(aChanges, aMetadata.TableName, aRow =>
            {
                aRow.SetModified();
            }, GetPrimaryKeysFrom(lModifiedRows));
        }
        #endregion

        #region Deleted Rows

        private IEnumerable<DataRow> FindDeletedRows(SyncTableMetadata aMetadata, DateTime aNewAnchor, Guid aClientId)
        {
            // Looks in the delete-tracking table for rows of this table whose DeletedOn and
            // DeletedByClientId fit the window criteria.
            var lFilter = string.Format("([{0}] = '{1}') AND ({2})", cTableName, aMetadata.TableName, MatchRowCriteria(aMetadata, aNewAnchor, aClientId, "Deleted"));
            return SyncDataSet.Tables[mDeleteTrackingTableName].Select(lFilter);
        }

        private void MergeDeletedRows(DataSet aChanges, SyncTableMetadata aMetadata, DateTime aAnchorTime, Guid aClientId)
        {
            MergeDeletedRows(aChanges, aMetadata.TableName, CreateDeletedRows(aMetadata, aAnchorTime, aClientId));
        }

        private IEnumerable<DataRow> CreateDeletedRows(SyncTableMetadata aMetadata, DateTime aAnchorTime, Guid aClientId)
        {
            // ToList builds the rows once; MergeDeletedRows enumerates them several times and
            // would otherwise get new rows each time.
            return FindDeletedRows(aMetadata, aAnchorTime, aClientId).Select(aDeletedRow =>
            {
                // Each deletion becomes a new detached row of the target table with only its key
                // filled in; values are set by ordinal 0..n-1, so the key columns must be the
                // table's leading columns, in key order.
                var lRow = SyncDataSet.Tables[aMetadata.TableName].NewRow();
                var lPrimaryKey = ExtractPrimaryKeyFrom(aDeletedRow);

                for (int lIndex = 0; lIndex < lPrimaryKey.Length; lIndex++)
                {
                    lRow[lIndex] = lPrimaryKey[lIndex];
                }

                return lRow;
            }).ToList();
        }

        #endregion

        private object[] ExtractPrimaryKeyFrom(DataRow aDeleteTrackingRow)
        {
            // The tracking row's TableName selects the table whose primary-key layout is used.
            var lTable = SyncDataSet.Tables[((string)aDeleteTrackingRow[cTableName])];
            var lColumns = lTable.PrimaryKey;
            var lPrimaryKey = new object[lColumns.Length];

            for (int lIndex = 0; lIndex < lColumns.Length; lIndex++)
            {
                // Tracking column names depend on type and position: the first key column is read
                // from DeletedRecordId1 when it is a Guid and from DeletedRecordIdTypeInt1
                // otherwise, the second uses suffix 2, and so on.
                var lColumnIdentifier = string.Format("DeletedRecordId{0}{1}",
                                                      lColumns[lIndex].DataType == typeof (Guid) ? string.Empty : "TypeInt",
                                                      lIndex + 1);

                lPrimaryKey[lIndex] = aDeleteTrackingRow[lColumnIdentifier];
            }

            return lPrimaryKey;
        }

        private static void MergeDeletedRows(DataSet aChanges, string aTableName, IEnumerable<DataRow> aDeletedRows)
        {
            // Nothing is merged when there are no deletions, so no empty table is added to the
            // change set.
            if (aDeletedRows.Any())
            {
                aChanges.Merge(aDeletedRows);
                var lTable = aChanges.Tables[aTableName];

                // Rows still detached after the merge are added by value, so every deleted key has
                // a row whose state can be changed.
                aDeletedRows
                    .Where(aRow => aRow.RowState == DataRowState.Detached)
                    .ForEach(aRow => lTable.AddRowToTable(aRow.ItemArray));
                // Each row is committed and then deleted, so it ends up Deleted with its key kept
                // as original values, rather than being removed as an Added row would be.
                ChangeRowStates(aChanges, aTableName, aRow => aRow.Delete(), GetPrimaryKeysFrom(aDeletedRows));
            }
        }

        private static IEnumerable<object[]> GetPrimaryKeysFrom(IEnumerable<DataRow> aDeletedRows)
        {
            // Lazy: the keys are read only when ChangeRowStates enumerates them.
            return aDeletedRows.Select(aRow => (object[]) aRow.GetPrimaryKey());
        }

        private static void ChangeRowStates(DataSet aChanges, string aTableName, Action<DataRow> aRowAction, IEnumerable<object[]> aPrimaryKeys)
        {
            var lTable = aChanges.Tables[aTableName];

            if (lTable != null)
            {
                foreach (var lRow in aPrimaryKeys.Select(aPrimaryKey => lTable.FindByPkey(aPrimaryKey)))
                {
                    // SetAdded and SetModified require an Unchanged row, and Delete on an
                    // Unchanged row marks it Deleted instead of removing it, so each row is
                    // committed before the action.
                    lRow.AcceptChanges();
                    aRowAction(lRow);
                }
            }
        }

        private static void LogChanges(DataSet aChanges, Level aLogLevel, string aCallingMethod, string aDirection)
        {
            var lMessageHeader = string.Format("DataSetSyncProvider - {0}", aCallingMethod);

            LogFormat(aLogLevel, lMessageHeader, "**** {0} changes *****", aDirection);

            foreach (DataTable lTable in aChanges.Tables)
            {
                // Counts every row of each table, whatever its state.
                LogFormat(aLogLevel, lMessageHeader, "{0} {1} changes for table {2}", aDirection, lTable.Rows.Count, lTable.TableName);
            }
        }

        /// <summary>
        /// Marks rows as deleted in the given data set when they were deleted after the current sync anchor, so that a
        /// forced full update also carries the deletions made since the last sync.
        /// </summary>
        private void InjectDeletedRows(DataSet aDataSet)
        {
            foreach (var lTableName in aDataSet.Tables.AsEnumerable().Select(aTable => aTable.TableName))
            {
                // Reads the delete-tracking table of the forced data and takes the deletions of
                // this table made after the current anchor.
                var lDeletedRows = aDataSet.Tables[mDeleteTrackingTableName].Select(string.Format("[{0}] = '{1}' AND [{2}] > '{3}'", cTableName, lTableName, cDeletedOn, SyncAchor));

                if (lDeletedRows.Any())
                {
                    // Deleted keys are looked up in the current SyncDataSet; keys no longer
                    // present there give null and are dropped.
                    var lRows = from lRow in lDeletedRows
                                select SyncDataSet.Tables[lTableName].FindByPkey(ExtractPrimaryKeyFrom(lRow));

                    var lNonNullRows = lRows.Where(aRow => aRow != null);

                    // The rows that were found are merged into the forced data and marked Deleted
                    // there.
                    MergeDeletedRows(aDataSet, lTableName, lNonNullRows);
                }
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The shared static cache is not released here.
        /// </summary>
        public override void Dispose()
        {

        }

        #endregion

    }
}
