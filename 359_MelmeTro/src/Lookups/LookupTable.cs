/*
 * Declares part of a class holding string-keyed data, which only its own code can construct.
 */
namespace Lookups
{
    public partial class LookupTable
    {
        private static TypeMap<string, TypeMap<string, string>> tables;
        private TypeMap<string, string> entries = new TypeMap<string, string>();
        /// <summary>
        /// Private, so only code within this class can create instances.
        /// </summary>
        private LookupTable()
        {
        }
    }
}
