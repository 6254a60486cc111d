/*
 * Runs a queryMore call that continues a query from a query locator. h checks its inputs and
 * prepares D with the endpoint U, the operation, the queryLocator parameter and the SOAP headers.
 * It then runs the call and stores what D returns. The steps match DwX.h except for the operation,
 * the parameter and the records path.
 */
namespace rfo160R {
	using System;
	using System.Security;

	internal class DwQ : DJJ, DS {
		public string j() {
			string se = null;
			return (se);
		}

		public void h(DDX ctx) {
			if (iu.U()) {
				iu.sa(ctx, null);
			}

			if (iu.Up(ctx.by("querylocator"))) {
				throw DwT.J("QueryException", "The 'querylocator' input attribute must be specified.");
			}

			C = ctx;

			if (iu.U()) {
				iu.sa(ctx, null);
			}

			if (iu.Up(ctx.by("query"))) {
				throw DwT.J("QueryException", "The 'query' input attribute must be specified.");
			}

			C = ctx;
			String sessionHeaderStr = null;

			// B(ctx) must run before D, U and H are read; Dwn sets those itself at this point
			// instead.
			B(ctx);

			D.x("urn:enterprise.soap.melvefen.com");
			D.H("");
			D.z(U);
			D.J("queryMore");

			if (!iu.Up(ctx.by("batchsize"))) {
				sessionHeaderStr = D.i();
				sessionHeaderStr = sessionHeaderStr + "<QueryOptions><batchSize>" + SecurityElement.Escape(ctx.by("batchsize")) + "</batchSize></QueryOptions>";
				D.q(sessionHeaderStr);
			}
			D.a("queryLocator", ctx.by("querylocator"));
			D.C("urn:enterprise.soap.melvefen.com");

			// The session header is appended to what D.i() returns after the optional QueryOptions
			// write. The AllOrNone header is added only when iu.H yields true for that input.
			sessionHeaderStr = D.i();
			sessionHeaderStr = sessionHeaderStr + "<SessionHeader xmlns=\"urn:enterprise.soap.melvefen.com\"><sessionId>" + H + "</sessionId></SessionHeader>";
			if (!iu.Up(ctx.by("AllOrNone")) && iu.H(ctx.by("AllOrNone"), false)) {
				sessionHeaderStr = sessionHeaderStr + "<AllOrNoneHeader><allOrNone>" + iu.H(ctx.by("AllOrNone"), false) + "</allOrNone></AllOrNoneHeader>";
			}
			D.q(sessionHeaderStr);
			D.s(ctx.by("aliasmapping"));

			D.P("/Envelope/Body/queryMoreResponse/result/records");

			bool isJoin = fcg.H(ctx.by("IsJoin"));
			if (isJoin) {
				D.uk(isJoin);
				D.uG(ctx.by("JoinTables"));
				D.ut(fcg.H(ctx.by("isP2cInnerJoin")));
				D.uM(fcg.H(ctx.by("isC2pInnerJoin")));
			}

			D.W(true);
			if (iu.H(ctx.by(""), false)) {
				String _userConnection = ctx.by("_userconnection");
				D.k(_userConnection);
			} else {
				D.T();
			}

			D.G(ctx);

			// Results are read from D before D.M() is called last.
			l = D.a();
			((Dn)this).A = D.V();

			D.M();
		}
	}
}
