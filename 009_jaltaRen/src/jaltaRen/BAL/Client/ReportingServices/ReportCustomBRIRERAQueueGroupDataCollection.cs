/*
 * Strongly typed list of queue group data reports built on CollectionBase. It offers a typed
 * indexer, add, search, remove and insert, plus its own enumerator that walks the live list by
 * index rather than over a copy.
 */
using System;
using System.Collections;
using jaltaRen.Lookup;

namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
	/// Summary description for ReportCustomBRIRERAQueueGroupDataCollection
	/// </summary>
	internal class ReportCustomBRIRERAQueueGroupDataCollection : System.Collections.CollectionBase
	{
		public ReportCustomBRIRERAQueueGroupDataCollection()
		{}

        public ReportCustomBRIRERAQueueGroupData this[int index]
		{
			// The cast throws InvalidCastException if an object of another type was stored through
			// the untyped IList interface.
			get { return (ReportCustomBRIRERAQueueGroupData) List[index]; }
			set { List[index] = value; }
		}

        public int Add(ReportCustomBRIRERAQueueGroupData value)
		{
			// Returns the index the report was added at; CollectionBase rejects null with
			// ArgumentNullException.
			return List.Add(value);
		}

        public bool Contains(ReportCustomBRIRERAQueueGroupData value)
		{
			return List.Contains(value);
		}
		
        public int IndexOf(ReportCustomBRIRERAQueueGroupData value)
		{
			return List.IndexOf(value);
		}

        public void Remove(ReportCustomBRIRERAQueueGroupData value)
		{
			// CollectionBase throws ArgumentException when the report is not in the list.
			List.Remove(value);
		}

        public ReportCustomBRIRERAQueueGroupDataCollectionEnumerator GetEnumerator()
		{
            return new ReportCustomBRIRERAQueueGroupDataCollectionEnumerator(this);
		}

        public void Insert(int index, ReportCustomBRIRERAQueueGroupData value)
		{
			List.Insert(index, value);
		}

        public class ReportCustomBRIRERAQueueGroupDataCollectionEnumerator : System.Collections.IEnumerator
		{
			private int _index;
            private ReportCustomBRIRERAQueueGroupData _currentElement;
            private ReportCustomBRIRERAQueueGroupDataCollection _collection;

            internal ReportCustomBRIRERAQueueGroupDataCollectionEnumerator(ReportCustomBRIRERAQueueGroupDataCollection collection)
			{
				_index = -1;
				_collection = collection;
			}

            public ReportCustomBRIRERAQueueGroupData Current
			{
                get 
					{
						// Throws both before the first MoveNext and after MoveNext has returned
						// false, since the index is then -1 or equal to Count.
						if ((_index == -1) || (_index >= _collection.Count))
							throw new IndexOutOfRangeException("Enumerator not started.");
						return _currentElement;
					}
			}

			object System.Collections.IEnumerator.Current
			{
				get 
				{
					if ((_index == -1) || (_index >= _collection.Count))
						throw new IndexOutOfRangeException("Enumerator not started.");
					return _currentElement;
				}
			}
 
			public void Reset()
			{
				_index = -1;
				_currentElement = null;
			}
 
			public bool MoveNext()
			{
				if (_index < _collection.Count - 1)
				{
					_index++;
					// The element is cached here, so replacing the item at this index afterwards
					// does not change what Current returns.
					_currentElement = _collection[_index];
					return true;
				}
 
				_index = _collection.Count;
				return false;
			}
		}
	}
}
