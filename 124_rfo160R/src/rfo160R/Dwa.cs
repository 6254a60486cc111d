/*
 * Fetches the result of an asynchronous batch over HTTP GET and emits it row by row. h builds the
 * URL from U and the jobid, batchid and resultid inputs, and sends H as the X-SFDC-Session header.
 * ParseResults then turns the comma-separated reply into output rows.
 */
namespace rfo160R {
	using System;

	internal class Dwa : DJJ, DS {
		public void h(DDX ctx) {
			if (iu.U()) {
				iu.sa(ctx, null);
			}

			C = ctx;
			B(ctx);

			String jobId = C.by("jobid");
			String batchId = C.by("batchid");
			String resultId = C.by("resultid");

			Diu mb = C.bn();
			iu.va(C.bj(), mb, false);

			// U must contain "/Soap/", "/c/" and a later "/"; the positions of these markers
			// decide which parts of U go before "/async/" and before "/job/".
			String getUrl = DHR.k(U, 0, U.IndexOf("/Soap/")) + "/async/" + DHR.k(U, U.IndexOf("/c/") + 3, U.LastIndexOf("/")) + "/job/" + jobId + "/batch/" + batchId + "/result/" + resultId;
			mb.gd("url", getUrl);
			mb.gd("session_id", H);

			Dg http = new Dg(mb);

			try {
				http.a("1.0");
				http.J("application/xml; charset=UTF-8");
				http.s("X-SFDC-Session", H);

				String responseStr = http.H(getUrl);

				ParseResults(responseStr);
			} finally {
				http.B();
			}
		}

		private void ParseResults(string responseStr) {
			fP parser = new fP(responseStr, ",", "\n", true);
			DBu rows = parser.P(0, -1);
			DBu header = parser.V();

			if (rows != null && rows.L() >= parser.W()) {
				// The loop starts at 1, so entry 0 of rows is never emitted. Values are matched to
				// header names by column index, and C.bg() runs once per row.
				for (int r = 1; r < rows.L(); r++) {
					DBu row = (DBu)rows.e(r);
					for (int i = 0; i < header.L(); i++) {
						C.by().gd((String)header.e(i), (String)row.e(i));
					}

					// Only the last row carries rows@next, and only when nextpage contains Results
					// or Batches.
					if (r == rows.L() - 1) {
						string next = C.by("nextpage");
						if (!iu.Up(next) && (next.Contains("Results") || next.Contains("Batches"))) {
							C.nA("rows@next", next);
						}
					}

					C.bg();
				}
			}
		}

		public string j() {
			string result = "<rsb:info desc='Get the custom report.'><ns prefix='sf' name='http://www.melmetro.com/ns?SfOps/v1/'/><input name='Query'      desc='Id of the job the batch is being added to.'/><input name='ObjectName' desc='Id of the job the batch is being added to' /><input name='JobId'      desc='Id of the job the batch is being added to.' /><output name=*           desc='Output the records in report.' /></rsb:info>";
			return (result);
		}
	}
}
