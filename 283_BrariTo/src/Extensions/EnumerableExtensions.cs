using System.Collections.Generic;
using System;
using System.Linq;

namespace BrariTo.Extensions
{
	public static class EnumerableExtensions
	{
		// partitions the collection in to N partions of size `splitLength`
		// note: the last partition may not be of size `splitLength` if the number
		// of items is not divisible by `splitLength`
		public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> source, int splitLength)
		{
			// Items go to group index / splitLength; for 7 items and splitLength 3 this gives
			// sizes 3, 3, 1.
			var split = source.Select((item, index) => new
			{
				Index = index,
				Value = item
			}).GroupBy(item => item.Index / splitLength)
			.Select(item => item.Select(subItem => subItem.Value));

			return split; 
		}

		/// <summary>
		/// Starts a new partition after each item matching the predicate; that item ends the
		/// previous partition or is dropped.
		/// </summary>
		public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> source, Func<T, bool> splitPredicate, bool includeSplitItem)
		{
			List<T> partition = new List<T>();

			foreach (var item in source)
			{
				if (splitPredicate(item))
				{
					if (includeSplitItem)
					{
						partition.Add(item);
					}

					// Two matches in a row yield an empty partition.
					yield return partition;

					partition = new List<T>();

					continue;
				}

				partition.Add(item);
			}

			// might return 0 length...
			if (partition != null && partition.Count > 0)
			{
				yield return partition;
			}
		}
	}
}
