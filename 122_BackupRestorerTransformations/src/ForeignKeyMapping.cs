/*
 * Holds one plain foreign-key link read from the tables configuration: a column on the owning
 * Table and the table and column it points to. The fields are protected so LookupForeignKeyMapping
 * can rewrite the reference names after construction, while the public accessors stay read-only.
 */
namespace BackupRestorer.Transformations
{
	public class ForeignKeyMapping
	{
		#region Instance Variables
		protected Table				m_ParentTable			= null;
		protected string			m_ForeignKeyColumnName	= string.Empty;
		protected string			m_ReferenceTableName	= string.Empty;
		protected string			m_ReferenceColumnName	= string.Empty;
		#endregion

		#region Constructor
		public ForeignKeyMapping( string foreignKeyColumnName,
								  string referenceTableName,
								  string referenceColumnName,
								  Table parentTable )
		{
			// initialize
			m_ForeignKeyColumnName	= foreignKeyColumnName;
			// No argument is checked, so null or empty names are stored as given.
			m_ReferenceTableName	= referenceTableName;
			m_ReferenceColumnName	= referenceColumnName;
			m_ParentTable			= parentTable;
		}
		#endregion

		#region Public Accessors
		public string ForeignKeyColumnName
		{
			get { return m_ForeignKeyColumnName; }
		}

		public string ReferenceTableName
		{
			get { return m_ReferenceTableName; }
		}

		public string ReferenceColumnName
		{
			get { return m_ReferenceColumnName; }
		}

		public Table ParentTable
		{
			get { return m_ParentTable; }
		}
		#endregion
	}

}
