using System.Threading.Tasks;
using System.Web.Http.Results;
using CloudLinkProxy.Controllers;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.CloudlinkServices.Auth;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ProxyServices;
using JalreNo.Admin.Generated.Model;
using Ninject;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The token route that signs a DraleLio user in as their CloudLink user.
    /// </summary>
    public class AuthorizationControllerTests
    {
        [Fact]
        public async Task ATokenRequestWhoseEmailIsNotTheCloudlinkUsersIsABadRequest()
        {
            var settings = new Fake<IApplicationSettingsService>((name, args) => new ApplicationSettings { CloudlinkClientId = "id", CloudlinkClientSecret = "secret" });
            var admin = new Fake<ICloudlinkAdminService>((name, args) => name == "GetUser" ? Task.FromResult(new User { UserId = "cl-1", Email = "bob@example.com" }) : null);
            var kernel = new StandardKernel();
            kernel.Bind<ICloudlinkAuthService>().ToConstant(new Fake<ICloudlinkAuthService>().Object);
            kernel.Bind<ICloudlinkAdminService>().ToConstant(admin.Object);
            kernel.Bind<IClientCreationService>().ToConstant(new Fake<IClientCreationService>().Object);
            kernel.Bind<IClientRemovalService>().ToConstant(new Fake<IClientRemovalService>().Object);
            kernel.Bind<IDaemonCreationService>().ToConstant(new Fake<IDaemonCreationService>().Object);
            kernel.Bind<IDaemonRemovalService>().ToConstant(new Fake<IDaemonRemovalService>().Object);
            kernel.Bind<IApplicationSettingsService>().ToConstant(settings.Object);
            kernel.Bind<IConfigurationService>().ToConstant(new Fake<IConfigurationService>().Object);

            var result = await new AuthorizationController(kernel).GetToken("ann@example.com", "cl-1");

            Assert.Equal("User Email does not match", Assert.IsType<BadRequestErrorMessageResult>(result).Message);
        }
    }
}
