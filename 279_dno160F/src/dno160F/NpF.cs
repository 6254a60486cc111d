/*
 * Places an item into a list using a halving search that compares its VG string with the VG
 * strings of list entries. With makeUnique, an item whose name is already present first gets a
 * numeric suffix from AddWithSuffix. ignoreCase switches the comparisons to NgU.h and NgU.M.
 */
using EvdeFen.Sql;
using System;

namespace dno160F {
	internal class NpF {

		internal static char[] Lx;

		public static void o(LX<NcI> list, NcI item, bool ignoreCase, bool makeUnique) {
			bool notEmpty = !(list.X() == 0);
			if (!notEmpty) {
				list.Add(item);
			} else {
				bool found = false;
				// step and index both start at half of list.X(). Each round halves step and moves
				// index by step plus the bit that was dropped. For an X() of 8, index goes to 4,
				// then moves ±2, ±1 and ±1 over three probes, stopping early on an exact match.
				int step = list.X() / 2;
				int index = list.X() / 2;
				int remainder = 0;
				string name = item.VG();
				for (; step > 0;) {
					remainder = step % 2;
					step /= 2;
					bool after = (ignoreCase ? NgU.h(name, list.cV(index).VG()) : name.CompareTo(list.cV(index).VG())) >= 0;
					if (!after) {
						index = index - step - remainder;
					} else {
						bool equal = (ignoreCase ? NgU.h(name, list.cV(index).VG()) : name.CompareTo(list.cV(index).VG())) == 0;
						if (!equal) {
							index = index + step + remainder;
						} else {
							found = true;
							break;
						}
					}
				}
				bool missing = !found;
				if (!missing) {
					bool keep = !makeUnique;
					if (!keep) {
						AddWithSuffix(list, item, index, ignoreCase);
					} else {
						list.E(index, item);
					}
				} else {
					// After an unmatched search, index can sit one past the last entry; the item
					// is then appended, and otherwise one more comparison decides between index
					// and index + 1.
					bool inside = index < list.X();
					if (!inside) {
						list.Add(item);
					} else {
						bool after = (ignoreCase ? NgU.h(name, list.cV(index).VG()) : name.CompareTo(list.cV(index).VG())) >= 0;
						if (!after) {
							list.E(index, item);
						} else {
							list.E(index + 1, item);
						}
					}
				}
			}
		}

		private static void AddWithSuffix(LX<NcI> list, NcI item, int index, bool ignoreCase) {
			// The suffix starts at 2 and grows by one for each consecutive equal name from index
			// onward, so one match yields name3 and two matches yield name4.
			int suffix = 2;
			string name = item.VG();
			for (; index < list.X();) {
				bool differs = !(ignoreCase ? NgU.M(name, list.cV(index).VG()) : name.Equals(list.cV(index).VG()));
				if (differs) {
					break;
				}
				suffix++;
				index++;
			}
			item.VT(string.Concat(name, suffix));
			bool inside = index < list.X();
			if (!inside) {
				list.Add(item);
			} else {
				bool notFirst = !(index == 0);
				if (!notFirst) {
					list.E(0, item);
				} else {
					list.E(index + 1, item);
				}
			}
		}
	}
}
