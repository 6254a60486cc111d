using System;

namespace rzo150m
{
	/// <summary>
	/// Represents a credit card statement transaction (&lt;CCSTMTRS&gt; or &lt;CCSTMTENDRS&gt;).
	/// </summary>
	internal sealed class HxA : HWg
	{
		// Local members.

		private int statementIndex = 0;									// Index of the Statement we are interested in.

		//
		// Response fields.
		//

		// Output values.
		private HFW requestTemplate = new HFW();						// Builds the request of the transaction.
		private HFx accountNumber = new HFx();							// A consumer's credit card account number.
		private HFx startDate = new HFx();								// The start date of the transaction data.
		private HFx unusedDate = new HFx();
		private HFx endDate = new HFx();								// The end date of the transaction data.
		private HFx unusedBalance = new HFx();
		private HFx availableBalance = new HFx();						// The available balance amount.
		private HFx availableBalanceDate = new HFx();					// The date of the available balance.
		private HFx availableBalanceDateText = new HFx();				// The formatted date of the available balance.
		private HFx ledgerBalance = new HFx();							// The ledger balance amount.
		private HFx ledgerBalanceDate = new HFx();						// The date of the ledger balance.
		private HFx ledgerBalanceDateText = new HFx();					// The formatted date of the ledger balance.
		private HFx currency = new HFx();								// The currency associated with the statement
		internal HxE bow = new HxE();									// Contains the credit card statement balances.
		private Hxq owner = null;										// The owning component that receives forwarded events.

		// Collections.
		private HmT transactions = new HmT();							// Individual statement transactions.
		private HmT closings = new HmT();								// List of closing statements.

		public HxA(object component, object context) : base(component, context) {
			if(component is Hxq) {
				owner = (Hxq) component;
			}
			try {
				Initialize();
			} catch(Hvk ex) {
				j(ex);
			}
		}

		//
		// Response methods.
		//
		public void u(string value)
		{
			accountNumber.C(value);
		}

		public int N(string value)
		{
			int result = K(endDate, value);
			return result;
		}

		public int y(string value)
		{
			int result = K(startDate, value);
			return result;
		}

		public void x(int value)
		{
			if ( value < 0) {
				throw new Hvk(432, "Statement index is invalid.");
			}
			statementIndex = value;
		}

		public int d()
		{
			int result = statementIndex;
			return result;
		}

		public string V()
		{
			string result = accountNumber.a();
			return result;
		}

		public string I()
		{
			string result = currency.a();
			return result;
		}

		//This method returns the available balance.
		public string q()
		{
			string result = Bl(availableBalance.a());
			return result;
		}

		//This method returns the ledger balance.
		public string u()
		{
			string result = Bl(ledgerBalance.a());
			return result;
		}

		//This method returns the date of the available balance.
		public string m()
		{
			string result = d(availableBalanceDateText, availableBalanceDate);
			return result;
		}

		//This method returns the date of the ledger balance.
		public string r()
		{
			string result = d(ledgerBalanceDateText, ledgerBalanceDate);
			return result;
		}

		public HmT h()
		{
			HmT result = transactions;
			return result;
		}

		public HmT t()
		{
			HmT result = closings;
			return result;
		}

		//
		// Support methods.
		//

		private void Initialize()
		{
			Reset();
		}

		private int PrepareRequestTemplate()
		{
			int result;
			if (bnf.S("1")) {
				if(gs() == 0) {
					requestTemplate.e("");
				} else if(gs() == 1){
					requestTemplate.e("");	
				}
			} else if (bnf.S("2")) {
				if(gs() == 0) {
					requestTemplate.e("");
				} else if(gs() == 1){
					requestTemplate.e("");	
				}
			}
			result = 0;
			return result;
		}

		private int Reset()
		{
			u("");
			N("");
			y("");
			x(0);
			AR();
			int result = 0;
			return result;
		}

		public override int AR()
		{
			availableBalance.C("0");
			availableBalanceDate.C("");
			ledgerBalance.C("0");
			ledgerBalanceDate.C("");
			currency.C("");
			transactions.Clear();
			int result = base.AR();
			return result;
		}

		public override void Ab()
		{
			// Reset the statement state before the base cleanup.
			Reset();
			base.Ab();
		}

		private void ValidateRequest()
		{
			if(V(V()) == 0) {
				throw new Hvk(2000, "Missing required field: CC Account Number is missing in the request.");
			}
			if(gA() && (gs() == 0)) {
				throw new Hvk(202, "Transaction Images are not available for Credit Card statements.");
			}
		}

		public override void cH(HFx request, bool enclose)
		{
			PrepareRequestTemplate();
			string[] values = new string[5];
			Bh(base.E);
			values[0] = base.E.a();
			values[1] = V();
			HFx startTag = new HFx();
			if(startDate.V() > 0) {
				startTag.C("<DTSTART>");
				startTag.j(startDate.a());
				if(bnf.S("2")) {
					startTag.j("</DTSTART>");
				}
				startTag.j("\r\n");
			}
			values[2] = startTag.a();
			HFx endTag = new HFx();
			if(endDate.V() > 0) {
				endTag.C("<DTEND>");
				endTag.j(endDate.a());
				if(bnf.S("2")) {
					endTag.j("</DTEND>");
				}
				endTag.j("\r\n");
			}
			values[3] = endTag.a();
			HFx imageTag = new HFx();
			if(gA() && (gs() == 1)) {
				imageTag.C("");
			}
			values[4] = imageTag.a();
			if(enclose) {
				request.j("");
			}
			requestTemplate.e(request, values, 5, false);
			if(enclose) {
				request.j("");
			}
		}

		public int dp()
		{
			BV(0);
			ValidateRequest();
			int result = gV();
			return result;
		}

		public int dd() {
			BV(1);
			ValidateRequest();
			int result = gV();
			return result;
		}

		//Parse the response.
		public override int Ac() {
			int result = 0;
			HFx path = new HFx();
			if(bna.dR("")) {
				bna.dH("");
			}
			if(bna.dR("")) {
				BV(0);
				if(d() > 0) {
					path.C("[");
					path.u(d() + 1);
					path.j("]");
					try {
						bna.dH(path.a());
					} catch(Hvk ex) {
						result = ex.N();
						if(result == 207) {
							throw new Hvk(432, "Invalid StatementIndex.");
						}
						throw new Hvk(ex);
					}
				}
			} else if (bna.dR("")) {
				BV(1);
			}
			if(gs() == 0) {
				if(K(bna.UA(), "") == 0) {
					BI("");
					if(d() > 0) {
						bna.dH("..");
						path.C("[");
						path.u(d() + 1);
						path.j("]");
						bna.dH(path.a());
					}
				} else {
					BI("");
				}
				U(currency, bna, "CCSTMTRS/CURDEF", true);
				U(accountNumber, bna, "../CCACCTFROM/ACCTID", true);
				U(ledgerBalance, bna, "../../LEDGERBAL/BALAMT", true);
				U(ledgerBalanceDate, bna, "../DTASOF", true);
				if(bna.dR("../../AVAILBAL/")) {
					U(availableBalance, bna, "../../AVAILBAL/BALAMT", true);
					U(availableBalanceDate, bna, "../DTASOF", true);
				} else {
					availableBalance.C("");
					availableBalanceDate.C("");
				}
				if(bna.dR("../../BANKTRANLIST")) {
					bna.dH("../../BANKTRANLIST");
					U(startDate, bna, "DTSTART", false);
					if(startDate.V() > 0) {
						U(endDate, bna, "../DTEND", false);
					} else {
						U(endDate, bna, "DTEND", false);
					}
					if(startDate.V() > 0 || endDate.V() > 0) {
						bna.dH("..");
					}
					for(int index = 0;;index++) {
						path.C("");
						path.u(transactions.K() + 1);
						path.j("]");
						if(!bna.dR(path.a())) {
							break;
						}
						Hxi transaction = new Hxi();
						transactions.Add(transaction);
						Hxi current = (Hxi) transactions.q();
						bna.dH(path.a());
						current.u(bna, this);
						bna.dH("..");
					}
				}
			} else if(gs() == 1) {
				if(K(bna.UA(), "") == 0) {
					BI("");
				} else {
					BI("");
				}
				U(currency, bna, "CCSTMTENDRS/CURDEF", true);
				bna.dH("..");
				for(int index = 0;;index++) {
					path.C("CCCLOSING[");
					path.u(closings.K() + 1);
					path.j("]");
					if (!bna.dR(path.a())) {
						break;
					}
					HxE closing = new HxE();
					closings.Add(closing);
					HxE current = (HxE) closings.q();
					bna.dH(path.a());
					current.d(bna, this);
					bna.dH("..");
				}
			}
			int status = result;
			return status;
		}

		//This function gets or sets the statement specific fields.
		protected internal override string sW(Hvp field) {
			string result;
			if (field.P("StatementIndex")) {
				if(field.F()) {
					result = string.Concat(statementIndex);
				} else {
					statementIndex = field.d();
					result = "";
				}
			} else if(field.P("CorrectFITID")) {
				if(field.F()) {
					result = ((Hxi) transactions.G(field.x())).S();
				} else {
					result = "";
				}
			} else if(field.P("CorrectAction")) {
				if(field.F()) {
					result = ((Hxi) transactions.G(field.x())).q();
				} else {
					result = "";
				}
			} else {
				result = base.sW(field);
			}
			return result;
		}

		public override void k(string source, int code, string text, string data) {
			if(owner != null) {
				owner.bR(source, code, text);
			}
		}

		public override void cc(int code, string text) {
			if(owner != null) {
				owner.cM(code, text);
			}
		}
	}
}
