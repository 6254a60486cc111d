/*
 * Logs in through SessionLoginHandler with the given properties and keeps the sessionid, serverurl
 * and a tick-based timestamp from the first record that CollectRecord gathered.
 */
using System;

namespace SalesforceOps {
	/// <summary>
	/// Captures the session returned by a login.
	/// </summary>
	internal class SessionCapture : IResultCollector {

		public String SessionId = "";

		public String ServerUrl = "";

		public String SessionTimestamp = "";

		private NodeList records = new NodeList();

		public void CaptureSession(CommandContext context, ConnectionProperties properties, int minutes) {
			BF runner = ((CommandRunner)context).nR();
			ResultRecord connection = runner.nx("_connection");
			((CommandRunner)context).B(new SessionLoginHandler(), properties, this);

			// When no record arrives, all three public fields keep their earlier values.
			if (this.records.nA() > 0) {
				ResultRecord record = (ResultRecord)this.records.nF(0);
				this.SessionId = record.nn("sessionid");
				this.ServerUrl = record.nn("serverurl");

				// 600000000 ticks is one minute at 100 ns per tick, so minutes 30 adds
				// 18,000,000,000 ticks to DateTime.Now. Zero or negative minutes store the current
				// ticks.
				if (minutes > 0) {
					this.SessionTimestamp = (DateTime.Now.Ticks + 600000000L * minutes) + "";
				} else {
					this.SessionTimestamp = DateTime.Now.Ticks + "";
				}
			}
			// Clearing after each call means the next CaptureSession sees only its own records.
			this.records.Clear();
		}

		public void CollectRecord(ConnectionProperties row) {
			ResultRecord record = ((ResultWrapper)row).nF();
			this.records.Add(record);
		}

	}
}
