/*
 * Flags for where a property is used; REPORTWRITER is 0, the empty set.
 */
using System;

namespace jaltaRen.BAL
{
    [Flags]
    public enum PropertyBagPropertyTypes
    {
        REPORTWRITER = 0,
        UI = 1,
        NONE = 2,
        ALL = 4
    }
}
