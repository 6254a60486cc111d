// Stand-in for GracefulExpandoObject: like ExpandoObject, but reading a member it does not hold
// gives null instead of throwing.
using System.Collections.Generic;
using System.Dynamic;

namespace MR
{
    public class GracefulExpandoObject : DynamicObject
    {
        internal readonly Dictionary<string, object> Members = new Dictionary<string, object>();

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            Members.TryGetValue(binder.Name, out result);
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            Members[binder.Name] = value;
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return Members.Keys;
        }
    }
}
