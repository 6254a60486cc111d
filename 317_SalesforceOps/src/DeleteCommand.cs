/*
 * Deletes rows from the table named by the current query. It first tries a bulk path chosen by the
 * usebulkapi connection setting, and otherwise sends the comma-separated id input through
 * DeleteOperation. Records gathered by CollectResult land in Results, which Execute either logs
 * (when ExecuteBulk ran) or reduces to its first record.
 */
using System;

namespace SalesforceOps {
	/// <summary>
	/// Implements the DELETE operation.
	/// </summary>
	internal class DeleteCommand : BulkOperationBase, ICommand, IResultCollector {

		public void Execute(CommandContext context) {
			base.Initialize(context);

			bool b = false;
			bool c = false;

			LanguageService temp = (LanguageService)ActiveContext.yc("language.service");
			ConnectionProperties temp2 = temp.yy("_connection");
			ConnectionProperties temp3 = temp.yy("_query");

			this.Request.nD("objectname", temp3.yZ("table"));

			// A true usebulkapi value selects RunBulkJob; otherwise ExecuteBulk is tried.
			bool useBulk = ConnectionUtils.nt(temp2.yZ("usebulkapi"), false);

			if (useBulk) {
				b = this.RunBulkJob("salesforceDeleteRow", this);
			} else {
				c = this.ExecuteBulk("salesforceDeleteRow", this);
			}

			// The per-id request is built only when neither bulk call returned true.
			if (!b && !c) {
				String[] ids = ConnectionUtils.nZ(ActiveContext.yA("id"), ",");
				for (int i = 0; i < ids.Length; i++) {
					this.Request.nD("id#", ids[i]);
				}

				this.Request.nD("connectionobject", ConnectionHelper.GetConnectionObject(context));

				Results.Clear();
				((CommandRunner)context).B(new DeleteOperation(), this.Request, this);
			}

			// c is true only on the ExecuteBulk branch. The RunBulkJob branch and the per-id
			// fallback both end in OutputFirstRecord.
			if (c) {
				this.LogResults(Results);
			} else {
				this.OutputFirstRecord(Results);
			}
		}

		public String GetDescription() {
			DescriptionBuilder sb = new DescriptionBuilder();

			sb.nE("<rsb:info                     desc='Executes a delete.'>");
			sb.nE("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.nE("<output name='id'             desc='Id of the deleted entity.' />");
			sb.nE("<output name='*'              desc='Entities may be returned with additional values.' />");
			sb.nE("</rsb:info>");

			String xml = sb.nt();

			return xml;
		}

		public void CollectResult(ConnectionProperties row) {
			ResultRecord record = ((ResultWrapper)row).nF();

			Results.Add(record);
		}

		/// <summary>
		/// Only the first record is reported, with "id" and "successs" taken from its "id" and
		/// "sf:success" entries. An empty list produces no output row.
		/// </summary>
		void OutputFirstRecord(NodeList results) {
			if (results.nA() > 0) {
				ResultRecord record = (ResultRecord)results.nF(0);
				ActiveContext.yl("id", record.nn("id"));
				ActiveContext.yl("successs", record.nn("sf:success"));
				ActiveContext.nD();
			}
		}
	}
}
