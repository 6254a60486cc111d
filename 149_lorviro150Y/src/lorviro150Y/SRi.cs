/*
 * Wraps a Sux instance, forwards setters and getters to it, and passes callbacks on to an SmD
 * target that i can replace at any time. The constructor applies fixed starting values to t and
 * ignores SAl, so t stays null if Sux construction throws. Wrapped setters rethrow SAl as SRD, and
 * several reach nested objects through t.Nv() or t.rw(). Getters call t directly with no
 * conversion, so none of them may run after Dispose sets t to null.
 */
using System.Data.CData.SimpleDB;
using System.Transactions;

namespace lorviro150Y
{
	internal class SRi : SJi , SbE, Sun, System.IDisposable
	{
		public SRi()
			:this(null)
		{
		}

		private Sux t = null;
		private SmD e = null;

		public SRi(SmD a)
		{
			e = a;
			try {   				
				t = new Sux(this,this);
				t.Fn("");
				t.Fo(false);
				t.Fb("");
				t.Fd(0);
				t.GG(0);
				((SuA) t).W("");
				t.Fc("");
				t.F("");
				t.mc(60);
				t.GI(0);
				t.Fu("");
				t.Fl("");
			}
			catch (SAl ex) { /* ignore initialization exceptions */ }
		}

		public void Dispose() 
		{
			if (t != null) 
			{
				t.Dispose();
				t = null;
			}
		}

		/// <summary>
		/// Replaces the callback target; passing null makes every callback method do nothing.
		/// </summary>
		public void i(SmD a) 
		{
			e = a;
		}

		public void y(bool a) 
		{
			try {   				
				// Each setter follows this pattern: one call on t, with any SAl rethrown as an SRD
				// built from the original exception.
				t.Fo(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public int u() 
		{
			int b = t.rs();
			return b;
		}

		public void E(int a) 
		{
			try {   				
				t.Fd(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void P(bool a) 
		{
			try {   				
				t.Mx(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public string M() 
		{
			string b = t.rQ();
			return b;
		}

		public void h(string a) 
		{
			try {   				
				t.Fv(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void B(string a, string b) 
		{
			// Not wrapped, unlike the other setters, so an SAl from rO() or Add reaches callers
			// unconverted.
			t.rO().Add(new SAK(a,b));
		}

		public void P() 
		{
			try {   				
				// A new ShO is passed on every call, and this class keeps no reference to it.
				t.MY(new ShO());
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void d(int a) 
		{
			try {   				
				// d, G, v, F(int) and q each call t.Nv() again and set one value on the object it
				// returns.
				t.Nv().R(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void G(string a)  
		{
			try {   				
				t.Nv().C(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void v(string a) 
		{
			try {   				
				t.Nv().q(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void F(int a) 
		{
			try {   				
				t.Nv().F(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void q(string a) 
		{
			try {   				
				t.Nv().X(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public int K() 
		{
			int b = t.rt();
			return b;
		}

		public void o(int a) 
		{
			try {   				
				t.GG(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void X(string a) 
		{
			try {   				
				t.GT(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void W(string a) 
		{
			try {   				
				t.Fm(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void R(string a) 
		{
			try {   				
				t.Fz(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public string X() 
		{
			string b = t.rJ();
			return b;
		}

		public void Ji(string a) 
		{
			try {   				
				t.Fc(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public byte[] B() 
		{
			byte[] b = t.rF();
			return b;
		}

		public void Jy(byte[] a) 
		{
			try {   				
				t.FE(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void C(string a, int b) 
		{
			try {   				
				// a and b are combined into a new SbY before it is handed to FY.
				t.FY(new SbY(a,b));
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void JE(int a) 
		{
			try {   				
				// JE, JP, Jh, Jd and JG each call t.rw() once and set one value on its result.
				t.rw().F(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void JP(bool a) 
		{
			try {   				
				t.rw().v(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void Jh(string a) 
		{
			try {   				
				t.rw().W(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void Jd(int a) 
		{
			try {   				
				t.rw().u(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void JG(string a) 
		{
			try {   				
				t.rw().E(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void Jv(string a) 
		{
			try {   				
				t.Fr(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public string E() 
		{
			string b = t.rG();
			return b;
		}

		public void JF(int a) 
		{
			try {   				
				t.mc(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public byte[] i() 
		{
			byte[] b = t.rY();
			return b;
		}

		public void Jq(long a) 
		{
			try {   				
				// Takes a long rather than an int and passes it to GI unchanged; the constructor
				// passes the int literal 0 to the same method.
				t.GI(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public string h() 
		{
			string b = t.rZ();
			return b;
		}

		public string y() 
		{
			string b = t.rU();
			return b;
		}

		public void Jo(string a) 
		{
			try {   				
				t.Fu(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public string R() 
		{
			string b = t.rp();
			return b;
		}

		public void JX(string a) 
		{
			try {   				
				t.Fl(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public string JW(string a) 
		{
			try { 
				// The cast to SuF selects which M is called, and its result is returned as is.
				return ((SuF) t).M(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void JR(string a) 
		{
			try {   				
				t.YY(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void yi(string a) 
		{
			try {   				
				t.W(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void yJ(string a) 
		{
			try {   				
				t.YJ(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void yy(string a) 
		{
			try {   				
				t.Yl(a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public void yE(System.IO.Stream a) 
		{
			try {   				
				// The stream has to be an SnE at run time. Any other Stream makes the cast throw
				// InvalidCastException, which is not turned into SRD, while null passes the cast
				// unchanged.
				t.P((SnE) a);
			}
			catch (SAl ex) { throw new SRD(ex); }
		}

		public virtual void pJ(int a, string b) 
		{
			// The callback methods from here on pass their arguments in the same order to e and
			// skip the call when e is null.
			if (e != null) 
			{
				e.IO(a,b);
			}
		}

		public virtual void eb(string a, int b, string c) 
		{
			if (e != null) 
			{
				e.c(a,b,c);
			}
		}

		public virtual void pl(int a, string b) 
		{
			if (e != null) 
			{
				e.Ix(a,b);
			}
		}

		public virtual void lw(int a) 
		{
			if (e != null) 
			{
				e.pH(a);
			}
		}

		public virtual void pT(int a, string b) 
		{
			if (e != null) 
			{
				e.IU(a,b);
			}
		}

		public virtual void pQ(string a, string b) 
		{
			if (e != null) 
			{
				e.Ic(a,b);
			}
		}

		public virtual void pk(string a, bool[] b) 
		{
			if (e != null) 
			{
				e.Ig(a,b);
			}
		}

		public virtual void S(string a, string b, string c, string f, string g, bool j) 
		{
			if (e != null) 
			{
				e.V(a,b,c,f,g,j);
			}
		}

		public virtual void T(byte[] a, string b, string c, string f, bool[] g) 
		{
			if (e != null) 
			{
				e.e(a,b,c,f,g);
			}
		}

		public virtual void YS(string a) 
		{
			if (e != null) 
			{
				e.pn(a);
			}
		}

		public virtual void lD(int a) 
		{
			if (e != null) 
			{
				e.pf(a);
			}
		}

		public virtual void ea(string a, int b, string c) 
		{
			if (e != null) 
			{
				e.g(a,b,c);
			}
		}

		public virtual void x(int a, long b, int c, byte[] f) 
		{
			if (e != null) 
			{
				// The long b is passed to e.m as is, between the two ints.
				e.m(a,b,c,f);
			}
		}
	}
}
