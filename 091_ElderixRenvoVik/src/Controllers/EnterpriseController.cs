/*
 * Serves the enterprise settings record over HTTP. GET reads it from the entity cache and can
 * embed sites and mail servers named in an OData $expand. POST and PUT check the caller's role,
 * copy the supplied fields onto the cached enterprise, validate it and save it through the
 * configuration service. POST also creates embedded mail servers before that save, so the first
 * new one can become the administration mail server, and creates embedded sites afterwards through
 * a SiteController that shares this request. Each action logs exceptions and maps them to 401, a
 * validation result or 500.
 */
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Results;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using IConfiguration = Elderix.RenvoVik.Services.IConfiguration;
using Elderix.RenvoVik.Infrastructure;
using Microsoft.AspNet.OData.Query;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// All three actions use the empty route under api/v1/enterprise, so Web API picks GET, POST or
    /// PUT from the action name prefix; callers must be authenticated and the controller is hidden
    /// from the API explorer.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/enterprise")]
    [ApiExplorerSettings(IgnoreApi = true)]
    [OpenApiTag("Enterprise", Description = "Experimental<br />Provides access to enterprise level settings.")]
    public class EnterpriseController : BaseConfigApiController
    {

        /// <summary>
        /// These five dependencies are not used by this controller's own actions; they are held
        /// only to construct the SiteController in AddEmbeddedSites.
        /// </summary>
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IVoiceIndexController mVoiceIndexController;
        private readonly ICaseIndexController mCaseIndexController;
        private readonly IContactIndexController mContactIndexController;
        private readonly ISearch mSearch;
        /// <summary>
        /// The first three arguments go to the base constructor; the remaining ones are stored in
        /// the fields above.
        /// </summary>
        public EnterpriseController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache,
                                    IMessageIndexController messageIndexController, 
                                    IVoiceIndexController voiceIndexController, 
                                    ICaseIndexController caseIndexController,
                                    IContactIndexController contactIndexController,
                                    ISearch search) : base(configuration, security, entityCache)
        {
            mMessageIndexController = messageIndexController;
            mVoiceIndexController = voiceIndexController;            
            mCaseIndexController = caseIndexController;
            mContactIndexController = contactIndexController;
            mSearch = search;
        }


        [Route("", Name = "GetEnterprise")]
        [ResponseType(typeof(EnterpriseModel))]
        public IHttpActionResult GetEnterprise()
        {
            try
            {
                // The predicate accepts any enterprise, so this takes whichever enterprise record
                // GetDevice yields; a null result becomes 404.
                var data = EntityCache.GetDevice((Enterprise item) => true);

                if (data is null)
                {
                    return NotFound();
                }

                var response = data.ToModel();
                // Links are added before expansion, and the administrationmailserver branch of
                // ExpandLinks matches on the model's AdministrationMailServerRefId.
                AddLinks(Request, response);

                // ExpandLinks treats null options or a missing raw $expand as nothing to embed.
                var odataQuery = GetODataQueryOptions<EnterpriseModel>(Request);
                ExpandLinks(odataQuery, response);
                
                return Ok(response);
            }
            catch (Exception ex)
            {
                // Any failure, including one in ToModel or during expansion, is logged and
                // returned as 500 carrying the exception.
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
                
        [Route("", Name = "PostEnterprise")]
        [ResponseType(typeof(EnterpriseModel))]
        public async Task<IHttpActionResult> PostEnterprise([FromBody] EnterpriseModel value)
        {
            try 
            {
                var employee = GetCallingEmployee();

                // The role check runs only for a known caller that differs from the service
                // identity in Reporting, LastName or FirstName; a null employee, or one matching
                // all three, skips it.
                if (employee != null && (employee.Reporting != mServiceReportingId || employee.LastName != mServiceName || employee.FirstName != mServiceName))
                {
                    // POST accepts only the enterprise administrator role id; every other role
                    // gets 401.
                    if (employee.SecurityRoleRefId != Services.SecurityService.EnterpriseAdminRole)
                    {
                        return Unauthorized();
                    }
                }

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                var originalEnterprise = EntityCache.GetDevice((Enterprise item) => true);
                if (originalEnterprise is null)
                {
                    return NotFound();
                }
                // Mail servers are created before the update because AddEmbeddedMailServers may
                // fill value.AdministrationMailServerRefId, which UpdateEnterprise then copies
                // into SMTPServerAssociated.
                await AddEmbeddedMailServers(value);

                var newEnterprise = await UpdateEnterprise(value, originalEnterprise);

                var resultModel = newEnterprise.ToModel();
                // The request's Embedded collection is copied onto the result, so AddEmbeddedSites
                // can read the sites from it and the response returns the embedded resources as
                // sent.
                resultModel.Embedded = value.Embedded;
                // Sites are posted only after the enterprise has been saved; anything thrown here
                // reaches the catch blocks after that save has happened.
                await AddEmbeddedSites(resultModel);

                AddLinks(Request, resultModel);

                return Ok(resultModel);
            }
            catch (UnauthorizedAccessException ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, ex); 
                return Unauthorized();
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                // A ValidationException is answered with a ValidationFailedResult carrying its
                // message rather than a 500.
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("", Name = "PutEnterprise")]
        [ResponseType(typeof(EnterpriseModel))]
        public async Task<IHttpActionResult> PutEnterprise([FromBody] EnterpriseModel value)
        {
            try 
            {
                var employee = GetCallingEmployee();

                if (employee != null && (employee.Reporting != mServiceReportingId || employee.LastName != mServiceName || employee.FirstName != mServiceName))
                {
                    // PUT uses a different rule from POST: the caller's security role is looked up
                    // in the entity cache and must be flagged IsSystem.
                    var role = EntityCache.GetDevice<SecurityRole>(employee.SecurityRoleRefId);

                    if (!role.IsSystem)
                    {
                        return Unauthorized();
                    }
                }

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                // Unlike POST, PUT ignores embedded resources, so no mail servers or sites are
                // created and only the scalar fields are applied.
                var enterprise = EntityCache.GetDevice((Enterprise item) => true);

                var result = await UpdateEnterprise(value, enterprise);

                var model = result.ToModel();
                AddLinks(Request, model);

                return Ok(model);
            }
            catch (UnauthorizedAccessException ex) 
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }                
        }

        /// <summary>
        /// Builds links by route name: self, sites and mailservers always, administrationmailserver
        /// only when an id is set, and a fixed relative path for the alarm feed.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, EnterpriseModel model)
        {
            var url = UrlRouteManager.GetUrl(request, "GetEnterprise");
            model.AddLink("self", url);

            url = UrlRouteManager.GetUrl(request, "GetSite");
            model.AddLink("sites", url);

            if (model.AdministrationMailServerRefId != null)
            {
                url = UrlRouteManager.GetUrl(request, "GetMailServerById", new { id = model.AdministrationMailServerRefId.Value.ToString() });
                model.AddLink("administrationmailserver", url);
            }

            url = UrlRouteManager.GetUrl(request, "GetMailServer");
            model.AddLink("mailservers", url);
            model.AddLink("alarmsfeed", "/EnterpriseServicesWeb/ActiveAlarms.ashx");
        }

        /// <summary>
        /// Applies a partial update to the entity passed in. Strings overwrite only when non-empty
        /// and nullable values only when set, so an empty string or null leaves the stored value
        /// unchanged and cannot clear it.
        /// </summary>
        private async Task<Enterprise> UpdateEnterprise(EnterpriseModel value, Enterprise item)
        {
            if (!string.IsNullOrEmpty(value.IpOrDnsName))
            {
                item.ServerIPAddress = value.IpOrDnsName;
            }

            if(!string.IsNullOrEmpty(value.AdministrationEmailAlertAddresses))
            {
                item.AdminEmailAddress = value.AdministrationEmailAlertAddresses;    
            }

            if (!string.IsNullOrEmpty(value.CorporateLogoUrl))
            {
                item.CorporateLogoURL = value.CorporateLogoUrl;
            }

            if(!string.IsNullOrEmpty(value.Language))
            {
                item.Language = value.Language;
            }

            if (value.SSLEnabled != null)
            {
                item.ServerIsUsingSSL = value.SSLEnabled.Value;
            }

            if (value.AdministrationMailServerRefId != null) 
            {
                item.SMTPServerAssociated = value.AdministrationMailServerRefId.Value;      
            };

            // Validation runs on the merged entity before SaveEnterprise, so invalid combinations
            // are rejected before anything is saved.
            item.ValidateAndThrow();

            // The actions build their response from the enterprise that the service returns here,
            // not from the mutated input.
            return await ConfigurationService.SaveEnterprise(item);
        }

        /// <summary>
        /// Creates each site listed under the "sites" embedded key; nothing happens when Embedded
        /// or that list is null.
        /// </summary>
        private async Task AddEmbeddedSites(Resource model)
        {
            if (model.Embedded != null)
            {
                var modelList = model.GetEmbeddedResources<SiteModel>("sites");
                if (modelList != null)
                {
                    // The SiteController gets this request and its context, so link building and
                    // caller lookups inside PostSite see the same request as this action.
                    var controller = new SiteController(ConfigurationService, SecurityService, EntityCache,
                                                        mMessageIndexController,mVoiceIndexController,
                                                        mCaseIndexController, mContactIndexController,
                                                        mSearch)
                    { 
                        RequestContext = RequestContext,
                        Request = Request 
                    };

                    foreach (var item in modelList)
                    {
                        // Sites are posted one after another in list order, and each result goes
                        // to CheckResult before the next post.
                        CheckResult(await controller.PostSite(item));
                    }
                }
            }
        }

        private async Task AddEmbeddedMailServers(EnterpriseModel model)
        {
            if (model.Embedded != null)
            {
                var modelList = model.GetEmbeddedResources<MailServerModel>("mailservers");
                if (modelList != null)
                {
                    // As with sites, the MailServerController is bound to this request so that
                    // PostMailServer builds its links and lookups from it.
                    var controller = new MailServerController(ConfigurationService, EntityCache) 
                    { 
                        RequestContext = RequestContext,
                        Request = Request 
                    };

                    foreach (var item in modelList)
                    {
                        var result = await controller.PostMailServer(item);
                        CheckResult(result);
                        // A created result supplies the id only while none is set, so the first
                        // server created wins. Example: if the body has no id and embeds servers A
                        // and B and both are created, the id becomes A's and B leaves it
                        // unchanged.
                        if (model.AdministrationMailServerRefId == null && result is CreatedNegotiatedContentResult<MailServerModel>)
                        {
                            var createdResult = result as CreatedNegotiatedContentResult<MailServerModel>;
                            model.AdministrationMailServerRefId = createdResult.Content.Id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Embeds related resources named in the raw $expand text; nothing is embedded when options
        /// or the expand clause are absent.
        /// </summary>
        private void ExpandLinks(ODataQueryOptions options, EnterpriseModel model)
        {
            if (options != null && options.SelectExpand != null && options.SelectExpand.RawExpand != null)
            {
                // The expand options are validated with a limit of two expansions before anything
                // is embedded.
                options.ValidateExpandOptions(maxExpansions: 2);

                // Matching is a substring test on the raw string: $expand=sites,mailservers embeds
                // both lists, while administrationmailserver contains neither "sites" nor
                // "mailservers" and triggers only its own branch.
                if (options.SelectExpand.RawExpand.Contains("sites"))
                {
                    // Select is deferred, so ToModel and AddLinks run for each site only when the
                    // embedded collection is enumerated.
                    var children = EntityCache.GetDevices((Sites item) => true)
                                              .Select(item => 
                                              {
                                                  var child = item.ToModel();
                                                  SiteController.AddLinks(Request, child);
                                                  return child;
                                              });
                    model.AddEmbeddedResource("sites", children.AsQueryable());
                }

                if (options.SelectExpand.RawExpand.Contains("mailservers"))
                {
                    var children = EntityCache.GetDevices((SMTPServer item) => true)
                                              .Select(item =>
                                              {
                                                  var child = item.ToModel();
                                                  MailServerController.AddLinks(Request, child);
                                                  return child;
                                              });
                    model.AddEmbeddedResource("mailservers", children.AsQueryable());
                }
                if (options.SelectExpand.RawExpand.Contains("administrationmailserver"))
                {
                    // Picks the server whose ID equals the model's admin id; if none matches,
                    // FirstOrDefault yields null and that null is embedded.
                    var child = EntityCache.GetDevices((SMTPServer m) => m.ID.Equals(model.AdministrationMailServerRefId)).Select(item =>
                                              {
                                                var x = item.ToModel();
                                                MailServerController.AddLinks(Request, x);
                                                return x;
                                              }).FirstOrDefault();

                    model.AddEmbeddedResource("administrationmailserver", child);
                }                
            }

        }
    }
}
