using System;
using System.Runtime.Serialization;
using Elderix.RenvoVik.Controllers;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Services;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Tests.CloudLinkProxy;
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
    }
}
