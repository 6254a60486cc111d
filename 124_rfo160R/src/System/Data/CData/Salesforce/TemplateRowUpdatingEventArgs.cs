/*
 * Sealed event argument type that the data adapter creates for RowUpdating, passing every value to
 * the base constructor.
 */
using System.Data;
using System.Data.Common;

namespace System.Data.CData.Salesforce
{
	sealed class TemplateRowUpdatingEventArgs : RowUpdatingEventArgs
	{
		public TemplateRowUpdatingEventArgs(DataRow row, IDbCommand command, StatementType statementType, DataTableMapping tableMapping) : base(row, command, statementType, tableMapping)
		{
		}
	}
}
