/*
 * Holds one foreign-key relation: a column of the owning Table that points at a column of another
 * table, with every name given as a string.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
	public class ForeignKeyMapping
	{
		/// <summary>
		/// These fields are protected so that a derived mapping can replace the reference table and
		/// column after construction. From outside they can only be read, through the getters.
		/// </summary>
		protected Table m_ParentTable;
		protected string m_ForeignKeyColumnName = string.Empty;
		protected string m_ReferenceTableName = string.Empty;
		protected string m_ReferenceColumnName = string.Empty;

		public ForeignKeyMapping(string foreignKeyColumnName, string referenceTableName, string referenceColumnName, Table parentTable)
		{
			m_ForeignKeyColumnName = foreignKeyColumnName;
			m_ReferenceTableName = referenceTableName;
			m_ReferenceColumnName = referenceColumnName;
			m_ParentTable = parentTable;
		}

		#region Properties

		public string ForeignKeyColumnName 
		{
			get 
			{
				return m_ForeignKeyColumnName;
			}
		}

		public string ReferenceTableName 
		{
			get 
			{
				return m_ReferenceTableName;
			}
		}

		public string ReferenceColumnName 
		{
			get 
			{
				return m_ReferenceColumnName;
			}
		}

		public Table ParentTable
		{
			get
			{
				return m_ParentTable;
			}
		}

		#endregion
	}
}
