using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Elderix.RenvoVik.Controllers;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Tests.CloudLinkProxy;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    /// <summary>
    /// The Web SDK's contact directory (091 DirectoryController) on a single-tenant enterprise.
    /// </summary>
    public class RenvoVikDirectoryControllerTests
    {
        [Fact]
        public async Task ACallerWithoutTheRightToDeleteContactsCannotReplaceOne()
        {
            // The enterprise is single-tenant; the security service grants the caller nothing.
            var enterprise = FormatterServices.GetUninitializedObject(typeof(jaltaRen.Configuration.BusinessObjects.Enterprise));
            var entityCache = new Fake<IObservableEntityCache>((name, args) => name == "GetDevice" ? enterprise : null);
            var security = new Fake<ISecurity>();
            var contacts = new Fake<IContactIndexController>();
            var controller = new DirectoryController(null, null, security.Object, entityCache.Object, null, contacts.Object, null, null, null);

            var result = await controller.ReplaceDirectoryEntryById(new DirectoryEntryModel { Id = "C00002", Name = "Fred" }, "C00001");

            Assert.IsType<ForbiddenResult>(result);
            Assert.DoesNotContain("Delete", contacts.Calls.ToList());
        }
    }
}
