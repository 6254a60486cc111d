/*
 * Records one primary-key column by field name together with the Table that owns it; both values
 * are fixed at construction and can only be read afterwards.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
	public sealed class PrimaryKey
	{
		private Table m_ParentTable;
		private string m_FieldName = string.Empty;

		public PrimaryKey(string fieldName, Table parentTable)
		{
			this.m_FieldName = fieldName;
			this.m_ParentTable = parentTable;
		}

		#region Properties
		public string FieldName 
		{
			get 
			{
				return this.m_FieldName;
			}
		}

		public Table ParentTable 
		{
			get 
			{
				return this.m_ParentTable;
			}
		}
		#endregion
	}
}
