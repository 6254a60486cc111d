using Elderix.AuthorizationServer.Identity;
using Xunit;

namespace jaltaRen.Tests.AuthorizationServer
{
    public class UserStoreServiceTests
    {
        // With no sign-in host here no user store module is loaded: a lookup ends in the store's
        // own catch and finds no user, so nobody signs in.
        [Fact]
        public void FindByName_WithNoUserStoreLoaded_FindsNoUser()
        {
            using (var store = new UserStoreService())
            {
                Assert.Null(store.FindByNameAsync("newuser").Result);
            }
        }
    }
}
