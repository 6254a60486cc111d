/*
 * Holds one retrieved record: E maps lowercased attribute names to typed values, and H maps them
 * to labels. O and v carry page-level data that IHL reads as the paging cookie and the
 * more-records flag.
 */
using System;
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHv
{
	public sealed class iz
	{
		public string e = "";
		public string V = "";
		public string l = "";
		public string X = "";
		/// <summary>
		/// Stores the type in e and the value in V; the four-argument form also sets l and X.
		/// </summary>
		public iz(string type, string value)
		{
			this.e = type;
			this.V = value;
		}
		public iz(string type, string value, string extra1, string extra2)
		{
			this.e = type;
			this.V = value;
			this.l = extra1;
			this.X = extra2;
		}
	}
	public MsK E;
	public MsK H;
	public string O = "";
	public string v = "";
	public string l = "";
	public IHv()
	{
		this.E = new MsK();
		this.H = new MsK();
	}
	public void w(string name, string value, string type)
	{
		// Names are lowercased on insert, so attributes differing only in case share one entry.
		this.E.a(name.ToLower(), new IHv.iz(type, value));
	}
	public void o(string name, string value, string type, string extra1, string extra2)
	{
		this.E.a(name.ToLower(), new IHv.iz(type, value, extra1, extra2));
	}
	public void g(string name, string label)
	{
		this.H.a(name.ToLower(), label);
	}
}
}
