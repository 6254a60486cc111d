using rsbUtils150S;

namespace Xero.Scripts
{
    internal class CopyQueryParameters
    {
		/// <summary>
		/// Copies query options from conn into query. Names not treated specially pass through
		/// under the same name.
		/// </summary>
		public static void CopyQueryParameters2(@is conn, @is query, string[] others)
		{
			foreach (string other in others)
			{
				/////
				//Order has only one input and requires a vendor expected name.
				if (NY.xY(other, "order"))
				{
					if (!Ps.lP(conn.xB("OrderBy")))
					{
						query.xv("Order", conn.xB("OrderBy"));
					}
				}
				/////
				//Limit and offset have more than one input, and go into "MaxOutpuItems".
				else if (NY.xY(other, "limit"))
				{
					if (!Ps.lP(conn.xB("Limit")))
					{
						// Offset is always written together with Limit, as an empty string when
						// not given, and never without Limit.
						query.xv("MaxOutputItems", Ps.Gw(conn.xB("Limit"), ""));
						query.xv("OutputOffset", Ps.Gw(conn.xB("Offset"), ""));
					}
				}
				/////
				//All else are simple one value pass-throughs on the API.
				else
				{
					string val = conn.xB(other);
					if (!Ps.lP(val))
					{
						query.xv(other, val);
					}
				}
			}
		}
    }
}
