using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Web.Http.Results;
using CloudLinkProxy.Controllers;
using CloudLinkProxy.Services.ContactCenterServices.DralelioRouter;
using CloudLinkProxy.Services.ProxyServices;
using Ninject;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The interaction routes the DraleLio side calls while chats run.
    /// </summary>
    public class InteractionControllerTests
    {
        [Fact]
        public async Task DeletingAnInteractionTerminatesItBeforeAnswering()
        {
            var cache = new Fake<ICachedInteractionService>((name, args) => name == "get_InteractionsForDeletionPreProcess" ? new ConcurrentDictionary<Guid, DateTime?>() : null);
            var chat = new Fake<IChatService>((name, args) => name == "AddSessionCompleteSystemMessage" ? Task.Delay(200) : null);
            var kernel = new StandardKernel();
            kernel.Bind<IConfigurationService>().ToConstant(new Fake<IConfigurationService>().Object);
            kernel.Bind<IChatService>().ToConstant(chat.Object);
            kernel.Bind<ICachedInteractionService>().ToConstant(cache.Object);
            kernel.Bind<IDeviceManagerService>().ToConstant(new Fake<IDeviceManagerService>().Object);
            kernel.Bind<IDralelioRouterService>().ToConstant(new Fake<IDralelioRouterService>().Object);

            Assert.IsType<OkResult>(await new InteractionController(kernel).DeleteInteraction(Guid.NewGuid(), Guid.NewGuid()));
            Assert.Contains("TerminateInteraction", chat.Calls);
        }
    }
}
