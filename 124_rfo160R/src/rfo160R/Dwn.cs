/*
 * Runs a SOAP merge that folds the records in recordtomergeids into the master record. h checks
 * the three required inputs and creates a new DnD. It reuses sessionid and serverurl when both are
 * given and calls L(ctx) otherwise. It then builds the request body, runs it with D.N() and passes
 * the parsed reply to T.
 */
namespace rfo160R {
	using System;
	using System.Security;

	internal class Dwn : DJJ, DS {
		public string j() {
			string result = "<rsb:info></rsb:info>";
			return (result);
		}

		public void h(DDX ctx) {
			if (iu.U()) {
				iu.sa(ctx, null);
			}
			if (iu.Up(ctx.by("objecttype"))) {
				throw DwT.J("QueryException", "The 'objecttype' input attribute must be specified.");
			}
			if (iu.Up(ctx.by("masterrecordid"))) {
				throw DwT.J("QueryException", "The 'masterrecordid' input attribute must be specified.");
			}
			if (iu.Up(ctx.by("recordtomergeids"))) {
				throw DwT.J("QueryException", "The 'recordtomergeids' input attribute must be specified.");
			}
			C = ctx;

			D = new DnD(ctx);

			// Both values are needed; if either one is missing, L(ctx) is called and neither given
			// value is used.
			if (iu.Up(ctx.by("sessionid")) || iu.Up(ctx.by("serverurl"))) {
				L(ctx);
			} else {
				U = ctx.by("serverurl");
				H = ctx.by("sessionid");
			}

			D.x("urn:enterprise.soap.melvefen.com");
			D.z(U);
			D.J("merge");
			D.q("<SessionHeader xmlns=\"urn:enterprise.soap.melvefen.com\"><sessionId>" + H + "</sessionId></SessionHeader>");

			String[] recordIdsToMerge = iu.Rx(ctx.by().bA("recordToMergeIds"), ",");

			DHJ ib = new DHJ();
			ib.wt("<request>");
			ib.wt("<masterRecord xsi:type=\"");
			ib.wt(SecurityElement.Escape(ctx.by("objectType")));
			ib.wt("\">");
			ib.wt("<Id>");
			ib.wt(SecurityElement.Escape(ctx.by("masterRecordId")));
			ib.wt("</Id>");
			ib.wt("</masterRecord>");
			// One recordToMergeIds element is written for each entry that iu.Rx returns for ",";
			// every value placed in the body is XML-escaped.
			foreach (var id in recordIdsToMerge) {
				ib.wt("<recordToMergeIds>");
				ib.wt(SecurityElement.Escape(id));
				ib.wt("</recordToMergeIds>");
			}
			ib.wt("</request>");

			D.i(ib.ToString());
			D.P("/soapenv:Envelope/soapenv:Body/mergeResponse/result");
			D.T();

			var response = D.N();
			fcl br = new fcl();
			br.Qg(response);

			T(ctx, br, "/soapenv:Envelope/soapenv:Body/mergeResponse/result");
		}
	}
}
