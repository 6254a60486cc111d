/*
 * Joins rules with And (0, the default) or Or (1).
 */
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum RuleOperators
    {
        And = 0, 
        Or = 1
    }
}
