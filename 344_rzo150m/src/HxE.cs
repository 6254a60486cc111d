/*
 * Holds the fields of one closing-statement record and fills them from an Hxx node in d, which
 * also stores the owning HWg statement. Fields are read by tag name, some with fallback tags and
 * loan sub-blocks that can override values read earlier. Amount getters pass stored values through
 * the statement's Bl, and date getters pass the raw date with its text companion field through its
 * V, so d must run before any getter or it returns an empty string.
 */
namespace rzo150m
{
	/// <summary>
	/// This class represents a CCCLOSING (CCSTMTENDRS). 
	/// </summary>
	internal sealed class HxE : HWZ
	{
		//
		// -- LOCAL MEMBERS --
		//
		private HFx rawValue = new HFx();
		private HFx fitId = new HFx();
		private HFx openDate = new HFx();
		private HFx openDateText = new HFx();
		private HFx closeDate = new HFx();
		private HFx closeDateText = new HFx();
		private HFx nextDate = new HFx();
		private HFx nextDateText = new HFx();
		private HFx openingBalance = new HFx();
		private HFx closingBalance = new HFx();
		private HFx financeCharges = new HFx();
		private HFx paymentsAndCredits = new HFx();
		private HFx purchasesAndAdvances = new HFx();
		private HFx imageReference = new HFx();
		private HFx imageReferenceType = new HFx();
		private HFx postStartDate = new HFx();
		private HFx postStartDateText = new HFx();
		private HFx postEndDate = new HFx();
		private HFx postEndDateText = new HFx();
		private HFx paymentDueDate = new HFx();
		private HFx paymentDueDateText = new HFx();
		private HFx minimumPaymentDue = new HFx();
		private HFx debitAdjustments = new HFx();
		private HFx creditLimit = new HFx();
		private HFx interest = new HFx();
		private HFx interestRate = new HFx();
		private HFx rateType = new HFx();
		private HWg statement = null;

		//
		// -- CLASS CONSTRUCTORS --
		//

		public HxE()
		{
			// Does nothing.
		}

		//
		// -- LOCAL MEMBER FUNCTIONS --
		//

		public void d(Hxx node, HWg owner)
		{
			// Every getter except d() and the interest-rate ones depends on this reference; until
			// this method runs, statement stays null and those getters return "".
			statement = owner;

			// The node's Uv result is kept whole and later returned unchanged by d().
			rawValue.C(node.Uv());
			HWZ.d(node, "FITID", fitId);
			HWZ.v(node, "DTOPEN", openDate, false);
			HWZ.v(node, "DTCLOSE", closeDate, false);
			HWZ.v(node, "DTNEXT", nextDate, false);
			HWZ.v(node, "BALOPEN", openingBalance, false);
			HWZ.v(node, "BALCLOSE", closingBalance, false);
			HWZ.v(node, "DTPOSTSTART", postStartDate, false);
			HWZ.v(node, "DTPOSTEND", postEndDate, false);
			// The reads between dH("IMAGEDATA") and the dH("..") below use bare tag names, and the
			// closing dH("..") keeps the FINCHG and later reads starting from the same node as the
			// reads above.
			if(node.dR("IMAGEDATA")) {
				node.dH("IMAGEDATA");
				HWZ.v(node, "IMAGEREF", imageReference, false);
				HWZ.v(node, "IMAGEREFTYPE", imageReferenceType, false);
				node.dH("..");
			} else {
				// Without IMAGEDATA both image fields are set to the empty string.
				imageReference.C("");
				imageReferenceType.C("");
			}
			HWZ.v(node, "FINCHG", financeCharges, false);
			// When a(...) yields 0 for the FINCHG result, TOTALFEES is read into the same field;
			// the PAYANDCREDIT and PURANDADV pairs below follow the same pattern with DEPANDCREDIT
			// and CHKANDDEB.
			if(a(financeCharges.a()) == 0) {
				HWZ.v(node, "TOTALFEES", financeCharges, false);
			}
			HWZ.v(node, "PAYANDCREDIT", paymentsAndCredits, false);
			if(a(paymentsAndCredits.a()) == 0) {
				HWZ.v(node, "DEPANDCREDIT", paymentsAndCredits, false);
			}
			HWZ.v(node, "PURANDADV", purchasesAndAdvances, false);
			if(a(purchasesAndAdvances.a()) == 0) {
				HWZ.v(node, "CHKANDDEB", purchasesAndAdvances, false);
			}
			HWZ.v(node, "DTPMTDUE", paymentDueDate, false);
			HWZ.v(node, "MINPMTDUE", minimumPaymentDue, false);
			HWZ.v(node, "DEBADJ", debitAdjustments, false);
			HWZ.v(node, "CREDITLIMIT", creditLimit, false);
			// With a LOANINT block, interest comes from LOANINTYTD and TOTALINT is not read at
			// all.
			if(node.dR("LOANINT")) {
				HWZ.v(node, "LOANINT/LOANINTYTD", interest, false);
				node.dH("..");
			} else {
				HWZ.v(node, "TOTALINT", interest, false);
			}
			if(node.dR("LOANIRATE")) {
				HWZ.v(node, "LOANIRATE/LOANINTRATE", interestRate, true);
				// The ../ prefix names RATETYPE next to LOANINTRATE inside the LOANIRATE block;
				// rateType is left untouched when LOANIRATE is absent.
				HWZ.v(node, "../RATETYPE", rateType, false);
				node.dH("..");
			}
			// When LOANPMT is present, its PMTAMT and DTPMTDUE are written over the MINPMTDUE and
			// DTPMTDUE values read earlier, so the loan block takes precedence.
			if(node.dR("LOANPMT")) {
				HWZ.v(node, "LOANPMT/PMTAMT", minimumPaymentDue, true);
				HWZ.v(node, "../DTPMTDUE", paymentDueDate, true);
				node.dH("..");
			}
		}

		//
		// These functions read information.
		//

		public string d()
		{
			string result = rawValue.a();
			return result;
		}

		/// <summary>
		/// Returns the stored LOANINTRATE value directly, without passing it through Bl, and works
		/// even before d sets statement.
		/// </summary>
		public string C()
		{
			string result = interestRate.a();
			return result;
		}

		public string t()
		{
			string result = interestRate.a();
			return result;
		}

		/// <summary>
		/// Returns "" while statement is null, otherwise the statement's Bl result for the opening
		/// balance; the other amount getters below follow the same shape.
		/// </summary>
		public string q()
		{
			string result;
			if (statement == null) {
				result = "";
			} else {
				result = statement.Bl(openingBalance.a());
			}
			return result;
		}

		public string x()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.Bl(closingBalance.a());
			}
			return result;
		}

		public string P()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.Bl(financeCharges.a());
			}
			return result;
		}

		public string S()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.Bl(interest.a());
			}
			return result;
		}

		public string B()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.Bl(paymentsAndCredits.a());
			}
			return result;
		}

		public string l()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.Bl(purchasesAndAdvances.a());
			}
			return result;
		}

		/// <summary>
		/// Passes both the text companion field and the raw date to statement.V, the shape shared
		/// by every date getter here.
		/// </summary>
		public string O()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.V(openDateText, openDate.a());
			}
			return result;
		}

		public string F()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.V(closeDateText, closeDate.a());
			}
			return result;
		}

		public string m()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.V(postStartDateText, postStartDate.a());
			}
			return result;
		}

		public string I()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.V(postEndDateText, postEndDate.a());
			}
			return result;
		}

		public string w()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.Bl(minimumPaymentDue.a());
			}
			return result;
		}

		public string V()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.Bl(creditLimit.a());
			}
			return result;
		}

		public string e()
		{
			string result;

			if (statement == null) {
				result = "";
			} else {
				result = statement.V(paymentDueDateText, paymentDueDate.a());
			}
			return result;
		}
	}
}
