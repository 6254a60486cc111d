/*
 * Records one primary-key column name together with the Table that owns it; TablesConfiguration
 * creates one for each pkeymapping element and appends it to that table's PrimaryKeys list.
 */
namespace BackupRestorer.Transformations
{
	public sealed class PrimaryKey
	{
		#region Instance Variables
		private Table		m_ParentTable	= null;
		private string		m_FieldName	= string.Empty;
		#endregion

		#region Constructor
		public PrimaryKey( string fieldName, Table parentTable )
		{
			// initialize
			m_FieldName		= fieldName;
			m_ParentTable	= parentTable;
		}
		#endregion

		#region Public Accessors
		public string FieldName
		{
			get { return m_FieldName; }
		}

		public Table ParentTable
		{
			get { return m_ParentTable; }
		}
		#endregion
	}
}
