/*
 * Reads a create reply: the text of CreateResult goes into d.d with d.k set, and d is handed to X
 * when Envelope closes.
 */
using System;

namespace alreza
{
	internal sealed class bnX : bnC
	{
		internal bns d = new bns();

		public bnX(bps b) : base(b)
		{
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
				this.X(this.d);
				break;
			// d.d takes the raw bxl text rather than e, and d.k is set only here.
			case 4:
				this.d.k = true;
				this.d.d = this.bxl.ToString();
				break;
			}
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
				flag = !c.Equals("CreateResponse");
				if (!flag)
				{
					result = 3;
				}
				break;
			case 3:
				flag = !c.Equals("CreateResult");
				if (!flag)
				{
					result = 4;
				}
				break;
			}
			return result;
		}
	}
}
