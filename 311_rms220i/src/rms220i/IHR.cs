/*
 * Holds five string fields. The copy constructor copies all five from another instance, and T sets
 * all five to null.
 */
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal sealed class IHR
{
	public string H;
	public string c;
	public string s;
	public string a;
	public string b;
	public IHR()
	{
	}
	public IHR(rms220i.IHR source)
	{
		this.H = source.H;
		this.a = source.a;
		this.b = source.b;
		this.c = source.c;
		this.s = source.s;
	}
	public void T()
	{
		this.H = null;
		this.a = null;
		this.b = null;
		this.c = null;
		this.s = null;
	}
}
}
