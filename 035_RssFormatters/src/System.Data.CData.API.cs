/*
 * Maps an integer journal mode to its name from a fixed five-entry table, and forwards a handle,
 * two option sets and flags to jM with null as the fourth argument.
 */
namespace RssFormatters
{
    using System.Data.SqlTypes;
    
    
    internal partial class JournalModeHelper
    {
        
        private static string GetJournalModeName(int mode)
        {
            string[] modes;
            string result;
            string[] names = new string[5];
            names[0] = "delete";
            names[1] = "persist";
            names[2] = "off";
            names[3] = "truncate";
            names[4] = "memory";
            modes = names;
            // A mode equal to HM's result gives null; any other mode indexes the table directly,
            // so 3 gives "truncate" and values outside 0 to 4 throw.
            bool isPastEnd = (mode == HM<string>(modes));
            if (isPastEnd)
            {
                result = null;
            }
            else
            {
                result = modes[mode];
            }
            return result;
        }
        
        private static void InvokeWithoutExtraOptions(DatabaseHandle handle, StatementOptions first, StatementOptions second, int unused, int flags)
        {
            // The int parameter is not passed on.
            jM(handle, first, second, (StatementOptions)null, flags);
        }
    }
}
