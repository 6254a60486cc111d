using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Services.Collector;
using Xunit;

namespace jaltaRen.Tests.Collector
{
    public class CollectorQueueTests
    {
        // The collector takes each queue of the site configuration: its type comes from the
        // row's QueueType number and the queue is keyed "node-reporting".
        [Fact]
        public void QueueLoadsFromTheSiteConfiguration()
        {
            var site = new DSYourSite();
            var row = site.tblConfig_Queue.NewtblConfig_QueueRow();
            row.Reporting = "1001";
            row.Name = "Sales";
            row.Dialable = "2001";
            row.QueueType = (int)QueueType.Email;
            row.isActive = true;
            row.IsRealTime = true;
            row.IsEnabledForMitai = false;

            var queue = new CollectorQueue(3);
            queue.LoadAttributes(row);

            Assert.Equal(QueueType.Email, queue.QueueType);
            Assert.Equal("Sales", queue.Name);
            Assert.Equal("2001", queue.Dialable);
            Assert.Equal("3-1001", queue.ToString());
        }
    }
}
