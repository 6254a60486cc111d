/*
 * Holds an SAu instance built with this object as both constructor arguments. It exposes a few of
 * that instance's values and setters, and passes a set of callbacks on to an optional SRl
 * listener. The constructor applies fixed starting values and ignores SAl, so y stays null if SAu
 * construction throws. Setters F and M turn SAl into SRt, while getters call y directly and must
 * not run after Dispose sets y to null.
 */
using System.Data.CData.SimpleDB;
using System.Transactions;

namespace lorviro150Y
{
	internal class SRZ : SbO, System.IDisposable
	{
		public SRZ()
			:this(null)
		{
		}

		private SAu y = null;
		private SRl cat = null;

		public SRZ(SRl a)
		{
			cat = a;
			try {   				
				y = new SAu(this,this);
				y.Fn("");
				y.Fb("");
				y.Fd(0);
				y.y(true);
				y.GG(0);
				((SuA) y).W("");
				y.Fc("");
				y.mc(60);
				y.GI(0);
				y.Fu("");
				y.Fl("");
				y.G("");
				y.X("");
			}
			catch (SAl ex) { /* ignore initialization exceptions */ }
		}

		public void Dispose() 
		{
			if (y != null) 
			{
				y.Dispose();
				y = null;
			}
		}

		public int h() 
		{
			// Returns the Count of the collection that y.y() gives back.
			int b = y.y().Count;
			return b;
		}

		public string P() 
		{
			string b = y.u();
			return b;
		}

		public string o() 
		{
			string b = y.B();
			return b;
		}

		public void F(string a) 
		{
			try {   				
				// An SAl from y reaches callers as an SRt built from the original exception.
				y.X(a);
			}
			catch (SAl ex) { throw new SRt(ex); }
		}

		public string C() 
		{
			string b = y.v();
			return b;
		}

		public void M(string a) 
		{
			try {   				
				y.K(a);
			}
			catch (SAl ex) { throw new SRt(ex); }
		}

		public virtual void lz(byte[] a) 
		{
			// Each callback method below passes its arguments unchanged to cat and does nothing
			// when no SRl listener was given.
			if (cat != null) 
			{
				cat.y(a);
			}
		}

		public virtual void pb(int a, string b) 
		{
			if (cat != null) 
			{
				cat.x(a,b);
			}
		}

		public virtual void er(string a, int b, string c) 
		{
			if (cat != null) 
			{
				cat.F(a,b,c);
			}
		}

		public virtual void pa(int a, string b) 
		{
			if (cat != null) 
			{
				cat.V(a,b);
			}
		}

		public virtual void TV(string a) 
		{
			if (cat != null) 
			{
				cat.Q(a);
			}
		}

		public virtual void pr(int a, string b) 
		{
			if (cat != null) 
			{
				cat.w(a,b);
			}
		}

		public virtual void pH(string a, string b) 
		{
			if (cat != null) 
			{
				cat.s(a,b);
			}
		}

		public virtual void Te(string a) 
		{
			if (cat != null) 
			{
				cat.h(a);
			}
		}

		public virtual void pn(string a, bool[] b) 
		{
			if (cat != null) 
			{
				cat.e(a,b);
			}
		}

		public virtual void p(string a, string b, string c, string d, string e, bool f) 
		{
			if (cat != null) 
			{
				cat.U(a,b,c,d,e,f);
			}
		}

		public virtual void TI(string a) 
		{
			if (cat != null) 
			{
				cat.J(a);
			}
		}

		public virtual void eH(string a, int b, string c) 
		{
			if (cat != null) 
			{
				cat.N(a,b,c);
			}
		}
	}
}
