/*
 * Holds six string fields, each starting empty.
 */
using EvdeFen.Sql;

namespace dno160F {
	internal sealed class NpI {

		internal string Q = "";
		internal string T = "";
		internal string S = "";
		internal string L = "";
		internal string y = "";
		internal string F = "";
	}
}
