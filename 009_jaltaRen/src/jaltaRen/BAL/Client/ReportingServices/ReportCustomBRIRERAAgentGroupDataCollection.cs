using System;
using System.Collections;

namespace jaltaRen.BAL.Client.ReportingServices
{
    /// <summary>
    /// ReportCustomBRIRERAAgentGroupDataCollection is a strongly typed collection of 
    /// <see cref="ReportCustomBRIRERAAgentGroupData">ReportCustomBRIRERAAgentGroupData</see> objects
    /// </summary>
	internal class ReportCustomBRIRERAAgentGroupDataCollection : System.Collections.CollectionBase
	{

		/// <summary>
		/// Default constructor
		/// </summary>
        public ReportCustomBRIRERAAgentGroupDataCollection()
		{		
		}

		/// <summary>
		/// Indexer
		/// </summary>
        public ReportCustomBRIRERAAgentGroupData this[int index]
		{
            get { return(ReportCustomBRIRERAAgentGroupData) List[index]; }
            set { List[index] = value; }
		}
		 
		/// <summary>
        /// Add a <see cref="ReportCustomBRIRERAAgentGroupData">ReportCustomBRIRERAAgentGroupData</see> with the specified value to the 
        /// ReportCustomBRIRERAAgentGroupDataCollection
		/// </summary>
        /// <param name="value">The <see cref="ReportCustomBRIRERAAgentGroupData">ReportCustomBRIRERAAgentGroupData</see> to add.</param>
        /// <returns>The index at which the new element was inserted.</returns>
        public int Add(ReportCustomBRIRERAAgentGroupData value)
		{
			return List.Add(value);
		}

		/// <summary>
        /// Determines whether a specfic <see cref="ReportCustomBRIRERAAgentGroupData">ReportCustomBRIRERAAgentGroupData</see> value is in the 
        /// ReportCustomBRIRERAAgentGroupDataCollection.
		/// </summary>
        /// <param name="value">The <see cref="ReportCustomBRIRERAAgentGroupData">ReportCustomBRIRERAAgentGroupData</see> value to locate in the ReportCustomBRIRERAAgentGroupDataCollection.</param>
		/// <returns>
		/// <c>true</c> if value is found in the ReportCustomBRIRERAAgentGroupDataCollection; 
		/// otherwise, <c>false</c>.
		/// </returns>
        /// <see cref="ReportCustomBRIRERAAgentGroupDataCollection.IndexOf(ReportCustomBRIRERAAgentGroupData)"/>
        public bool Contains(ReportCustomBRIRERAAgentGroupData value)
		{
			return List.Contains(value);
		}

		/// <summary>
        /// Return the zero-based index of the the specified <see cref="ReportCustomBRIRERAAgentGroupData">ReportCustomBRIRERAAgentGroupData</see> value 
        /// in the ReportCustomBRIRERAAgentGroupDataCollection.
		/// </summary>
        /// <param name="value">The <see cref="ReportCustomBRIRERAAgentGroupData">ReportCustomBRIRERAAgentGroupData</see> value to locate in the ReportCustomBRIRERAAgentGroupDataCollection.</param>
		/// <returns>
		/// The zero-based index of the value parameter if found in the ReportCustomBRIRERAAgentGroupDataCollection; 
		/// otherwise, -1.
		/// </returns>
        public int IndexOf(ReportCustomBRIRERAAgentGroupData value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
        /// Removes a specific <see cref="ReportCustomBRIRERAAgentGroupData">ReportCustomBRIRERAAgentGroupData</see> value from the 
        /// ReportCustomBRIRERAAgentGroupDataCollection.
		/// </summary>
        /// <param name="value">The <see cref="ReportCustomBRIRERAAgentGroupData">ReportCustomBRIRERAAgentGroupData</see> value to remove from the ReportCustomBRIRERAAgentGroupDataCollection.</param>
        public void Remove(ReportCustomBRIRERAAgentGroupData value)
		{
			List.Remove(value);
		}

		/// <summary>
        /// Returns an enumerator that can iterate through 
        /// the ReportCustomBRIRERAAgentGroupDataCollection
		/// </summary>
        /// <returns><see cref="ReportCustomBRIRERAAgentGroupDataReportCollectionEnumerator"/> for ReportCustomBRIRERAAgentGroupDataCollection.</returns>
        public ReportCustomBRIRERAAgentGroupDataReportCollectionEnumerator GetEnumerator()
		{
            return new ReportCustomBRIRERAAgentGroupDataReportCollectionEnumerator(this);
		}

		/// <summary>
        /// Inserts a <see cref="ReportCustomBRIRERAAgentGroupData">ReportCustomBRIRERAAgentGroupData</see> value into the ReportCustomBRIRERAAgentGroupDataCollection at the indexed location.
		/// </summary>
        /// <param name="index">The zero-based index location at which value should be inserted.</param>
        /// <param name="value">The <see cref="ReportCustomBRIRERAAgentGroupData">ReportCustomBRIRERAAgentGroupData</see> value to insert.</param> 
        public void Insert(int index, ReportCustomBRIRERAAgentGroupData value)
		{
			List.Insert(index, value);
		}

		/// <summary>
        /// Type-specific enumeration class, used by ReportCustomBRIRERAAgentGroupDataCollection.GetEnumerator().
		/// </summary>
        public class ReportCustomBRIRERAAgentGroupDataReportCollectionEnumerator : System.Collections.IEnumerator
		{
            private int _index;
            private ReportCustomBRIRERAAgentGroupData _currentElement;
            private ReportCustomBRIRERAAgentGroupDataCollection _collection;
            internal ReportCustomBRIRERAAgentGroupDataReportCollectionEnumerator(ReportCustomBRIRERAAgentGroupDataCollection collection)
			{
				_index = -1;
				_collection = collection;
			}

            /// <summary>
            /// Throws before the first MoveNext and after the end is reached. When _index equals
            /// Count, the enumeration is over.
            /// </summary>
            public ReportCustomBRIRERAAgentGroupData Current
			{
                get
				{
					if(_index == -1 || _index >= _collection.Count)
					{
						throw new IndexOutOfRangeException("Enumerator not started.");
					}
					return _currentElement; 
				}
			}
			object System.Collections.IEnumerator.Current
			{			
				get
				{
					if(_index == -1 || _index >= _collection.Count)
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
			/// After the last element, _index is pinned at Count. For example, with 3 items the
			/// calls return true, true, true, false, and _index ends at 3.
			/// </summary>
			public bool MoveNext() 
			{
				if(_index < _collection.Count - 1) 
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
