/*
 * Runs a named operation. Execute copies the caller's inputs into the request, adds a connection
 * object and runs the operation that CreateOperation builds from the operationname input, with
 * this class as collector. It then copies the collected records back, and CollectResult appends
 * each record it receives to Results.
 */
using System;

namespace SalesforceOps {
	/// <summary>
	/// Implements the ExecuteOperation command.
	/// </summary>
	internal class ExecuteOperationCommand : BulkOperationBase, ICommand, IResultCollector {

		/// <summary>
		/// Set from the operationname input at the start of each Execute.
		/// </summary>
		String operationName = "";

		public void Execute(CommandContext context) {
			this.Initialize(context);
			ConnectionUtils.yD(context.ny(), this.Request, false);
			this.operationName = context.yA("operationname");

			this.Request.nD("connectionobject", ConnectionHelper.GetConnectionObject(context));

			// Clearing first keeps records from an earlier run out of what CopyRowsBack returns.
			Results.Clear();
			((CommandRunner)context).B(CreateOperation(this.operationName), this.Request, this);
			this.CopyRowsBack(Results);
		}

		public String GetDescription() {
			DescriptionBuilder sb = new DescriptionBuilder();

			sb.nE("<rsb:info                     desc='Executes a stored procedure.'>");
			sb.nE("<input name='operationname'   desc='The name of the operation being executed.' required='true' />");
			sb.nE("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.nE("<output name='id'             desc='Id of the returned entity.' />");
			sb.nE("<output name='*'              desc='Entities may be returned with many values.' />");
			sb.nE("</rsb:info>");

			String xml = sb.nt();

			return xml;
		}

		public void CollectResult(ConnectionProperties row) {
			ResultRecord record = ((ResultWrapper)row).nF();

			Results.Add(record);
		}
	}
}
