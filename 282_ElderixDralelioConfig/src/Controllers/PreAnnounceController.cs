/*
 * Serves one employee's greeting recordings over HTTP, covering listing, reading, renaming,
 * choosing a default, deleting and linking recordings to voice queues. Every action first resolves
 * the calling employee and scopes its PreAnnounce queries to that employee's ID. A missing caller
 * or any thrown exception returns 500. Rows with an empty QueueId are the employee's own
 * recordings, and rows with a queue ID link one of those recordings to a queue by stored name.
 * Name-based updates and deletes therefore match on the name with ".wav" appended after
 * validation. Changes go through ConfigurationService, and the private GetAgentGreetingModel
 * lookup confirms that an own recording exists.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.DralelioConfig.Controllers
{
    [Authorize]
    [RoutePrefix("api/v1/preannounce")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [OpenApiTag("PreAnnounce", Description = "Allow Web Ignite to interact with the tblConfig_AgentPreannounce DB table. Please note that Web Ignite allows only one default greeting per employee. ")]
    public class PreAnnounceController : BaseConfigApiController
    {
        /// <summary>
        /// Appended to a validated, trimmed name before it is stored or compared, so a route value
        /// "Sales " becomes "Sales.wav".
        /// </summary>
        private const string WAV_EXTENSION = ".wav";


        public PreAnnounceController(IConfiguration configuration, ISecurity security) : base(configuration, security)
        {
        }

        [Route("greetings", Name = "GetAgentGreetings")]
        [ResponseType(typeof(ResourceCollection<AgentGreetingModel>))]
        public IHttpActionResult GetAgentGreetings()
        {
            try
            {
                // Every later query filters on this caller's ID, so an employee only ever reads or
                // changes rows carrying their own EmployeeId.
                var caller = GetCallingEmployee();

                // An unresolved caller is reported as a server error with a logged warning, not as
                // 401 or 403.
                if (caller == null)
                {
                    Logger.Log(this, Level.Warn, "Can't find the calling employee.");
                    return InternalServerError(new Exception("Can't find the calling employee."));
                }

                //See the following document for details:
                //http://www.asp.net/web-api/overview/odata-support-in-aspnet-web-api/supporting-odata-query-options

                var model = ODataMyCollection<AgentGreetingModel>(odata =>
                {
                    // The search result is null when the request carries no search option; the
                    // filter below then keeps every row.
                    var search = odata.SearchQuery();
                    var greetingCollection = new PreAnnounceCollection();
                    // The employee filter runs in the query, while the queue and search filters
                    // run in memory. Only own recordings (empty QueueId) whose Name contains the
                    // search text, ignoring case, are kept. For example, search "morn" matches
                    // "Morning.wav". Because names include the suffix, a search of "wav" matches
                    // every recording.
                    return greetingCollection.Where(PreAnnounce.Properties.EmployeeId, caller.ID).Load().OfType<PreAnnounce>().ToList().
                        Where(g => g.QueueId == Guid.Empty).Where(item => search == null || item.Name.ToLowerInvariant().Contains(search.SearchClause.ToLowerInvariant())).
                        Select(item => item.ToModel()).ToList();
                });

                // The body is whatever ODataMyCollection built from the list returned by the
                // lambda.
                return Ok(model);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }


        [Route("greetings/{greetingName}", Name = "GetAgentGreeting")]
        [ResponseType(typeof (AgentGreetingModel))]
        public IHttpActionResult GetAgentGreeting(string greetingName)
        {
            try
            {
                var caller = GetCallingEmployee();

                if (caller == null)
                {
                    Logger.Log(this, Level.Warn, "Can't find the calling employee.");
                    return InternalServerError(new Exception("Can't find the calling employee."));
                }


                // The raw route value is validated before trimming, so the name check sees any
                // surrounding spaces.
                if (!PreAnnounce.IsAgentGreetingNameValid(greetingName))
                {
                    return BadRequest();
                }


                greetingName = greetingName.Trim() + WAV_EXTENSION;

                // Only own recordings are searched; queue links with the same name are ignored by
                // the helper.
                var model = GetAgentGreetingModel(caller.ID, greetingName);

                if (model == null)
                {
                    // An unknown name gives 204 No Content rather than 404.
                    return StatusCode(HttpStatusCode.NoContent);
                }
            
                return Ok(model);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }


        [Route("greetings/default", Name = "GetDefaultAgentGreeting")]
        [ResponseType(typeof(AgentGreetingModel))]
        public IHttpActionResult GetDefaultAgentGreeting()
        {
            try
            {
                var caller = GetCallingEmployee();

                if (caller == null)
                {
                    Logger.Log(this, Level.Warn, "Can't find the calling employee.");
                    return InternalServerError(new Exception("Can't find the calling employee."));
                }


                var greetingCollection = new PreAnnounceCollection();
                // Takes the first row for this employee flagged IsDefault. The PUT action keeps at
                // most one own recording flagged this way.
                var defaultGreeting = greetingCollection.Where(PreAnnounce.Properties.EmployeeId, caller.ID).
                    Where(PreAnnounce.Properties.IsDefault, true).Load().OfType<PreAnnounce>().ToList().FirstOrDefault();

                // The cast is needed because the two Ok overloads return different result types in
                // the conditional. With no default set, the response is 200 with an empty body.
                return defaultGreeting == null ? (IHttpActionResult)Ok() : Ok(defaultGreeting.ToModel());
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("greetings/{greetingName}", Name = "PutAgentGreetingByName")]
        [HttpPut]
        public async Task<IHttpActionResult> PutAgentGreetingByName(string greetingName, [FromBody] EmployeeGreetingRequestModel value)
        {
            try
            {
                var caller = GetCallingEmployee();

                if (caller == null)
                {
                    Logger.Log(this, Level.Warn, "Can't find the calling employee.");
                    return InternalServerError(new Exception("Can't find the calling employee."));
                }

                // Both names are trimmed before validation here, unlike the GET action, which
                // validates the untrimmed value.
                greetingName = greetingName.Trim();
                var newGreetingName = value.RecordingName.Trim();

                if (!PreAnnounce.IsAgentGreetingNameValid(greetingName) || !PreAnnounce.IsAgentGreetingNameValid(newGreetingName))
                {
                    return BadRequest();
                }

                greetingName += WAV_EXTENSION;
                newGreetingName += WAV_EXTENSION;


                var greetingCollection = new PreAnnounceCollection();
                // All rows for the employee are loaded once and filtered in memory by both
                // branches below.
                var greetings = greetingCollection.Where(PreAnnounce.Properties.EmployeeId, caller.ID).Load().OfType<PreAnnounce>().ToList();


                // When the names differ, only the rename runs, and value.IsDefault is not looked
                // at.
                if (greetingName != newGreetingName)
                {
                    // This query is deferred and evaluated by the foreach. It matches queue links
                    // as well as the own recording, so a rename also carries over to every queue
                    // assignment using the old name.
                    var greetingsForEmployee = greetings.Where(g => g.Name == greetingName);

                    // A rename onto a name already used by another own recording is refused. Queue
                    // links with that name do not block it.
                    if (greetings.Any(g => g.QueueId == Guid.Empty && g.Name == newGreetingName))
                    {
                        return BadRequest();
                    }

                    // Each row is saved separately. If no row has the old name, nothing is saved
                    // and the action still returns 200.
                    foreach (var greeting in greetingsForEmployee)
                    {
                        greeting.Name = newGreetingName;
                        await ConfigurationService.SaveEntity(greeting);
                    }

                    return Ok();
                }

                //only changing the isDefault value

                if (value.IsDefault)
                {
                    // Only own recordings take part in the default switch. Example: a.wav is
                    // default and PUT b with IsDefault true arrives. b.wav is saved as true, a.wav
                    // is saved as false, and any other rows are left untouched.
                    var defaultGreetings = greetings.Where(g => g.QueueId == Guid.Empty);

                    foreach (var greeting in defaultGreetings)
                    {
                        // The named recording is saved even when it was already the default.
                        if (greeting.Name.Equals(greetingName))
                        {
                            greeting.IsDefault = true;
                            await ConfigurationService.SaveEntity(greeting);
                        }
                        else //set isDefault to false - only one greeting per employee can be true
                        {
                            // Only rows whose flag actually changes are saved, which limits writes
                            // to the previous default.
                            if (greeting.IsDefault)
                            {
                                greeting.IsDefault = false;
                                await ConfigurationService.SaveEntity(greeting);
                            }
                        }
                    }
                }
                else //set isDefault to false
                {
                    // Clears the flag on the first row with this name that has it set. When no
                    // such row exists, nothing is written and 200 is still returned.
                    var greeting = greetings.Where(g => g.Name == greetingName).Where(d => d.IsDefault).FirstOrDefault();

                    if (greeting != null)
                    {
                        greeting.IsDefault = false;
                        await ConfigurationService.SaveEntity(greeting);
                    }
                }

                return Ok();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }


        [Route("greetings/{greetingName}", Name = "DeleteAgentGreeting")]
        [HttpDelete]
        public async Task<IHttpActionResult> DeleteAgentGreeting(string greetingName)
        {
            try
            {
                var caller = GetCallingEmployee();

                if (caller == null)
                {
                    Logger.Log(this, Level.Warn, "Can't find the calling employee.");
                    return InternalServerError(new Exception("Can't find the calling employee."));
                }


                if (!PreAnnounce.IsAgentGreetingNameValid(greetingName))
                {
                    return BadRequest();
                }

                // Single quotes are doubled before the name is used as a filter value; for
                // example, "O'Neil" becomes "O''Neil.wav".
                greetingName = (greetingName.Trim() + WAV_EXTENSION).Replace("'", "''");

                var greetingCollection = new PreAnnounceCollection();
                var greetings = greetingCollection.Where(PreAnnounce.Properties.EmployeeId, caller.ID)
                    .Where(PreAnnounce.Properties.Name, greetingName).Load().OfType<PreAnnounce>().ToList();


                // The query returns the own recording and every queue link sharing the name, and
                // each of them is deleted.
                foreach (var greeting in greetings)
                {
                    //query may return a number of rows, but we have to delete the audio file just once
                    if (greeting.QueueId == Guid.Empty)
                    {
                        var filePath = greeting.GetFilePath();

                        // A missing audio file does not stop the row deletion.
                        if (File.Exists(filePath))
                        {
                            Logger.Log(this, Level.Info, "Deleting agent greeting audio file [{0}] for employee [{1}]",
                                greeting.Name, caller.ID);

                            File.Delete(filePath);
                        }
                    }

                    // Rows are deleted one at a time, so an exception partway through leaves
                    // earlier rows deleted and returns 500.
                    await ConfigurationService.DeleteEntity<PreAnnounceCollection, PreAnnounce>(greeting);
                }

                return Ok();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }


        [Route("greeting/{greetingName}/queue/{queueId}", Name = "PostGreetingByQueueId")]
        [HttpPost]
        public async Task<IHttpActionResult> PostGreetingByQueueId(string greetingName, string queueId)
        {
            try
            {
                var caller = GetCallingEmployee();

                if (caller == null)
                {
                    Logger.Log(this, Level.Warn, "Can't find the calling employee.");
                    return InternalServerError(new Exception("Can't find the calling employee."));
                }

                if (!PreAnnounce.IsAgentGreetingNameValid(greetingName))
                {
                    return BadRequest();
                }

                // The quotes are not doubled here, because GetAgentGreetingModel doubles them
                // itself.
                greetingName = greetingName.Trim() + WAV_EXTENSION;

                // A malformed id, a greeting name the employee does not own, or a queue that
                // already has a greeting gives a 400.
                Guid queueGuid;
                if (!Guid.TryParse(queueId, out queueGuid))
                {
                    return BadRequest();
                }

                // A queue can only be linked to a name that exists as one of the caller's own
                // recordings.
                if (GetAgentGreetingModel(caller.ID, greetingName) == null)
                {
                    return BadRequest();
                }

                var assignedCollection = new PreAnnounceCollection();
                // Each queue holds at most one greeting per employee. An existing link, whatever
                // its name, gives 400 instead of being replaced.
                if (assignedCollection.Where(PreAnnounce.Properties.EmployeeId, caller.ID).
                    Where(PreAnnounce.Properties.QueueId, queueGuid).Load().OfType<PreAnnounce>().Any())
                {
                    return BadRequest();
                }

                // The new row refers to the recording only by name and queue. It is created with
                // IsDefault false, so it never competes in the default switch.
                var greeting = Entity<PreAnnounce>.New();
                greeting.EmployeeId = caller.ID;
                greeting.QueueId = queueGuid;
                greeting.Name = greetingName;
                greeting.IsDefault = false;

                await ConfigurationService.SaveEntity(greeting);

                return Ok();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }


         [Route("queues", Name = "GetAgentGreetingQueues")]
         [ResponseType(typeof(ResourceCollection<AgentGreetingQueueModel>))]
        public IHttpActionResult GetAgentGreetingQueues()
        {
            try
            {
                var caller = GetCallingEmployee();

                if (caller == null)
                {
                    Logger.Log(this, Level.Warn, "Can't find the calling employee.");
                    return InternalServerError(new Exception("Can't find the calling employee."));
                }


                var greetingCollection = new PreAnnounceCollection();

                // Only queue links are kept; own recordings are excluded.
                var greetings = greetingCollection.Where(PreAnnounce.Properties.EmployeeId, caller.ID).
                    Load().OfType<PreAnnounce>().ToList().Where(g => g.QueueId != Guid.Empty);

                // Non-voice queues are dropped, so links to them never appear in the result.
                var queues = ConfigurationService.GetQueuesForEmployee(caller.ID).Where(q => q.MediaType == MediaType.Voice);

                // The group join acts as a left outer join, so every voice queue appears once.
                // AgentGreetingName is null when no link exists, or the first link's name when
                // there are several. Example: queues Q1 and Q2 with "hi.wav" linked to Q1 give
                // (Q1, "hi.wav") and (Q2, null).
                var queuesList = queues.GroupJoin(greetings, v => v.Id, g => g.QueueId, (v, gCollection) => new AgentGreetingQueueModel()
                {
                    AgentGreetingName = gCollection.Select(g => g.Name).FirstOrDefault(),
                    AgentGreetingQueueGuid = v.Id,
                    AgentGreetingQueueName = v.Name

                }).ToList();

                //See the following document for details:
                //http://www.asp.net/web-api/overview/odata-support-in-aspnet-web-api/supporting-odata-query-options

                var model = ODataMyCollection<AgentGreetingQueueModel>(odata =>
                {
                    var search = odata.SearchQuery();


                    // The search matches the queue name, ignoring case, not the greeting name.
                    var collection = queuesList.Where(queue => search == null || (queue.AgentGreetingQueueName).ToLowerInvariant().
                        Contains(search.SearchClause.ToLowerInvariant())).
                        Select(item => item);
                    return collection.ToList();

                });

                return Ok(model);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("queue/{queueId}/greeting/{greetingName}", Name = "UnAssignAgentGreetingFromQueue")]
        [HttpDelete]
        public async Task<IHttpActionResult> UnAssignAgentGreetingFromQueue(string greetingName, string queueId)
        {
            try
            {
                var caller = GetCallingEmployee();

                if (caller == null)
                {
                    Logger.Log(this, Level.Warn, "Can't find the calling employee.");
                    return InternalServerError(new Exception("Can't find the calling employee."));
                }

                if (!PreAnnounce.IsAgentGreetingNameValid(greetingName))
                {
                    return BadRequest();
                }


                // The name is suffixed and quote-doubled in the same way as in DeleteAgentGreeting
                // before it is used as a filter.
                greetingName = (greetingName.Trim() + WAV_EXTENSION).Replace("'", "''");

                Guid queueGuid;
                if (!Guid.TryParse(queueId, out queueGuid))
                {
                    return BadRequest();
                }

                var greetingCollection = new PreAnnounceCollection();
                // A row must match employee, name and queue together; a link under a different
                // name for this queue is not found.
                var greeting = greetingCollection.Where(PreAnnounce.Properties.EmployeeId, caller.ID).
                    Where(PreAnnounce.Properties.Name, greetingName).Where(PreAnnounce.Properties.QueueId, queueGuid).Load().OfType<PreAnnounce>().ToList().FirstOrDefault();


                // A missing link gives 404, while the assign action reports its own failures as
                // 400.
                if (greeting == null)
                {
                    return NotFound();
                }


                greeting.Name = greetingName;
                await ConfigurationService.DeleteEntity<PreAnnounceCollection, PreAnnounce>(greeting);

                return Ok();                
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("queue/{queueId}/greeting/{greetingName}", Name = "ModifyAgentGreetingQueue")]
        [HttpPut]
        public async Task<IHttpActionResult> ModifyAgentGreetingQueue(string greetingName, string queueId, [FromBody] EmployeeGreetingRequestModel value)
        {
            try
            {
                var caller = GetCallingEmployee();

                if (caller == null)
                {
                    Logger.Log(this, Level.Warn, "Can't find the calling employee.");
                    return InternalServerError(new Exception("Can't find the calling employee."));
                }

                if (!PreAnnounce.IsAgentGreetingNameValid(greetingName))
                {
                    return BadRequest();
                }


                // Only the old name is quote-doubled; the new name is compared and stored with its
                // suffix only.
                greetingName = (greetingName.Trim() + WAV_EXTENSION).Replace("'", "''");


                var newGreetingName = value.RecordingName.Trim();

                if (!PreAnnounce.IsAgentGreetingNameValid(newGreetingName))
                {
                    return BadRequest();
                }


                newGreetingName += WAV_EXTENSION;

                //nothing to change
                if (greetingName == newGreetingName) return Ok();


                // Identical old and new names have already returned 200 above, before the queue ID
                // is parsed, so a malformed ID can still yield 200 in that case.
                Guid queueGuid;
                if (!Guid.TryParse(queueId, out queueGuid))
                {
                    return BadRequest();
                }

                //Verify that the greeting name exists
                if (GetAgentGreetingModel(caller.ID, newGreetingName) == null)
                {
                    return BadRequest();
                }


                // The new name has been confirmed as an own recording. This query finds the
                // existing link under the old name for this queue.
                var greetingCollection = new PreAnnounceCollection();
                var greeting = greetingCollection.Where(PreAnnounce.Properties.EmployeeId, caller.ID).
                    Where(PreAnnounce.Properties.Name, greetingName).Where(PreAnnounce.Properties.QueueId, queueGuid).Load().OfType<PreAnnounce>().ToList().FirstOrDefault();


                if (greeting == null)
                {
                    return NotFound();
                }

                // Only the link row is renamed; the recordings themselves are unchanged.
                greeting.Name = newGreetingName;
                await ConfigurationService.SaveEntity(greeting);

                return Ok();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }


        /// <summary>
        /// Returns the caller's own recording (empty QueueId) whose stored name matches exactly, or
        /// null. Callers pass the name with its suffix, such as "Sales.wav".
        /// </summary>
        private AgentGreetingModel GetAgentGreetingModel(Guid employeeGuid, string greetingName)
        {
            var greetingCollection = new PreAnnounceCollection();
            // Doubling quotes here means callers pass the plain suffixed name; a name without
            // quotes is unchanged.
            greetingName = (greetingName).Replace("'", "''");

            var agentGreeting = greetingCollection.Where(PreAnnounce.Properties.EmployeeId, employeeGuid).
                Where(PreAnnounce.Properties.Name, greetingName).Load().OfType<PreAnnounce>().ToList().Where(g => g.QueueId == Guid.Empty).FirstOrDefault();

            // The null result is what callers use to answer 204 or 400 for an unknown recording.
            return agentGreeting == null ? null : agentGreeting.ToModel();
        }
    }
}
