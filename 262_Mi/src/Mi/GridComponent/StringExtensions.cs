/*
 * Converts any object to its trimmed, upper-cased string, returning null for null input.
 */
using System;

namespace Mi.GridComponent
{
    public static class StringExtensions
    {
        public static string ToTrimmedUpperStr(this object target)
        {
            return target?.ToString().Trim().ToUpper();
        }
    }
}
