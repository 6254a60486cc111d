/*
 * Six string fields defaulting to empty. i returns t when AC.tx holds for t and G, and returns G
 * otherwise.
 */
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHb
{
	public string t = "";
	public string G = "";
	public string u = "";
	public string s = "";
	public string Q = "";
	public string X = "";
	public string i()
	{
		string result;
		if (AC.tx(this.t, this.G))
		{
			result = this.t;
		}
		else
		{
			result = this.G;
		}
		return result;
	}
}
}
