/*
 * Exposes mail server (SMTPServer) records as a Web API under api/v1/mailservers, with actions to
 * list, fetch, create, update, delete and run connection tests. Reads go straight to
 * SMTPServerCollection and SMTPServer. Create and update both go through AddOrUpdate, which copies
 * the supplied model fields onto an entity, validates it and saves it through the injected
 * configuration service. That service also performs deletes. Routes that take an id accept either
 * a GUID or a server name. Models returned by the list, fetch, create and update actions get a
 * self link from AddLinks, built from the GetMailServerById route name, so that route name must
 * keep existing.
 */
using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;
using Csla;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using Newtonsoft.Json.Linq;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Routing.Common;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Query;
using System.Web.Http.ModelBinding;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// Every action requires an authenticated caller. POST and DELETE override the ApiExplorer
    /// setting below with IgnoreApi = true, which keeps them out of the generated API description.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/mailservers")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [OpenApiTag("MailServer", Description = "Provides access to mail servers associated to this enterprise")]
    public class MailServerController : BaseApiController
    {
        /// <summary>
        /// Injected configuration service; AddOrUpdate saves through it and DeleteMailServerById
        /// deletes through it.
        /// </summary>
        Services.IConfiguration mConfiguration;

        public MailServerController(Elderix.DralelioConfig.Services.IConfiguration configuration)
        {
            mConfiguration = configuration;
        }

        // GET api/v1/mailservers
        [Route("", Name = "GetMailServer")]
        [ResponseType(typeof(ResourceCollection<MailServerModel>))]
        public IHttpActionResult GetMailServer()
        {
            try
            {

                // ODataMyCollection runs the lambda to build the list and wraps it in a collection
                // that carries links. An ODataException raised inside is caught below and returned
                // as 400 with its message; any other exception becomes 500.
                var models = this.ODataMyCollection(odata =>
                {
                    // Loads the SMTP server collection, keeps only items of type SMTPServer and
                    // maps each one to a model carrying its own self link.
                    return new SMTPServerCollection().Load().OfType<SMTPServer>().ToList().Select(item =>
                    {
                        var model = item.ToModel();
                        AddLinks(Request, model);
                        return model;
                    }).ToList();
                });

                // Links.self is read through dynamic, so a missing link fails at run time and ends
                // in the 500 branch. For a self href ending in api/v1/mailservers, the template
                // ends in api/v1/mailservers/{id}.
                dynamic url = models.Links.self.href + "/{id}";
                models.AddLink("mailserver", url, true);
                return Ok(models);
            }
            catch (Microsoft.OData.ODataException ex)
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

        // POST api/v1/mailservers
        [Route("", Name = "PostMailServer")]
        [ResponseType(typeof(MailServerModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PostMailServer([FromBody] MailServerModel value)
        {
            // Validate
            if (value == null)
            {
                // A null body is rejected before the try block, so it is not logged.
                return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
            }

            try
            {
                // The GUID's string form goes through IsCleanInput; a rejected value is logged at
                // Error level, when that level is enabled, and answered with 400.
                if (!value.Id.ToString().IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error)) Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", value.Id.ToString());
                    return BadRequest("Invalid input received");
                }

                // An existing record with this id makes the POST fail with 400, which points the
                // caller to PUT instead.
                var entity = SMTPServer.GetByID(value.Id);

                if (entity != null)
                {
                    return BadRequest(String.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));
                }
                // A Guid.Empty id, for example an Id the body omitted and so left at its default,
                // goes to SMTPServer.New() with no id; any other id is kept as given.
                entity = value.Id != Guid.Empty ? SMTPServer.New(value.Id) : SMTPServer.New();
                // The entity that AddOrUpdate returns after saving, not the request body, becomes
                // the response model, so the response shows the stored values.
                var item = (await AddOrUpdate(value, entity)).ToModel();
                AddLinks(Request, item);
                // The Location header of the 201 response points at the GetMailServerById route
                // for the new id.
                var url = UrlRouteManager.GetUrl(Request, "GetMailServerById", new { id = item.Id.ToString() });
                return Created<MailServerModel>(url, item);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
        /// <summary>
        /// Request body for the connection test endpoint. The parameterless constructor turns both
        /// tests off and sets the address to an empty string, so a field the body leaves out runs
        /// no test.
        /// </summary>
        public class SMTPTestModel
        {
            public bool TestOutgoingEmail { get; set; }

            public bool TestIncomingConnection { get; set; }
            public string toEmailAddress { get; set; }

            public SMTPTestModel(bool TestOutgoingEmail, bool TestIncomingConnection, string toEmailAddress)
            {
                this.TestOutgoingEmail = TestOutgoingEmail;
                this.TestIncomingConnection = TestIncomingConnection;
                this.toEmailAddress = toEmailAddress;
            }

            public SMTPTestModel()
            {
                this.TestOutgoingEmail = false;
                this.TestIncomingConnection = false;
                this.toEmailAddress = "";

            }
        }

        // Put mailservers/testemail/{id}
        [Route("testemail/{id}", Name = "PutTestMailServerConnection")]
        public IHttpActionResult PutTestMailServerConnection(string id, [FromBody] SMTPTestModel testModel)
        {
            try
            {
                if (testModel == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                var candidates = new SMTPServerCollection();

                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error)) Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input received");
                }
                Guid item;
                // If the id parses as a GUID, an ID-equals criterion is added. The Name LIKE
                // criterion below is added in every case, joined with Or. A GUID string therefore
                // matches by ID or by name, while a string such as Primary matches by name only;
                // FirstOrDefault takes the first hit when several match.
                if (Guid.TryParse(id, out item))
                {
                    candidates.Where(Extension.Properties.ID, item, CriteriaOperator.Equals, CombinationOperator.Or);
                }

                var mailserver = candidates.Where(SMTPServer.Properties.Name, id, CriteriaOperator.Like, CombinationOperator.Or).Load().FirstOrDefault();


                if (mailserver == null)
                {
                    return NotFound();
                }
                // The incoming test runs before the outgoing one. Either or both can run; with
                // neither flag set, the server model is returned unchanged.
                if (testModel.TestIncomingConnection)
                {
                    mailserver.TestIncomingConnection();
                }
                if (testModel.TestOutgoingEmail)
                {
                    // Only a null address is rejected here, and the exception is caught below and
                    // returned as 500.
                    if (testModel.toEmailAddress == null)
                    {
                        throw new NullReferenceException("You must enter a valid Email Address to test outgoing emails");
                    }
                    mailserver.TestOutgoingEmail(testModel.toEmailAddress);
                }
                // This response has no self link, unlike the fetch, create and update actions.
                return Ok(mailserver.ToModel());
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        // GET api/v1/mailservers/{id}
        [Route("{id}", Name = "GetMailServerById")]
        [ResponseType(typeof(MailServerModel))]
        public IHttpActionResult GetMailServerById(string id)
        {
            try
            {
                var candidates = new SMTPServerCollection();

                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error)) Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input received");
                }
                Guid item;
                // Same GUID-or-name lookup as the test endpoint: an ID criterion only when the id
                // parses as a GUID, and a Name LIKE criterion always, joined with Or.
                if (Guid.TryParse(id, out item))
                {
                    candidates.Where(Extension.Properties.ID, item, CriteriaOperator.Equals, CombinationOperator.Or);
                }

                var mailserver = candidates.Where(SMTPServer.Properties.Name, id, CriteriaOperator.Like, CombinationOperator.Or).Load().FirstOrDefault();


                if (mailserver == null)
                {
                    return NotFound();
                }

                var model = mailserver.ToModel();
                AddLinks(Request, model);
                return Ok(model);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
        /// <summary>
        /// Public and static, and used by every action that returns a linked model. It builds the
        /// self link from the GetMailServerById route and the model's Id, so the model must already
        /// carry its final Id.
        /// </summary>
        public static void AddLinks(HttpRequestMessage request, MailServerModel model)
        {
            var urlId = UrlRouteManager.GetUrl(request, "GetMailServerById", new { id = model.Id.ToString() });
            model.AddLink("self", urlId);
        }

        // PUT api/v1/mailservers/{id}
        [Route("{id}", Name = "PutMailServerById")]
        [ResponseType(typeof(MailServerModel))]
        public async Task<IHttpActionResult> PutMailServerById(string id, [FromBody] MailServerModel value)
        {
            // Validate
            if (value == null)
            {
                return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
            }

            try
            {

                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error)) Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input received");
                }

                // The entity is looked up by the id in the body, and the id in the route must name
                // the same server, by GUID or by name. An unknown body id returns 404 rather than
                // creating a new server.
                var item = SMTPServer.GetByID(value.Id);

                if (item == null)
                {
                    return NotFound();
                }

                Guid routeId;
                // Passes when the route id is a GUID equal to the body's Id, or when it equals the
                // stored server's name, ignoring case. Example: for a server named Primary, the
                // route primary passes, while the route Backup returns 400.
                if (!(Guid.TryParse(id, out routeId) && routeId == value.Id) && !string.Equals(id, item.Name, StringComparison.OrdinalIgnoreCase))
                {
                    return BadRequest("The id in the route does not match the id in the body");
                }

                // The saved entity, not the request body, is mapped back to the response.
                var model = (await AddOrUpdate(value, item)).ToModel();
                AddLinks(Request, model);
                return Ok(model);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        // DELETE api/v1/mailservers/{id}
        [Route("{id}", Name = "DeleteMailServerById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteMailServerById(string id)
        {
            try
            {
                var candidates = new SMTPServerCollection();

                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error)) Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input received");
                }
                Guid guid_id;
                // The same GUID-or-name lookup as the read actions, here using
                // SMTPServer.Properties.ID for the GUID criterion.
                if (Guid.TryParse(id, out guid_id))
                {
                    candidates.Where(SMTPServer.Properties.ID, guid_id, CriteriaOperator.Equals, CombinationOperator.Or);
                }
                var item = candidates.Where(SMTPServer.Properties.Name, id, CriteriaOperator.Like, CombinationOperator.Or).Load().FirstOrDefault();

                if (item == null)
                {
                    return NotFound();
                }

                // Deletion goes through the configuration service, typed on the collection and the
                // entity. An empty 200 is returned only after this call completes without
                // throwing.
                await this.mConfiguration.DeleteEntity<SMTPServerCollection, SMTPServer>(item);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
            return Ok();
        }

        /// <summary>
        /// Copies only the fields the model supplies. A nullable value is applied when it has a
        /// value, and a string only when IsCleanInput accepts it; otherwise the entity keeps its
        /// current value. This makes PUT a partial update: a body whose nullable settings are all
        /// null leaves those settings as they were.
        /// </summary>
        private async Task<SMTPServer> AddOrUpdate(MailServerModel value, SMTPServer item)
        {
            // Variables for validation
            if (value.Name.IsCleanInput())
            {
                item.Name = value.Name;
            }
            if (value.SmtpServer.IsCleanInput())
            {
                item.OutgoingServerName = value.SmtpServer;
            }
            if (value.SmtpUsesSsl.HasValue)
            {
                // Each cast unwraps a value already checked with HasValue, so it cannot throw.
                item.EnableSSL = (Boolean)value.SmtpUsesSsl;
            }

            if (value.SmtpPort.HasValue)
            {
                item.Port = (int)value.SmtpPort;
            }
            if (value.SmtpConnectionTimeoutSeconds.HasValue)
            {
                item.OutgoingConnectionTimeout = (int)value.SmtpConnectionTimeoutSeconds;
            }
            if (value.SmtpFromName.IsCleanInput())
            {
                item.FromName = value.SmtpFromName;
            }
            if (value.SmtpFromEmail.IsCleanInput())
            {
                item.FromEmailAddress = value.SmtpFromEmail;
            }
            if (value.SmtpAuthenticationRequired.HasValue)
            {
                item.IsSMTPAutheticationRequired = (Boolean)value.SmtpAuthenticationRequired;
            }
            if (value.SmtpUsername.IsCleanInput())
            {
                item.Username = value.SmtpUsername;
            }
            if (value.SmtpPassword.IsCleanInput())
            {
                item.Password = value.SmtpPassword;
            }
            //Updates from here Inbound server
            if (value.IncommingServerName.IsCleanInput())
            {
                // The inbound server settings follow the same rule. IncomingEmailAliases is copied
                // to the entity's EmailAliases.
                item.IncommingServerName = value.IncommingServerName;
            }
            if (value.IncommingEnableTLS.HasValue)
            {
                item.IncommingEnableTLS = (Boolean)value.IncommingEnableTLS;
            }
            if (value.IncommingPort.HasValue)
            {
                item.IncommingPort = (int)value.IncommingPort;
            }
            if (value.IncommingConnectionTimeout.HasValue)
            {
                item.IncommingConnectionTimeout = (int)value.IncommingConnectionTimeout;
            }
            if (value.IncommingFolder.IsCleanInput())
            {
                item.IncommingFolder = value.IncommingFolder;
            }
            if (value.IncomingEmailAliases.IsCleanInput())
            {
                item.EmailAliases = value.IncomingEmailAliases;
            }
            if (value.IncommingUserInfoSameAsOutgoingUserInfo.HasValue)
            {
                item.IncommingUserInfoSameAsOutgoingUserInfo = (Boolean)value.IncommingUserInfoSameAsOutgoingUserInfo;
            }
            if (value.IncommingUsername.IsCleanInput())
            {
                item.IncommingUsername = value.IncommingUsername;
            }
            if (value.IncommingPassword.IsCleanInput())
            {
                item.IncommingPassword = value.IncommingPassword;
            }
            if (value.IncommingDomain.IsCleanInput())
            {
                item.IncommingDomain = value.IncommingDomain;
            }



            // Complete validation
            item.ValidateAndThrow();

            // Validation runs just before this save, after every field is copied, so a rule that
            // spans several fields sees the final values. The callers turn a ValidationException
            // into 400 and any other exception into 500. The entity the service returns is what
            // they map into the response.
            return await mConfiguration.SaveEntity(item);

        }
    }
}
