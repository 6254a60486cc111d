using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http.Results;
using CloudLinkProxy.Controllers;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ProxyServices;
using Ninject;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The configuration routes YSE calls when media servers change.
    /// </summary>
    public class ConfigurationControllerTests
    {
        [Fact]
        public async Task DeletingAMediaServerWithALiveChatRemovesTheServerBeforeAnswering()
        {
            var cache = new Fake<ICachedInteractionService>((name, args) => name == "GetInteractionIds" ? new List<Guid> { Guid.NewGuid() } : null);
            var chat = new Fake<IChatService>((name, args) => name == "AddSystemUnavailableSystemMessage" ? Task.Delay(200) : null);
            var configuration = new Fake<IConfigurationService>();
            var kernel = new StandardKernel();
            kernel.Bind<IServerConnection>().ToConstant(new Fake<IServerConnection>().Object);
            kernel.Bind<IConfigurationService>().ToConstant(configuration.Object);
            kernel.Bind<ICachedInteractionService>().ToConstant(cache.Object);
            kernel.Bind<IChatService>().ToConstant(chat.Object);
            kernel.Bind<IInteractionAuditorService>().ToConstant(new Fake<IInteractionAuditorService>().Object);

            Assert.IsType<OkResult>(await new ConfigurationController(kernel).DeleteMediaServer(Guid.NewGuid()));
            Assert.Contains("DeleteMediaServer", configuration.Calls);
        }
    }
}
