using System;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Security.Claims;
using System.Threading.Tasks;
using Elderix.RenvoVik.Controllers;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Services;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Application.Data.RealTime.Commands.DataTransferObjects;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Tests.CloudLinkProxy;
using Microsoft.Owin;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    /// <summary>
    /// The Web SDK's queues (091 QueueController).
    /// </summary>
    public class RenvoVikQueueControllerTests
    {
        [Fact]
        public void ACallerWithoutAccessToAQueueCannotReadItsRoutingWorkflow()
        {
            // The queue has an in-queue routing workflow; the security service grants the caller no device.
            var queue = (QueueBase)FormatterServices.GetUninitializedObject(typeof(QueueBase));
            typeof(QueueBase).GetField("m_FKInQueueRoutingWorkflow", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(queue, Guid.NewGuid());
            var workflow = FormatterServices.GetUninitializedObject(typeof(Callflow));
            var entityCache = new Fake<IObservableEntityCache>((name, args) => name == "GetDevice" ? (args[0] is Guid ? workflow : queue) : null);
            var controller = new QueueController(null, null, null, new Fake<ISecurity>().Object, entityCache.Object, null, null, null, null, null);

            var result = controller.GetRoutingWorkflowById("Q1");

            Assert.IsType<ForbiddenResult>(result);
        }

        [Fact]
        public async Task ACallerWithoutThePickAndReplyRightCannotPreviewAQueuedConversation()
        {
            // The conversation and the calling employee are found; the security service grants the caller nothing.
            var conversation = FormatterServices.GetUninitializedObject(typeof(QueuedConversation));
            var employee = FormatterServices.GetUninitializedObject(typeof(jaltaRen.Configuration.BusinessObjects.Employee));
            var statistics = new Fake<IStatistics>((name, args) => name == "GetQueuedConversation" ? conversation : null);
            var entityCache = new Fake<IObservableEntityCache>((name, args) => name == "GetDevice" ? employee : null);
            var conversationControl = new Fake<IConversationControl>();
            var owin = new OwinContext();
            owin.Authentication.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("http://schemas.elderix.com/ws/2014/10/identity/claims/userid", Guid.NewGuid().ToString()) }));
            var request = new HttpRequestMessage(HttpMethod.Put, "http://localhost/api/v1/queues/Q1/conversations/C1");
            request.SetOwinContext(owin);
            var controller = new QueueController(statistics.Object, null, conversationControl.Object, new Fake<ISecurity>().Object, entityCache.Object, null, null, null, null, null) { Request = request };

            var result = await controller.PutQueuedConversationByQueueIdAndConversationId("Q1", "C1", new ConversationUpdateModel { ConversationAction = ConversationActionType.Preview });

            Assert.IsType<ForbiddenResult>(result);
            Assert.DoesNotContain("Preview", conversationControl.Calls.ToList());
        }
    }
}
