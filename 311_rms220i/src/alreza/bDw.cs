/*
 * H returns b when Cr.Wv judges b and T to match, and otherwise returns T. P and h are not read in
 * this class.
 */
namespace alreza
{
	internal class bDw
	{
		public string b = "";
		public string T = "";
		public string P = "";
		public string h = "";

		public string H()
		{
			string name;

			if (Cr.Wv(this.b, this.T))
			{
				name = this.b;
			}
			else
			{
				name = this.T;
			}

			return name;
		}
	}
}
