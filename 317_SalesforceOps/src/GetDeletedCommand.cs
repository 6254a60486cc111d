/*
 * Retrieves deleted rows of the current query's table between a required start bound and an
 * optional end bound, both read from the parsed query. CollectDeletedId passes each returned row's
 * id on as its own output row.
 */
using System;

namespace SalesforceOps {
	/// <summary>
	/// Implements the GetDeleted command.
	/// </summary>
	internal class GetDeletedCommand : BulkOperationBase, ICommand, IResultCollector {

		public void Execute(CommandContext context) {
			this.Initialize(context);

			LanguageService temp = (LanguageService)ActiveContext.yc("language.service");
			ConnectionProperties query = temp.yy("_query");
			this.Request.nD("objectname", query.yZ("table"));

			String startdate = query.yZ("SFGetDeletedStart");
			// When ConnectionUtils.xR is true for the start value, ParseFailure
			// "InvalidGetDeletedQuery" is raised with the expected query form, so no request runs
			// without a lower bound.
			bool b = ConnectionUtils.xR(startdate);
			if (b) {
				throw new ParseFailure("InvalidGetDeletedQuery", "The SystemModstamp must be specified to get deleted rows. Please use the query of the form: GETDELETED FROM [TableName] WHERE SystemModstamp > 2013-05-10T15:00:00.");
			}
			this.Request.nD("startdate", startdate);

			// A given end value is passed through as it is. Otherwise the end comes from
			// DateFormatter.nO() formatted with an empty pattern.
			String enddate = query.yZ("SFGetDeletedEnd");
			b = ConnectionUtils.xR(enddate);
			if (!b) {
				this.Request.nD("enddate", enddate);
			} else {
				DateFormatter now = DateFormatter.nO();
				this.Request.nD("enddate", now.nG(""));
			}

			Results.Clear();
			((CommandRunner)context).B(new GetDeletedCommand(), this.Request, this);
		}

		public String GetDescription() {
			DescriptionBuilder stringBuilder = new DescriptionBuilder();

			stringBuilder.nE("<rsb:info                     desc='Retrieves deleted entities for a given table.'>");
			stringBuilder.nE("<input name='*'               desc='Inputs may vary for various operations.' />");
			stringBuilder.nE("<output name='id'             desc='Id of the returned entity.' />");
			stringBuilder.nE("<output name='*'              desc='Entities may be returned with many values.' />");
			stringBuilder.nE("</rsb:info>");

			String xml = stringBuilder.nt();

			return xml;
		}

		/// <summary>
		/// Each call yields one output row holding only the id; no other row values are copied.
		/// </summary>
		public void CollectDeletedId(ConnectionProperties row) {
			ActiveContext.yl("id", row.yZ("id"));

			ActiveContext.nD();
		}
	}
}
