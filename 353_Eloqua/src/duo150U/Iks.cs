/*
 * Part of a class that only its own code can instantiate.
 */
namespace duo150U
{
    internal partial class Iks
    {
        private static XA<string, XA<string, string>> S;
        /// <summary>
        /// Each instance gets its own v; S is shared by all.
        /// </summary>
        private XA<string, string> v = new XA<string, string>();

        private Iks()
        {
        }
    }
}
