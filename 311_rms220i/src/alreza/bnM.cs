/*
 * Reads two kinds of reply into the string list H. An execute reply's OrganizationDetail supplies
 * UniqueName and OrganizationId, and a retrieve reply's Attributes supply a
 * pricingdecimalprecision entry. Each filled list starts with a tag naming its kind, and H goes to
 * X when Body closes.
 */
using System;

namespace alreza
{
	internal sealed class bnM : bnC
	{
		private string organizationId = "";

		private string uniqueName = "";

		private string pricingPrecision = "";

		private bool expectsPricingPrecision = false;

		internal La<string> H = new La<string>();

		public bnM(bps b) : base(b)
		{
		}

		protected internal override int Au(int b, string c)
		{
			int result = 255;
			int i = b;
			bool flag;
			switch (i)
			{
			case 0:
				flag = !c.Equals("Envelope");
				if (!flag)
				{
					result = 1;
				}
				break;
			case 1:
				flag = !c.Equals("Body");
				if (!flag)
				{
					result = 2;
				}
				break;
			case 2:
				flag = !c.Equals("ExecuteResponse");
				if (!flag)
				{
					result = 3;
				}
				else
				{
					flag = !c.Equals("RetrieveResponse");
					if (!flag)
					{
						result = 4;
					}
				}
				break;
			case 3:
				flag = !c.Equals("ExecuteResult");
				if (!flag)
				{
					result = 5;
				}
				break;
			case 4:
				flag = !c.Equals("RetrieveResult");
				if (!flag)
				{
					result = 16;
				}
				break;
			case 5:
				flag = !c.Equals("Details");
				if (!flag)
				{
					result = 6;
				}
				break;
			case 6:
				flag = !c.Equals("OrganizationDetail");
				if (!flag)
				{
					result = 7;
				}
				break;
			case 7:
				flag = !c.Equals("UniqueName");
				if (!flag)
				{
					result = 8;
				}
				else
				{
					flag = !c.Equals("OrganizationId");
					if (!flag)
					{
						result = 9;
					}
				}
				break;
			case 16:
				flag = !c.Equals("Attributes");
				if (!flag)
				{
					result = 17;
				}
				break;
			case 17:
				flag = !c.Equals("KeyValuePairOfstringanyType");
				if (!flag)
				{
					result = 19;
				}
				break;
			case 19:
				flag = !c.Equals("key");
				if (!flag)
				{
					result = 20;
				}
				else
				{
					flag = !c.Equals("value");
					if (!flag)
					{
						result = 21;
					}
				}
				break;
			}
			return result;
		}

		protected internal override void AL(int b, string c)
		{
		}

		protected internal override void ft(int b, string c, string e)
		{
			int i = b;
			bool flag;
			switch (i)
			{
			// The same list instance is sent each time; it is empty if neither result element
			// closed.
			case 2:
				this.X(this.H);
				break;
			// Closing ExecuteResult builds the list from the last UniqueName and OrganizationId
			// seen, so with several OrganizationDetail entries the last one wins.
			case 5:
				this.H.Clear();
				this.H.Add("OrganizationIdResp");
				this.H.Add(this.uniqueName);
				this.H.Add(this.organizationId);
				break;
			case 8:
				this.uniqueName = e;
				break;
			case 9:
				this.organizationId = e;
				break;
			// Closing RetrieveResult gives "PricingDecimalPrecisionResp" then the precision, which
			// stays empty if no key matched.
			case 16:
				this.H.Clear();
				this.H.Add("PricingDecimalPrecisionResp");
				this.H.Add(this.pricingPrecision);
				break;
			// A matching key arms the flag, and the next value element consumes and disarms it, so
			// the values of other keys are ignored.
			case 20:
				flag = Cr.Wv("pricingdecimalprecision", e);
				if (flag)
				{
					this.expectsPricingPrecision = true;
				}
				break;
			case 21:
				flag = this.expectsPricingPrecision;
				if (flag)
				{
					this.pricingPrecision = e;
					this.expectsPricingPrecision = false;
				}
				break;
			}
		}
	}
}
