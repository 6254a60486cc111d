/*
 * Declares a static field shared by every instance plus one per-instance field.
 */
namespace dro150D
{
    internal partial class Akt
    {
        private static tB<string, tB<string, string>> sharedTables;
        private tB<string, string> entries = new tB<string, string>();
        /// <summary>
        /// Only code inside Akt can create instances.
        /// </summary>
        private Akt() { }
    }
}
