/*
 * Pushes a state entry onto the parser's stack, passing the minor value to Yl once the depth
 * reaches 100.
 */
#region Using directives

using System.Data.Common;
using System.Drawing.Design;
using System.Xml.Linq;

#endregion

namespace rfo160R {
	internal partial class fRS {
		#region State Machine

		private static void Iu(MZ parser, int newState, int major, MF minor) {
			Mv entry = new Mv();
			parser.y++;
			// y rises before this check, so index 99 is the deepest slot filled.
			bool withinDepth = parser.y < 100;
			if (withinDepth)
			{
				parser.cxd[parser.y] = entry;
				entry.X = newState;
				entry.b = major;
				entry.M = minor;
			} else {
				Yl(parser, minor);
			}
		}
		#endregion
	}
}
