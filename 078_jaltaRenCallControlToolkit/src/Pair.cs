namespace jaltaRen.CallControl.Toolkit
{
	/// <summary>
	/// Mutable two-value holder. The copy constructor copies only the two references.
	/// </summary>
	public class Pair<T1, T2>
	{
		private T1 first;
		/// <summary>T1 is a Call object (leg1)</summary>
		public T1 First
		{
			get
			{
				return first;
			}
			set
			{
				first = value;
			}
		}

		private T2 second;
		/// <summary> T2 is a Call object (leg2)</summary>
		public T2 Second
		{
			get
			{
				return second;
			}
			set
			{
				second = value;
			}
		}

		/// <summary>
		/// A null pair throws NullReferenceException.
		/// </summary>
		public Pair(Pair<T1, T2> pair)
		{
			first = pair.First;
			second = pair.Second;
		}

		public Pair(T1 first, T2 second)
		{
			this.first = first;
			this.second = second;
		}

		public override string ToString()
		{
			// Plain concatenation with no separator. It throws if either value is null.
			return this.first.ToString() + this.second.ToString();
		}
	}
}
