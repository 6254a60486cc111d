/*
 * Holds one record as two keyed collections: bxb maps a column name to a GZ carrying its type,
 * value and two optional strings, and Y maps a column name to a label. V and b add entries to bxb,
 * and C adds entries to Y.
 */
using System.Net.Security;
using System.Xml.XPath;

namespace alreza
{
	internal class bDD
	{
		public buo bxb;
		public buo Y;
		/// <summary>
		/// bDg passes P through Cr.z, and when that is true it appends bxc to its rows@next output.
		/// </summary>
		public string bxc = "";
		public string P = "";
		public string T = "";

		public bDD()
		{
			this.bxb = new buo();
			this.Y = new buo();
		}

		public void V(string name, string value, string type)
		{
			this.bxb.r(name, new bDD.GZ(type, value));
		}

		public void b(string name, string value, string type, string alias, string extra)
		{
			this.bxb.r(name, new bDD.GZ(type, value, alias, extra));
		}

		public void C(string name, string label)
		{
			this.Y.r(name, label);
		}

		/// <summary>
		/// Fields a, J, G and h receive type, value, alias and extra. The two-argument constructor
		/// leaves G and h empty.
		/// </summary>
		public sealed class GZ
		{
			public string a = "";
			public string J = "";
			public string G = "";
			public string h = "";

			public GZ(string type, string value)
			{
				this.a = type;
				this.J = value;
			}

			public GZ(string type, string value, string alias, string extra)
			{
				this.a = type;
				this.J = value;
				this.G = alias;
				this.h = extra;
			}
		}
	}
}
