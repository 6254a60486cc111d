using jaltaRen.CCS.Common;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;


namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
	/// <summary>
	/// DataRowOperations hold the information about each operation that is to occur on a DataRow.
	/// A list of operations is in DataUpdate, which holds the update type about whether or not we're
	/// trying to insert, make a mass update, etc.
	/// </summary>
	[Serializable]
	public class DataRowOperation
	{
		#region Private Members
		/// <summary>
		/// Holds one row change plus the keys that conflict detection matches against queued
		/// updates. The conflict state lives here as well.
		/// </summary>
		private DataSetType m_dataSetType;
		// contains the name of the DataTable in the DataSet that holds the data
		private string m_dataTableName;
		private DataOperationType m_dataOperation;	// the enum that holds the type of update (delete, modify, add)
		private DataRowKey m_dataRowKeys;			// this is the ID associated with the DataRow
		private DataRowKey[] m_parentRowKeys;		// if the data has a parent, this is the ID of the parent datarow (master)
		private DataRowKey[] m_specialCaseKeys;		// this is any special conflict IDs, if they exist (such as a combination of templateid and account name)
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a new DataRowOperation from the values given
		/// </summary>
		/// <param name="dataSetType"></param>
		/// <param name="dataTableName"></param>
		/// <param name="operation"></param>
		/// <param name="dataRowKeys"></param>
		/// <param name="parentRowKeys"></param>
		/// <param name="specialCaseKeys"></param>
		public DataRowOperation(DataSetType dataSetType, string dataTableName, DataOperationType operation, DataRowKey dataRowKeys, DataRowKey[] parentRowKeys, DataRowKey[] specialCaseKeys)
		{
			m_dataSetType = dataSetType;
			m_dataTableName = dataTableName;
			m_dataOperation = operation;
			m_dataRowKeys = dataRowKeys;
			m_parentRowKeys = parentRowKeys;
			m_specialCaseKeys = specialCaseKeys;
		}
		#endregion

		#region Properties
		/// <summary>
		/// the names of the tables are preserved by this class
		/// </summary>
		public string DataTableName
		{
			get { return m_dataTableName; }
		}

		/// <summary>
		/// the operation type (delete, add, modify, etc) may need to be changed for
		/// conflict resolution
		/// </summary>
		public DataOperationType DataOperationType
		{
			get { return m_dataOperation; }
			set { m_dataOperation = value; }
		}

		/// <summary>
		/// Refers to the key of the DataRow pertaining to this operation.  This is used
		/// to resolve conflicts
		/// </summary>
		public DataRowKey DataRowKeys
		{
			get { return m_dataRowKeys; }
		}

		/// <summary>
		/// this key is used during conflict resolution. If there is no
		/// parent associated with this operation, this should return null
		/// </summary>
		public DataRowKey[] ParentRowKeys
		{
			get { return m_parentRowKeys; }
		}

		/// <summary>
		/// Certain operations (TemplateSide table) may need more than one key into a master
		/// table.  This key provides that functionality.
		/// </summary>
		public DataRowKey[] SpecialCaseKeys
		{
			get { return m_specialCaseKeys; }
		}

		/// <summary>
		/// if the ParentRowKey field is not empty, then this property will
		/// return true.
		/// </summary>
		public bool IsChildRow
		{
			// A non-null but empty parent array still counts as not a child row.
			get { return (m_parentRowKeys != null) && m_parentRowKeys.Length > 0; }
		}
		#endregion

		#region Conflict Management Fields
		private bool m_isConflict;
		private ConflictType m_conflictType;
		#endregion

		#region Conflict Management Properties
		public bool IsConflict
		{
			get { return m_isConflict; }
		}

		public ConflictType ConflictType
		{
			get { return m_conflictType; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Once marked, the passes in MarkConflicts skip this operation, so marking order decides
		/// which conflict type is kept.
		/// </summary>
		public void MarkAsConflict(ConflictType conflictType)
		{
			m_isConflict = true;
			m_conflictType = conflictType;
		}

		/// <summary>
		/// Pending a 2-nd pass analyis this method marks the datarowoperation as not conflict
		/// </summary>
		public void UnMarkAsConflict()
		{
			m_isConflict = false;
			m_conflictType = ConflictType.None;
		}

		public void AddParentKey(object newKey)
		{
			AddParentKey(new DataRowKey(newKey));
		}

		/// <summary>
		/// Builds a new array each time, not appending in place. The previous array returned by
		/// ParentRowKeys keeps its old contents.
		/// </summary>
		public void AddParentKey(DataRowKey newKey)
		{
			List<DataRowKey> newKeys = new List<DataRowKey>();
			if (ParentRowKeys != null)
			{
				foreach (DataRowKey key in ParentRowKeys)
				{
					newKeys.Add(key);
				}
			}
			newKeys.Add(newKey);
			m_parentRowKeys = newKeys.ToArray();
		}
		#endregion
	}
}
