/*
 * A three-item Tuple subclass. The parameterless constructor fills all three items with their type
 * defaults, because Tuple itself has no parameterless constructor.
 */
using System;

namespace jaltaRen.Framework.Common.Collections
{
    public class Triple<T1, T2, T3> : Tuple<T1, T2, T3>
    {
        public Triple(T1 item1,
                      T2 item2,
                      T3 item3)
            : base(item1, item2, item3)
        {

        }

        public Triple()
            : this(default(T1), default(T2), default(T3))
        {
            
        }
    }
}
