/*
 * A collection of ReportCustomBusinessLinePerformanceByQueue items built on CollectionBase. Its
 * typed indexer, Add, Contains, IndexOf, Remove and Insert each pass straight to the inner List.
 * It also has its own nested enumerator. That enumerator holds the collection and an index, and it
 * reads each item through the indexer during MoveNext.
 */
using System;
using System.Data.SqlClient;

namespace jaltaRen.BAL.Client.ReportingServices
{
	internal class ReportCustomBusinessLinePerformanceByQueueCollection : System.Collections.CollectionBase
	{
		#region Enumerator classes

		public class ReportCustomBusinessLinePerformanceByQueueCollectionEnumerator : System.Collections.IEnumerator
		{
			/// <summary>
			/// A value of -1 means the enumerator is before the first item; after the end it holds
			/// Count.
			/// </summary>
			private int _index = -1;
			private ReportCustomBusinessLinePerformanceByQueue _currentElement = null;
			private ReportCustomBusinessLinePerformanceByQueueCollection _collection;

			#region Constructor

			internal ReportCustomBusinessLinePerformanceByQueueCollectionEnumerator( ReportCustomBusinessLinePerformanceByQueueCollection collection )
			{
				_collection = collection;
			}

			#endregion


			#region public properties and methods
			public ReportCustomBusinessLinePerformanceByQueue Current
			{
				get
				{
					// Current throws before the first MoveNext and also after MoveNext has
					// returned false, because _index then equals Count.
					if (_index == -1 || _index >= _collection.Count)
					{
						throw new System.IndexOutOfRangeException("Enumerator not started.");
					}

					return _currentElement;
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					if (_index == -1 || _index >= _collection.Count)
					{
						throw new System.IndexOutOfRangeException("Enumerator not started.");
					}

					return (object)_currentElement;
				}
			}
		
			public void Reset()
			{
				_index = -1;
				_currentElement = null;
			}

			public bool MoveNext()
			{
				// With Count 3, an _index of 1 moves to 2 and returns true. At an _index of 2 the
				// call parks at 3 and returns false. On an empty collection, -1 < -1 is false, so
				// the first call returns false.
				if (_index < (_collection.Count - 1))
				{
					_index++;
					_currentElement = _collection[_index];
					return true;
				}
				else
				{
					_index = _collection.Count;
					return false;
				}
			}

			#endregion
		}

		#endregion

		#region public class methods

		public ReportCustomBusinessLinePerformanceByQueueCollection()
		{
		}

		public ReportCustomBusinessLinePerformanceByQueue this[int index]
		{
			get
			{
				return ((ReportCustomBusinessLinePerformanceByQueue)(List[index]));
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(ReportCustomBusinessLinePerformanceByQueue value)
		{
			return List.Add((object)value);
		}

		public bool Contains(ReportCustomBusinessLinePerformanceByQueue value)
		{
			return List.Contains((object)value);
		}

		public int IndexOf(ReportCustomBusinessLinePerformanceByQueue value)
		{
			return List.IndexOf((object)value);
		}

		public void Remove(ReportCustomBusinessLinePerformanceByQueue value)
		{
			List.Remove((object)value);
		}

		/// <summary>
		/// The new modifier hides CollectionBase.GetEnumerator, so a foreach on this type gets
		/// typed items; through IEnumerable, the base enumerator is used.
		/// </summary>
		public new ReportCustomBusinessLinePerformanceByQueueCollectionEnumerator GetEnumerator()
		{
			return new ReportCustomBusinessLinePerformanceByQueueCollectionEnumerator(this);
		}

		public void Insert(int index, ReportCustomBusinessLinePerformanceByQueue value)
		{
			List.Insert(index, value);
		}
		#endregion
	}
}
