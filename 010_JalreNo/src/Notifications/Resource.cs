/*
 * One type/target segment that SubscriptionBuilder turns into a subject-filter pattern.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalreNo.Notifications.Generated.Model;

namespace JalreNo.Notifications
{
    public class Resource<T>
    {
        public T Type { get; set; }
        public string Target { get; set; }
        public bool? EscapeTarget { get; set; }
    }
}
