/*
 * Holds one static field shared by every instance, one per-instance field, and a private
 * constructor.
 */
namespace rno150O {
    internal partial class diY {
        private static mw<string, mw<string, string>> sharedMaps;
        private mw<string, string> values = new mw<string, string>();
        /// <summary>
        /// Private, so only code inside diY can create instances.
        /// </summary>
        private diY() {
        }
    }
}
