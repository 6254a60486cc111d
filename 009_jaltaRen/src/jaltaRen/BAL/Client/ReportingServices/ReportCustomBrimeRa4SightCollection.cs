/*
 * Wraps CollectionBase's untyped List so callers can add, find, insert, remove and index
 * ReportCustomBrimeRa4Sight items, with the casts done in one place. The nested enumerator walks
 * the collection by index, starting before the first item, and GetEnumerator hands it to foreach
 * so Current comes back typed.
 */
using System;
using System.Collections;

using jaltaRen.BAL.Client.ReportingServices;

namespace jaltaRen.BAL.Client.ReportingServices
{
	#region CustomBrimeRa4SightCollection
	/// <summary>
	/// A strongly-typed collection of CustomBrimeRa4Sight.
	/// </summary>
	internal class ReportCustomBrimeRa4SightCollection : System.Collections.CollectionBase
	{		
        public ReportCustomBrimeRa4SightCollection() : base(){}

        /// <summary>
        /// The getter casts from the untyped List, so an out-of-range index throws from
        /// CollectionBase.
        /// </summary>
        public ReportCustomBrimeRa4Sight this[int index]
		{
			get { return (ReportCustomBrimeRa4Sight)List[index]; }
			set { List[index] = value; }
		}

        /// <summary>
        /// Returns the position at which the item was placed, as IList.Add does.
        /// </summary>
        public int Add(ReportCustomBrimeRa4Sight value)
		{
			return List.Add(value);
		}
		
        public bool Contains(ReportCustomBrimeRa4Sight value)
		{
			return List.Contains(value);
		}

        public int IndexOf(ReportCustomBrimeRa4Sight value)
		{
			return List.IndexOf(value);
		}

        public void Remove(ReportCustomBrimeRa4Sight value)
		{
			List.Remove(value);
		}

        public ReportCustomBrimeRa4SightCollectionEnumerator GetEnumerator()
		{
			return new ReportCustomBrimeRa4SightCollectionEnumerator(this);
		}

        public void Insert(int index, ReportCustomBrimeRa4Sight value)
		{
			List.Insert(index, value);
		}
		
        #region ReportCustomBrimeRa4SightCollectionEnumerator class
		
        public class ReportCustomBrimeRa4SightCollectionEnumerator : System.Collections.IEnumerator
        {
            /// <summary>
            /// An index of -1 means before the first item; an index equal to Count means past the
            /// end.
            /// </summary>
            private int _index;
            private ReportCustomBrimeRa4Sight _currentElement;
            private ReportCustomBrimeRa4SightCollection _collection;

            internal ReportCustomBrimeRa4SightCollectionEnumerator(ReportCustomBrimeRa4SightCollection collection)
            {
                _index = -1;
                _collection = collection;
            }
			
            public ReportCustomBrimeRa4Sight Current
			{
				get 
				{
					// Throws both before the first MoveNext and after enumeration has finished.
					if(_index == -1 || _index >= _collection.Count)
					{
                        throw new System.IndexOutOfRangeException("Enumerator not started.");
					}
						
					return _currentElement;
				}
			}
			
			#region IEnumerator Members
			Object IEnumerator.Current
			{
                get
                {
                    if(_index == -1 || _index >= _collection.Count)
                    {
                        throw new System.IndexOutOfRangeException("Enumerator not started.");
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
			/// With 3 items, _index goes -1, 0, 1, 2 and each of those moves returns true; the
			/// fourth call sets _index to 3 and returns false.
			/// </summary>
			public bool MoveNext()
			{
				if(_index < _collection.Count - 1)
				{
					_index++;
					_currentElement = _collection[_index];
					return true;
				}
				// Pinning _index at Count makes Current throw and keeps later calls returning
				// false.
				_index = _collection.Count;
				return false;
			}		
			#endregion
		}
		#endregion
	}
	#endregion	
}
