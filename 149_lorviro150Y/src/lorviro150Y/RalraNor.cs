/*
 * Builds an SAx instance, passing itself as both constructor arguments, and sets a fixed series of
 * starting values on it. Any SAl thrown during that setup is ignored, so U stays null if SAx
 * construction fails. The pf and TS callbacks are passed on to an optional StK target, and Dispose
 * releases U at most once.
 */
using System.Data.CData.SimpleDB;
using System.Transactions;

namespace lorviro150Y
{
	internal class RalraNor : Sbi, System.IDisposable
	{
		public RalraNor()
			:this(null)
		{
		}

		private SAx U = null;
		private StK X = null;

		public RalraNor(StK a)
		{
			X = a;
			try {   				
				U = new SAx(this,this);
				U.t("");
				U.L("");
				U.v("");
				U.s(0);
				U.h("0755");
				U.M(false);
				U.R(1);
			}
			catch (SAl ex) { /* ignore initialization exceptions */ }
		}

		public void Dispose() 
		{
			if (U != null) 
			{
				U.Dispose();
				U = null;
			}
		}

		public virtual void pf(int a, string b) 
		{
			// Without an StK target, as with the parameterless constructor, the callback does
			// nothing.
			if (X != null) 
			{
				X.e(a,b);
			}
		}

		public virtual void TS(int a) 
		{
			if (X != null) 
			{
				X.Q(a);
			}
		}
	}
}
