/*
 * Mutable two-value holder with value equality, plus a same-typed variant that can parse a
 * separated string.
 */
using System;

namespace jaltaRen.Framework.Common.Collections
{
	public class Pair<T, K>
	{
		public Pair() { }

		public Pair(T aFirst, K aSecond)
		{
			First = aFirst;
			Second = aSecond;
		}

		public T First { get; set; }

		public K Second { get; set; }

		public bool Equals(Pair<T, K> aPair)
		{
			if (aPair == null)
			{
				return false;
			}

			if (ReferenceEquals(this, aPair))
			{
				return true;
			}

			// Object.Equals handles null components, so two pairs whose values are both null
			// compare equal.
			return Object.Equals(aPair.First, First) && Object.Equals(aPair.Second, Second);
		}

		public override bool Equals(object aObject)
		{
			return Equals(aObject as Pair<T, K>);
		}

		public override int GetHashCode()
		{
			// Null components hash as 0. The first hash is multiplied by 397 before the XOR, so
			// swapping First and Second usually changes the result.
			return ((First == null ? 0 : First.GetHashCode()) * 397) ^ (Second == null ? 0 : Second.GetHashCode());
		}

		public override string ToString()
		{
			return ToString(",");
		}

		public string ToString(string aSeparator)
		{
			return string.Format("{0}{1}{2}", First, aSeparator, Second);
		}
	}


	public class MatchedPair<T> : Pair<T, T>
	{
		public MatchedPair() { }

		public MatchedPair(T aFirst, T aSecond) : base(aFirst, aSecond) { }

		public static bool TryParse(string aStringToParse, string aSeparator, out MatchedPair<string> aMatchedPair)
		{
			aMatchedPair = null;

			if (String.IsNullOrEmpty(aStringToParse))
			{
				return false;
			}

			// Empty pieces are dropped and exactly two must remain. With separator "," the string
			// "a , b" gives ("a","b"), "a,,b" also succeeds, and "a,b,c" fails.
			string[] aSplitString = aStringToParse.Split(new[] { aSeparator }, StringSplitOptions.RemoveEmptyEntries);

			if (aSplitString.Length == 2)
			{
				aMatchedPair = new MatchedPair<string>(aSplitString[0].Trim(), aSplitString[1].Trim());

				return true;
			}

			return false;
		}
	}
}
