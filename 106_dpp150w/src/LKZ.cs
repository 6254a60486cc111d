/*
 * Holds a static field shared by all instances plus a per-instance entries field.
 */
namespace dpp150w {
    internal partial class LKZ {
        private static uK<string, uK<string, string>> sharedTables;
        private uK<string, string> entries = new uK<string, string>();
        /// <summary>
        /// Private, so only LKZ's own code can construct instances.
        /// </summary>
        private LKZ() {
        }
    }
}
