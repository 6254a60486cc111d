using System.Text;

namespace jaltaRen.Application.Data.RealTime.Utils
{
    /// <summary>
    /// Extension methods for universal use inside the real time subsystem.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Base64 encodes the provide plain text
        /// </summary>
        /// <param name="plainText">The plain text</param>
        public static string Base64Encode(this string plainText)
        {
            // Encodes as UTF-8 before base64, so Base64Decode reverses this only because it also
            // uses UTF-8. For example, "hi" gives the two bytes 0x68 0x69 and encodes to "aGk=". A
            // null input throws ArgumentNullException.
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Decodes the Base64 encoded string
        /// </summary>
        /// <param name="base64EncodedData">The base64 encoded data</param>
        public static string Base64Decode(this string base64EncodedData)
        {
            // Throws FormatException when the input is not valid base64, such as a bad length or
            // illegal characters. The decoded bytes are read as UTF-8 to match Base64Encode.
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }
    }
}
