/*
 * Typed list of Visifire TrendLine objects on CollectionBase. Each member works on InnerList
 * directly, so CollectionBase's OnInsert, OnRemove, OnSet and OnValidate hooks are not called for
 * these operations.
 */
using System;
using System.Collections;
using Visifire.Charts;

namespace jaltaRen.WinForms.Monitors.Charts
{
    public class ConstantLineCollectionEx : CollectionBase
    {
        public ConstantLineCollectionEx()
        {
        }

        /// <summary>
        /// Returns the same line it was given, so a caller can add it and keep the reference in one
        /// expression.
        /// </summary>
        public TrendLine Add(TrendLine line)
        {
            InnerList.Add(line);
            return line;
        }

        public void AddRange(TrendLine[] lines)
        {
            InnerList.AddRange(lines);
        }

        public void Remove(TrendLine line)
        {
            InnerList.Remove(line);
        }

        public bool Contains(TrendLine line)
        {
            return InnerList.Contains(line);
        }

        public TrendLine this[int i]
        {
            get
            {
                // The cast throws InvalidCastException if something other than a TrendLine was put
                // in through the untyped base IList.
                return (TrendLine)InnerList[i];
            }
            set
            {
                InnerList[i] = value;
            }
        }

        /// <summary>
        /// Returns a new array snapshot: later additions or removals in the collection don't show
        /// in it, though the TrendLine objects themselves are shared.
        /// </summary>
        public TrendLine[] GetValues()
        {
            TrendLine[] lines = new TrendLine[InnerList.Count];
            InnerList.CopyTo(lines);
            return lines;
        }
    }
}
