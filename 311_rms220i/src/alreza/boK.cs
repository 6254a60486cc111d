/*
 * Immutable holder of two strings and a string array; the single-value constructor wraps its value
 * in a one-element array.
 */
using System.Data.SqlClient;

using EvdeFen.Sql;

namespace alreza {
internal class boK {

		public readonly string j;
		public readonly string K;
		public readonly string[] u;

    public boK(string first, string second, string[] values) {
      j = first;
      K = second;
      u = values;
    }

    public boK(string first, string second, string value) {
      j = first;
      K = second;
      u = new string[1] { value };
    }
}
}
