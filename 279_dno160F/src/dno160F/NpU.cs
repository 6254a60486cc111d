/*
 * Holds two strings that start empty and an int e that starts at -1.
 */
using EvdeFen.Sql;

namespace dno160F {
	internal sealed class NpU {

		internal string Q = "";
		internal string T = "";
		internal int e = -1;
	}
}
