// Stand-in for Krypton Toolkit: the list behind the controls' item collections
// (Add/AddRange/Remove/indexer) that the designer files fill.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ComponentFactory.Krypton.Toolkit
{
    public class ItemCollection<T> : Collection<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items) Add(item);
        }

        public T[] ToArray()
        {
            var a = new T[Count];
            CopyTo(a, 0);
            return a;
        }
    }
}
