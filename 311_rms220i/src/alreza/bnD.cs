/*
 * Reads an update reply: the path Envelope, Body, UpdateResponse sets Q. A fault path through
 * Detail and OrganizationServiceFault captures ErrorCode into O and Message into K.
 */
using System;

namespace alreza
{
	internal sealed class bnD : bnC
	{
		private bnh response = new bnh();

		public bnD(bps b) : base(b)
		{
		}

		protected internal override int Au(int b, string c)
		{
			int result = 255;
			int j = b;
			bool flag;
			switch (j)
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
				flag = !c.Equals("Fault");
				if (!flag)
				{
					result = 4;
				}
				else
				{
					flag = !c.Equals("UpdateResponse");
					if (!flag)
					{
						result = 3;
					}
				}
				break;
			case 4:
				flag = !c.Equals("Detail");
				if (!flag)
				{
					result = 5;
				}
				break;
			case 5:
				flag = !c.Equals("OrganizationServiceFault");
				if (!flag)
				{
					result = 6;
				}
				break;
			case 6:
				flag = !c.Equals("ErrorCode");
				if (!flag)
				{
					result = 7;
				}
				else
				{
					flag = !c.Equals("Message");
					if (!flag)
					{
						result = 8;
					}
				}
				break;
			}
			return result;
		}

		protected internal override void AL(int b, string c)
		{
		}

		/// <summary>
		/// The bnh is handed to X when Envelope closes, after every nested element has set its
		/// fields; states 2, 4, 5 and 6 only route to their children.
		/// </summary>
		protected internal override void ft(int b, string c, string e)
		{
			int i = b;
			switch (i)
			{
			case 1:
				this.X(this.response);
				break;
			case 3:
				this.response.Q = true;
				break;
			case 7:
				this.response.O = e;
				break;
			case 8:
				this.response.K = e;
				break;
			}
		}
	}
}
