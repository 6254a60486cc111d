/*
 * Splits ';'-separated text into a trimmed list with a minimum length, and joins a list back
 * together with ';'.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.Configuration.DataProviders
{
    public class ConnectionStringHelper
    {
        public static IList<string> SplitData(string data,int minItems)
        {
            // For example, " a; ;b" with minItems 3 gives ["a", "b", ""]. Null or empty input
            // gives minItems empty strings.
            var items = String.IsNullOrEmpty(data) ? new List<string>() : data.Split(';').Where(item => item.Trim() != String.Empty).Select(item => item.Trim()).ToList();
            while(items.Count < minItems)
            {
                items.Add("");
            }
            return items;
        }

        public static string JoinData(IList<string> data)
        {
            return String.Join(";", data);
        }

    }
}
