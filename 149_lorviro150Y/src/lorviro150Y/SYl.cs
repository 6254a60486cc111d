using EvdeFen.SimpleDB;

namespace lorviro150Y {
	// The request fields class defines the state we need to keep track of across
	// the SimpleXMLParser events.
	internal abstract class SYl
	{
		// simpledb payload fields
		protected internal string k = null;

		protected internal virtual void q(string name, string value)
		{
			o.ek(name, value);
		}

		protected internal virtual void C()
		{
			o.IJ();
		}
		protected internal string g = "*";
		internal CJ F = new CJ();
		internal CJ B = new CJ();
		/// <summary>
		/// Must be set before q or C is called, as both use it directly.
		/// </summary>
		protected internal AF o = null;
		protected internal byte[] A = null;
		internal RalraNor bch = null;
		protected internal SRJ v = null;
		protected internal bool n = false;
		protected internal int X = 0;
	}
}
