/*
 * Declares Guid-typed versions of the non-generic collection, enumerator and list interfaces.
 */
using System;

#pragma warning disable 1591

namespace jaltaRen.Realtime
{
	public interface IGuidCollection : System.Collections.ICollection
	{
		int Count { get; }
		
		bool IsSynchronized { get; }

		object SyncRoot { get; }
		
		void CopyTo(Guid[] array, int arrayIndex);

		/// <summary>
		/// Differs from IEnumerable.GetEnumerator only by return type, so implementers must
		/// implement one of the two explicitly.
		/// </summary>
		IGuidEnumerator GetEnumerator();
	}

	public interface IGuidEnumerator : System.Collections.IEnumerator
	{
		/// <summary>
		/// Hides IEnumerator.Current with a Guid result.
		/// </summary>
		Guid Current { get; }

		bool MoveNext();

		void Reset();
	}


	public interface IGuidList : IGuidCollection
	{
		bool IsFixedSize { get; }

		bool IsReadOnly { get; }

		Guid this[int index] { get; set; }

		int Add(Guid value);

		void Clear();

		bool Contains(Guid value);

		int IndexOf(Guid value);

		void Insert(int index, Guid value);

		void Remove(Guid value);

		void RemoveAt(int index);
	}
}
