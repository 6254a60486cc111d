/*
 * Keeps a shared DataSet in step with a server as a Sync Framework client provider, and keeps one
 * anchor per table (a serialised DateTime) in a separate anchor DataSet. Downloaded changes arrive
 * in ApplyChanges, are merged into SyncDataSet and written to the disk cache, and then the table
 * anchors move to the group's new anchor. GetChanges builds the upload set by selecting, for each
 * table, the rows deleted, modified or created between the last received anchor and the new one by
 * a client other than the session's. It then forces each row's state so the set reads as deletes,
 * updates and inserts. ForceUpdate replaces all local data with a full snapshot, and ApplyChanges,
 * Clear and ForceUpdate all lock on SyncDataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Synchronization.Data;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices
{
	// ReSharper disable InconsistentNaming
	public partial class DataSetSyncProvider : ClientSyncProvider
	// ReSharper restore InconsistentNaming
	{
		#region Public Properties

		/// <summary>
		/// The data being synchronised, and also the lock object, so it must be set before any
		/// locking method runs; the protected constructor leaves it for a derived class to assign.
		/// </summary>
		public DataSet SyncDataSet { get; protected set; }
		public DateTime SyncAchor
		{
			get
			{
				// Deserialises the anchor of the first row in the anchor table; with no rows it is
				// DateTime.MinValue, so InjectDeletedRows then counts every tracked deletion as
				// newer.
				return AnchorTable.Rows.Count == 0 ? DateTime.MinValue : (DateTime)((byte[])AnchorTable.Rows[0][cValueColumn]).FromBytes();
			}
		}
		#endregion Public Properites

		#region Public Methods

		/// <summary>
		/// Runs under the lock and merges a downloaded change set. Pending local state is accepted
		/// before the merge. A null or unchanged set skips the merge, but the anchors still move to
		/// the group's NewAnchor and are cached.
		/// </summary>
		public override SyncContext ApplyChanges(SyncGroupMetadata aGroupMetadata, DataSet aChangeSet,
												 SyncSession aSyncSession)
		{
			lock (SyncDataSet)
			{
				if (aChangeSet != null)
				{
					if (aChangeSet.HasChanges())
					{
						LogChanges(aChangeSet, Level.Info, "ApplyChanges", "Received");

						SyncDataSet.AcceptChanges();
						MergeSyncChanges(aChangeSet);
					}
				}

				// With an empty anchor table (first sync, or after Clear or a failed restore),
				// every row is accepted again so all rows start Unchanged.
				if (HasNoAnchors())
				{
					SyncDataSet.AcceptChanges();
				}

				// Must follow the merge, and needs aGroupMetadata.NewAnchor to be set, because its
				// bytes become each listed table's anchor.
				UpdateAnchorTimes(aGroupMetadata);

				return new SyncContext();
			}
		}

		/// <summary>
		/// Sent anchors are not stored, so an empty anchor is returned for every table.
		/// </summary>
		public override SyncAnchor GetTableSentAnchor(string aTableName)
		{
			return new SyncAnchor();
		}

		public override SyncAnchor GetTableReceivedAnchor(string aTableName)
		{
			// Anchor is null when the table has no stored row yet.
			return new SyncAnchor { Anchor = GetAnchorFor(aTableName)};
		}

		public override void SetTableReceivedAnchor(string aTableName, SyncAnchor aAnchor)
		{
			// Changes the anchor row in memory only; it reaches disk at the next call that caches
			// the anchor DataSet.
			SetAnchorFor(aTableName, aAnchor.Anchor);
		}

		/// <summary>
		/// No transaction is opened: changes go straight into SyncDataSet.
		/// </summary>
		public override void BeginTransaction(SyncSession aSyncSession)
		{
		}

		public override void EndTransaction(bool commit, SyncSession syncSession)
		{
		}

		/// <summary>
		/// Builds the upload set. The window ends at the group's new anchor, or at the current UTC
		/// time when none is given, and that same time is returned as NewAnchor. For each table,
		/// deleted rows go in first, then modified rows, then added rows.
		/// </summary>
		public override SyncContext GetChanges(SyncGroupMetadata aGroupMetadata, SyncSession aSyncSession)
		{
			// Constraints are off so copied rows and key-only delete rows need not satisfy unique
			// or foreign key constraints.
			var lChangeDataSet = new DataSet(SyncDataSet.DataSetName) { EnforceConstraints = false };

			var lNewAnchor = aGroupMetadata.NewAnchor;
			DateTime lAnchorTime = lNewAnchor != null ? (DateTime)lNewAnchor.Anchor.FromBytes() : DateTime.UtcNow;

			foreach (SyncTableMetadata lMetadata in aGroupMetadata.TablesMetadata)
			{
				MergeDeletedRows(lChangeDataSet, lMetadata, lAnchorTime, aSyncSession.ClientId);
				MergeModifiedRows(lChangeDataSet, lMetadata, lAnchorTime, aSyncSession.ClientId);
				MergeAddedRows(lChangeDataSet, lMetadata, lAnchorTime, aSyncSession.ClientId);
			}

			LogChanges(lChangeDataSet, Level.Debug, "GetChanges", "Sending");

			return new SyncContext
				   {
					   DataSet = lChangeDataSet,
					   GroupProgress = new SyncGroupProgress(aGroupMetadata.GroupName),
					   NewAnchor = new SyncAnchor(lAnchorTime.ToBytes())
				   };
		}

		/// <summary>
		/// Empties both the data set and the anchor set in memory, but writes nothing to the disk
		/// cache. ForceUpdate calls this while it already holds the same lock, which works because
		/// Monitor locks are re-entrant.
		/// </summary>
		public void Clear()
		{
			lock (SyncDataSet)
			{
				ClearDataSet(SyncDataSet);
				ClearDataSet(mAnchorDataSet);
			}
		}

		/// <summary>
		/// Reads the snapshot into an empty clone of SyncDataSet's schema and marks in it the local
		/// rows deleted after the current anchor. It then clears both sets, merges and caches the
		/// snapshot, and sets every table's anchor to aData.TimeStamp.
		/// </summary>
		public virtual void ForceUpdate(ForceUpdateData aData)
		{
			lock (SyncDataSet)
			{
				var lFullDataSet = SyncDataSet.Clone();
				aData.PopulateDataSet(lFullDataSet);

				LogInfo("DataSetSyncProvider - ForceUpdate", "Forcing full update of {0}", lFullDataSet.DataSetName);

				// Must run before Clear, because it reads SyncAchor and looks rows up in
				// SyncDataSet, and Clear empties both.
				InjectDeletedRows(lFullDataSet);

				// We have to clear out all the records we have been using
				// since we can't guarantee that they bear a resemblance to the
				// set that we have just retrieved from the server (be it that
				// it came from a full update of an empty dataset).
				Clear();
				MergeSyncChanges(lFullDataSet);
				UpdateAnchorTime(aData.TimeStamp);
			}
		}

		public override void Dispose()
		{
		}

		#endregion Public Methods

		#region Private / Protected Methods
		/// <summary>
		/// Used by derived classes: it leaves SyncDataSet null and does not restore from the disk
		/// cache.
		/// </summary>
		protected DataSetSyncProvider(string aDeleteTrackingTableName)
		{
			ClientId = Guid.NewGuid();
			mAnchorDataSet = mAnchorSchema.Clone();
			mAnchorDataSet.DataSetName = "Test Anchors";
			mDeleteTrackingTableName = aDeleteTrackingTableName;
		}

		/// <summary>
		/// Keeps the caller's DataSet by reference; it is later cleared and refilled in place.
		/// </summary>
		public DataSetSyncProvider(DataSet aDataSet, string aDeleteTrackingTableName)
		{
			mDeleteTrackingTableName = aDeleteTrackingTableName;
			ClientId = Guid.NewGuid();
			SyncDataSet = aDataSet;
			// Ensure the sync provider always stores all records received from the
			// server - whether or not they exist locally.  This fixes the issue of FKs preventing records being stored
			// according to company-level settings (added as part of the "Site Based Security" work.
			SyncDataSet.EnforceConstraints = false;
			mAnchorDataSet = mAnchorSchema.Clone();
			// RestoreData looks the anchors up under this name, e.g. a data set named Config uses
			// ConfigAnchors.
			mAnchorDataSet.DataSetName = SyncDataSet.DataSetName + "Anchors";

			// restore from disk
			RestoreData();
		}

		private DataTable AnchorTable
		{
			get { return mAnchorDataSet.Tables[cAnchorTable]; }
		}

		/// <summary>
		/// Anchors are loaded first, but are cleared again when no cached data set is found, so
		/// anchors are not kept without their data. A DataException leaves both sets empty.
		/// </summary>
		private void RestoreData()
		{
			try
			{
				var lAnchorDataSet = mCache.GetDataSet(mAnchorDataSet.DataSetName);
				if (lAnchorDataSet != null)
				{
					mAnchorDataSet.Clear();
					mAnchorDataSet.Merge(lAnchorDataSet);
				}

				var lSyncDataSet = mCache.GetDataSet(SyncDataSet.DataSetName);
				if (lSyncDataSet != null)
				{
					SyncDataSet.Clear();
					SyncDataSet.Merge(lSyncDataSet);
				}
				else
				{
					ClearDataSet(mAnchorDataSet);
				}
			}
			catch (DataException ex)
			{
				Logger.Log(Level.Error, "Unable to load startup disk cache:  {0}", ex);
				ClearDataSet(mAnchorDataSet);
				ClearDataSet(SyncDataSet);
			}
		}

		private byte[] GetAnchorFor(string aTableName)
		{
			var lDataRow = AnchorTable.FindByPkey(aTableName);

			if (lDataRow == null)
			{
				return null;
			}

			return (byte[])lDataRow[cValueColumn];
		}

		private void SetAnchorFor(string aTableName, byte[] aAnchor)
		{
			// Updates the existing row or adds one keyed by table name, so each table has at most
			// one anchor row, given the primary key.
			var lDataRow = AnchorTable.FindByPkey(aTableName);

			if (lDataRow != null)
			{
				lDataRow[cValueColumn] = aAnchor;
			}
			else
			{
				AnchorTable.AddRowToTable(aTableName, aAnchor);
			}
		}

		private static void LogInfo(string aMessageHeader, string aMessage, params object[] aMessageParams)
		{
			LogFormat(Level.Info, aMessageHeader, aMessage, aMessageParams);
		}

		private static void LogFormat(Level aEventLevel, string aMessageHeader, string aMessageFormat, params object[] aMessageParams)
		{
			var lMessage = string.Format(aMessageFormat, aMessageParams);
			Logger.Log(aEventLevel, "{0} {1}", aMessageHeader, lMessage);
		}

		/// <summary>
		/// Writes nothing when ClientContext reports site based security; otherwise the whole set
		/// goes to the shared cache.
		/// </summary>
		private static void CacheToDisk(DataSet aDataSet)
		{
			if (ClientContext.UsingSiteBasedSecurity())
			{
				LogFormat(Level.Debug, "Skipping CacheToDisk for clients using Site Based Security", aDataSet.DataSetName);
			}
			else
			{
				LogFormat(Level.Debug, "DataSetSyncProvider - CacheToDisk", "Caching {0} to disk", aDataSet.DataSetName);
				mCache.CacheDataSet(aDataSet);
			}
		}

		private static void ClearDataSet(DataSet aDataSet)
		{
			aDataSet.Clear();
		}

		/// <summary>
		///	Merges the contained records with our own local dataset
		/// </summary>
		private void MergeSyncChanges(DataSet aChanges)
		{
			// Every merge is followed by a cache write of the whole SyncDataSet.
			SyncDataSet.MergeEx(aChanges);

			CacheToDisk(SyncDataSet);
		}

		/// <summary>
		/// Used after a full update: every table in SyncDataSet, the delete tracking table
		/// included, gets the same anchor.
		/// </summary>
		private void UpdateAnchorTime(DateTime aTimeStamp)
		{
			var lAnchorBytes = aTimeStamp.ToBytes();

			UpdateAnchorTimes(SyncDataSet.Tables.AsEnumerable().ToList(),
							  aTable => SetAnchorFor(aTable.TableName, lAnchorBytes));
		}

		private void UpdateAnchorTimes(SyncGroupMetadata aGroupMetadata)
		{
			// NewAnchor must be set, or this line throws.
			var lAnchorBytes = aGroupMetadata.NewAnchor.Anchor;

			UpdateAnchorTimes(aGroupMetadata.TablesMetadata,
									aTableMetadata => SetAnchorFor(aTableMetadata.TableName, lAnchorBytes));
		}

		private void UpdateAnchorTimes<T>(IEnumerable<T> aAnchorData, Action<T> aUpdateAnchorAction)
		{
			// Applies the setter to every item, then caches the anchor DataSet once.
			aAnchorData.ForEach(aUpdateAnchorAction);
			CacheToDisk(mAnchorDataSet);
		}

		private IEnumerable<DataRow> AddedRows(SyncTableMetadata aMetadata, DateTime aNewAnchor, Guid aClientId)
		{
			return MatchRows(aMetadata, aNewAnchor, aClientId);
		}

		private IEnumerable<DataRow> MatchRows(SyncTableMetadata aMetadata, DateTime aNewAnchor, Guid aClientId)
		{
			// Selects rows created inside the window by another client. E.g. with last anchor
			// 10:00 and new anchor 10:05, a row with CreatedOn 10:03 by client B matches, while a
			// row with CreatedOn 10:00 does not.
			return SyncDataSet.Tables[aMetadata.TableName].Select(MatchRowCriteria(aMetadata, aNewAnchor, aClientId, "Created"));
		}

		/// <summary>
		/// Builds a DataTable.Select filter from a prefix. For "Modified" it tests that ModifiedOn
		/// lies after the last anchor and at or before aMaxTime, and that ModifiedByClientId
		/// differs from aClientId.
		/// </summary>
		private static string MatchRowCriteria(SyncTableMetadata aMetadata, DateTime aMaxTime, Guid aClientId, string aIdentifier)
		{
			// A null client id counts as another client's row.
			return string.Format("({0}) AND (([{1}] IS NULL OR [{1}] <> '{2}'))",
				FieldInRange(string.Format("{0}On", aIdentifier), LastReceivedAnchorFrom(aMetadata), aMaxTime),
				string.Format("{0}ByClientId", aIdentifier), aClientId);
		}

		private static DateTime LastReceivedAnchorFrom(SyncTableMetadata aMetadata)
		{
			// The stored bytes must deserialise to a DateTime for this cast to work.
			return (DateTime)aMetadata.LastReceivedAnchor.Anchor.FromBytes();
		}

		private static string FieldInRange<T>(string aFieldName, T aMinValue, T aMaxValue) where T : IComparable
		{
			// The lower bound is exclusive and the upper bound inclusive, so back-to-back windows
			// share no instant.
			return string.Format("[{0}] > '{1}' AND [{0}] <= '{2}'", aFieldName, aMinValue, aMaxValue);
		}

		private IEnumerable<DataRow> ModifiedRows(SyncTableMetadata aMetadata, DateTime aMaxTime, Guid aClientId)
		{
			// Also needs CreatedOn at or before the last anchor, so a row both created and
			// modified inside the window is sent only as an added row.
			return SyncDataSet.Tables[aMetadata.TableName].Select(string.Format("({0}) AND ([CreatedOn] <= '{1}')",
				MatchRowCriteria(aMetadata, aMaxTime, aClientId, "Modified"),
					LastReceivedAnchorFrom(aMetadata)));
		}

		private void MergeAddedRows(DataSet aChanges, SyncTableMetadata aMetadata, DateTime aNewAnchor, Guid aClientId)
		{
			var lAddedRows = AddedRows(aMetadata, aNewAnchor, aClientId);
			var lContainedTable = aChanges.Tables[aMetadata.TableName];

			// The first rows for a table create it in the change set through Merge, which brings
			// the schema; later calls import into the existing table.
			if (lContainedTable == null)
			{
				aChanges.Merge(lAddedRows);
			}
			else
			{
				lAddedRows.ForEach(lContainedTable.ImportRow);
			}

			// Merge and ImportRow keep the source row state, so rows are marked Added by key
			// afterwards.
			ChangeRowStates(aChanges, aMetadata.TableName, row => row.SetAdded(),
							GetPrimaryKeysFrom(lAddedRows));
		}

		/// <summary>
		/// Follows the same pattern as MergeAddedRows, but ends with each row marked Modified.
		/// </summary>
		private void MergeModifiedRows(DataSet aChanges, SyncTableMetadata aMetadata, DateTime aNewAnchor, Guid aClientId)
		{
			var lModifiedRows = ModifiedRows(aMetadata, aNewAnchor, aClientId);
			var lContainedTable = aChanges.Tables[aMetadata.TableName];

			if (lContainedTable == null)
			{
				aChanges.Merge(lModifiedRows);
			}
			else
			{
				lModifiedRows.ForEach(lContainedTable.ImportRow);
			}

			ChangeRowStates(aChanges, aMetadata.TableName, row => row.SetModified(),
							GetPrimaryKeysFrom(lModifiedRows));
		}

		private IEnumerable<DataRow> FindDeletedRows(
			SyncTableMetadata aMetadata, DateTime aNewAnchor, Guid aClientId)
		{
			// Selects tracking rows whose Tablename column names this table and whose DeletedOn
			// and DeletedByClientId fall inside the window.
			var lMatchCriteria = string.Format("([{0}] = '{1}') AND ({2})", cTableName, aMetadata.TableName, MatchRowCriteria(aMetadata,
																						  aNewAnchor, aClientId,
																						  "Deleted"));

			var lDeletedRows = SyncDataSet.Tables[mDeleteTrackingTableName].Select(lMatchCriteria);

			return lDeletedRows;
		}

		private void MergeDeletedRows(DataSet aChanges, SyncTableMetadata aMetadata, DateTime aAnchorTime, Guid aClientId)
		{
			MergeDeletedRows(aChanges, aMetadata.TableName, CreateDeletedRows(aMetadata, aAnchorTime, aClientId));
		}

		private IEnumerable<DataRow> CreateDeletedRows(SyncTableMetadata aMetadata, DateTime aAnchorTime, Guid aClientId)
		{
			// Builds detached rows of the data table that hold only the key values. ToList creates
			// them once, so each later enumeration in MergeDeletedRows sees the same row objects.
			return FindDeletedRows(aMetadata, aAnchorTime, aClientId).Select(lDeletedRow =>
			{
				//Extract the primary key from the Delete tracking row and set the newly created row accordingly
				var lDeletedNewRow = SyncDataSet.Tables[aMetadata.TableName].NewRow();
				var lPkey = ExtractPrimaryKeyFrom(lDeletedRow);
				for (var lIndex = 0; lIndex < lPkey.Length; lIndex++)
				{
					// Key values are written by column position, so the key columns must be the
					// table's leading columns, in key order.
					lDeletedNewRow[lIndex] = lPkey[lIndex];
				}

				return lDeletedNewRow;
			}).ToList();
		}

		/// <summary>
		/// Extracts the primary key from the given delete tracking data row
		/// </summary>
		private object[] ExtractPrimaryKeyFrom(DataRow aDeleteTrackingRow)
		{
			// Key columns map to tracking columns by position and type: for a key of (Guid, int)
			// it reads DeletedRecordId1 and DeletedRecordIdTypeInt2, and any key type other than
			// Guid takes the TypeInt name.
			var lPkColumns = SyncDataSet.Tables[(string)aDeleteTrackingRow[cTableName]].PrimaryKey;
			object[] lResult = new object[lPkColumns.Length];

			for (int lIndex = 0; lIndex < lPkColumns.Length; lIndex++)
			{
				string lCol = string.Format("DeletedRecordId{0}{1}", lPkColumns[lIndex].DataType == typeof(Guid) ? string.Empty : "TypeInt", lIndex + 1);
				lResult[lIndex] = aDeleteTrackingRow[lCol];
			}

			return lResult;
		}

		/// <summary>
		/// Takes either detached key-only rows from GetChanges or live SyncDataSet rows from
		/// InjectDeletedRows. The input is enumerated several times, so it must yield the same rows
		/// each time.
		/// </summary>
		private static void MergeDeletedRows(DataSet aChanges, string aTableName, IEnumerable<DataRow> aDeletedRows)
		{
			//If there are no deleted rows then do nothing
			// ReSharper disable once PossibleMultipleEnumeration
			if (aDeletedRows.Any())
			{
				// ReSharper disable once PossibleMultipleEnumeration
				aChanges.Merge(aDeletedRows);

				var lTable = aChanges.Tables[aTableName];

				// ReSharper disable once PossibleMultipleEnumeration
				aDeletedRows.Where(aRow => aRow.RowState == DataRowState.Detached)
					.ForEach(aRow => lTable.AddRowToTable(aRow.ItemArray));

				// The rows are accepted first, so Delete marks each one Deleted instead of
				// removing a just-added row.
				ChangeRowStates(aChanges, aTableName, row => row.Delete(),
								// ReSharper disable once PossibleMultipleEnumeration
								GetPrimaryKeysFrom(aDeletedRows));
			}
		}

		private static IEnumerable<object[]> GetPrimaryKeysFrom(IEnumerable<DataRow> aDeletedRows)
		{
			return aDeletedRows.Select(aRow => (object[])aRow.GetPrimaryKey());
		}

		private static void ChangeRowStates(DataSet aChanges, string aTableName, Action<DataRow> aRowAction, IEnumerable<object[]> aPrimaryKeys)
		{
			var lTable = aChanges.Tables[aTableName];

			if (lTable != null)
			{
				foreach (var lRow in aPrimaryKeys.Select(aPrimaryKey => lTable.FindByPkey(aPrimaryKey)))
				{
					// Puts the row in the Unchanged state, which SetAdded and SetModified require
					// (they throw on any other state) and which makes Delete mark the row rather
					// than remove it.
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
				// The count covers every row in the table, not only the changed ones.
				LogFormat(aLogLevel, lMessageHeader, "{0} {1} changes for table {2}", aDirection, lTable.Rows.Count, lTable.TableName);
			}
		}

		/// <summary>
		/// For each table in the snapshot, finds the tracking rows deleted after SyncAchor and
		/// looks their keys up in the current SyncDataSet. The rows found are marked deleted in the
		/// snapshot, and keys not held locally are dropped.
		/// </summary>
		private void InjectDeletedRows(DataSet aDataSet)
		{
			foreach (var lTableName in aDataSet.Tables.AsEnumerable().Select(aTable => aTable.TableName))
			{
				// Get the records deleted since our sync anchor
				var lDeleteRows = aDataSet.Tables[mDeleteTrackingTableName].Select(string.Format("[{0}] = '{1}' AND [{2}] > '{3}'",
																					cTableName, lTableName, cDeletedOn, SyncAchor));

				if (lDeleteRows.Any())
				{
					var lUpdatedRows = from lDeledRow in lDeleteRows select SyncDataSet.Tables[lTableName].FindByPkey(ExtractPrimaryKeyFrom(lDeledRow));

					MergeDeletedRows(aDataSet, lTableName, lUpdatedRows.Where(aRow => aRow != null));
				}
			}
		}

		private bool HasNoAnchors()
		{
			return AnchorTable.Select().Length == 0;
		}
		#endregion Private / Protected Methods

		#region Private / Protected Fields

		/// <summary>
		/// Name of the single table in the anchor schema; the cKeyColumn text column is its primary
		/// key, and cValueColumn holds the anchor bytes.
		/// </summary>
		private const string cAnchorTable = "Achors";
		private const string cKeyColumn = "TableName";
		private const string cValueColumn = "AnchorData";

		//Columns for the delete tracking table
		private const string cTableName = "Tablename";
		private const string cDeletedOn = "DeletedOn";

		/// <summary>
		/// One cache is shared by every instance; each instance reads and writes under its own data
		/// set names.
		/// </summary>
		private static readonly DataSetCache mCache;
		private static readonly DataSet mAnchorSchema;
		/// <summary>
		/// Cloned from mAnchorSchema in each constructor, so instances never share anchor rows.
		/// </summary>
		private readonly DataSet mAnchorDataSet;
		private readonly string mDeleteTrackingTableName;

		#endregion Private / Protected Fields

		#region Static Constructors

		/// <summary>
		/// Builds the anchor schema once per process: a string TableName primary key and a byte[]
		/// AnchorData column.
		/// </summary>
		static DataSetSyncProvider()
		{
			mCache = DataSetCache.GetInstance();
			mAnchorSchema = new DataSet("Anchor Schema") { Namespace = "http://schemas.vendor.example/AnchorSchema.xsd" };
			var lTable = new DataTable(cAnchorTable);
			lTable.PrimaryKey = new[] { lTable.Columns.Add(cKeyColumn) };
			lTable.Columns.Add(cValueColumn, typeof(byte[]));
			mAnchorSchema.Tables.Add(lTable);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Each constructor assigns a fresh Guid.
		/// </summary>
		public override Guid ClientId { get; set; }
		#endregion
	}
}
