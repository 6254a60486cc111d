/*
 * Mutable record of string, flag, counter and MCx fields, each with a starting value; Y returns
 * most of them to those starting values.
 */
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHe
{
	public string V = "";
	public string X = "";
	public string G = "";
	public string E = "";
	public string o = "";
	public string Q = "";
	public string w = "";
	public string s = "";
	public string J = "";
	public string I = "";
	public string m = "";
	public string b = "";
	public string h = "";
	public string cil = "";
	public string A = "";
	public string D = "";
	public string P = "";
	public string C = "";
	public bool p = false;
	public bool T = false;
	public string r = "";
	public MCx q = new MCx();
	public MCx B = new MCx();
	public MCx cim = new MCx();
	public int i = 0;
	public int cin = -1;
	public int y = -1;
	public string n = "";
	public string k = "";
	public string L = "";
	public string U = "";
	public string F = "";
	/// <summary>
	/// Y leaves cil, D, P, C and p untouched, so they keep their values across resets. The three
	/// MCx lists are passed 0 through R rather than reassigned, so they remain the same objects.
	/// </summary>
	public void Y()
	{
		this.V = "";
		this.X = "";
		this.G = "";
		this.E = "";
		this.o = "";
		this.Q = "";
		this.w = "";
		this.s = "";
		this.J = "";
		this.I = "";
		this.m = "";
		this.b = "";
		this.h = "";
		this.T = false;
		this.r = "";
		this.q.R(0);
		this.B.R(0);
		this.cim.R(0);
		this.i = 0;
		this.cin = -1;
		this.y = -1;
		this.n = "";
		this.k = "";
		this.L = "";
		this.U = "";
		this.F = "";
		this.A = "";
	}
}
}
