/*
 * Takes the value of the Version entry from an execute reply's Results and passes it to X when
 * ExecuteResponse closes.
 */
using System;

namespace alreza
{
	internal sealed class bnL : bnC
	{
		private string version;

		private bool isVersionKey = false;

		public bnL(bps b) : base(b)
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
				break;
			case 3:
				flag = !c.Equals("ExecuteResult");
				if (!flag)
				{
					result = 4;
				}
				break;
			case 4:
				flag = !c.Equals("ResponseName");
				if (!flag)
				{
					result = 5;
				}
				else
				{
					flag = !c.Equals("Results");
					if (!flag)
					{
						result = 6;
					}
				}
				break;
			case 6:
				flag = !c.Equals("KeyValuePairOfstringanyType");
				if (!flag)
				{
					result = 7;
				}
				break;
			case 7:
				flag = !c.Equals("key");
				if (!flag)
				{
					result = 8;
				}
				else
				{
					flag = !c.Equals("value");
					if (!flag)
					{
						result = 9;
					}
				}
				break;
			}
			return result;
		}

		protected internal override void ft(int b, string c, string e)
		{
			// ExecuteResponse closes after all Results pairs, so version is final here; it is null
			// when no pair had the Version key.
			bool flag = b == 3;
			if (flag)
			{
				this.X(this.version);
				return;
			}
			// Each key resets isVersionKey, so only the value right after a Version key is taken.
			// A key matching "Version" followed by a value of 9.1 sets version to 9.1.
			flag = (b == 8);
			if (flag)
			{
				flag = Cr.Wv(e, "Version");
				this.isVersionKey = false;
				if (flag)
				{
					this.isVersionKey = true;
				}
			}
			else
			{
				flag = (b == 9 && this.isVersionKey);
				if (flag)
				{
					this.version = e;
				}
			}
		}

		protected internal override void AL(int b, string c)
		{
		}
	}
}
