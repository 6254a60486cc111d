/*
 * Base for readers that walk a SOAP reply as a state machine. A maps the current state and an
 * element's local name to a new state through Au, then records it in states. P hands the state,
 * the last start-tag name and the text gathered by fZ to ft. Subclasses choose states in Au, read
 * the type attribute in AL and fill a result in ft, which they pass on through X. The first
 * failure is kept in M, and r throws it once U.a returns; the static methods each wrap one
 * subclass around the same owner.
 */
using System;

namespace alreza
{
	internal abstract class bnC : ay
	{
		protected internal aMD U;

		private bps owner;

		private bug states;

		protected internal string bxk;

		protected internal bIa bxl;

		protected internal string M;

		public static string bxi = "entityset";

		protected internal bnC(bps b)
		{
			this.owner = b;
			this.U = new aMD();
			this.U.T(this);
			this.U.V(false);
			this.U.I(false);
			this.U.j("CacheContent=false");
			this.U.j("CheckPendingException=false");
			this.states = new bug();
			this.bxl = new bIa();
			this.bxk = "";
			this.M = "";
		}

		/// <summary>
		/// Errors caught in A and P do not stop U.a; they surface here as an rs carrying M once the
		/// whole input has been handed over.
		/// </summary>
		public virtual void r(string b)
		{
			this.U.a(b);
			bool flag = Cr.KY(this.M);
			if (!flag)
			{
				throw new rs("", this.M);
			}
		}

		public static bnC l(bps b)
		{
			bnC result = new bnu(b);
			return result;
		}

		public static bnC d(bps b)
		{
			bnC result = new bny(b);
			return result;
		}

		public static bnC C(bps b)
		{
			bnC result = new bnI(b);
			return result;
		}

		public static bnC s(bps b)
		{
			bnC result = new bne(b);
			return result;
		}

		public static bnC p(bps b)
		{
			bnC result = new bnK(b);
			return result;
		}

		public static bnC O(bps b)
		{
			bnC result = new bnX(b);
			return result;
		}

		public static bnC g(bps b)
		{
			bnC result = new bnw(b);
			return result;
		}

		public static bnC V(bps b)
		{
			bnC result = new bnp(b);
			return result;
		}

		public static bnC a(bps b)
		{
			bnC result = new bnD(b);
			return result;
		}

		public static bnC q(bps b)
		{
			bnC result = new bng(b);
			return result;
		}

		public static bnC B(bps b)
		{
			bnC result = new bnt(b);
			return result;
		}

		public static bnC w(bps b)
		{
			bnC result = new bnL(b);
			return result;
		}

		public void fZ(string b)
		{
			this.bxl.tx(b);
		}

		public void vh(string b)
		{
		}

		public virtual void P(string b, string c, string e, bool f)
		{
			try
			{
				// bxk holds the name from the most recent start tag, so for an element that closes
				// after a child, ft receives the child's name rather than its own; subclasses
				// switch on the state number instead.
				this.ft((int)this.states.a(), this.bxk, this.bxl.ToString());
				this.states.V();
			}
			catch (rs ex)
			{
				// M is written only while Cr.KY(M) holds, so a later failure never replaces the
				// first message.
				bool flag = !Cr.KY(this.M);
				if (!flag)
				{
					this.M = Cr.Wo("The XML could not be parsed: {0}", new string[]
					{
						Cr.wI(ex)
					});
				}
			}
			this.bxl.d(0);
		}

		public virtual void A(string b, string c, string e, bool f)
		{
			try
			{
				this.bxk = bnC.Y(c);
				int num = 0;
				// State 0 stands for the document root. A name Au does not recognise yields 255,
				// and the Au overrides in bnD, bnI, bnK, bnL, bnM and bnX return 255 again for any
				// child of 255, so an unknown subtree is skipped whole.
				bool flag = this.states.N() == 0;
				if (!flag)
				{
					num = (int)this.states.a();
				}
				int num2 = this.Au(num, this.bxk);
				this.AL(num2, this.bxk);
				this.states.tx(num2);
			}
			catch (rs ex)
			{
				bool flag2 = !Cr.KY(this.M);
				if (!flag2)
				{
					this.M = Cr.Wo("The XML could not be parsed: {0}", new string[]
					{
						Cr.wI(ex)
					});
				}
			}
		}

		public void vf(string b)
		{
		}

		public void u(int b, string c)
		{
		}

		public void L(string b, string[] c)
		{
		}

		public void vv(string b)
		{
		}

		public void vP(string b)
		{
		}

		public void vA(string b)
		{
		}

		public void R(string b, string c)
		{
		}

		public void W(string b, string c)
		{
		}

		protected internal void X(object b)
		{
			bool flag = this.owner == null;
			if (!flag)
			{
				this.owner.tb(b);
			}
		}

		/// <summary>
		/// Strips a namespace prefix: for "s:Body" the colon is at 1, so buq.k gets 2; a name
		/// without a colon comes back unchanged.
		/// </summary>
		protected internal static string Y(string b)
		{
			int num = b.IndexOf(':');
			string result;
			bool flag = num > -1;
			if (flag)
			{
				result = buq.k(b, num + 1);
			}
			else
			{
				result = b;
			}
			return result;
		}

		/// <summary>
		/// Scans U's entries for one whose name matches "type" through Cr.Wv and returns its value
		/// without prefix, so "a:money" yields "money"; the result is empty when none matches.
		/// </summary>
		protected internal string B()
		{
			string empty = string.Empty;
			int num = this.U.k();
			for (int i = 0; i < num; i++)
			{
				bool flag = !Cr.Wv(this.U.d(i), "type");
				if (flag)
				{
					continue;
				}
				empty = bnC.Y(this.U.O(i));
				break;
			}
			return empty;
		}

		protected internal abstract int Au(int p0, string p1);

		protected internal abstract void ft(int p0, string p1, string p2);

		protected internal abstract void AL(int p0, string p1);
	}
}
