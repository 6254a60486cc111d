/*
 * A range over comparable values, with start, end and a membership test.
 */
using System;

namespace CTIAdapterSharpLib
{
    public interface IRange<T> where T : IComparable<T>
    {
        T Start { get; }

        T End { get; }

        bool Contains(T valueToFind);
    }
}
