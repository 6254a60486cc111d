/*
 * Typed list of ReportStandard objects kept in a CollectionBase. It adds no rules beyond the base
 * list's checks and an enumerator that reads items through the indexer.
 */
using System;
using System.Collections;

namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
	/// Summary description for ReportCollection
	/// </summary>
	internal class ReportStandardCollection : System.Collections.CollectionBase
	{
		public ReportStandardCollection()
		{}

        public ReportStandard this[int index]
		{
            get { return (ReportStandard) List[index]; }
            set { List[index] = value; }
		}

        public int Add(ReportStandard value)
		{
			// CollectionBase throws ArgumentNullException for a null report.
			return List.Add(value);
		}

        public bool Contains(ReportStandard value)
		{
			return List.Contains(value);
		}
		
        public int IndexOf(ReportStandard value)
		{
			return List.IndexOf(value);
		}

        public void Remove(ReportStandard value)
		{
			// Throws ArgumentException if the report is not present; the base list compares items
			// with Equals.
			List.Remove(value);
		}

        public ReportStandardCollectionEnumerator GetEnumerator()
		{
            return new ReportStandardCollectionEnumerator(this);
		}

        public void Insert(int index, ReportStandard value)
		{
			// Positions from 0 to Count are accepted, and Count appends at the end.
			List.Insert(index, value);
		}

        public class ReportStandardCollectionEnumerator : System.Collections.IEnumerator
		{
			private int _index;
            private ReportStandard _currentElement;
            private ReportStandardCollection _collection;

            internal ReportStandardCollectionEnumerator(ReportStandardCollection collection)
			{
				_index = -1;
				_collection = collection;
			}

            public ReportStandard Current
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
				if (_index < _collection.Count - 1)
				{
					// Current then returns the item read here, not a fresh read of the list.
					_index++;
					_currentElement = _collection[_index];
					return true;
				}
 
				// Setting the index to Count makes Current throw after the end, just as it does
				// before the start.
				_index = _collection.Count;
				return false;
			}
		}
	}
}
