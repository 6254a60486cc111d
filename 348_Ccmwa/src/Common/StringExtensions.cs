using System.Linq;

namespace Ccmwa.Common
{
    public static class StringExtensions
    {
        public static string StripAllWhiteSpace(this string value)
        {
            return new string((value ?? string.Empty).Where(c => !char.IsWhiteSpace(c)).ToArray());
        }
    }
}
