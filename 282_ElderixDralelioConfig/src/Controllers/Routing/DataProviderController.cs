/*
 * Exposes REST endpoints for listing, creating, reading, testing, updating, deleting and running
 * queries against configured database providers. Every action that targets one provider resolves
 * it through GetForRequest, which matches by GUID or by name and checks device access for the
 * requested right. Create and update share AddOrUpdate, which copies the type-specific fields,
 * validates the entity and saves it through ConfigurationService. Query execution runs on a worker
 * task under an optional timeout, and the returned DataSet is checked for an error column before
 * being serialized to JSON. Known failures map to 400, 401 or 404 responses; any other exception
 * is logged and returned as a 500.
 */
using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;
using DatabaseExtension = Elderix.Routing.Common.DatabaseExtension;
using Csla;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Services;
using Elderix.Routing.Common.WorkflowExtensions;
using Microsoft.OData;
using Newtonsoft.Json;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Application.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Timer = System.Timers.Timer;

namespace Elderix.DralelioConfig.Controllers.Routing
{
    /// <summary>
    /// Every action here requires an authenticated caller, and all routes sit under the data
    /// provider prefix.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/routing/dataproviders")]
    [OpenApiTag("DataProvider", Description = @"Experimental<br />Data providers provide access to external data sources from routing workflows")]

    public class DataProviderController : BaseConfigApiController
    {
        
        public DataProviderController(IConfiguration configuration, ISecurity security)
            : base(configuration, security)
        {
        }

        [Route("", Name= "GetDataProviders")]
        [ResponseType(typeof(ResourceCollection<DataProviderModel>))]
        public IHttpActionResult GetDataProviders()
        {
            try
            {
                var response = this.ODataMyCollection(odata =>
                    {
                        var search = odata.SearchQuery();
                        // Loads all stored databases, keeps only DatabaseProvider instances the
                        // caller may access, then filters on a case-insensitive substring of Name.
                        // For example, a search for "crm" matches "CRM_Main". The interpolation
                        // turns a null Name into an empty string, so lowering it never throws.
                        return new DatabaseCollection().Load().OfType<DatabaseProvider>().ToList().Where(item => CheckDeviceAccess(item)
                            && (search == null || $"{item.Name}".ToLowerInvariant().Contains(search.SearchClause.ToLowerInvariant()))).Select(item =>
                        {
                            var model = item.ToModel();
                            // Each model gets a self link built from the GetDataProviderById
                            // route.
                            AddLinks(this.Request, model);
                            return model;
                        }).ToList();
                    });
                    return Ok(response);
                }
            catch (ODataException odataException)
            {
                // A malformed OData query gives a 400 with the parser's message rather than a 500.
                Logger.Log(this, odataException);
                return BadRequest(odataException.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }
        [Route("", Name = "PostDataProviders")]
        [ResponseType(typeof(DataProviderModel))]
        public async Task<IHttpActionResult> PostDataProviders([FromBody] DataProviderModel value)
        {
            try
            {
                var directoryAdmin = "uuid://OPERATION/devicechangemanagment";
                // Creating requires the Create right on the device change management operation
                // path, checked before the body is even inspected.
                if (!CheckAccess(directoryAdmin, new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(this.Request, Properties.Resources.InsufficientPermissions);
                }
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
 
                // The client's Id is used only if its string form passes IsCleanInput. Otherwise
                // the lookup is skipped and a fresh id is generated.
                var idIsValid = value.Id.ToString().IsCleanInput();
                DatabaseProvider entity = null;
                if (idIsValid)
                {
                    entity = DatabaseProvider.GetByID(value.Id);
                }
                // An existing entity with the same id is rejected so that POST never overwrites;
                // PUT is the way to update.
                if (entity != null)
                {
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");
                }
                // An empty GUID, such as a body with no id, falls through to New() and gets a
                // generated id. A non-empty clean id is kept as given.
                entity = value.Id != Guid.Empty && idIsValid ? DatabaseProvider.New(value.Id) : DatabaseProvider.New();
                var model = (await AddOrUpdate(value, entity)).ToModel();
                // The Embedded value from the request is copied onto the response model.
                model.Embedded = value.Embedded;
                AddLinks(this.Request, model);
                // The Location header points at the new resource through the same route name used
                // for self links.
                var location = UrlRouteManager.GetUrl(this.Request, "GetDataProviderById", new { id = model.Id.ToString() }); 
                return Created(location, model);
            }
            catch (ValidationException validationException)
            {
                Logger.Log(this, validationException);
                return BadRequest(validationException);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        [Route("{id}", Name = "GetDataProviderById")]
        [ResponseType(typeof(DataProviderModel))]
        public IHttpActionResult GetDataProviderById(string id)
        {
            try
            {
                // A plain read passes no access rights, so GetForRequest runs its device check
                // with a null RuleParameters.
                var entity = GetForRequest(id);
                var model = entity.ToModel();
                AddLinks(this.Request, model);
                return Ok(model);
            }
            catch (UnauthorizedAccessException ea)
            {
                Logger.Log(this, ea);
                return Unauthorized();
            }
            catch (DeviceNotFoundException dev)
            {
                Logger.Log(this, dev);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }
      

        [Route("test/{id}", Name = "GetTestProviderConnectionByID")]
        [ResponseType(typeof(DataProviderModel))]
        public IHttpActionResult GetTestProviderConnectionByID(string id)
        {
            try
            {
                var entity = GetForRequest(id);
             
                // The model is returned only when the connection test succeeds. A failed test is
                // reported as a 500, not as a 4xx.
                if (entity.TestDatabaseConnection())
                {
                    var model = entity.ToModel();
                    AddLinks(this.Request, model);
                    return Ok(model);
                }
                return InternalServerError(new Exception("Test connection failed"));
            }
            catch (UnauthorizedAccessException ea)
            {
                Logger.Log(this, ea);
                return Unauthorized();
            }
            catch (DeviceNotFoundException dev)
            {
                Logger.Log(this, dev);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        [Route("{id}", Name = "PutDataProviderById")]
        [ResponseType(typeof(DataProviderModel))]
        public async Task<IHttpActionResult> PutDataProviderById(string id, [FromBody] DataProviderModel value)
        {
            try
            {
                // The lookup and the Edit-right check run before the body null check. So an
                // unknown id gives 404, and a caller without Edit rights gets 401, even when the
                // body is missing.
                var entity = GetForRequest(id, new RuleParameters { Edit = true });
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                // The route id selects the entity; an Id in the body is not applied by
                // AddOrUpdate.
                var model = (await AddOrUpdate(value, entity)).ToModel();
                return Ok(model);
            }
            catch (UnauthorizedAccessException ea)
            {
                Logger.Log(this, ea);
                return Unauthorized();
            }
            catch (DeviceNotFoundException dev)
            {
                Logger.Log(this, dev);
                return NotFound();
            }
            catch (ValidationException validationException)
            {
                Logger.Log(this, validationException);
                return BadRequest(validationException);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        [Route("{id}", Name = "DeleteDataProviderById")]
        public async Task<IHttpActionResult> DeleteDataProviderById(string id)
        {
            try
            {
                // The Delete right is required. Ok is returned after the try block only when the
                // delete finishes without throwing.
                var entity = GetForRequest(id, new RuleParameters { Delete = true });
                await ConfigurationService.DeleteEntity<DatabaseCollection, DatabaseProvider>(entity);
            }
            catch (UnauthorizedAccessException ea)
            {
                Logger.Log(this, ea);
                return Unauthorized();
            }
            catch (DeviceNotFoundException dev)
            {
                Logger.Log(this, dev);
                return NotFound();
            }
            catch (ValidationException validationException)
            {
                Logger.Log(this, validationException);
                return BadRequest(validationException);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
            return Ok();
        }

        [Route("execute/{id}", Name = "ExecuteDataProviderById")]
        [ResponseType(typeof(ResultExecutionModel))]
        public IHttpActionResult ExecuteDataProviderById(string id, [FromBody] ExecuteDataProviderModel value)
        {
            DatabaseProvider entity;
            DatabaseExtension clDataBaseExtension;
            try
            {
                // Running a query needs the Edit right on the provider, not just read access.
                entity = GetForRequest(id, new RuleParameters { Edit = true });
                clDataBaseExtension = new DatabaseExtension();

                Func<DataSet> dbExecute = () => clDataBaseExtension.ExecuteQuery(value.Query, entity);

                // Timeout is in seconds. A value of 30 gives TimeSpan(0,0,30), while 0 or a
                // negative value waits without limit.
                var result = RunWithTimeout(dbExecute, value.Timeout > 0 ? new TimeSpan(0, 0, value.Timeout) : System.Threading.Timeout.InfiniteTimeSpan);

                var jasonString = "";
                // Query requests need at least one result table. Write requests also accept a
                // DataSet with no tables, since a write may return no rows.
                if (value.Type == ActionType.Query)
                {
                    if (IsReadSuccessful(result)) {

                        jasonString = GetResultsAsJson(result);

                    } else {

                        // The reason text is the first cell of the first returned row, or a fixed
                        // message when there is nothing to read.
                        var resultError = $"DB Read on Data Provider {entity.Name} : Reason: {GetFailureReason(result)}";

                        return InternalServerError(new Exception(resultError));

                    }
                   
                }else if (IsWriteSuccessful(result)){

                    jasonString = GetResultsAsJson(result);
                }else{
                    // Failed writes use the same message format as reads, including the "DB Read"
                    // wording.
                    var resultError = $"DB Read on Data Provider {entity.Name} : Reason: {GetFailureReason(result)}";
                    return InternalServerError(new Exception(resultError));
                }
                // The result is returned as a JSON string inside the model rather than as
                // structured content.
                return Ok(new ResultExecutionModel { Id = entity.ID, Result = jasonString});
            }
            catch (UnauthorizedAccessException ea)
            {
                Logger.Log(this, ea);
                return Unauthorized();
            }
            catch (DeviceNotFoundException dev)
            {
                Logger.Log(this, dev);
                return NotFound();
            }
            catch (ValidationException validationException)
            {
                Logger.Log(this, validationException);
                return BadRequest(validationException);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        private string GetResultsAsJson(DataSet result)
        {
            // A single table is serialized on its own, giving an array of row objects. For
            // example, one table with two rows becomes a two-element array. Zero or several tables
            // are serialized as the whole DataSet, with the tables keyed by name.
            if (result.Tables.Count == 1)
            {
                return JsonConvert.SerializeObject(result.Tables[0], Formatting.Indented);

            }
            return JsonConvert.SerializeObject(result, Formatting.Indented);
            
        }

        private string GetFailureReason(DataSet result)
        {
            // Guards every level, from the DataSet to the first cell, so that an empty or missing
            // result yields a fixed message instead of an index exception.
            if (result == null || result.Tables.Count == 0 || result.Tables[0].Rows.Count == 0 || result.Tables[0].Columns.Count == 0)
            {
                return "No result was returned";
            }
            return result.Tables[0].Rows[0][0].ToString();

        }

        private static bool IsReadSuccessful(DataSet result)
        {
            // Success means at least one table exists and the first table has no
            // ExecuteReaderException column. That column is how DatabaseExtension reports a failed
            // read in its result.
            return result != null && result.Tables.Count > 0 && !result.Tables[0].Columns.Contains("ExecuteReaderException");

        }

        private static bool IsWriteSuccessful(DataSet result)
        {
            // Unlike the read check, an empty DataSet with zero tables counts as success.
            return result != null && result.Tables.Count == 0 || result.Tables.Count > 0 && !result.Tables[0].Columns.Contains("ExecuteReaderException");

        }

        private T RunWithTimeout<T>(Func<T> func, TimeSpan timeout)
        {
            // The source cancels its token once the timeout elapses. InfiniteTimeSpan creates a
            // token that never cancels.
            using (CancellationTokenSource cts = new CancellationTokenSource(timeout))
            {
                Task<T> t = Task.Run(func.Invoke, cts.Token);
                // If the token fires first, Wait throws OperationCanceledException. The token is
                // not passed into func, so the query itself is not interrupted. A fault inside
                // func surfaces here as an AggregateException. ExecuteDataProviderById turns
                // either case into a 500 through its general catch.
                t.Wait(cts.Token);
                return t.Result;
            }
        }


        private static void AddLinks(HttpRequestMessage request, DataProviderModel model)
        {
            //link to itself
            var link = UrlRouteManager.GetUrl(request, "GetDataProviderById", new { id = model.Id.ToString() });
            // The link is registered under the "self" relation.
            model.AddLink("self", link);
        }

        private async Task<DatabaseProvider> AddOrUpdate(DataProviderModel value, DatabaseProvider item)
        {
            // A name is applied only if it is non-empty and passes IsCleanInput. Otherwise the
            // entity keeps its current name, which for a new entity is whatever New() set.
            if (!String.IsNullOrEmpty(value.Name) && value.Name.IsCleanInput())
            {

                item.Name = value.Name;
            }

            // The type is assigned before the branch below, so an unsupported type has already
            // changed the entity when the exception is thrown, but nothing is saved.
            item.DatabaseType = value.Type;

            if (value.Type == DatabaseType.MSSQL)
            {

                // For MSSQL, each field goes through SetIfNotNull with the incoming value and the
                // entity's current value.
                item.ServerName = SetIfNotNull(value.ServerName, item.ServerName);
                // SetIfNotNull returns a nullable here, and .Value unwraps it into the
                // non-nullable flag.
                item.IsWindowsAuthentication = SetIfNotNull(value.UseWindowsAuth, item.IsWindowsAuthentication).Value;
                item.DatabaseName = SetIfNotNull(value.DatabaseName, item.DatabaseName);
                item.Username = SetIfNotNull(value.UserName, item.Username);
                item.Password = SetIfNotNull(value.Password, item.Password);

            } else if (value.Type == DatabaseType.Current)
            {
                // The Current type uses only a URL; no credentials are copied.
                item.Url = SetIfNotNull(value.Url, item.Url);
            }
            else if(value.Type == DatabaseType.ODBC || value.Type == DatabaseType.ODBCWrite || 
                     value.Type == DatabaseType.OLEDBConnection || value.Type == DatabaseType.MySql 
                        || value.Type == DatabaseType.PostgresSql) 
            {
                // The ODBC, OLEDB, MySQL and PostgreSQL types share the same shape: a URL plus
                // optional credentials.
                item.Url = SetIfNotNull(value.Url, item.Url);
                item.Username = SetIfNotNull(value.UserName, item.Username);
                item.Password = SetIfNotNull(value.Password, item.Password);
            }
            else
            {
                // Callers catch this ValidationException and return it as a 400.
                throw new ValidationException("Unsupported type '" + value.Type.ToString() + "' requested!");
            }
            // Business rules are checked before saving, so an invalid entity throws a
            // ValidationException and never reaches ConfigurationService.
            item.ValidateAndThrow();

            
            // The saved entity returned by ConfigurationService is the one callers convert to a
            // model.
            return await ConfigurationService.SaveEntity<DatabaseProvider>(item);
        }

        private DatabaseProvider GetForRequest(string id, RuleParameters accessRights = null)
        {
            var query = new DatabaseCollection();
            DatabaseProvider entity = null;
            // An id that parses as a GUID is matched on ID only. Anything else is treated as a
            // name, for example "Orders" is looked up by a Like match on Name. Only the first hit
            // is used.
            if (Guid.TryParse(id, out var _guidIdentifier))
            {
                entity = query.Where(DatabaseProvider.Properties.ID, _guidIdentifier).Load().FirstOrDefault();
            }
            else if (id.IsCleanInput())
            {
                entity = query.Where(DatabaseProvider.Properties.Name, id, CriteriaOperator.Like).Load().FirstOrDefault();
            }
            // Non-GUID ids that fail IsCleanInput skip the query entirely and end up here as not
            // found.
            if (entity == null)
            {
                throw new DeviceNotFoundException(id);
            }

            // The existence check comes first, so an unknown id gives 404 before any permission
            // check is made.
            if (!CheckDeviceAccess(entity, accessRights))
            {
                // Callers map this exception to a 401 Unauthorized response.
                throw new UnauthorizedAccessException(ErrorReason.Security.ToString());
            }
            return entity;
        }

        /// <summary>
        /// Request body for the execute endpoint: the query text, whether it reads or writes, and a
        /// timeout in seconds.
        /// </summary>
        public class ExecuteDataProviderModel
        {
            public string Query { get; set; }
            public ActionType Type { get; set; }
            public int Timeout { get; set; }
        }
        
        /// <summary>
        /// Selects which success check applies: Query needs result tables, Write accepts an empty
        /// result.
        /// </summary>
        public enum ActionType
        {
            Query,
            Write,
        }
        public class ResultExecutionModel : ModelBase
        {
            /// <summary>
            /// Holds the serialized JSON of the query result.
            /// </summary>
            public string Result { get; set; }
        }

    }
}
