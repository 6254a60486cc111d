/*
 * Typed CollectionBase list of ReportNoParams items. Callers add, find, insert and remove reports
 * through typed methods and walk them with the nested index-based enumerator.
 */
using System;
using System.Collections;

namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
	/// Summary description for ReportCollection
	/// </summary>
	internal class ReportNoParamsCollection : System.Collections.CollectionBase
	{
		public ReportNoParamsCollection()
		{}

        /// <summary>
        /// Both get and set go through CollectionBase's IList, so an index outside 0 to Count-1
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public ReportNoParams this[int index]
		{
            get { return (ReportNoParams) List[index]; }
            set { List[index] = value; }
		}

        public int Add(ReportNoParams value)
		{
			return List.Add(value);
		}

        public bool Contains(ReportNoParams value)
		{
			return List.Contains(value);
		}
		
        public int IndexOf(ReportNoParams value)
		{
			return List.IndexOf(value);
		}

        public void Remove(ReportNoParams value)
		{
			List.Remove(value);
		}

        public ReportNoParamsCollectionEnumerator GetEnumerator()
        {
            // Each call returns a new enumerator positioned before the first item, so separate
            // loops do not share a position.
            return new ReportNoParamsCollectionEnumerator(this);
        }

        public void Insert(int index, ReportNoParams value)
		{
			List.Insert(index, value);
		}

        public class ReportNoParamsCollectionEnumerator : System.Collections.IEnumerator
		{
			private int _index;
            private ReportNoParams _currentElement;
            private ReportNoParamsCollection _collection;

            internal ReportNoParamsCollectionEnumerator(ReportNoParamsCollection collection)
            {
				_index = -1;
				_collection = collection;
			}

            public ReportNoParams Current
			{
                get 
					{
						// Reading Current before MoveNext, or after MoveNext has returned false,
						// throws IndexOutOfRangeException.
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
				// For an empty collection Count - 1 is -1, so the first call fails the test, moves
				// the index to 0 and returns false.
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
