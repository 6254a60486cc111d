/*
 * Typed list of queue performance by queue reports on CollectionBase. All storage and checks come
 * from the base list, and the nested enumerator steps through it by index, starting from -1.
 */
using System;
using System.Collections;
using jaltaRen.Lookup;

namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
    /// Collection of reports for Concord Operations Transportation queue performance by queue
	/// </summary>
    internal class ReportCustomDalnoTroQueuePerformanceByQueueCollection : System.Collections.CollectionBase
	{
        public ReportCustomDalnoTroQueuePerformanceByQueueCollection()
		{}

        public ReportCustomDalnoTroQueuePerformanceByQueue this[int index]
		{
            get { return (ReportCustomDalnoTroQueuePerformanceByQueue)List[index]; }
            set { List[index] = value; }
		}

        /// <summary>
        /// CollectionBase rejects null with ArgumentNullException; the returned value is the new
        /// item's zero-based position.
        /// </summary>
        public int Add(ReportCustomDalnoTroQueuePerformanceByQueue value)
		{
			return List.Add(value);
		}

        public bool Contains(ReportCustomDalnoTroQueuePerformanceByQueue value)
		{
			return List.Contains(value);
		}
		
        public int IndexOf(ReportCustomDalnoTroQueuePerformanceByQueue value)
		{
			// Returns -1 when the report is not in the list.
			return List.IndexOf(value);
		}

        public void Remove(ReportCustomDalnoTroQueuePerformanceByQueue value)
		{
			List.Remove(value);
		}

        public ReportCustomDalnoTroQueuePerformanceByQueueCollectionEnumerator GetEnumerator()
        {
            return new ReportCustomDalnoTroQueuePerformanceByQueueCollectionEnumerator(this);
        }

        public void Insert(int index, ReportCustomDalnoTroQueuePerformanceByQueue value)
		{
			List.Insert(index, value);
		}

        /// <summary>
        /// Keeps a reference to the live collection, an index that starts at -1, and the element
        /// fetched by the last successful MoveNext.
        /// </summary>
        public class ReportCustomDalnoTroQueuePerformanceByQueueCollectionEnumerator : System.Collections.IEnumerator
		{
			private int _index;
            private ReportCustomDalnoTroQueuePerformanceByQueue _currentElement;
            private ReportCustomDalnoTroQueuePerformanceByQueueCollection _collection;

            internal ReportCustomDalnoTroQueuePerformanceByQueueCollectionEnumerator
                (ReportCustomDalnoTroQueuePerformanceByQueueCollection collection)
            {
				_index = -1;
				_collection = collection;
			}

            public ReportCustomDalnoTroQueuePerformanceByQueue Current
			{
                get 
					{
						// If the collection shrinks below the current index, Current throws even
						// though an element was fetched earlier.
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
				// Clearing the cached element as well as the index puts the enumerator back in the
				// state its constructor left it in.
				_currentElement = null;
			}
 
			public bool MoveNext()
			{
				if (_index < _collection.Count - 1)
				{
					_index++;
					_currentElement = _collection[_index];
					return true;
				}
 
				// Count is read again here, so the index lands on the size the collection has at
				// the moment enumeration ends.
				_index = _collection.Count;
				return false;
			}
		}
	}
}
