/*
 * Closed interval over any comparable type, serializable to XML with Start and End attributes.
 * Construction normally swaps reversed bounds so Start is not above End, and Contains tests
 * inclusively against both ends.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;

namespace CTIAdapterSharpLib
{
    [Serializable]
    [XmlRoot("Range")]
    public class Range<T> : IRange<T> where T : IComparable<T>
    {
        //default constructor for serialization
        public Range()
        {

        }
        public Range(T start, T end) : this(start, end, true)
        {
        }
        /// <summary>
        /// With invertEnable false, reversed bounds are kept: Range(5, 2, false) stays Start 5, End
        /// 2, so Contains is false for every value.
        /// </summary>
        public Range(T start, T end, bool invertEnable)
        {
            if (invertEnable && start.CompareTo(end) > 0)
            {
                _start = end;
                _end = start;
            }
            else
            {
                _start = start;
                _end = end;
            }
        }
        T _start;
        T _end;
        [XmlAttribute("Start")]
        public T Start
        {
            get
            {
                return _start;
            }
            // Setters assign with no reordering, so deserialization or later edits may leave Start
            // above End.
            set
            {
                _start = value;
            }
        }
        [XmlAttribute("End")]
        public T End
        {
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }
        public bool Contains(T valueToFind)
        {
            // Inclusive at both ends: for Range(2, 5), Contains(2) and Contains(5) are true,
            // Contains(6) is false.
            return (valueToFind.CompareTo(Start) >= 0 && !(valueToFind.CompareTo(End) > 0));
        }
    }
}
