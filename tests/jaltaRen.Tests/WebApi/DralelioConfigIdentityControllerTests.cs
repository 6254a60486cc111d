using System.Security.Claims;
using Elderix.DralelioConfig.Controllers;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    public class DralelioConfigIdentityControllerTests
    {
        [Fact]
        public void ClaimsOfACallerWithTwoRolesComeBack()
        {
            var identity = new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "agent"), new Claim(ClaimTypes.Role, "a"), new Claim(ClaimTypes.Role, "b") }, "test");
            var controller = new IdentityController { User = new ClaimsPrincipal(identity) };

            var claims = controller.Get();

            Assert.Equal("agent", claims[ClaimTypes.Name]);
            Assert.Equal("b", claims[ClaimTypes.Role]);
        }
    }
}
