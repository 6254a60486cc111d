/*
 * A plain bag of public fields with defaults. e resets most of them: strings to empty, bwx to
 * false, the three bIa buffers through r(0), u to 0, and X and bxa to -1.
 */
namespace alreza
{
	internal class bDX
	{
		public bDX()
		{
		}

		/// <summary>
		/// O, k, Y, E and a are not touched here, so they keep their values across a reset.
		/// </summary>
		public void e()
		{
			this.V = "";
			this.P = "";
			this.T = "";
			this.J = "";
			this.n = "";
			this.l = "";
			this.d = "";
			this.G = "";
			this.c = "";
			this.h = "";
			this.x = "";
			this.w = "";
			this.bwx = false;
			this.F = "";
			this.bwz.r(0);
			this.W.r(0);
			this.y.r(0);
			this.u = 0;
			this.X = -1;
			this.bxa = -1;
			this.R = "";
			this.B = "";
			this.m = "";
			this.Q = "";
			this.s = "";
		}

		public string V = "";
		public string P = "";
		public string T = "";
		public string J = "";
		public string n = "";
		public string l = "";
		public string d = "";
		public string G = "";
		public string c = "";
		public string h = "";
		public string x = "";
		public string w = "";
		public string O = "";
		public string k = "";
		public string Y = "";
		public string E = "";
		public bool a = false;
		public bool bwx = false;
		public string F = "";
		public bIa bwz = new bIa();
		public bIa W = new bIa();
		public bIa y = new bIa();
		public int u = 0;
		public int X = -1;
		public int bxa = -1;
		public string R = "";
		public string B = "";
		public string m = "";
		public string Q = "";
		public string s = "";
	}
}
