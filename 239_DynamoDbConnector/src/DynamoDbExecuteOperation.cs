/*
 * Picks a table-listing or table-creation command from the operationname input and runs it through
 * the request context, passing this object along. It then copies the gathered results into the
 * context's current response. AddPendingItem collects those results in pendingItems, which Execute
 * clears before each run.
 */
using System;

namespace DynamoDbConnector {
  class DynamoDbExecuteOperation : DynamoBatchOperation, ConnectorBase, ICommandHandler {
    private ItemCollection pendingItems = new ItemCollection();

    public void Execute(RequestContext a) {
      base.Initialize(a);
      ConnectorBase connector = null;
      String n = a.Qc("operationname");
      // Any other operation name leaves connector null, so Execute does nothing beyond Initialize.
      if (n.Equals("amazonDynamoDbListTables")) {
        connector = new DynamoDbListTablesCommand();
      }
      else if (n.Equals("amazonDynamoDbCreateTable")) {
        connector = new CreateTableOperation();
      }
      if (connector != null) {
        pendingItems.Clear();
        a.G(connector, resultSet, this);
        FlushPendingItems(a);
      }
    }

		private void FlushPendingItems(RequestContext a) {
			// Pending results are copied in the order they were added, each into whatever response
			// object the context returns at that point.
			for (int i = 0; i < pendingItems.b(); i++) {
				OperationResult pending = (OperationResult) pendingItems.l(i);
				OperationResult target = ((ResponseWrapper) a.Lo()).k();
				target.v(pending.S());
				a.LF();
			}
		}
    
		public String GetInfoXml() {
			TextBuffer sB = new TextBuffer();
			sB.Lh("<rsb:info                     desc='Executes a stored procedure.'>");
			sB.Lh("<input name='*'               desc='Inputs may vary for various operations.' />");
			sB.Lh("<output name='tablename'           desc='Displayed table name.' />");
			sB.Lh("<output name='internaltablename'   desc='Internal table name.' />");
			sB.Lh("<output name='basetemplate'        desc='Base template for the table.' />");
			sB.Lh("</rsb:info>");
			return sB.ToString();
		}

		/// <summary>
		/// The cast throws if the ColumnInfo passed in is not a ResponseWrapper.
		/// </summary>
		public void AddPendingItem(ColumnInfo a) {
			OperationResult s = ((ResponseWrapper)a).k();
			pendingItems.Add(s);
		}
  }
}
