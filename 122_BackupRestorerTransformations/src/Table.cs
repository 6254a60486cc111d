/*
 * Describes one configured table: its name, whether it is a base table, and the primary keys,
 * plain foreign keys and lookup foreign keys that belong to it.
 */
using System.Collections.Generic;

namespace BackupRestorer.Transformations
{
	public sealed class Table
	{
		#region Instance Variables
		private bool						m_IsBaseTable		= true;
		private string						m_Name				= string.Empty;
		private List<ForeignKeyMapping>		m_ForeignKeys		= new List<ForeignKeyMapping>();
		private List<PrimaryKey>			m_PrimaryKeys		= new List<PrimaryKey>();
		private List<LookupForeignKeyMapping>	m_LookupForeignKeys	= new List<LookupForeignKeyMapping>();
		#endregion

		#region Constructor
		public Table( string name, bool isBaseTable )
		{
			// initialize
			m_Name			= name;
			m_IsBaseTable	= isBaseTable;
		}
		#endregion

		#region Public Accessors
		public string Name
		{
			get { return m_Name; }
		}

		public bool IsBaseTable
		{
			get { return m_IsBaseTable; }
		}

		/// <summary>
		/// The list accessors return the live lists, which are created once and never replaced;
		/// callers such as TablesConfiguration add entries to them directly.
		/// </summary>
		public List<LookupForeignKeyMapping> LookupForeignKeys
		{
			get { return m_LookupForeignKeys; }
		}

		public List<ForeignKeyMapping> ForeignKeys
		{
			get { return m_ForeignKeys; }
		}

		public List<PrimaryKey> PrimaryKeys
		{
			get { return m_PrimaryKeys; }
		}
		#endregion
	}
}
