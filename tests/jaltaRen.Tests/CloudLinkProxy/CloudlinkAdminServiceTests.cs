using System;
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.Common;
using JalreNo;
using JalreNo.Admin.Generated.Model;
using JalreNo.Authentication.Generated.Model;
using Ninject;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// Creating a CloudLink user for an agent, with its welcome e-mail.
    /// </summary>
    public class CloudlinkAdminServiceTests
    {
        [Fact]
        public async Task ACreatedUserIsReturnedEvenIfTheWelcomeEmailFails()
        {
            var created = new User { UserId = "u-1", Email = "ann@example.com" };
            var wrapper = new Fake<ICloudlinkAdminWrapper>((name, args) =>
                name == "CreateUser" ? Task.FromResult(new HttpResponse<User> { Body = created })
                : name == "SendWelcomeEmail" ? (object)Task.FromException<HttpResponse<object>>(new Exception("mail server down"))
                : null);
            var tokens = new Fake<ITokenService>((name, args) => new ProxyToken(new Token(), new Claims { AccountId = "acc-1" }));
            var kernel = new StandardKernel();
            kernel.Bind<ICloudlinkAdminWrapper>().ToConstant(wrapper.Object);
            kernel.Bind<ITokenService>().ToConstant(tokens.Object);
            kernel.Bind<IApplicationSettingsService>().ToConstant(new Fake<IApplicationSettingsService>().Object);

            Assert.Same(created, await new CloudlinkAdminService(kernel).CreateUser(new User { Email = "ann@example.com" }));
        }
    }
}
