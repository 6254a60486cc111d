/*
 * Typed CollectionBase wrapper for business line performance by period reports. Its public
 * GetEnumerator hides the base one, so a foreach over this type uses the nested enumerator. That
 * enumerator reads the collection's indexer one position at a time and holds no copy of the items.
 */
using System;
using System.Collections;

namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
	/// Summary description for ReportCustomBusinessLinePerformanceByPeriodCollection
	/// </summary>
	internal class ReportCustomBusinessLinePerformanceByPeriodCollection : System.Collections.CollectionBase
	{
		public ReportCustomBusinessLinePerformanceByPeriodCollection()
		{}

        public ReportCustomBusinessLinePerformanceByPeriod this[int index]
		{
			get { return (ReportCustomBusinessLinePerformanceByPeriod) List[index]; }
			// Setting an index outside 0 to Count-1 throws ArgumentOutOfRangeException.
			set { List[index] = value; }
		}

        public int Add(ReportCustomBusinessLinePerformanceByPeriod value)
		{
			return List.Add(value);
		}

        public bool Contains(ReportCustomBusinessLinePerformanceByPeriod value)
		{
			return List.Contains(value);
		}
		
        public int IndexOf(ReportCustomBusinessLinePerformanceByPeriod value)
		{
			return List.IndexOf(value);
		}

        public void Remove(ReportCustomBusinessLinePerformanceByPeriod value)
		{
			List.Remove(value);
		}

        public ReportCustomBusinessLinePerformanceByPeriodCollectionEnumerator GetEnumerator()
		{
            return new ReportCustomBusinessLinePerformanceByPeriodCollectionEnumerator(this);
		}

        public void Insert(int index, ReportCustomBusinessLinePerformanceByPeriod value)
		{
			// An index equal to Count appends; anything beyond it throws
			// ArgumentOutOfRangeException.
			List.Insert(index, value);
		}

        public class ReportCustomBusinessLinePerformanceByPeriodCollectionEnumerator : System.Collections.IEnumerator
		{
			private int _index;
            private ReportCustomBusinessLinePerformanceByPeriod _currentElement;
            private ReportCustomBusinessLinePerformanceByPeriodCollection _collection;

            internal ReportCustomBusinessLinePerformanceByPeriodCollectionEnumerator
                (ReportCustomBusinessLinePerformanceByPeriodCollection collection)
			{
				_index = -1;
				_collection = collection;
			}

            public ReportCustomBusinessLinePerformanceByPeriod Current
			{
                get 
					{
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
				// Compares against the current Count on every call, so items added during
				// enumeration are reached and nothing detects the change. With two items, MoveNext
				// moves the index from -1 to 0 and then from 0 to 1, returning true both times;
				// the third call sets it to 2 and returns false.
				if (_index < _collection.Count - 1)
				{
					_index++;
					_currentElement = _collection[_index];
					return true;
				}
 
				// Parking the index at Count keeps later MoveNext calls returning false until
				// Reset.
				_index = _collection.Count;
				return false;
			}
		}
	}
}
