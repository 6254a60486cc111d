/*
 * Reads an execute reply into a bnh: ResponseName becomes w, and the presence of Results sets Q. A
 * fault's ErrorCode and Message fill O and K, and the object is handed to X once Envelope closes.
 */
using System;

namespace alreza
{
	internal sealed class bnI : bnC
	{
		internal bnh p = new bnh();

		public bnI(bps b) : base(b)
		{
		}

		/// <summary>
		/// The fault states jump from 9 to 16 and 17; the numbers only need to match the cases in
		/// ft, not follow one another.
		/// </summary>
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
					flag = !c.Equals("Fault");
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
				flag = !c.Equals("Detail");
				if (!flag)
				{
					result = 8;
				}
				break;
			case 5:
				flag = !c.Equals("ResponseName");
				if (!flag)
				{
					result = 6;
				}
				else
				{
					flag = !c.Equals("Results");
					if (!flag)
					{
						result = 7;
					}
				}
				break;
			case 8:
				flag = !c.Equals("OrganizationServiceFault");
				if (!flag)
				{
					result = 9;
				}
				break;
			case 9:
				flag = !c.Equals("ErrorCode");
				if (!flag)
				{
					result = 16;
				}
				else
				{
					flag = !c.Equals("Message");
					if (!flag)
					{
						result = 17;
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
			switch (i)
			{
			case 1:
				this.X(this.p);
				break;
			case 6:
				this.p.w = e;
				break;
			case 7:
				// Q is set when Results closes, whatever the element holds.
				this.p.Q = true;
				break;
			case 16:
				this.p.O = e;
				break;
			case 17:
				this.p.K = e;
				break;
			}
		}
	}
}
