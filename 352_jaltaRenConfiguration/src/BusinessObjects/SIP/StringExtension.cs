/*
 * Reports whether a character occurs at least twice in a string, counted with LINQ.
 */
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects.SIP
{
    public static class StringExtension
    {
        public static bool ContainsMoreThanOne(this string str, char c)
        {
            return str.Count(x => x == c) > 1;
        }
    }
}
