/*
 * Runs a SOQL query with a batch size and pages through its results. A rows@next input switches
 * Execute from salesforceQuery to salesforceQueryMore with that locator. CollectRows pairs each
 * row with its querylocator under rows@next. When the record carries a "_size" count, it expands
 * the nested "<table>_records_" values into one output row per counted record.
 */
using System;

namespace SalesforceOps {
	/// <summary>
	/// Implements the ExecuteSOQL command.
	/// </summary>
	internal class ExecuteSoqlCommand : BulkOperationBase, ICommand, IResultCollector {

		public void Execute(CommandContext context) {
			this.Initialize(context);
			String soql = context.yA("Query");
			String recordLimit = context.yA("BatchSize");

			this.Request.nD("batchsize", recordLimit);
			this.Request.nD("query", soql);

			Results.Clear();
			String operation = "salesforceQuery";

			// rows@next carries the locator that an earlier CollectRows stored, so its presence
			// means a follow-up page is requested.
			if (context.yA("rows@next") != null) {
				this.Request.nD("querylocator", context.yA("rows@next"));
				operation = "salesforceQueryMore";
			}

			((CommandRunner)context).B(CreateOperation(operation), this.Request, this);
		}

		public String GetDescription() {
			DescriptionBuilder sb = new DescriptionBuilder();

			sb.nE("<rsb:info                     desc='Executes a stored procedure.'>");
			sb.nE("<input name='Query'           desc='SOQL query to be executed.' required='true' />");
			sb.nE("<input name='BatchSize' description='The maximum number of records to return in a single batch. Salesforce.com may enforce minimum and maximum values.' default='500' />");
			sb.nE("<output name='*'              desc='Entities may be returned with many values.' />");
			sb.nE("</rsb:info>");

			String xml = sb.nt();

			return xml;
		}

		public void CollectRows(ConnectionProperties row) {
			row.nD("rows@next", row.yZ("querylocator"));

			ResultRecord record = ((ResultWrapper)row).nF();

			bool hasTotalRows = false;
			int recordsSent = 0;

			NodeDictionary cols = record.nl();

			String schemaTableName = "";

			ChildNodeCursor enumr = cols.nc();
			while (enumr.nw()) {
				String tempStr = enumr.nA().ToString();
				// The count is held in brackets, which are stripped before the text goes to
				// ConnectionUtils.nU with 0 as fallback. StringUtil.c is given the key,
				// "sf:".Length and the index of "_size" to form the table prefix matched below.
				if (tempStr.EndsWith("_size")) {
					hasTotalRows = true;
					recordsSent = ConnectionUtils.nU(cols.nE(tempStr).ToString().Replace("[", "").Replace("]", ""), 0);
					schemaTableName = StringUtil.c(tempStr, "sf:".Length, tempStr.IndexOf("_size"));
				}
			}
			// A row without a "_size" key goes out through a single ActiveContext.nD() call, with
			// no expansion.
			if (!hasTotalRows) {
				ActiveContext.nD();
			} else {
				ConnectionProperties rb = ActiveContext.nK();
				ConnectionUtils.yD(row, rb, true);

				// One pass runs per counted record. For recordsSent 3, passes k=0, 1 and 2 run,
				// and a key whose rb.nQ is 2 contributes only in passes 0 and 1 because of the
				// highIdx > k guard.
				for (int k = 0; k < recordsSent; k++) {
					// From the second pass on, rb's values are copied into the new row before its
					// fields are set.
					if (k != 0) {
						ConnectionUtils.yD(rb, row, false);
					}

					// cols was taken from the first row's record, so every pass tests the same key
					// set even though row is reassigned at the end of each pass.
					ChildNodeCursor enumr2 = cols.nc();
					while (enumr2.nw()) {
						String tempStr = (String)enumr2.nA();
						if (tempStr.StartsWith(schemaTableName + "_records_")) {
							String trimmedFieldName = StringUtil.c(tempStr, 0, schemaTableName.Length + 1) + StringUtil.ns(tempStr, schemaTableName.Length + "_records_".Length);
							int highIdx = rb.nQ(tempStr);
							if (highIdx > k) {
								String value = rb.nK(tempStr, k);
								// Null or empty values are skipped, leaving whatever the row
								// already holds under that name.
								if (value != null && (!value.Equals(""))) {
									row.nD(trimmedFieldName, value);
								}
							}
						}
					}
					ActiveContext.nD();
					row = ActiveContext.nn();
				}
			}
		}
	}
}
