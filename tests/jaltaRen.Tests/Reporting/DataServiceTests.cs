using System;
using System.IO;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Tests.CloudLinkProxy;
using Xunit;

namespace jaltaRen.Tests.Reporting
{
    /// <summary>
    /// The reporting data service (352 DataService) answering a client's status check of an ACD
    /// inspector search from the work item that the data server updated.
    /// </summary>
    public class DataServiceTests
    {
        [Fact]
        public void AFinishedSearchSendsOnlyAFileOfTheDataServersDataFolder()
        {
            // The data server saves a search as "<ticket>.zip" in its data folder; a work item
            // naming a file in another folder gets no file sent.
            string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            File.WriteAllBytes(other, new byte[] { 1, 2, 3 });
            try
            {
                var update = new UpdateACDInspectorSearchWorkItemRequest { Ticket = Guid.NewGuid(), IsDone = true, FileName = other };
                var workItems = new Fake<IWorkItemService>((name, args) => name == "Get"
                    ? new GetResponse { WorkItemData = new WorkItemData { ResponseData = Request.ToXML(update) } }
                    : null);
                var service = new DataService();
                typeof(DataService).GetField("m_workItemSvc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(service, workItems.Object);

                var status = service.CheckACDInspectorSearchStatus(new CheckACDInspectorSearchStatusRequest { Ticket = update.Ticket });

                Assert.Null(status.Results);
                Assert.True(status.HasErrors);
            }
            finally
            {
                File.Delete(other);
            }
        }
    }
}
