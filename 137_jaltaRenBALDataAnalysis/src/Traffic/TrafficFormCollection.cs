/*
 * Keeps TrafficForm objects in a typed list on top of CollectionBase, with a typed indexer, add,
 * insert, search and remove, plus a typed enumerator that walks the list by index.
 */
using System;
using System.Collections;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	/// <summary>
	/// Summary description for TrafficFormCollection.
	/// </summary>
	public class TrafficFormCollection : System.Collections.CollectionBase 
	{
		public TrafficFormCollection() 
		{
		}

		public TrafficForm this[int index] 
		{
			get {
				return((TrafficForm) List[index]);
			}
			set {
				List[index] = value;
			}
		}

		public int Add(TrafficForm value) 
		{
			return(List.Add(value));
		}

		public bool Contains(TrafficForm value) 
		{
			return(List.Contains(value));
		}

		public int IndexOf(TrafficForm value) 
		{
			return(List.IndexOf(value));
		}

		public void Remove(TrafficForm value) 
		{
			List.Remove(value);
		}

		public TrafficFormCollectionEnumerator GetEnumerator() 
		{
			return new TrafficFormCollectionEnumerator(this);
		}

		public void Insert(int index, TrafficForm value) 
		{
			List.Insert(index, value);
		}

		public class TrafficFormCollectionEnumerator : IEnumerator 
		{
			private int _index;
			private TrafficForm  _currentElement;
			private TrafficFormCollection _collection;

			/// <summary>
			/// Starts before the first item, so MoveNext must be called before Current.
			/// </summary>
			internal TrafficFormCollectionEnumerator(TrafficFormCollection collection) 
			{
				_index = -1;
				_collection = collection;
			}

			/// <summary>
			/// Reading Current before the first MoveNext, or after MoveNext has returned false,
			/// throws IndexOutOfRangeException.
			/// </summary>
			public TrafficForm Current 
			{
				get {
					if (_index == -1 || _index >= _collection.Count)
					{
						throw new IndexOutOfRangeException("Enumerator not started.");
					}
					return _currentElement;
				}
			}

			object IEnumerator.Current 
			{
				get {
					if (_index == -1 || _index >= _collection.Count)
					{
						throw new IndexOutOfRangeException("Enumerator not started.");
					}
					return _currentElement;
				}
			}

			public void Reset() 
			{
				_index = -1;
				_currentElement = null;
			}

			/// <summary>
			/// Advances while an item remains and caches it. At the end it parks the index at
			/// Count, so Current throws and further calls keep returning false. An empty collection
			/// returns false at once.
			/// </summary>
			public bool MoveNext() 
			{
				if (_index < _collection.Count - 1) 
				{
					_index++;
					_currentElement = _collection[_index];
					return true;
				}
				_index = _collection.Count;
				return false;
			}

		}

	}
}
