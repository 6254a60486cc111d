using System.Reflection;
using System.Runtime.Serialization;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.OmniChannel;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// A directory hit found for a caller's mobile number is the caller's contact when its digits
    /// hold that number, whether the directory keeps it as the phone or as the mobile.
    /// </summary>
    public class OmniChannelDirectoryContactTests
    {
        [Fact]
        public void A_hit_for_a_mobile_number_that_holds_it_only_as_its_formatted_phone_is_accepted()
        {
            var helper = FormatterServices.GetUninitializedObject(typeof(OmniChannelHelper));
            var isValid = typeof(OmniChannelHelper).GetMethod("IsDirectoryContactValid", BindingFlags.Instance | BindingFlags.NonPublic);

            var searched = new DirectoryContact { MobilePhone = "+16135551234" };
            var hit = new DirectoryContact { Phone = "+1 (613) 555-1234" };

            Assert.True((bool)isValid.Invoke(helper, new object[] { searched, hit }));
        }
    }
}
