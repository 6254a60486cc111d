// Stand-in for the C5 collections that this CSLA build carried as Csla.C5: the array list the
// program buffers events in (add, clear, enumerate).
using System;
using System.Collections.Generic;

namespace Csla.C5
{
    [Serializable]
    public class ArrayList<T> : List<T>
    {
        public ArrayList() { }
        public ArrayList(int capacity) : base(capacity) { }
    }
}
