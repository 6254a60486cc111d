using System.Collections.Generic;
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Chat;
using CloudLinkProxy.Services.Common;
using JalreNo;
using JalreNo.Chat.Generated.Model;
using Ninject;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// Paging through the proxy user's hidden conversations by the next links CloudLink returns.
    /// </summary>
    public class CloudlinkChatServiceTests
    {
        [Fact]
        public async Task ANextLinkWithAnOffsetAndATokenLeadsToTheNextPage()
        {
            var requests = new List<Odata>();
            var wrapper = new Fake<ICloudlinkChatWrapper>((name, args) =>
            {
                var odata = (Odata)args[1];
                requests.Add(odata);
                // The first page links to a second one; five requests end any loop.
                var next = odata.SkipToken == null && requests.Count < 5 ? "/conversations?$skip=10&$skipToken=abc&$top=10" : null;
                return Task.FromResult(new HttpResponse<UserConversationCollection> { Body = new UserConversationCollection { Count = 0, Links = new ChatCollectionLinks { Next = next } } });
            });
            var settings = new Fake<IApplicationSettingsService>((name, args) => new ApplicationSettings { DefaultApiPageSize = 10 });
            var kernel = new StandardKernel();
            kernel.Bind<ICloudlinkChatWrapper>().ToConstant(wrapper.Object);
            kernel.Bind<IApplicationSettingsService>().ToConstant(settings.Object);

            await new CloudlinkChatService(kernel).PageConversations(null, (UserConversation conversation) => { });

            Assert.Equal(2, requests.Count);
            Assert.Equal("abc", requests[1].SkipToken);
        }
    }
}
