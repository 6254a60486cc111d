/*
 * Four static string-to-int dictionaries shared across the process; each stays null until some
 * caller assigns it.
 */
using System.Collections.Generic;

namespace Eloqua.Connector {
    internal sealed class ColumnCodeMaps {
        internal static Dictionary<string, int> ColumnIndexes;
        internal static Dictionary<string, int> ColumnKeys;
        internal static Dictionary<string, int> CimCodes;
        internal static Dictionary<string, int> CltCodes;
    }
}
