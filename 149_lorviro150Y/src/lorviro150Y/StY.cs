/*
 * Wraps a Sut instance and exposes three indexed lists from it, a set of string values, and
 * callbacks passed on to an optional SPW target. The lists are read through M.h(), M.s() and
 * M.F(), and F(), h() and y() return their counts. Index accessors cast each element to SbJ, Sbv
 * or SbC and return one string from it. The constructor passes true to R, u and N and an empty
 * string to ot, ignoring SAl. d, u(string) and W turn SAl into SRt, while getters are unwrapped
 * and need M to be non-null.
 */
using System.Data.CData.SimpleDB;
using System.Transactions;

namespace lorviro150Y
{
	internal class StY : SuC, System.IDisposable
	{
		public StY()
			:this(null)
		{
		}

		private Sut M = null;
		private SPW g = null;

		public StY(SPW a)
		{
			g = a;
			try {   				
				M = new Sut(this,this);
				M.R(true);
				M.u(true);
				M.N(true);
				M.ot("");
			}
			catch (SAl ex) { /* ignore initialization exceptions */ }
		}

		public void Dispose() 
		{
			if (M != null) 
			{
				M.Dispose();
				M = null;
			}
		}

		/// <summary>
		/// F() counts M.h(), the list read by t and q, while F(int) further down reads M.F()
		/// instead.
		/// </summary>
		public int F() 
		{
			int b = M.h().Count;
			return b;
		}

		public string t(int a) 
		{
			// The index goes straight to M.h() with no range check, so it should lie between 0 and
			// F() minus 1. Each element has to be an SbJ, or the cast throws InvalidCastException.
			string b = ((SbJ) M.h()[a]).R();
			return b;
		}

		public string q(int a) 
		{
			string b = ((SbJ) M.h()[a]).C();
			return b;
		}

		/// <summary>
		/// h() counts M.s(), the list read through Sbv by j, E, C and B(int).
		/// </summary>
		public int h() 
		{
			int b = M.s().Count;
			return b;
		}

		public string j(int a) 
		{
			string b = ((Sbv) M.s()[a]).C();
			return b;
		}

		public string E(int a) 
		{
			string b = ((Sbv) M.s()[a]).R();
			return b;
		}

		public string C(int a) 
		{
			string b = ((Sbv) M.s()[a]).W();
			return b;
		}

		public string B(int a) 
		{
			string b = ((Sbv) M.s()[a]).y();
			return b;
		}

		/// <summary>
		/// y() counts M.F(), the list read through SbC by o, F(int), s(int) and K(int).
		/// </summary>
		public int y() 
		{
			int b = M.F().Count;
			return b;
		}

		public string o(int a) 
		{
			string b = ((SbC) M.F()[a]).G();
			return b;
		}

		public string F(int a) 
		{
			string b = ((SbC) M.F()[a]).t();
			return b;
		}

		public string s(int a) 
		{
			string b = ((SbC) M.F()[a]).v();
			return b;
		}

		public string K(int a) 
		{
			string b = ((SbC) M.F()[a]).j();
			return b;
		}

		public string u() 
		{
			string b = M.oC();
			return b;
		}

		public string B() 
		{
			string b = M.oU();
			return b;
		}

		public string v() 
		{
			string b = M.@or();
			return b;
		}

		public string P() 
		{
			// Reads back ot, which W sets and which the constructor starts as an empty string.
			string b = M.ot();
			return b;
		}

		public void W(string a) 
		{
			try {   				
				M.ot(a);
			}
			catch (SAl ex) { throw new SRt(ex); }
		}

		public string s() 
		{
			string b = M.oI();
			return b;
		}

		public string q() 
		{
			string b = M.oo();
			return b;
		}

		public string K() 
		{
			string b = M.ob();
			return b;
		}

		public string d(string a) 
		{
			try { 
				// The result of M.M is returned directly, and only SAl is converted to SRt.
				return M.M(a);
			}
			catch (SAl ex) { throw new SRt(ex); }
		}

		public void u(string a) 
		{
			try {   				
				M.E(a);
			}
			catch (SAl ex) { throw new SRt(ex); }
		}

		public virtual void YQ(byte[] a) 
		{
			// Each callback method below passes its arguments unchanged to g and does nothing when
			// no SPW target was given.
			if (g != null) 
			{
				g.pO(a);
			}
		}

		public virtual void Yk(string a) 
		{
			if (g != null) 
			{
				g.px(a);
			}
		}

		public virtual void Q(string a, string b, string c, bool e) 
		{
			if (g != null) 
			{
				g.Y(a,b,c,e);
			}
		}

		public virtual void Yb(string a) 
		{
			if (g != null) 
			{
				g.pU(a);
			}
		}

		public virtual void Sb(int a, string b) 
		{
			if (g != null) 
			{
				g.Iw(a,b);
			}
		}

		public virtual void Sa(string a, string[] b) 
		{
			if (g != null) 
			{
				g.ID(a,b);
			}
		}

		public virtual void Ya(string a) 
		{
			if (g != null) 
			{
				g.pc(a);
			}
		}

		public virtual void Yr(string a) 
		{
			if (g != null) 
			{
				g.pg(a);
			}
		}

		public virtual void YH(string a) 
		{
			if (g != null) 
			{
				g.pw(a);
			}
		}

		public virtual void Sr(string a, string b) 
		{
			if (g != null) 
			{
				g.Iz(a,b);
			}
		}

		public virtual void k(string a, string b, string c, bool e) 
		{
			if (g != null) 
			{
				g.J(a,b,c,e);
			}
		}

		public virtual void SH(string a, string b) 
		{
			if (g != null) 
			{
				g.SV(a,b);
			}
		}
	}
}
