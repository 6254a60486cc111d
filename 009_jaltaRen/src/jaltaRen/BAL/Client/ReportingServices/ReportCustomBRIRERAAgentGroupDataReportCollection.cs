/*
 * Stores ReportCustomBRIRERAAgentGroupDataReport objects in a CollectionBase-backed list. Typed
 * members cast or forward to the inner List, and a nested enumerator steps through it by index.
 * foreach over this type therefore binds to the typed GetEnumerator.
 */
using System;
using System.Collections;
using jaltaRen.BAL.Client.ReportingServices;

namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
	/// Class to contain a collection of ReportCustomBRIRERAAgentGroupDataReport objects.
	/// </summary>
	internal class ReportCustomBRIRERAAgentGroupDataReportCollection : CollectionBase
	{
		public ReportCustomBRIRERAAgentGroupDataReportCollection() {}
		
		public ReportCustomBRIRERAAgentGroupDataReport this[int index]
		{
			get {return(ReportCustomBRIRERAAgentGroupDataReport)List[index];}
			set {List[index] = value;}
		}

		public int Add(ReportCustomBRIRERAAgentGroupDataReport value)
		{
			// The returned int is the index of the new entry.
			return(List.Add(value));
		}

		public bool Contains(ReportCustomBRIRERAAgentGroupDataReport value)
		{
			return(List.Contains(value));
		}

		public int IndexOf(ReportCustomBRIRERAAgentGroupDataReport value)
		{
			return(List.IndexOf(value));
		}

		public void Remove(ReportCustomBRIRERAAgentGroupDataReport value)
		{
			List.Remove(value);
		}

		public ReportCustomBRIRERAAgentGroupDataReportCollectionEnumerator GetEnumerator()
		{
			return new ReportCustomBRIRERAAgentGroupDataReportCollectionEnumerator(this);
		}

		public void Insert(int index, ReportCustomBRIRERAAgentGroupDataReport value)
		{
			List.Insert(index, value);
		}

		public class ReportCustomBRIRERAAgentGroupDataReportCollectionEnumerator : IEnumerator
		{
			int             _index;
			ReportCustomBRIRERAAgentGroupDataReport      _currentElement;
			ReportCustomBRIRERAAgentGroupDataReportCollection   _collection;

			internal ReportCustomBRIRERAAgentGroupDataReportCollectionEnumerator(ReportCustomBRIRERAAgentGroupDataReportCollection collection) 
			{
				// The value -1 marks the position before the first entry, where Current throws.
				_index          = -1;
				_collection     = collection;
			} 

			public ReportCustomBRIRERAAgentGroupDataReport Current
			{
				get
				{ 
					// A position at or past Count means MoveNext has already run off the end.
					if(_index==-1 || _index >= _collection.Count)
						throw new IndexOutOfRangeException("Enumerator not started.");             
					return _currentElement;
				}
			}

			object IEnumerator.Current
			{
				get
				{ 
					if(_index==-1 || _index >= _collection.Count)
						throw new IndexOutOfRangeException("Enumerator not started.");

					return _currentElement;
				}
			}

			public void Reset()
			{ 
				// Reset returns to the starting state, so the next MoveNext yields the first entry
				// again.
				_index          = -1;
				_currentElement = null;
			}

			public bool MoveNext()
			{
				// With an empty collection Count - 1 is -1, so the first call fails at once and
				// parks _index at 0.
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
