/*
 * Data types a variable may hold; String is the zero default.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public enum VariableType
    {
        String = 0,
        Boolean,
        Integer,
        DateTime,
        TimeSpan,
        Currency,
        Guid
    }
}
