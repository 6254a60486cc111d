using Ignite.Extensibility.UI;
using Xunit;

namespace jaltaRen.Tests.Wpf
{
    // A callback conversation's notice and media view show the callback type by its readable name
    // (377's InboxNotificationDetails and MediaViewModel call this with the CallbackType detail).
    public class UniversalResourcesTests
    {
        [Fact]
        public void CallbackTypeNameReadsTheNameFromTheExtensibilityResources()
        {
            Assert.Equal("Voice Callback", UniversalResources.CallbackTypeName("Voice"));
            Assert.Equal("Caller Abandon Callback", UniversalResources.CallbackTypeName("CallerAbandon"));
        }

        [Fact]
        public void CallbackTypeNameKeepsATypeTheResourcesDoNotName()
        {
            Assert.Equal("Fax", UniversalResources.CallbackTypeName("Fax"));
            Assert.Null(UniversalResources.CallbackTypeName(null));
        }
    }
}
