/*
 * Lists tables. Execute forwards the caller's inputs plus a connection object to TableListHandler,
 * and CollectTable turns each returned row into one or more tablename output rows.
 */
using System;

namespace SalesforceOps {
	/// <summary>
	/// Implements the ListTables command.
	/// </summary>
	///
	internal class ListTablesCommand : BulkOperationBase, ICommand, IResultCollector {

		public void Execute(CommandContext context) {
			this.Initialize(context);
			ConnectionUtils.yD(context.ny(), this.Request, false);

			this.Request.nD("connectionobject", ConnectionHelper.GetConnectionObject(context));

			Results.Clear();
			((CommandRunner)context).B(new TableListHandler(), this.Request, this);
		}

		public String GetDescription() {
			DescriptionBuilder sb = new DescriptionBuilder();

			sb.nE("<rsb:info                     desc='Lists the tables available in Salesforce.'>");
			sb.nE("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.nE("<output name='id'             desc='Id of the returned entity.' />");
			sb.nE("<output name='*'              desc='Entities may be returned with many values.' />");
			sb.nE("</rsb:info>");

			String xml = sb.nt();

			return xml;
		}

		public void CollectTable(ConnectionProperties row) {
			// A row with an "sf:objectname#1" entry is handled as a list, and every sf:objectname
			// value becomes its own output row.
			bool b = ConnectionUtils.xR(row.yZ("sf:objectname#1"));
			if (!b) {
				for (int j = 0; j < row.nQ("sf:objectname"); j++) {
					ActiveContext.yl("tablename", row.nK("sf:objectname", j));
					ActiveContext.nD();
				}
			} else {
				// Otherwise the row names a single object, which is output from sf:name only when
				// sf:queryable equals "true" in any letter case.
				b = !row.yZ("sf:queryable").ToLower().Equals("true");
				if (!b) {
					ActiveContext.yl("tablename", row.yZ("sf:name"));
					ActiveContext.nD();
				}
			}
		}
	}
}
