/*
 * Wraps string key/value pairs and renders them comma-joined in KeyValuePair form, so two pairs
 * give "Variables:[a, 1],[b, 2]".
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Elderix.RenvoVik.Models
{
        public class CallDetailsDataModel
        {
            public IEnumerable<KeyValuePair<string, string>> Variables { get; set; }

            public override string ToString() => $"Variables:{string.Join(",", Variables)}";
        }
}
