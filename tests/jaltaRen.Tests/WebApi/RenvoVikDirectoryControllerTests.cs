using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Claims;
using System.Threading.Tasks;
using Elderix.RenvoVik.Controllers;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Tests.CloudLinkProxy;
using Microsoft.Owin;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    /// <summary>
    /// The Web SDK's contact directory (091 DirectoryController) on a single-tenant and a multi-tenant enterprise.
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

        [Fact]
        public async Task AUserCannotDeleteAContactOfAnotherSite()
        {
            var contacts = ContactsOfAnotherSite();

            var result = await ControllerForAUserOfOneSite(contacts).DeleteDirectoryEntryById("C00001");

            Assert.IsType<ForbiddenResult>(result);
            Assert.DoesNotContain("Delete", contacts.Calls.ToList());
        }

        [Fact]
        public async Task AUserCannotUpdateAContactOfAnotherSiteByNamingTheirOwnSiteInTheBody()
        {
            var contacts = ContactsOfAnotherSite();

            var result = await ControllerForAUserOfOneSite(contacts).PutDirectoryEntryById(new DirectoryEntryModel { SiteId = UserSite, Name = "Fred" }, "C00001");

            Assert.IsType<ForbiddenResult>(result);
            Assert.DoesNotContain("UpdateAsync", contacts.Calls.ToList());
        }

        private static readonly Guid UserSite = Guid.NewGuid();

        /// <summary>The contact index holds every contact under another site than the user's.</summary>
        private static Fake<IContactIndexController> ContactsOfAnotherSite() =>
            new Fake<IContactIndexController>((name, args) => name == "Read" && args[1] is jaltaRen.MCC.Server.Common.Models.ContactPropertyName ? Guid.NewGuid().ToString() : null);

        /// <summary>A multi-tenant enterprise with no media server; the user belongs to UserSite and may edit and delete contacts.</summary>
        private static DirectoryController ControllerForAUserOfOneSite(Fake<IContactIndexController> contacts)
        {
            var enterprise = FormatterServices.GetUninitializedObject(typeof(jaltaRen.Configuration.BusinessObjects.Enterprise));
            enterprise.GetType().GetField("mUseSiteBasedSecurity", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(enterprise, true);
            var entityCache = new Fake<IObservableEntityCache>((name, args) => name == "GetDevice" && args[0] == null ? enterprise : null);
            var mediaServers = new Fake<IObservableCollection<MediaServerBase>>((name, args) => ((Delegate)args[0]).DynamicInvoke(new List<MediaServerBase>()));
            var configuration = new Fake<IConfiguration>((name, args) => name == "get_MediaServers" ? mediaServers.Object : null);
            var security = new Fake<ISecurity>((name, args) => name == "CheckAccess" ? (object)true : null);
            var owin = new OwinContext();
            owin.Authentication.User = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim("http://schemas.elderix.com/ws/2014/10/identity/claims/userid", Guid.NewGuid().ToString()),
                new Claim("http://schemas.elderix.com/ws/2014/10/identity/claims/siteid", UserSite.ToString())
            }));
            var request = new HttpRequestMessage(HttpMethod.Put, "http://localhost/api/v1/directory/C00001");
            request.SetOwinContext(owin);
            return new DirectoryController(null, configuration.Object, security.Object, entityCache.Object, null, contacts.Object, null, null, null) { Request = request };
        }
    }
}
