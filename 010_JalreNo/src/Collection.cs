/*
 * Shape of a list response whose items sit under an embedded container.
 */
using System.Collections.Generic;

namespace JalreNo {
        public class Collection<T> {
            public Embedded embedded { get; set; }

            public class Embedded {
            public List<T> items { get; set; }
            }
        }
}
