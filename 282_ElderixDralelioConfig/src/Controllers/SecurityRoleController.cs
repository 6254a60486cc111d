/*
 * Serves read-only HTTP endpoints that return application security roles as resource models with
 * links. Both actions first resolve the calling employee. They stamp that employee's ID onto each
 * role before converting it with ToModel, then attach a "self" link built from the
 * GetSecurityRoleById route. The list action builds its roles inside an ODataMyCollection
 * callback. The by-id action can embed authorization data when the query expands "authdata".
 * Failures are logged and returned as 400 or 500 responses.
 */
using Csla;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using Microsoft.OData;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
    [RoutePrefix("api/v1/securityroles")]
    [Authorize]
    [OpenApiTag("SecurityRole", Description = "Provides access to application level security roles in the system")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class SecurityRoleController : BaseApiController
    {
        /// <summary>
        /// Both name fields of the generated service employee are filled from this value, and
        /// mServiceReportingId fills its Reporting field.
        /// </summary>
        private const string mServiceName = "Service";
        private const string mServiceReportingId = "000000";

        public SecurityRoleController()
        {
        }

        [Route("", Name = "GetSecurityRoles")]
        [ResponseType(typeof(ResourceCollection<SecurityRoleModel>))]
        public IHttpActionResult GetSecurityRoles()
        {
            Employee caller;

            try
            {
                caller = GetCallingEmployee();

                // The callback loads every role, keeps only SecurityRole instances and projects
                // each one to a linked model.
                ResourceCollection model = ODataMyCollection<SecurityRoleModel>(odata =>
                {
                    return new SecurityRoleCollection().Load().OfType<SecurityRole>().ToList()
                        .Select(item =>
                        {
                            // A null caller, or one with an empty ID, leaves each role's
                            // EmployeeId as it was loaded.
                            if (caller != null && caller.ID != Guid.Empty)
                            {
                                item.EmployeeId = caller.ID;
                            }
                            SecurityRoleModel roleModel = item.ToModel();
                            AddLinks(Request, roleModel);
                            return roleModel;
                        }).ToList();
                });

                // Appends "/{id}" to the collection's own self href, so a self href ending in
                // "/securityroles" yields a template ending in "/securityroles/{id}".
                model.AddLink("securityroletemplate", model.Links.self.href + "/{id}", true);

                return Ok(model);
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("{id}", Name = "GetSecurityRoleById")]
        [ResponseType(typeof(SecurityRoleModel))]
        public IHttpActionResult GetSecurityRoleById(string id)
        {
            try
            {
                // The raw id is checked before any lookup, and the warning log records the
                // rejected value.
                if (!id.IsCleanInput())
                {
                    Logger.Log(this, Level.Warn, "Potentially malicious search term supplied: {0}", id);
                    return this.BadRequest();
                }

                Employee caller = GetCallingEmployee();
                SecurityRole role = null;
                SecurityRoleCollection collection = new SecurityRoleCollection();

                // A non-GUID id skips the query entirely, so role stays null and the caller gets
                // 404 rather than 400.
                if (Guid.TryParse(id, out Guid idValue))
                {
                    role = collection.Where(SecurityRole.Properties.ID, idValue, CriteriaOperator.Equals).Load().FirstOrDefault();
                }

                if (role == null)
                {
                    return this.NotFound();
                }

                if (caller != null && caller.ID != Guid.Empty)
                {
                    role.EmployeeId = caller.ID;
                }

                SecurityRoleModel model = role.ToModel();
                AddLinks(Request, model);
                // Expand reads the domain role, not the model, because the authorization data
                // comes from SecurityRole.GetAuthorizationData.
                Expand(GetODataQueryOptions<SecurityRoleModel>(Request), model, role);

                return Ok(model);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        #region Helpers

        private static void Expand(ODataQueryOptions options, Resource model, SecurityRole role)
        {
            // Without query options or a select/expand clause, nothing is embedded.
            if (options == null || options.SelectExpand == null)
            {
                return;
            }

            // This is a substring test on the raw expand text, so any expand string containing
            // "authdata" triggers the embed.
            if (options.SelectExpand.RawExpand != null && options.SelectExpand.RawExpand.Contains("authdata"))
            {
                DSAuthorization data = role.GetAuthorizationData();
                model.AddEmbeddedResource("authdata", data);
            }
        }

        private static void AddLinks(HttpRequestMessage request, SecurityRoleModel model)
        {
            // Building the link from the by-id route name keeps every self link pointing at
            // GetSecurityRoleById.
            string link = UrlRouteManager.GetUrl(request, "GetSecurityRoleById", new { Id = model.Id.ToString() });
            model.AddLink("self", link, false);
        }

        private Employee GetCallingEmployee()
        {
            Employee employee = null;

            // System callers get a new Employee built in memory: a supervisor with group license
            // and English (US) language, random GUID credentials, the first loaded site and a
            // fixed security role ID.
            if (Caller.IsSystem)
            {
                employee = Entity<Employee>.New();
                employee.SupervisorLicense = EmployeeSupervisorLicenseType.Group;
                employee.Language = jaltaRen.Lookup.Languages.EnglishUS;
                employee.IsSupervisor = true;
                employee.LastName = mServiceName;
                employee.FirstName = mServiceName;
                employee.Username = Guid.NewGuid().ToString();
                employee.Password = Guid.NewGuid().ToString();
                employee.SiteRefId = new SiteCollection().Load().FirstOrDefault().ID;
                employee.SecurityRoleRefId = new Guid("A555AA3B-71DB-4BEE-93BD-871A45322D36");
                employee.Reporting = mServiceReportingId;
            }
            else
            {
                // A caller ID that is not a GUID yields null, which both actions treat as having
                // no caller.
                if (!Guid.TryParse(Caller.Id, out Guid idValue))
                {
                    return null;
                }

                employee = Entity<Employee>.GetByID(idValue);
            }

            return employee;
        }

        #endregion
    }
}
