using Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using Microsoft.AspNet.OData.Query;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Services;
using jaltaRen.Framework.Common.Logging;
using Elderix.DralelioConfig.Properties;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using System.Text.RegularExpressions;
using Microsoft.AspNet.OData;
using Microsoft.OData;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
	/// <summary>
	/// The Agent controller.
	/// </summary>
	[Authorize]
	[RoutePrefix("api/v1/agents")]
	[OpenApiTag("Agent", Description = "Provides access to agent related information.")]
	public class AgentController : BaseConfigApiController
	{
		/// <summary>
		/// The message index controller.
		/// </summary>
		private readonly IMessageIndexController mMessageIndexController;

		/// <summary>
		/// The voice index controller.
		/// </summary>
		private readonly IVoiceIndexController mVoiceIndexController;

		/// <summary>
		/// The case index controller.
		/// </summary>
		private readonly ICaseIndexController mCaseIndexController;

		/// <summary>
		/// The contact index controller.
		/// </summary>
		private readonly IContactIndexController mContactIndexController;

		/// <summary>
		/// The search.
		/// </summary>
		private readonly ISearch mSearch;

		/// <summary>
		/// The pattern a reporting number must match (3 digits).
		/// </summary>
		private Regex reportingMatchPattern = new Regex("^[0-9]{3}$", RegexOptions.Compiled, TimeSpan.FromSeconds(5));

		/// <summary>
		/// The pattern a group id number must match (1 to 7 digits, * or #).
		/// </summary>
		private Regex groupIdNumberMatchPattern = new Regex("^[0-9*#]{1,7}$", RegexOptions.Compiled, TimeSpan.FromSeconds(5));

		/// <summary>
		/// Initializes a new instance of the <see cref="AgentController"/> class.
		/// </summary>
		/// <param name="configuration">The configuration.</param>
		/// <param name="security">The security service.</param>
		/// <param name="messageIndexController">The message index controller.</param>
		/// <param name="voiceIndexController">The voice index controller.</param>
		/// <param name="caseIndexController">The case index controller.</param>
		/// <param name="contactIndexController">The contact index controller.</param>
		/// <param name="search">The search.</param>
		public AgentController(IConfiguration configuration, ISecurity security, IMessageIndexController messageIndexController, IVoiceIndexController voiceIndexController, ICaseIndexController caseIndexController, IContactIndexController contactIndexController, ISearch search)
			: base(configuration, security)
		{
			this.mMessageIndexController = messageIndexController;
			this.mVoiceIndexController = voiceIndexController;
			this.mCaseIndexController = caseIndexController;
			this.mContactIndexController = contactIndexController;
			this.mSearch = search;
		}

		/// <summary>
		/// Gets all agent that are granted access.
		/// </summary>
		/// <returns>The response.</returns>
		[Route("", Name = "GetAgents")]
		[ResponseType(typeof(ResourceCollection<AgentModel>))]
		public IHttpActionResult GetAgents()
		{
			var caller = this.GetCallingEmployee();
			if (!base.CheckAccess("uuid://OPERATION/devicechangemanagment", caller))
			{
				return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
			}

			try
			{
				var collection = this.ODataMyCollection<AgentModel>(
					odata =>
					{
						// First, load all agents.
						SearchQueryOption searchOption = odata.SearchQuery();
						AgentCollection query;
						if (searchOption != null)
						{
							// with insensitive char search clause and + as space.
							var cleanSearchClause = searchOption.SearchClause.ToLowerInvariant().Replace("+", " ");
							query = (new AgentCollection())
								.Where(Agent.Properties.FirstName, cleanSearchClause, CriteriaOperator.Contains, CombinationOperator.Or)
								.Where(Agent.Properties.LastName, cleanSearchClause, CriteriaOperator.Contains, CombinationOperator.Or)
								.Where(Agent.Properties.Reporting, cleanSearchClause, CriteriaOperator.Contains, CombinationOperator.Or)
								.Load();
						}
						else
						{
							query = (new AgentCollection()).Load();
						}

						return query.ToList()
							.OfType<Agent>()
							.Where(
								item =>
								{
									// Agents the caller may not access are left out instead of
									// causing a 403.
									if (!CheckDeviceAccess(caller, item))
									{
										return false;
									}

									return true;
								})
							.Select(
								item =>
								{
									// Convert the item to the outgoing model.
									var model = item.ToModel();
									AddLinks(base.Request, model);

									// Expand nested resources
									this.ExpandLinks(odata, model);

									return model;
								});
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
		/// Gets an agent by unique identifier.
		/// </summary>
		/// <param name="id">The unique identifier.</param>
		/// <returns>The response.</returns>
		[Route("{id}", Name = "GetAgentById")]
		[ResponseType(typeof(AgentModel))]
		public IHttpActionResult GetAgentById(string id)
		{
			try
			{
				var caller = this.GetCallingEmployee();
				if (!base.CheckAccess("uuid://OPERATION/devicechangemanagment", caller))
				{
					return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
				}

				var agent = this.GetAgentForRequest(id, caller);
				var model = agent.ToModel();
				AddLinks(base.Request, model);

				// Expand nested resource contents.
				var options = GetODataQueryOptions<AgentModel>(this.Request);
				this.ExpandLinks(options, model);

				return this.Ok(model);
			}
			catch (InvalidOperationException exception)
			{
				// GetAgentForRequest throws InvalidOperationException when device access fails, so
				// it maps to 403.
				Logger.Log(this, exception);
				return new ForbiddenResult(base.Request, exception.Message);
			}
			catch (UnauthorizedAccessException exception)
			{
				Logger.Log(this, exception);
				return this.Unauthorized();
			}
			catch (DeviceNotFoundException exception)
			{
				Logger.Log(this, exception);
				return this.NotFound();
			}
			catch (Exception exception)
			{
				Logger.Log(this, exception);
				return this.InternalServerError(exception);
			}
		}

		/// <summary>
		/// Puts the specified value.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="value">The agent model to set.</param>
		/// <returns>
		/// The response.
		/// </returns>
		[Route("{id}", Name = "PutAgentById")]
		[ResponseType(typeof(AgentModel))]
		public async Task<IHttpActionResult> PutAgentById(string id, [FromBody] IEnumerable<AgentModel> value)
		{
			try
			{
				if (value == null)
				{
					throw new ArgumentException("Body did not include an array.");
				}

				// Needs Edit rights, since this updates an agent.
				if (!base.CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Edit = true }))
				{
					return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
				}

				var results = new List<AgentModel>();

				var caller = this.GetCallingEmployee();
				var match = GetAgentForRequest(id, caller);
				if (!value.Any())
				{
					return this.BadRequest("Body did not include an agent.");
				}

				// Only the first element of the body array is applied.
				var data = await AddOrUpdateAgent(value.First(), match);
				var url = UrlRouteManager.GetUrl(base.Request, "GetAgentById", new { id = data.ID.ToString() });

				var responseModel = data.ToModel();
				AddLinks(base.Request, responseModel);

				results.Add(responseModel);

				return this.Ok(results);
			}
			catch (InvalidOperationException exception)
			{
				Logger.Log(this, exception);
				return new ForbiddenResult(base.Request, exception.Message);
			}
			catch (UnauthorizedAccessException exception)
			{
				Logger.Log(this, exception);
				return this.Unauthorized();
			}
			catch (DeviceNotFoundException exception)
			{
				Logger.Log(this, exception);
				return this.NotFound();
			}
			catch (Exception exception)
			{
				Logger.Log(this, exception);
				return this.InternalServerError(exception);
			}
		}

		/// <summary>
		/// Gets all agent groups for granted access.
		/// </summary>
		/// <returns>The response.</returns>
		[Route("groups", Name = "GetAgentGroups")]
		[ResponseType(typeof(ResourceCollection<AgentGroupModel>))]
		public IHttpActionResult GetAgentGroups()
		{
			try
			{
				var caller = this.GetCallingEmployee();
				if (!this.CheckAccess("uuid://OPERATION/devicechangemanagment", caller))
				{
					return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
				}

				var collection = this.GetAllAgentGroupsAsODataCollection(caller);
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
		/// Gets a agent group based on the unique identifier specified.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The response.</returns>
		[Route("groups/{id}", Name = "GetAgentGroupById")]
		[ResponseType(typeof(AgentGroupModel))]
		public IHttpActionResult GetAgentGroupById(string id)
		{
			try
			{
				var caller = this.GetCallingEmployee();
				if (!this.CheckAccess("uuid://OPERATION/devicechangemanagment", caller))
				{
					return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
				}

				var match = this.GetAgentGroupForRequest(id);
				var model = match.ToModel();
				AddLinks(base.Request, model);

				// Expand nested resource contents.
				var options = GetODataQueryOptions<AgentGroupModel>(this.Request);
				this.ExpandLinks(options, model, match);

				return this.Ok(model);
			}
			catch (UnauthorizedAccessException exception)
			{
				Logger.Log(this, exception);
				return this.Unauthorized();
			}
			catch (DeviceNotFoundException exception)
			{
				Logger.Log(this, exception);
				return this.NotFound();
			}
			catch (Exception exception)
			{
				Logger.Log(this, exception);
				return this.InternalServerError(exception);
			}
		}

		/// <summary>
		/// Gets the agent group members for the specified agent group identifier.
		/// </summary>
		/// <param name="id">The agent group id.</param>
		/// <returns>The response.</returns>
		[Route("groups/{id}/members", Name = "GetAgentGroupMembersById")]
		[ResponseType(typeof(ResourceCollection<AgentGroupMemberModel>))]
		public IHttpActionResult GetAgentGroupMembersById(string id)
		{
			AgentGroup match;
			try
			{
				// The group is looked up before the permission check, so an unknown id returns 404
				// even without rights.
				match = this.GetAgentGroupForRequest(id);

				if (!base.CheckAccess("uuid://OPERATION/devicechangemanagment"))
				{
					return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
				}

				var collection = this.ODataMyCollection<AgentGroupMemberModel>(
					odata =>
					{
						return this.GetAgentGroupMembers(match);
					});

				return this.Ok(collection);
			}
			catch (UnauthorizedAccessException exception)
			{
				Logger.Log(this, exception);
				return this.Unauthorized();
			}
			catch (DeviceNotFoundException exception)
			{
				Logger.Log(this, exception);
				return this.NotFound();
			}
			catch (Exception exception)
			{
				Logger.Log(this, exception);
				return this.InternalServerError(exception);
			}
		}

		/// <summary>
		/// Posts the specified model.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <returns>The response.</returns>
		[Route("groups", Name = "PostAgentGroup")]
		[ResponseType(typeof(AgentGroupModel))]
		public async Task<IHttpActionResult> PostAgentGroup([FromBody] AgentGroupModel model)
		{
			try
			{
				if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
				{
					return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
				}

				if (model == null)
				{
					return this.BadRequest("The body was incorrectly set");
				}
				//Reporting must be 3 digits.
				if (model.Reporting == null || !reportingMatchPattern.Match(model.Reporting).Success)
				{
					return this.BadRequest("The reporting number can contain digits only and must be 3 digits in length (001-999).");
				}

				//groupIdNumber can be * or # or digits, length up to 7
				if (!string.IsNullOrEmpty(model.GroupIdNumber) && !groupIdNumberMatchPattern.Match(model.GroupIdNumber).Success)
				{
					return this.BadRequest("The group Id number must be 1 to 7 digits in length and can contain * and #");
				}

        // The duplicate check runs before the ID check, so a reused ID with a clashing reporting
        // number returns 409, not 400.
        bool isAgentGroupExist = checkExistingAgentGroup(model, null);
        if (isAgentGroupExist)
				{
          return new System.Web.Http.Results.NegotiatedContentResult<object>(HttpStatusCode.Conflict, new { Message = "Agent group already exists with same reporting number and media." }, this);
        }

				// Retrieve an existing agent group if it exists.
        var match = AgentGroup.GetByID(model.Id);

				// Check that the agent group does not already exist.
				if (match != null)
				{
					return this.BadRequest(string.Format("An agent group with ID {0} already exists.", model.Id));
				}

				// An empty Id lets the business object assign a new one.
				match = model.Id != Guid.Empty
					? AgentGroup.New(model.Id)
					: AgentGroup.New();

				var response = await this.AddOrUpdateAgentGroup(model, match);
				return this.Ok(response.ToModel());

			}
			catch (ValidationException exception)
			{
				Logger.Log(this, exception);
				if (exception.BrokenRules != null)
				{
					// Returns only the error codes of broken rules, not their text.
					return this.Content(HttpStatusCode.BadRequest, exception.BrokenRules.Select(a => a.ErrorMessageCode));
				}
				else
				{
					return this.BadRequest(exception);
				}
			}
			catch (Exception exception)
			{
				Logger.Log(this, exception);
				return this.InternalServerError(exception);
			}
		}

		[Route("groups/{id}/members", Name = "PostAgentGroupMembersById")]
		public async Task<IHttpActionResult> PostAgentGroupMembersById(string id, [FromBody] AgentGroupMemberModel agm)
		{
			try
			{
				var currentItem = this.GetAgentGroupForRequest(id);

				if (agm == null)
				{
					return this.BadRequest("The body was incorrectly set.");
				}

				if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
				{
					return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
				}

				// Retrieve the employee with the specified identifier.
				var employee = (new EmployeeCollection()).Load().OfType<Employee>().ToList().FirstOrDefault(
					e => e.IsFuzzyIdentifierMatch(agm.Id.ToString()));

				if (employee == null)
				{
					return this.BadRequest("The member ID parameter must be an existing employee ID.");
				}

				// Reload the agent group to ensure we have all the most up to the minute properties and collections
				currentItem.Reload();
				currentItem.LoadMembers();

				AddMemberToGroup(currentItem, employee, agm);

				// Save the agent group, retrieve the item that was created, and build an OK response with a link to the new item.
				var model = (await ConfigurationService.SaveEntity(currentItem)).ToModel();
				AddLinks(base.Request, model);
				var url = UrlRouteManager.GetUrl(base.Request, "GetAgentGroupById", new { id = model.Id.ToString() });
				return this.Created(url, model);
			}
			catch (UnauthorizedAccessException exception)
			{
				Logger.Log(this, exception);
				return this.Unauthorized();
			}
			catch (DeviceNotFoundException exception)
			{
				Logger.Log(this, exception);
				return this.NotFound();
			}
			catch (Exception exception)
			{
				Logger.Log(this, exception);
				return this.InternalServerError(exception);
			}
		}

		/// <summary>
		/// Puts the agent group by identifier.
		/// </summary>
		/// <param name="id">The unique identifier.</param>
		/// <param name="value">The model.</param>
		/// <returns>The response.</returns>
		[Route("groups/{id}", Name = "PutAgentGroupById")]
		[ResponseType(typeof(AgentGroupModel))]
		public async Task<IHttpActionResult> PutAgentGroupById(string id, [FromBody] AgentGroupModel value)
		{
			try
			{
				var match = GetAgentGroupForRequest(id);

				if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Edit = true }))
				{
					return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
				}

				if (value == null)
				{
					return this.BadRequest("The body was incorrectly set");
				}

				//Reporting must be 3 digits.
				if (!reportingMatchPattern.Match(value.Reporting).Success)
        {
          return this.BadRequest("The reporting number can contain digits only and must be 3 digits in length (001-999).");
        }

				//groupIdNumber can be * or # or digits, length up to 7
				if (!string.IsNullOrEmpty(value.GroupIdNumber) && !groupIdNumberMatchPattern.Match(value.GroupIdNumber).Success)
				{
					return this.BadRequest("The group Id number must be 1 to 7 digits in length and can contain * and #");
				}

        bool isAgentGroupExist = checkExistingAgentGroup(value, match.ID.ToString());
        if (isAgentGroupExist)
        {
          return new System.Web.Http.Results.NegotiatedContentResult<object>(HttpStatusCode.Conflict, new { Message = "Agent group already exists with same reporting number and media." }, this);
        }

        var data = await this.AddOrUpdateAgentGroup(value, match);
				var response = data.ToModel();
				return this.Ok(response);
			}
			catch (UnauthorizedAccessException exception)
			{
				Logger.Log(this, exception);
				return this.Unauthorized();
			}
			catch (DeviceNotFoundException exception)
			{
				Logger.Log(this, exception);
				return this.NotFound();
			}
			catch (ValidationException exception)
			{
				if (exception.BrokenRules != null)
				{
					return Content(HttpStatusCode.BadRequest, exception.BrokenRules.Select(a => a.ErrorMessageCode));
				}
				else
				{
					return BadRequest(exception);
				}
			}
			catch (UniqueConstraintException exception)
			{
				Logger.Log(this, exception);
				return BadRequest(exception.Message);
			}
			catch (Exception exception)
			{
				Logger.Log(this, exception);
				return this.InternalServerError(exception);
			}
		}

		/// <summary>
		/// Puts the agent group members by identifier.
		/// </summary>
		/// <param name="id">The unique identifier.</param>
		/// <param name="mid">The unique identifier.</param>
		/// <param name="agm">The model.</param>
		/// <returns>The response.</returns>
		[Route("groups/{id}/members/{mid}", Name = "PutAgentGroupMembersById")]
		[ResponseType(typeof(AgentGroupModel))]
		public async Task<IHttpActionResult> PutAgentGroupMembersById(string id, string mid, [FromBody] AgentGroupMemberModel agm)
		{
			try
			{
				var match = GetAgentGroupForRequest(id);

				if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Edit = true }))
				{
					return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
				}

				// Retrieve the employee with the specified identifier.
				var employee = (new EmployeeCollection()).Load().OfType<Employee>().ToList().FirstOrDefault(
					e => e.IsFuzzyIdentifierMatch(mid.ToString()));

				if (employee == null)
				{
					return this.BadRequest("The member ID parameter must be an existing employee ID.");
				}

				if (agm == null)
				{
					return this.BadRequest("The body was incorrectly set.");
				}

				// Reload the agent group to ensure we have all the most up to the minute properties and collections
				match.Reload();
				match.LoadMembers();

				// Remove then add, so an update replaces the employee's members instead of
				// duplicating them.
				RemoveMemberFromGroup(match, employee);
				AddMemberToGroup(match, employee, agm);

				var data = await ConfigurationService.SaveEntity(match);
				var model = data.ToModel();
				AddLinks(base.Request, model);

				var options = GetODataQueryOptions<AgentGroupModel>(this.Request);
				this.ExpandLinks(options, model, data);

				return this.Ok(model);
			}
			catch (UnauthorizedAccessException exception)
			{
				Logger.Log(this, exception);
				return this.Unauthorized();
			}
			catch (DeviceNotFoundException exception)
			{
				Logger.Log(this, exception);
				return this.NotFound();
			}
			catch (Exception exception)
			{
				Logger.Log(this, exception);
				return this.InternalServerError(exception);
			}
		}

		[Route("groups/{id}", Name = "DeleteAgentGroupById")]
		public async Task<IHttpActionResult> DeleteAgentGroupById(string id)
		{
			try
			{
				if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Delete = true }))
				{
					return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
				}

				AgentGroup item;
				Guid guidID;
				// Only a Guid is accepted here; other endpoints also take fuzzy identifiers.
				if (Guid.TryParse(id, out guidID))
				{
					item = AgentGroup.GetByID(guidID);
					if (item == null)
					{
						throw new DeviceNotFoundException(id);
					}
				}
				else
				{
					// This is under the agentgroup route, it still only accepts a single resource
					return this.BadRequest(string.Format("The specified 'id'='{0}' could not be parsed, use POST to create a new AgentGroup.", id));
				}

				// The group is deleted without the device-access check the other group endpoints
				// use.
				await ConfigurationService.DeleteEntity<AgentGroupCollection, AgentGroup>(item);

				return this.Ok(string.Format("AgentGroup with 'ID'='{0}' has been deleted sucessfully.", id));
			}
			catch (ValidationException exception)
			{
				Logger.Log(this, exception);
				return this.BadRequest(exception);
			}
			catch (DeviceNotFoundException exception)
			{
				Logger.Log(this, exception);
				return this.NotFound();
			}
			catch (Exception exception)
			{
				Logger.Log(this, exception);
				return this.InternalServerError(exception);
			}
		}

		[Route("groups/{id}/members/{mid}", Name = "DeleteAgentGroupMembersById")]
		[ResponseType(typeof(AgentGroup))]
		public async Task<IHttpActionResult> DeleteAgentGroupMembersById(string id, string mid)
		{
			try
			{
				var match = GetAgentGroupForRequest(id);

				if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Delete = true }))
				{
					return new ForbiddenResult(base.Request, Properties.Resources.InsufficientPermissions);
				}

				// Retrieve the employee with the specified identifier.
				var employee = (new EmployeeCollection()).Load().OfType<Employee>().ToList().FirstOrDefault(
					e => e.IsFuzzyIdentifierMatch(mid.ToString()));

				if (employee == null)
				{
					return this.BadRequest("The member ID parameter must be an existing employee ID.");
				}

				// Reload the agent group to ensure we have all the most up to the minute properties and collections
				match.Reload();
				match.LoadMembers();

				RemoveMemberFromGroup(match, employee);

				var data = await ConfigurationService.SaveEntity(match);
				var model = data.ToModel();
				AddLinks(base.Request, model);

				var options = GetODataQueryOptions<AgentGroupModel>(this.Request);
				this.ExpandLinks(options, model, data);

				return this.Ok(model);
			}
			catch (UnauthorizedAccessException exception)
			{
				Logger.Log(this, exception);
				return this.Unauthorized();
			}
			catch (DeviceNotFoundException exception)
			{
				Logger.Log(this, exception);
				return this.NotFound();
			}
			catch (Exception exception)
			{
				Logger.Log(this, exception);
				return this.InternalServerError(exception);
			}
		}

		/// <summary>
		/// Adds the member to group.
		/// </summary>
		/// <param name="match">The match.</param>
		/// <param name="employee">The employee.</param>
		/// <param name="newAgm">The new agent group member model.</param>
		private static void AddMemberToGroup(AgentGroup match, Employee employee, AgentGroupMemberModel newAgm)
		{
			// Gather all agents that were added to the employee that are also real time.
			employee.LoadAssignedAgents();
			foreach (var agent in new AgentCollection()
				.WhereIn(Agent.Properties.ID, employee.AssignedAgents.Select(agent => agent.ID).ToList())
				.Where(Agent.Properties.IsRealTime, true)
				.Load())
			{
				// Determine if this employee contains an agent that has the same media server as that of the existing agent group.
				// This ensures that agents configured for media servers that do not exist in the agent group are not added.
				if (match.MediaServerIds().Contains(agent.MediaServerRefId))
				{
					// The member gets the agent's ID, not an empty Guid, so the SDK keeps it.
					var member =
						Entity<AgentGroupMember>.New(
							agent
								.ID); // The SDK appears to discard the agent group member if the id is left at empty guid.

					member.AgentGroupRefID = match.ID;
					member.AgentRefID = agent.ID;
					member.EmployeeRefID = employee.ID;
					member.MediaServerRefId = agent.MediaServerRefId;
					member.Presence = EnumAgentPresence.Present;
					member.Reporting = agent.Reporting;

					if (newAgm != null)
					{
						// If we find the agent that the new agent group member model
						// supplies in one of the media agent ids, then set the appropriate presence state for the 
						// agent group member instance.
						if (newAgm.VoiceAgentRefId.HasValue && newAgm.VoicePresenceStateDefault.HasValue
							&& agent.ID == newAgm.VoiceAgentRefId.Value)
						{
							member.Presence =
								GetEnumAgentPresenceFromAgentGroupPresenceState(
									newAgm.VoicePresenceStateDefault.Value);
						}
						else if (newAgm.EmailAgentRefId.HasValue && newAgm.EmailPresenceStateDefault.HasValue
							&& agent.ID == newAgm.EmailAgentRefId.Value)
						{
							member.Presence =
								GetEnumAgentPresenceFromAgentGroupPresenceState(
									newAgm.EmailPresenceStateDefault.Value);
						}
						else if (newAgm.OpenMediaAgentRefId.HasValue && newAgm.OpenMediaPresenceStateDefault.HasValue
							&& agent.ID == newAgm.OpenMediaAgentRefId.Value)
						{
							member.Presence =
								GetEnumAgentPresenceFromAgentGroupPresenceState(
									newAgm.OpenMediaPresenceStateDefault.Value);
						}
						else if (newAgm.SmsAgentRefId.HasValue && newAgm.SmsPresenceStateDefault.HasValue
							&& agent.ID == newAgm.SmsAgentRefId.Value)
						{
							member.Presence =
								GetEnumAgentPresenceFromAgentGroupPresenceState(
									newAgm.SmsPresenceStateDefault.Value);
						}
						else if (newAgm.ChatAgentRefId.HasValue && newAgm.ChatPresenceStateDefault.HasValue
							&& agent.ID == newAgm.ChatAgentRefId.Value)
						{
							member.Presence =
								GetEnumAgentPresenceFromAgentGroupPresenceState(
									newAgm.ChatPresenceStateDefault.Value);
						}

						// The same skill level is applied to every member created for this
						// employee.
						member.SkillLevel = newAgm.SkillLevel;
					}

					// Add the new agent group member to the agent. 
					match.AddToGroup(member);
				}
			}
		}

		/// <summary>
		/// Removes the member from group.
		/// </summary>
		/// <param name="match">The match.</param>
		/// <param name="employee">The employee.</param>
		private static void RemoveMemberFromGroup(AgentGroup match, Employee employee)
		{
			// Removes every member whose agent belongs to this employee, across all media, so a
			// later add replaces them all.
			var delIds = new[] { employee.ID };
			var agtIds =
				(from agent in
				 new AgentCollection().WhereIn(jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.EmployeeRefId, delIds)
						.Load()
				 select agent.ID);
			var items =
				match.Members.Cast<AgentGroupMember>().Where(agtGroupMember => (agtIds).Contains(agtGroupMember.AgentRefID)).ToArray();

			match.RemoveFromGroup(items);
		}

		/// <summary>
		/// Adds the links to the model.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <param name="model">The model.</param>
		private static void AddLinks(HttpRequestMessage request, AgentGroupModel model)
		{
			string url = UrlRouteManager.GetUrl(request, "GetAgentGroupById", new { id = model.Id.ToString() });
			model.AddLink("self", url, false);
		}

		/// <summary>
		/// Adds the links to the model.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <param name="model">The model.</param>
		internal static void AddLinks(HttpRequestMessage request, AgentModel model)
		{
			string url = UrlRouteManager.GetUrl(request, "GetAgentById", new { id = model.Id.ToString() });
			model.AddLink("self", url, false);

			url = UrlRouteManager.GetUrl(request, "GetEmployeeById", new { id = model.EmployeeRefId.ToString() });
			model.AddLink("employee", url, false);

			url = UrlRouteManager.GetUrl(request, "GetMediaServerById", new { id = model.MediaServerRefId.ToString() });
			model.AddLink("mediaserver", url, false);
		}

        private void ExpandLinks(ODataQueryOptions options, AgentModel model)
        {
            if (options == null || options.SelectExpand == null || options.SelectExpand.RawExpand == null)
            {
                return;
            }

            options.ValidateExpandOptions();
            // RawExpand is searched as a substring, so any expand text containing "employee"
            // triggers it.
            if (options.SelectExpand.RawExpand.Contains("employee"))
            {
                string url = ToAbsoluteUri((string)model.Links.employee.href).ToString();
                HttpRequestMessage requestMessage = CreateRequestMessage(HttpMethod.Get, url);
                // The nested controller shares this request context, so its access checks run as
                // the same caller.
                EmployeeController controller = new EmployeeController(ConfigurationService, null, null)
                {
                    RequestContext = RequestContext,
                    Request = requestMessage
                };

                var result = controller.GetEmployeeById(model.EmployeeRefId.ToString());
                CheckResult(result);

                if (result is System.Web.Http.Results.OkNegotiatedContentResult<EmployeeModel> resultModel)
                {
                    model.AddEmbeddedResource("employee", resultModel.Content);
                }
            }

            if (options.SelectExpand.RawExpand.Contains("mediaserver"))
            {
                string url = ToAbsoluteUri((string)model.Links.mediaserver.href).ToString();
                HttpRequestMessage requestMessage = CreateRequestMessage(HttpMethod.Get, url);
                MediaServerController controller = new MediaServerController(ConfigurationService, SecurityService)
                {
                    RequestContext = RequestContext,
                    Request = requestMessage
                };

                var result = controller.GetMediaServerById(model.MediaServerRefId.ToString());
                CheckResult(result);

                if (result is System.Web.Http.Results.OkNegotiatedContentResult<MediaServerModel> resultModel)
                {
                    model.AddEmbeddedResource("mediaserver", resultModel.Content);
                }
            }
        }

		/// <summary>
		/// Expands the links.
		/// </summary>
		/// <param name="options">The options.</param>
		/// <param name="model">The model.</param>
		/// <param name="item">The agent group.</param> 
		private void ExpandLinks(ODataQueryOptions options, AgentGroupModel model, AgentGroup item)
		{
			if (options == null || options.SelectExpand == null || options.SelectExpand.RawExpand == null)
			{
				return;
			}

			options.ValidateExpandOptions();

			// Expand the members into the new model resource.
			if (options.SelectExpand.RawExpand.Contains("members"))
			{
				var members = this.GetAgentGroupMembers(item);
				model.AddEmbeddedResource("members", members);
			}
		}

		private IEnumerable<AgentGroupMemberModel> GetAgentGroupMembers(AgentGroup item)
		{
			// Ensure that all member types are loaded (cross-reference and voice media)
			item.LoadAllMembers();

			// Create a dictionary for storing newly addded agent group member models.
			var agms = new Dictionary<Guid, AgentGroupMemberModel>();

			// Spin through all the agent group members.
			foreach (var agentGroupMember in item.Members.Cast<AgentGroupMember>())
			{
				// Find the underlying agent.
				var agent = Agent.GetByID(agentGroupMember.AgentRefID);

				// Retrieve the associated employee to the underlying agent.
				var employee = agent != null ? agent.GetEmployee() : null;

				// Checking that the agent group member associates to an underlying agent and employee.
				if (employee != null && agent != null)
				{
					AgentGroupMemberModel agm;

					// Find a pre-existing AGM or create a new one.
					if (!agms.ContainsKey(employee.ID))
					{
						// Create a new agent group member model instance and set the associated employee and skill level properties.
						agm = new AgentGroupMemberModel()
						{
							Id = employee.ID,
							Name = employee.Name,
							SkillLevel = agentGroupMember.SkillLevel
						};

						// Add the agent group member model to the member models dictionary.
						// This ensures that we don't retrieve duplicate members.
						agms.Add(employee.ID, agm);
					}
					else
					{
						// Retrieve an existing AGM if it exits in the dictionary.
						agm = agms[employee.ID];
					}

					// Switch on the type of media server the underlying agent represents.
					switch (agent.MediaServerType)
					{
						// Voice
						case NodeTypes.Voice:
						case NodeTypes.CCS:
							agm.VoiceAgentRefId = agent.ID;
							agm.VoicePresenceStateDefault = this.GetAgentGroupPresenceStateFromEnumAgentPresence(agentGroupMember.Presence);
							break;

              // Email
						case NodeTypes.EmailCE:
              agm.EmailAgentRefId = agent.ID;
              agm.EmailPresenceStateDefault = this.GetAgentGroupPresenceStateFromEnumAgentPresence(agentGroupMember.Presence);
							break;

						case NodeTypes.OpenMedia:
							agm.OpenMediaAgentRefId = agent.ID;
							agm.OpenMediaPresenceStateDefault = this.GetAgentGroupPresenceStateFromEnumAgentPresence(agentGroupMember.Presence);
							break;

						// SMS
						case NodeTypes.SMS:
							agm.SmsAgentRefId = agent.ID;
							agm.SmsPresenceStateDefault = this.GetAgentGroupPresenceStateFromEnumAgentPresence(agentGroupMember.Presence);
							break;

						// Chat
						case NodeTypes.Chat:
							agm.ChatAgentRefId = agent.ID;
							agm.ChatPresenceStateDefault = this.GetAgentGroupPresenceStateFromEnumAgentPresence(agentGroupMember.Presence);
							break;
					}
				}
			}

			return agms.Values.AsEnumerable();
		}

		/// <summary>
		/// Gets the agent group presence state from enum agent presence.
		/// </summary>
		/// <param name="value">The enum agent presence value.</param>
		/// <returns>The agent group presence state value.</returns>
		private AgentGroupPresenceState GetAgentGroupPresenceStateFromEnumAgentPresence(EnumAgentPresence value)
		{
			var state = AgentGroupPresenceState.Present;

			switch (value)
			{
				case EnumAgentPresence.Absent:
					state = AgentGroupPresenceState.NotPresent;
					break;
				case EnumAgentPresence.Present:
					state = AgentGroupPresenceState.Present;
					break;
				case EnumAgentPresence.NotApplicable:
					state = AgentGroupPresenceState.NotApplicable;
					break;
				case EnumAgentPresence.LastKnown:
					// LastKnown maps to LastKnown both ways; any value not listed
					// becomes Present.
					state = AgentGroupPresenceState.LastKnown;
					break;
			}

			return state;
		}

		/// <summary>
		/// Gets the enum agent presence from agent group presence state.
		/// </summary>
		/// <param name="value">The agent group presence state instance.</param>
		/// <returns>An instance of an enum agent presence.</returns>
		private static EnumAgentPresence GetEnumAgentPresenceFromAgentGroupPresenceState(AgentGroupPresenceState value)
		{
			var state = EnumAgentPresence.Present;

			switch (value)
			{
				case AgentGroupPresenceState.NotApplicable:
					state = EnumAgentPresence.NotApplicable;
					break;
				case AgentGroupPresenceState.NotPresent:
					state = EnumAgentPresence.Absent;
					break;
				case AgentGroupPresenceState.Present:
					state = EnumAgentPresence.Present;
					break;
				case AgentGroupPresenceState.LastKnown:
					state = EnumAgentPresence.LastKnown;
					break;
			}

			return state;
		}

		/// <summary>
		/// Gets the agent for the request by identifier with the caller being the employee authenticated.
		/// </summary>
		/// <param name="id">The unique identifier as a string.</param>
		/// <param name="caller">The caller.</param>
		/// <returns>An instance of an agent entity.</returns>
		/// <exception cref="DeviceNotFoundException">Thrown when a device was not found with the unique identifier specified.</exception>
		/// <exception cref="InvalidOperationException">Thrown when the caller does not have access to the device.</exception>
		private Agent GetAgentForRequest(string id, Employee caller = null)
		{
			// Loads all agents and matches in memory; the first fuzzy match wins.
			var match = (from item in
					 (new AgentCollection()).Load().OfType<Agent>()
							 where item.IsFuzzyIdentifierMatch(id)
							 select item).FirstOrDefault();
			if (match == null)
			{
				throw new DeviceNotFoundException(id);
			}

			// No caller is passed from the group endpoints, so the check there gets a null caller.
			if (!CheckDeviceAccess(caller, match))
			{
				throw new InvalidOperationException(ErrorReason.Security.ToString());
			}

			return match;
		}

		/// <summary>
		/// Gets the agent group for the request by identifier with the caller being the employee authenticated.
		/// </summary>
		/// <param name="id">The unique identifier as a string.</param>
		/// <param name="caller">The caller.</param>
		/// <returns>An instance of an agent group entity.</returns>
		/// <exception cref="DeviceNotFoundException">Thrown when a device was not found with the unique identifier specified.</exception>
		/// <exception cref="InvalidOperationException">Thrown when the caller does not have access to the device.</exception>
		private AgentGroup GetAgentGroupForRequest(string id, Employee caller = null)
		{
			var match = (from item in
					 new AgentGroupCollection().Load().OfType<AgentGroup>()
							 where item.IsFuzzyIdentifierMatch(id)
							 select item).FirstOrDefault();
			if (match == null)
			{
				throw new DeviceNotFoundException(id);
			}

			if (!CheckDeviceAccess(caller, match))
			{
				throw new InvalidOperationException(ErrorReason.Security.ToString());
			}

			return match;
		}

		/// <summary>
		/// Applies the model to the agent and saves it.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <param name="agent">The agent.</param>
		/// <returns>The saved agent.</returns>
		private async Task<Agent> AddOrUpdateAgent(AgentModel model, Agent agent)
		{
			agent.FirstName = model.FirstName;
			agent.LastName = model.LastName;

			agent.IsExternalHotDeskUserEnabled = model.IsExternalHotDeskingEnabled;
			agent.HotDeskUserExternalDialingPrefix = model.HotDeskExternalDialingPrefix;
			agent.HotDeskUserExternalNumber = model.HotDeskExternalNumber;

			agent.IsRealTime = model.IsRealTime;

			// Validate the updated agent instance.
			agent.Validate();

			if (!agent.IsValid)
			{
				throw new ValidationException(agent.BrokenRulesCollection);
			}

			// Save the agent.
			return await ConfigurationService.SaveEntity(agent);
		}

		/// <summary>
		/// Applies the model to the agent group and saves it.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <param name="group">The agent group.</param>
		/// <returns>The saved agent group.</returns>
		private async Task<AgentGroup> AddOrUpdateAgentGroup(AgentGroupModel model, AgentGroup group)
		{
			group.LoadAllMembers();

			Logger.Log(this, Level.Debug, "Model name is null: " + model.ToString());

			group.Name = model.Name;
			group.Reporting = model.Reporting;
			// Dialable defaults to the reporting number and is replaced by GroupIdNumber when one
			// is given.
			group.Dialable = model.Reporting;
			if (!string.IsNullOrEmpty(model.GroupIdNumber))
			{
				group.Dialable = model.GroupIdNumber;
			}

			if (model.IsRealTime.HasValue)
			{
				group.IsRealTime = model.IsRealTime.Value;
			}

			if (model.GroupUsesSkills.HasValue)
			{
				group.GroupUsesSkills = model.GroupUsesSkills.Value;
			}

			// Find the voice media server for the group.
			if (model.IsVoiceEnabled != null)
			{
				// IsVoiceEnabled is non-null here, so the ?? default never applies; null leaves
				// the voice flag unchanged.
				if ((model.IsVoiceEnabled ?? true))
				{
					MediaServerBase voiceMediaServer;
					if (!(string.IsNullOrEmpty(model.VoiceMediaServerRefId)))
					{
						// Guid.Parse throws FormatException on a malformed id; it is not a
						// ValidationException, so callers report it as 500 rather than 400.
						voiceMediaServer = MediaServerBase.GetByID(Guid.Parse(model.VoiceMediaServerRefId));
					}
					else
					{
						// Without an explicit server, the first voice-family server on the
						// caller's site is used.
						voiceMediaServer = (from item in
							new MediaServerCollection().Where(MediaServerBase.Properties.SiteRefId,
									  Caller.SiteRefId)
								.Where(MediaServerBase.Properties.MediaServerFamilyType, NodeFamilies.Voice)
								.Load()
							select item).FirstOrDefault();
					}
					if ((voiceMediaServer) == null)
					{
						throw new ValidationException(string.Format("Cannot enable agent group for voice because no voice media server exist. {0}", model.VoiceMediaServerRefId));
					}
					if (model.IsVoiceEnabled == true)
					{
						// A new group (empty MediaServerRefId) on a system with exactly one
						// voice-only media server takes that server, unless a
						// VoiceMediaServerRefId was given.
						if (@group.MediaServerRefId.Equals(Guid.Empty) && string.IsNullOrEmpty(model.VoiceMediaServerRefId) && LookUpManager.MediaServerVoiceOnly.Count == 1)
						{
							@group.MediaServerRefId = LookUpManager.MediaServerVoiceOnly.FirstOrDefault().ID;
						}
						else
						{
							@group.MediaServerRefId = voiceMediaServer.ID;
						}
					}
					@group.IsEnabledForVoice = true;
				}
				else
				{
					group.IsEnabledForVoice = false;
				}
			}

			var mediaServers = new MediaServerCollection().Load();
			if (model.IsSmsEnabled != null)
			{
				// Enabled only when requested and a server of that type exists on the caller's
				// site; asking for it without one throws below. A null flag leaves the group's
				// setting as it was.
				group.IsEnabledForSMS = (model.IsSmsEnabled.GetValueOrDefault(false) && (mediaServers.Any(m => (m.SiteRefId == this.Caller.SiteRefId) && m.MediaServerType == NodeTypes.SMS)));
				if (model.IsSmsEnabled.Value && group.IsEnabledForSMS == false)
				{
					throw new ValidationException(string.Format("Cannot enable agent group for sms because no sms media server exist."));
				}
			}

			// check for a chat media server
			if (model.IsChatEnabled != null)
			{
				group.IsEnabledForChat = (model.IsChatEnabled.GetValueOrDefault(false) && (mediaServers.Any(m => (m.SiteRefId == this.Caller.SiteRefId) && m.MediaServerType == NodeTypes.Chat)));
				if (model.IsChatEnabled.Value && group.IsEnabledForChat == false)
				{
					throw new ValidationException(string.Format("Cannot enable agent group for chat because no chat media server exist."));
				}
			}

			// check for an email media server
			if (model.IsEmailEnabled != null)
			{
				group.IsEnabledForEmail = (model.IsEmailEnabled.GetValueOrDefault(false) && (mediaServers.Any(m => (m.SiteRefId == this.Caller.SiteRefId) && m.MediaServerType == NodeTypes.EmailCE)));
				if (model.IsEmailEnabled.Value && group.IsEnabledForEmail == false)
				{
					throw new ValidationException(string.Format("Cannot enable agent group for email because no email media server exist."));
				}
			}

			// check for an open media server
			if (model.IsOpenMediaEnabled != null)
			{
				group.IsEnabledForOpenMedia = (model.IsOpenMediaEnabled.GetValueOrDefault(false) && (mediaServers.Any(m => (m.SiteRefId == this.Caller.SiteRefId) && m.MediaServerType == NodeTypes.OpenMedia)));
				if (model.IsOpenMediaEnabled.Value && group.IsEnabledForOpenMedia == false)
				{
					throw new ValidationException(string.Format("Cannot enable agent group for open media because no open media server exist."));
				}
			}

			// The group is saved before members are added, so it has a persisted ID for
			// AgentGroupRefID on each new member; the second save below happens only if adding
			// members changed it.
			var result = await ConfigurationService.SaveEntity(group);

			// Retrieve and process the embedded member resources.
			var members = model.GetEmbeddedResources<AgentGroupMemberModel>("members");
			if (members != null)
			{
				foreach (var member in members)
				{
					var employee = Employee.GetByID(member.Id);
					if (employee != null)
					{
						AddMemberToGroup(group, employee, member);
					}
				}
			}

			// Skipped when no members were embedded or none matched an employee, so the first
			// save's result is returned.
			if (group.IsDirty)
			{
				result = await ConfigurationService.SaveEntity(group);
			}

			return result;
		}

		/// <summary>
		/// Gets all agent groups as a OData collection.
		/// </summary>
		/// <param name="caller">The caller.</param>
		/// <returns>The resource collection.</returns>
		private ResourceCollection GetAllAgentGroupsAsODataCollection(Employee caller)
		{
			var collection = this.ODataMyCollection<AgentGroupModel>(
				odata =>
				{
					// First, load all agent groups.
					SearchQueryOption searchOption = odata.SearchQuery();
					AgentGroupCollection query;
					if (searchOption != null)
					{
						// with insensitive char search clause and + as space.
						var cleanSearchClause = searchOption.SearchClause.ToLowerInvariant().Replace("+", " ");
						query = (new AgentGroupCollection())
							.Where(AgentGroup.Properties.Name, cleanSearchClause, CriteriaOperator.Contains, CombinationOperator.Or)
							.Where(AgentGroup.Properties.Reporting, cleanSearchClause, CriteriaOperator.Contains, CombinationOperator.Or)
							.Load();
					}
					else
					{
						query = (new AgentGroupCollection()).Load();
					}

					return query.ToList()
						.OfType<AgentGroup>()
						.Where(
							item =>
							{
								if (!CheckDeviceAccess(caller, item))
								{
									return false;
								}

								return true;
							})
						.Select(
							item =>
							{
								// Convert the item to the outgoing model.
								var model = item.ToModel();
								AddLinks(base.Request, model);

								// Expand nested resources
								this.ExpandLinks(odata, model, item);

								return model;
							});
				});

			// Various additional type based links.
			collection.AddLink("agentgrouptemplate", collection.Links.self.href + "/{id}", true);

			return collection;
		}

		/// <summary>
		/// Determines whether the specified model already exists.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <param name="id">The identifier of the agent group to exclude, if any.</param>
		/// <returns>True if the agent group already exists.</returns>
		private bool checkExistingAgentGroup(AgentGroupModel model, string id)
		{
			//Agent groups with the same reporting number are restricted per device and per media
			bool isAgentGroupExist = false;
			var collection = LookUpManager.AgentGroupAll;
      // Groups sharing the reporting number, excluding the group being updated; on POST id is null
      // so every group is compared, since a Guid string never equals null.
      var relatedAgentGrp = collection.FindAll(x => x.Reporting == model.Reporting &&
                                                  x.ID.ToString() != id);
      bool isSameMedia = false;
      // With no group sharing the reporting number, the result is false regardless of media flags.
      if (relatedAgentGrp.Any())
      {
        if (model.IsVoiceEnabled.HasValue && model.IsVoiceEnabled.Value)
        {
          // For voice only, a clash also needs the same media server, compared as the Guid string
          // form against the model's raw VoiceMediaServerRefId; other media clash on the enabled
          // flag alone.
          isSameMedia = relatedAgentGrp.Any(g => g.IsEnabledForVoice && g.MediaServerRefId.ToString() == model.VoiceMediaServerRefId);
        }

        if (!isSameMedia)
        {
          if (model.IsChatEnabled.HasValue && model.IsChatEnabled.Value)
          {
            isSameMedia = relatedAgentGrp.Any(g => g.IsEnabledForChat);
          }
        }

        if (!isSameMedia)
        {
          if (model.IsEmailEnabled.HasValue && model.IsEmailEnabled.Value)
          {
            isSameMedia = relatedAgentGrp.Any(g => g.IsEnabledForEmail);
          }
        }

        if (!isSameMedia)
        {
          if (model.IsOpenMediaEnabled.HasValue && model.IsOpenMediaEnabled.Value)
          {
            isSameMedia = relatedAgentGrp.Any(g => g.IsEnabledForOpenMedia);
          }
        }

        if (!isSameMedia)
        {
          if (model.IsSmsEnabled.HasValue && model.IsSmsEnabled.Value)
          {
            isSameMedia = relatedAgentGrp.Any(g => g.IsEnabledForSMS);
          }
        }

        //No media added to agent group or all options not enabled
        if (!isSameMedia)
        {
          // A group with no media enabled clashes with any new group that has the same reporting
          // number, whatever media the new model asks for.
          isSameMedia = relatedAgentGrp.Any(g => !g.IsEnabledForChat &&
                                            !g.IsEnabledForEmail &&
                                            !g.IsEnabledForSMS &&
                                            !g.IsEnabledForVoice && 
                                            !g.IsEnabledForOpenMedia);
        }

        if (isSameMedia)
        {
          isAgentGroupExist = true;
        }
      }

      return isAgentGroupExist;
    }
	}
}
