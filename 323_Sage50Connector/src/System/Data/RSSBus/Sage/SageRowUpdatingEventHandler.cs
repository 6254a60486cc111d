/*
 * Defines sealed row-updating and row-updated argument types that add nothing to their base
 * classes; SageDataAdapter creates them so the base update logic has concrete instances to raise
 * its events with.
 */
using System.Data.Common;
using System.Data;

namespace System.Data.RSSBus.Sage
{
    internal sealed class TemplateRowUpdatingEventArgs : System.Data.Common.RowUpdatingEventArgs
    {
	     public TemplateRowUpdatingEventArgs (DataRow row, IDbCommand command, StatementType statementType,  System.Data.Common.DataTableMapping tableMapping) :
		    base(row, command, statementType, tableMapping) {}
	}
	
	internal sealed class TemplateRowUpdatedEventArgs : System.Data.Common.RowUpdatedEventArgs
    {
	     public TemplateRowUpdatedEventArgs (DataRow row, IDbCommand command, StatementType statementType,  System.Data.Common.DataTableMapping tableMapping) :
		    base(row, command, statementType, tableMapping) {}
	}
}
