using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
namespace Elderix.RenvoVik.Controllers.Routing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Web.Http;
    using System.Web.Http.Description;
    using Microsoft.AspNet.OData;

    using Elderix.RenvoVik.Infrastructure;
    using Elderix.RenvoVik.Services;

    using NSwag.Annotations;
    using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Framework.Common.Logging;
    using Elderix.RenvoVik.Models;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using Elderix.Routing.Workflow.Common.Variable;
    using Microsoft.OData;
    using System.Resources;
    using System.Reflection;
    using System.Globalization;
    using Lookup = jaltaRen.Lookup;
    using DeviceNotFoundException = Elderix.RenvoVik.Infrastructure.DeviceNotFoundException;

    /// <summary>
    /// This API is provided as a preview only
    /// The API methods and properties may change without notice
    /// Provides access to routing variables
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/routing/variables")]
    [OpenApiTag("Variables", Description = "Experimental<br />Provides access to routing variables")]
    public class VariablesController : BaseConfigApiController
    {
        /// <summary>
        ///     Initializes an instance of the VariableController class.
        /// </summary>
        /// <param name="configuration">
        ///     The configuration of the solution.
        /// </param>
        /// <param name="security">
        ///     The security of the solution.
        /// </param>
        /// <param name="entityCache">
        ///     The entity cache of the solution.
        /// </param>
        /// 
        public VariablesController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache)
            : base(configuration, security, entityCache)
        {
        }

        /// <summary>
        /// Retrieves the set of defined variables
        /// </summary>
        /// <remarks><p class="description">This API method reads the collection of variables in the cluster. </p>
        /// <p class="intro">\GET https://myserver:8888/api/v1/routing/variables</p><p class="intro">
        /// This method also supports OData with some rules<ul>
        /// <li>Supported operators: or, and, eq, contains, startswith, year, month, day, hour</li>
        /// <li>Supported names/columns : id, name</li>
        /// <li>For pagination, OData supports '$skip' and '$top'</li>
        /// <li>For sorting, OData supports '$orderby' (like $orderby=id asc,name)</li>
        /// </ul></p><p class="intro">Example odata filters<ul>
        /// <li>$filter=name eq 'MyVariable'</li>
        /// <li>$filter=startswith(name,'My')</li>
        /// </ul></p>
        /// <hr /><div class="scopes"><span>Permission Scopes</span><div class="scope">datamanagment</div><div class="scope">developernetworkservices</div></div>
        /// </remarks>
        ///
        [Route("", Name = "GetVariables")]
        [ResponseType(typeof(ResourceCollection<VariableModel>))]
        public IHttpActionResult GetVariables()
        {
            // These are declared outside the try block but are only assigned and used inside it.
            Employee callingEmployee;
            CultureInfo culture;
            try
            {
                callingEmployee = this.GetCallingEmployee();
                // The caller's configured language selects the culture used for translated display
                // names. Unmapped languages fall back to en-US.
                string languageCode = GetCallerLanguageCode(callingEmployee);
                // CreateSpecificCulture is given only codes from the lookup table or "en-US", so
                // it receives a specific culture name.
                culture = CultureInfo.CreateSpecificCulture(languageCode);
                var collection = this.ODataMyCollection(odata =>
                {
                    var search = odata.SearchQuery();
                    // The filter is the same as for data providers: access first, then a
                    // case-insensitive substring match on Name that treats a null Name as empty.
                    var devices = this.EntityCache.GetDevices<CallVariable>(item => this.CheckDeviceAccess(callingEmployee, item) && (search == null || string.Format("{0}", item.Name).Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase)));

                    var models = devices.Select(item =>
                        {
                            var model = ModelExtensions.ToModel(item);
                            var displayName = model.DisplayName;
                            var searchThisName = model.Name;
                            // Names may be written in angle brackets. The brackets are stripped to
                            // form the resource key, so "<CallerId>" is looked up as "CallerId".
                            if (searchThisName.Contains('<'))
                            {
                                searchThisName = searchThisName.Replace("<", "").Replace(">", "").Trim();
                            }

                            // A translation is attempted only for non-dynamic variables sent to
                            // the desktop whose display name still equals the bare name. A display
                            // name already changed by a user is never replaced.
                            if (
                            model.CategoryType != CategoryType.Runtime &&
                            model.SendToDesktop &&
                            model.DisplayName == searchThisName
                            )
                            {
                                // The ResourceManager is created again for every matching item
                                // inside the lazy projection.
                                ResourceManager resourceManager = new ResourceManager("Elderix.RenvoVik.Properties.Resources", Assembly.GetExecutingAssembly());
                                try
                                {
                                    // GetString returns null when the key has no entry in the
                                    // culture or its fallbacks. Only a non-empty result replaces
                                    // the display name.
                                    displayName = resourceManager.GetString(searchThisName, culture);
                                    if (!String.IsNullOrEmpty(displayName))
                                    {
                                        model.DisplayName = displayName;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failed lookup is logged and the untranslated display name
                                    // is kept, so a single variable never fails the whole listing.
                                    Logger.Log(Level.Error, "There is no translation for variable name: {0}. Exception was: {1}",searchThisName,ex.Message);
                                }
                            }

                            AddLinks(this.Request, model);
                            return model;
                        });
                    return models;
                });
                return this.Ok(collection);
            }
            catch (ODataException exception)
            {
                Logger.Log(this, exception);
                return this.BadRequest(exception.Message);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return this.InternalServerError(exception);
            }            
        }

        /// <summary>
        /// This API is provided as a preview only - The API methods and properties may change without notice
        /// This API method is used to create a new variable.
        /// </summary>
        /// <param name="value">The variable to be created.</param>
        /// ///
        /// <remarks><hr />
        /// <![CDATA[
        /// POST https://myserver:8888/api/v1/routing/variables
        /// 
        /// Example Body :
        /// {
        ///         "parent": "<AD2>"
        ///         "name": "MyVariable",
        ///         "displayName": "MyDisplayName",
        ///         "isQueryable": "true",
        ///         "canOverride": "true",
        ///         "isSerializable": "true",
        ///         "maxLength": 128,
        ///         "forceMaxLength": "true",
        ///         "isNullable": "true",
        ///         "dataType": "String",
        ///         "defaultValue": "<media />",
        ///         "sendToDesktop": "true",
        ///         "sendToReports": "true",
        ///         "sendToCMS": "true",
        ///         "createdByApplication": "true",
        ///         "hasUserModifiableParameters": "false",
        ///         "editByInteraction": "false",
        ///         "associatedConfiguredVariable": "MyConfiguredVariable",
        ///         "allowDataProviderFallbackToDefaultValue": "true"
        /// }
        ///
        /// ]]></remarks>
        [Route("", Name = "PostVariable")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(VariableModel))]
        public async Task<IHttpActionResult> PostVariable([FromBody]VariableModel value)
        {
            // This action follows the data provider POST: the rights check, then the null body
            // check, then an exact-Id duplicate check, and then the save.
            try
            {
                // Creation is checked against the operation-level property, because no variable
                // exists yet to check access against.
                string checkedPropertyName = "uuid://OPERATION/devicechangemanagment";
                if (!this.CheckAccess(checkedPropertyName, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() { Create = true }))
                {
                    return new Elderix.RenvoVik.Infrastructure.ForbiddenResult(this.Request, ErrorReason.Security.ToString());
                }

                if (value == null)
                {
                    return this.BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // The lookup uses the Id exactly. Guid.Empty is treated below as a request for a
                // new Id.
                var device = this.EntityCache.GetDevice<CallVariable>(value.Id);
                if (device != null)
                {
                    return this.BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));
                }

                // Guid.Empty means the caller gave no id, so New() chooses one. Any other Id is
                // kept.
                device = value.Id == default(Guid) ? CallVariable.New() : CallVariable.New(value.Id);
                // Only Name is taken from the body. The other VariableModel fields in the request
                // are not applied.
                var variableModel = (await AddOrUpdate(value, device)).ToModel();
                variableModel.Embedded = value.Embedded;
                AddLinks(this.Request, variableModel);
                string uri = UrlRouteManager.GetUrl(this.Request, "GetVariableById", new { id = variableModel.Id.ToString() });
                return this.Created(uri, variableModel);
            }
            catch (Elderix.RenvoVik.Models.ValidationException exception)
            {
                Logger.Log(this, exception);
                return new ValidationFailedResult(this.Request, exception.Message);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return this.InternalServerError(exception);
            }
        }

        /// <summary>
        /// Retrieves the specified variable
        /// </summary>
        /// <remarks><p class="description">This API method reads the variable with the specified identifier.</p>
        /// <p class="intro">\GET https://myserver:8888/api/v1/routing/variables/[UUID|FuzzyId]
        /// <br />Example request GET https://myserver:8888/api/v1/routing/variables/1-as3fd5ghj23g452</p><hr />
        /// <div class="scopes">
        /// <span>Permission Scopes</span>
        /// <div class="scope">datamanagment</div>
        /// <div class="scope">developernetworkservices</div>
        /// </div>
        /// </remarks>
        ///
        [Route("{id}", Name = "GetVariableById")]
        [ResponseType(typeof(VariableModel))]
        public IHttpActionResult GetVariableById(string id)
        {
            // A failed access check throws UnauthorizedAccessException, which is answered with
            // 401.
            try
            {
                var variableModel = this.GetVariableForRequest(id).ToModel();
                AddLinks(this.Request, variableModel);
                return this.Ok(variableModel);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return this.NotFound();
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return this.InternalServerError(exception);
            }
        }

        /// <summary>
        /// Updates the specified variable
        /// </summary>
        /// <remarks><p class="description">This API method replaces the variable with the specified identifier.</p>
        /// <p class="intro">\PUT https://myserver:8888/api/v1/routing/variables/1-as3fd5ghj23g452
        /// <br />Example request...</p><br /><pre>
        /// PUT https://myserver:8888/api/v1/routing/variables/[UUID|FuzzyId]. 
        /// 
        /// Example Body :
        /// {
        ///         "parent": "<AD2>"
        ///         "name": "MyVariable",
        ///         "displayName": "MyDisplayName",
        ///         "isQueryable": "true",
        ///         "canOverride": "true",
        ///         "isSerializable": "true",
        ///         "maxLength": 128,
        ///         "forceMaxLength": "true",
        ///         "isNullable": "true",
        ///         "dataType": "String",
        ///         "defaultValue": "<media />",
        ///         "sendToDesktop": "true",
        ///         "sendToReports": "true",
        ///         "sendToCMS": "true",
        ///         "createdByApplication": "true",
        ///         "hasUserModifiableParameters": "false",
        ///         "editByInteraction": "false",
        ///         "associatedConfiguredVariable": "MyConfiguredVariable",
        ///         "allowDataProviderFallbackToDefaultValue": "true"
        /// }
        /// </pre><hr />
        /// <div class="scopes"><span>Permission Scopes</span><div class="scope">datamanagment</div></div>
        /// </remarks>
        /// <param name="id">The uuid or name of the variable.</param>
        /// <param name="value">The updated variable.</param>
        /// ///
        [Route("{id}", Name = "PutVariableById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(VariableModel))]
        public async Task<IHttpActionResult> PutVariableById(string id, [FromBody]VariableModel value)
        {
            try
            {
                // The lookup and the edit check come before the null body check, so an unknown id
                // gives 404 whatever the body is.
                var variable = this.GetVariableForRequest(id, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters(){ Edit = true});
                if (value == null)
                {
                    return this.BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // The response carries no self link, unlike GET and POST.
                var variableModel = (await AddOrUpdate(value, variable)).ToModel();
                return this.Ok(variableModel);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return this.NotFound();
            }
            catch (Elderix.RenvoVik.Models.ValidationException exception)
            {
                Logger.Log(this, exception);
                return new ValidationFailedResult(this.Request, exception.Message);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return this.InternalServerError(exception);
            }
        }

        /// <summary>
        /// Deletes the specified variable
        /// </summary>
        /// <remarks><p class="description">This API method deletes the variable with the specified identifier.</p>
        /// <p class="intro">\DELETE https://myserver:8888/api/v1/routing/variables/[UUID|FuzzyId].</p>
        /// <hr /><div class="scopes"><span>Permission Scopes</span><div class="scope">datamanagment</div></div>
        /// </remarks>
        /// <param name="id">The uuid or name of the variable.</param>
        /// ///
        [Route("{id}", Name = "DeleteVariableById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteVariableById(string id)
        {
            try
            {
                // Delete rights are checked on the variable that was found before the service is
                // called.
                var variable = this.GetVariableForRequest(id, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters(){Delete = true});
                // Refusals from the service that arrive as ValidationException are reported as
                // validation failures.
                await this.ConfigurationService.DeleteVariable(variable);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException dnfe)
            {
                Logger.Log(this, dnfe);
                return this.NotFound();
            }
            catch (Elderix.RenvoVik.Models.ValidationException exception)
            {
                Logger.Log(this, exception);
                return new ValidationFailedResult(this.Request, exception.Message);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return this.InternalServerError(exception);
            }

            // This line is reached only when no catch block has already returned.
            return this.Ok();
        }

        private static void AddLinks(HttpRequestMessage request, VariableModel model)
        {
            string url = UrlRouteManager.GetUrl(request, "GetVariableById", new { id = model.Id.ToString() });
            model.AddLink("self", url);
        }
        /// <summary>
        /// A null or empty Name keeps the stored name. Validation always runs before the save.
        /// </summary>
        private async Task<CallVariable> AddOrUpdate(VariableModel value, CallVariable item)
        {
            if (!string.IsNullOrEmpty(value.Name))
                item.Name = value.Name;

            ModelExtensions.ValidateAndThrow(item);

            return await this.ConfigurationService.SaveVariable(item);
        }

        /// <summary>
        /// id may be a UUID or a fuzzy identifier. A null accessRights value selects the default
        /// read check.
        /// </summary>
        private CallVariable GetVariableForRequest(string id, jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters accessRights = null)
        {
            var device = this.EntityCache.GetDevice<CallVariable>(item => item.IsFuzzyIdentifierMatch(id));
            if (device == null)
                throw new DeviceNotFoundException(id);

            // Access is checked only after a match is found, so an unknown id gives 404 before any
            // rights check.
            if (!this.CheckDeviceAccess(device, accessRights))
                throw new UnauthorizedAccessException(ErrorReason.Security.ToString());
            return device;
        }

        /// <summary>
        /// caller must not be null, because its Language is read without a check.
        /// </summary>
        private static string GetCallerLanguageCode(Employee caller)
        {
            // This value is returned whenever the caller's language has no entry in the table
            // below.
            var defaultLanguageCode = "en-US";
            // The table is rebuilt on every call. Each enum value maps to one specific culture
            // name, and Lookup.Languages.German_Germany maps to "de-DE".
            var languageLookup = new Dictionary<Lookup.Languages, string>()
                {
                    { Lookup.Languages.Dutch_TheNetherlands, "nl-NL" },
                    { Lookup.Languages.French_France, "fr-FR" },
                    { Lookup.Languages.Spanish_Spain, "es-ES" },
                    { Lookup.Languages.English_UnitedStates, "en-US" },
                    { Lookup.Languages.English_UnitedKingdom, "en-GB" },
                    { Lookup.Languages.French_Canada, "fr-CA" },
                    { Lookup.Languages.Spanish_Chile, "es-CL" },
                    { Lookup.Languages.Chinese_Simplified, "zh-CN" },
                    { Lookup.Languages.Portuguese_Brazil, "pt-BR" },
                    { Lookup.Languages.Italian_Italy, "it-IT" },
                    { Lookup.Languages.German_Germany, "de-DE" },
                    { Lookup.Languages.Swedish_Sweden, "sv-SE" },
                    { Lookup.Languages.Norwegian_Norway, "nb-NO" },
                    { Lookup.Languages.Russian_Russia, "ru-RU" },
                    { Lookup.Languages.Welsh_UnitedKingdom, "cy-GB" }
                };
            // Any language not listed in the table, for example a newly added one, silently falls
            // back to en-US.
            if (languageLookup.ContainsKey(caller.Language))
            {
                defaultLanguageCode = languageLookup[caller.Language].ToString();
            }
            return defaultLanguageCode;
        }
    }

}
