/*
 * Names the kind of a value: string, integer or lookup.
 */
using System;
using System.Linq;

namespace jaltaRen.Ivr.Common
{
    public enum DataType
    {
        String = 0,
        Integer = 1,
        Lookup = 2
    }
}
