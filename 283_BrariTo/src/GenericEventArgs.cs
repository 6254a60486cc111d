/*
 * Carries one value of any type as event data, fixed at construction.
 */
using System;

namespace BrariTo
{
    public class GenericEventArgs<T> : EventArgs
    {
        public GenericEventArgs(T value)
        {
            Value = value;
        }
        public T Value
        {
            get;
            private set;
        }
    }
}
