/*
 * Declares a result set with one static field and one per-instance field.
 */
using System.Windows.Forms;

namespace System.Data.CData.ExactOnline {
    internal partial class ExactOnlineResultSet {
        static hE<string, hE<string,string>> sharedLookups;
        hE<string, string> values = new hE<string, string>();
        /// <summary>
        /// Private, so only this class's own code can create instances.
        /// </summary>
        ExactOnlineResultSet() {
        }
    }
}
