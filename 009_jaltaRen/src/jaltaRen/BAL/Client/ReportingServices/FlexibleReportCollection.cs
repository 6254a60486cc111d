/*
 * Holds FlexibleReport objects in a typed list built on CollectionBase. The indexer and the Add,
 * Contains, IndexOf, Remove and Insert methods cast to or pass through to the inner List.
 * GetEnumerator returns the nested enumerator, which walks the collection by position through the
 * typed indexer, so a foreach over this type yields FlexibleReport values.
 */
using System;
using System.Collections;
using jaltaRen.BAL.Client.ReportingServices;

namespace jaltaRen.BAL.Client.ReportingServices
{
    /// <summary>
    /// Class to contain a collection of FlexibleReport objects.
    /// </summary>
    internal class FlexibleReportCollection : CollectionBase
    {
        public FlexibleReportCollection() { }

        public FlexibleReport this[int index]
        {
            get { return (FlexibleReport)List[index]; }
            set { List[index] = value; }
        }

        public int Add(FlexibleReport value)
        {
            // Returns the position at which the report was stored.
            return (List.Add(value));
        }

        public bool Contains(FlexibleReport value)
        {
            return (List.Contains(value));
        }

        public int IndexOf(FlexibleReport value)
        {
            return (List.IndexOf(value));
        }

        public void Remove(FlexibleReport value)
        {
            List.Remove(value);
        }

        public FlexibleReportCollectionEnumerator GetEnumerator()
        {
            return new FlexibleReportCollectionEnumerator(this);
        }

        public void Insert(int index, FlexibleReport value)
        {
            List.Insert(index, value);
        }

        public class FlexibleReportCollectionEnumerator : IEnumerator
        {
            int _index;
            FlexibleReport _currentElement;
            FlexibleReportCollection _collection;

            internal FlexibleReportCollectionEnumerator(FlexibleReportCollection collection)
            {
                // Starting at -1 places the enumerator before the first element, so Current throws
                // until MoveNext has returned true.
                _index = -1;
                _collection = collection;
            }

            public FlexibleReport Current
            {
                get
                {
                    // This also throws after the end, because a failed MoveNext parks _index at
                    // Count.
                    if (_index == -1 || _index >= _collection.Count)
                        throw new IndexOutOfRangeException("Enumerator not started.");
                    return _currentElement;
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    if (_index == -1 || _index >= _collection.Count)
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
                // Count is read on each call, so the walk sees items added or removed along the
                // way; with three items, calls return true for indexes 0, 1 and 2, and the fourth
                // call sets _index to 3 and returns false.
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
