/*
 * Wraps a MixmlConnectorNode with the shared steps that entity facades such as HuntGroupFacade
 * build on. These steps are corporate directory upkeep, table lookups, network element resolution,
 * dialable checks and login/logout. The directory table depends on the GDM flag fixed at
 * construction. Derived classes use the protected node directly for their own tables. Only an
 * explicit Dispose logs the node out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades
{
	public class MixmlConnectorFacade : IDisposable
	{
		protected MixmlConnectorNode mMixmlNode;
		private readonly bool mIsInGdmMode;

		/// <summary>
		/// The node comes from the MixmlServer for the address, created with the given credentials.
		/// </summary>
		public MixmlConnectorFacade(string aIpAddress, string aUsername, string aPassword, bool aIsInGdmMode)
			: this(MixmlServer.GetFor(MixmlUtility.MixmlAddressFor(aIpAddress)).CreateMixmlConnector(aIpAddress, aUsername, aPassword), aIsInGdmMode) { }

		internal MixmlConnectorFacade(MixmlConnectorNode aNode, bool aIsInGdmMode)
		{
			mMixmlNode = aNode;
			mIsInGdmMode = aIsInGdmMode;
		}

		/// <summary>
		/// The finalizer calls Dispose(false), which neither logs out nor clears the node.
		/// </summary>
		~MixmlConnectorFacade()
		{
			Dispose(false);
		}

		public ConnectionTestResult TestConnection()
		{
			try
			{
				// A successful login is the whole test. Any other exception type escapes without
				// being logged here.
				mMixmlNode.Login();
				return ConnectionTestResult.Success;
			}
			catch (MediaServerException ex)
			{
				Logger.Log(this, Level.Warn, "{0} {1}", "MixmlConnectorFacade - TestConnection - Failure", ex);

				// i am re-throwing this so that it can be identified in MediaConnectorFacade
				// for the fix to test connection where the user enters wrong login credentials
				throw;
			}
			catch (MixmlException ex)
			{
				Logger.Log(this, Level.Warn, "{0} {1}", "MixmlConnectorFacade - TestConnection - Failure", ex);

				// i am re-throwing this so that it can be identified in MediaConnectorFacade
				// for the fix to test connection where the user enters wrong login credentials
				throw;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected void UpdateDirectory(string aNumber, PbxDeviceName aName, bool aAllowUpdate)
		{
			UpdateDirectory(aNumber, null, aName, aAllowUpdate);
		}

		/// <summary>
		/// With aAllowUpdate false this does nothing. When no entry exists for the number, a new
		/// one is inserted with Prime Name "1". Otherwise a copy of the chosen entry with the new
		/// name replaces it.
		/// </summary>
		protected void UpdateDirectory(string aNumber, PbxDeviceName aCurrentName, PbxDeviceName aNewName, bool aAllowUpdate)
		{
			if (aAllowUpdate)
			{
				DataTable lTable = GetDirectoryTable();
				DataRow lNewEntry = lTable.NewRow();
				IList<DataRow> lCurrentEntries = SearchDirectoryForNumber(aNumber);
				if (lCurrentEntries.Count == 0)
				{
					lNewEntry["Name"] = aNewName.PbxName;
					lNewEntry["Number"] = aNumber;
					lNewEntry["Prime Name"] = "1";
					mMixmlNode.InsertRow(GetDirectoryTableName(), lNewEntry);
				}
				else
				{
					// Column 0 is compared with the PBX name of the current name. If nothing
					// matches, which includes a null current name, the first entry is updated.
					DataRow lEntryToUpdate = (new List<DataRow>(lCurrentEntries)).Find(aDirectoryEntry => aCurrentName != null && aDirectoryEntry[0].Equals(aCurrentName.PbxName)) ?? lCurrentEntries[0];
					// All values of the old entry are copied first, so columns other than Name
					// (and PNI below) keep their values.
					lNewEntry.ItemArray = lEntryToUpdate.ItemArray;
					lNewEntry["Name"] = aNewName.PbxName;
					// A null PNI is set to "" on both the old and the new row, so both rows passed
					// to UpdateRow carry the same value.
					if (lTable.Columns.Contains("PNI") && lEntryToUpdate["PNI"] == System.DBNull.Value)
					{
						lEntryToUpdate["PNI"] = string.Empty;
						lNewEntry["PNI"] = string.Empty;
					}

					mMixmlNode.UpdateRow(GetDirectoryTableName(), lEntryToUpdate, lNewEntry);
				}
			}
		}

		protected IList<DataRow> SearchTableFor(string aTableName, SearchPair aSearchPair)
		{
			// An empty search value returns an empty list without querying the node.
			if (aSearchPair.Value == string.Empty)
			{
				IList<DataRow> lDataRow = new List<DataRow>();
				return lDataRow;
			}

			return mMixmlNode.FindRows(aTableName, aSearchPair);
		}

		private IList<DataRow> SearchTableFor(string aTableName, int aSearchBlockSize, SearchPair aSearchPair)
		{
			if (aSearchPair.Value == string.Empty)
			{
				IList<DataRow> lDataRow = new List<DataRow>();
				return lDataRow;
			}

			return mMixmlNode.FindRows(aTableName, aSearchBlockSize, aSearchPair);
		}

		protected bool RemoteNumberExists(string aDialableNumber)
		{
			return HasRecordsFor("SX2K_REMOTE_DN", new SearchPair("Number", aDialableNumber));
		}

		protected bool HasRecordsFor(string aTableName, SearchPair aSearchPair)
		{
			// A block size of 1 is passed, since only whether any row exists matters.
			IList<DataRow> lPhysicalAgentRows = SearchTableFor(aTableName, 1, aSearchPair);
			return (lPhysicalAgentRows.Count > 0);
		}

		/// <summary>
		/// Directory entries are removed before the row. If either step throws a MixmlException,
		/// the directory is rewritten with aName. Any failure of that rewrite is swallowed, and the
		/// original exception is rethrown.
		/// </summary>
		protected void DeleteEntity(string aDialableNumber, PbxDeviceName aName, string aTable, bool aAllowRemoveName, DataRow aDeleteCriteria)
		{
			try
			{
				RemoveNumberFromDirectory(aDialableNumber, aAllowRemoveName);
				mMixmlNode.DeleteRow(aTable, aDeleteCriteria);
			}
			catch (MixmlException)
			{
				try
				{
					UpdateDirectory(aDialableNumber, aName, aAllowRemoveName);
				}
				catch (MixmlException)
				{
				}
				throw;
			}
		}

		protected void CheckAgentLoggedInException(string aAgentId, MixmlException aException)
		{
			// The prefix is matched case-insensitively. For any other message the method returns
			// normally, and the caller must handle the exception itself.
			if (aException.ErrorString.StartsWith("This acd agent is currently logged in", StringComparison.InvariantCultureIgnoreCase))
			{
				throw new AgentLoggedInException(string.Format("Agent with dialable {0} is logged in", aAgentId), aException) { AgentIdentifier = aAgentId };
			}
		}

		protected string GetHomeElementId()
		{
			// Assumes at least one element has Local "True". Otherwise indexing [0] fails.
			return SearchTableFor("SUPER_CUS_NETWORK_ELEMENT", new SearchPair("Local", "True"))[0]["Network element ID"].ToString();
		}

		protected string GetNetworkElementId(string aIpAddress)
		{
			// Only a row whose Type is ICP3300 counts. A null or empty address, or no match,
			// yields "".
			var lNetworkElement = string.IsNullOrEmpty(aIpAddress) ? null :
					SearchTableFor("SUPER_CUS_NETWORK_ELEMENT", new SearchPair("FQDN or IP Address", aIpAddress)).FirstOrDefault(rows => (PbxNetworkElementType)rows["Type"] == PbxNetworkElementType.ICP3300);

			if (lNetworkElement != null)
				return lNetworkElement["Network element ID"].ToString();

			return string.Empty;
		}

		protected void RemoveNumberFromDirectory(string aNumber, bool aAllowRemove)
		{
			if (aAllowRemove)
			{
				RemoveFromDirectory(new SearchPair("Number", aNumber));
			}
		}

		protected void AssertDialableIsFree(string aDialable)
		{
			// Any non-null query result means the dialable is in use.
			if (mMixmlNode.QueryDialable(aDialable) != null)
				throw new DialableInUseException { Dialable = aDialable };
		}

		/// <summary>
		/// This method updates the value of a column if and only if it is writable. This is required because prop maps can change based on pbxdevice
		/// If we are writing a table row to the MVP, and we try to write data to a readonly field PBX might throw an exception
		/// </summary>
		protected static void UpdateIfExists(DataRow aRow, string aColumn, object aValue)
		{
			// The DataColumnCollection string indexer returns null for a missing column, so absent
			// columns are skipped.
			DataColumn lColumn = aRow.Table.Columns[aColumn];
			if (lColumn != null && !lColumn.ReadOnly)
			{
				aRow[aColumn] = aValue;
			}
		}

		protected string GetFailoverId(string aFailoverIp)
		{
			string lFailoverId = string.Empty;
			if (!string.IsNullOrEmpty(aFailoverIp))
			{
				lFailoverId = GetNetworkElementId(aFailoverIp);

				if (string.IsNullOrEmpty(lFailoverId))
					throw new BadFailOverMediaServerIpException("The failover media doesn't exist in the cluster");
			}
			return lFailoverId;
		}

		private DataTable GetDirectoryTable()
		{
			// GDM mode selects CUS_SX2K_CORP_DIR, and otherwise SX2K_CORP_DIR.
			return mMixmlNode.ReadTableSchema(mIsInGdmMode ? "CUS_SX2K_CORP_DIR" : "SX2K_CORP_DIR");
		}

		private string GetDirectoryTableName()
		{
			// The schema is read again on each call, and the name is taken from it.
			return GetDirectoryTable().TableName;
		}

		private IList<DataRow> SearchDirectoryForNumber(string aNumber)
		{
			return SearchDirectoryFor(new SearchPair("Number", aNumber));
		}

		private void RemoveFromDirectory(SearchPair aSearchPair)
		{
			// Every matching entry is deleted, so a number listed under several names loses all of
			// them.
			foreach (DataRow lDirectoryEntry in SearchDirectoryFor(aSearchPair))
			{
				mMixmlNode.DeleteRow(GetDirectoryTableName(), lDirectoryEntry);
			}
		}

		private IList<DataRow> SearchDirectoryFor(SearchPair aSearchPair)
		{
			return SearchTableFor(GetDirectoryTableName(), aSearchPair);
		}

		private void Dispose(bool aIsDisposing)
		{
			// After disposal the node reference is null, so the facade cannot be used again.
			if (aIsDisposing)
			{
				mMixmlNode.Logout();
				mMixmlNode = null;
			}
		}
	}
}
