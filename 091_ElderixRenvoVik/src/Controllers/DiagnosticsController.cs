/*
 * Serves the authenticated api/v1/diagnostics endpoints. Most actions read, add or remove realtime
 * monitors for one employee: they resolve the employee with GetEmployeeForRequest, apply a site
 * check when multi-tenant mode is on, and then call the monitor manager from mProviderManager. The
 * agent variants expand the employee to every agent EntityCache lists for that employee. Other
 * actions forward a router command over HTTP to the enterprise server, list SignalR groups for an
 * id, and write a client problem report into a log stream that is redirected per client. Across
 * the shared catch blocks, DeviceNotFoundException maps to 404 and other exceptions to 500.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using Newtonsoft.Json;
using jaltaRen.Application.Data;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using System;

namespace Elderix.RenvoVik.Controllers
{
	/// <summary>
	/// The Authorize attribute sits on the class, so every action below requires an authenticated
	/// caller before its own site check runs.
	/// </summary>
	[OpenApiTag("Diagnostics", Description = "Experimental<br />Provides administrative access to Diagnostic Commands")]
	[Authorize]
	[RoutePrefix("api/v1/diagnostics")]
	public class DiagnosticsController : BaseConfigApiController
	{
		/// <summary>
		/// Used only by GetSignalRConnectionsById to look up the groups for an id.
		/// </summary>
		private readonly ISignalRGroupService mSignalRGroupService;
		/// <summary>
		/// Sends the forwarded router command; the target Uri is passed alongside the request.
		/// </summary>
		private readonly IHttpClientService mHttpClient;
		/// <summary>
		/// Supplies the monitor manager, which is fetched again on each call rather than cached.
		/// </summary>
		private readonly IProviderManager mProviderManager;
		/// <summary>
		/// Read once in the constructor and fixed for this controller instance; when false, the
		/// site checks in the actions are skipped entirely.
		/// </summary>
		private readonly bool mIsMultiTenant;

		public DiagnosticsController(ISignalRGroupService signalRGroupService, IHttpClientService httpClient, IConfiguration configuration, ISecurity securityService, IObservableEntityCache entityCache, IProviderManager providerManager)
			: base(configuration, securityService, entityCache)
		{
			this.mSignalRGroupService = signalRGroupService;
			this.mHttpClient = httpClient;
			this.mProviderManager = providerManager;

			// Multi-tenant mode comes from Enterprise.UseSiteBasedSecurity. A failed lookup,
			// including a null enterprise that makes the property read throw, is logged and
			// rethrown, so the controller is never built and the request fails.
			try
			{
				Enterprise enterprise = this.EntityCache.GetDevice<Enterprise>(null);
				this.mIsMultiTenant = enterprise.UseSiteBasedSecurity;
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "Failed to determine if multi-tenant mode", ex);
				throw;
			}
		}

		/// <summary>
		/// Gets Employee Monitors for State Monitor
		/// </summary>
		/// <param name="id">Employee Id to connect to</param>
		/// <returns></returns>
		[Route("getEmployeeStateMonitor/{id}/", Name = "GetEmployeeStateMonitor")]
		public IHttpActionResult GetEmployeeStateMonitor(string id)
		{
			// A missing employee yields 400 rather than 404, because GetEmployeeForRequest returns
			// null instead of throwing.
			var employee = GetEmployeeForRequest(id);
			if (employee == null)
			{
				return this.BadRequest("Unable to find employee");
			}

			// Check if the caller has permission to access the employee
			if (mIsMultiTenant && !this.Caller.IsSystem && (this.Caller.SiteRefId != employee.SiteRefId))
			{
				// Reached only in multi-tenant mode, for a non-system caller whose SiteRefId
				// differs from the employee's; the response carries the name of
				// ErrorReason.Security.
				return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
			}

			try
			{
				// Returns the subscription count that the monitor manager reports for this
				// employee's state monitor.
				return Ok(mProviderManager
					.GetMonitorManager()
					.GetMonitorSubscriptions(eDATA_TYPE.EMP_STATE_RTCLIENT_MONITOR, employee.ID));
			}
			catch (UnauthorizedAccessException ex)
			{
				// An UnauthorizedAccessException is mapped to a 500 without the exception details,
				// unlike the 401 used for SignalR lookups.
				Logger.Log(this, ex);
				return this.InternalServerError();
			}
			catch (DeviceNotFoundException ex)
			{
				Logger.Log(this, ex);
				return this.NotFound();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		/// <summary>
		/// Adds an Employee Monitor for State Monitor
		/// </summary>
		/// <param name="id">Employee Id to connect to</param>
		/// <returns></returns>
		[Route("addEmployeeStateMonitor/{id}/{skipIfContained?}", Name = "PostEmployeeStateMonitor")]
		public IHttpActionResult PostEmployeeStateMonitor(string id, bool skipIfContained = true)
		{
			var employee = GetEmployeeForRequest(id);
			if (employee == null)
			{
				return this.BadRequest("Unable to find employee");
			}

			// Check if the caller has permission to access the employee
			if (mIsMultiTenant && !this.Caller.IsSystem && (this.Caller.SiteRefId != employee.SiteRefId))
			{
				return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
			}

			try
			{
				// With the default skipIfContained=true, the monitor is added only when
				// ContainsMonitor is false. With false, AddEmployeeMonitor runs even when a
				// monitor already exists.
				if (!skipIfContained || !mProviderManager.GetMonitorManager().ContainsMonitor(eDATA_TYPE.EMP_STATE_RTCLIENT_MONITOR, employee.ID))
				{
					Logger.Log(this, Level.Debug, "PostEmployeeStateMonitor: Adding Employee State Monitor for Employee {0}", employee.Name);
					mProviderManager.GetMonitorManager().AddEmployeeMonitor(employee.ID);
				}
				// The success text is the same whether the add ran or was skipped.
				return Ok(string.Format("Added Employee State monitor for {0}", employee.Name));
			}
			catch (UnauthorizedAccessException ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError();
			}
			catch (DeviceNotFoundException ex)
			{
				Logger.Log(this, ex);
				return this.NotFound();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		/// <summary>
		/// Remove an Employee Monitor for Employee State Monitoring
		/// </summary>
		/// <param name="id">Employee Id to connect to</param>
		/// <returns></returns>
		[Route("removeEmployeeStateMonitor/{id}/", Name = "DeleteEmployeeStateMonitor")]
		public IHttpActionResult DeleteEmployeeStateMonitor(string id)
		{
			var employee = GetEmployeeForRequest(id);
			if (employee == null)
			{
				return this.BadRequest("Unable to find employee");
			}

			// Check if the caller has permission to access the employee
			if (mIsMultiTenant && !this.Caller.IsSystem && (this.Caller.SiteRefId != employee.SiteRefId))
			{
				return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
			}

			try
			{
				Logger.Log(this, Level.Debug, "DeleteEmployeeStateMonitor: Removing Employee State Monitor for Employee {0}", employee.Name);
				// No ContainsMonitor check is made first, so the removal is attempted whether or
				// not a monitor is registered.
				mProviderManager.GetMonitorManager().RemoveEmployeeMonitor(employee.ID);
				return Ok(string.Format("Removed Employee State monitor for {0}", employee.Name));
			}
			catch (UnauthorizedAccessException ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError();
			}
			catch (DeviceNotFoundException ex)
			{
				Logger.Log(this, ex);
				return this.NotFound();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		/// <summary>
		/// Gets Agent Monitors for State Monitor
		/// </summary>
		/// <param name="id">Employee Id to connect to</param>
		/// <returns></returns>
		[Route("getAgentStateMonitors/{id}/", Name = "GetAgentStateMonitors")]
		public IHttpActionResult GetAgentStateMonitors(string id)
		{
			var employee = GetEmployeeForRequest(id);
			if (employee == null)
			{
				return this.BadRequest("Unable to find employee");
			}

			// Check if the caller has permission to access the employee
			if (mIsMultiTenant && !this.Caller.IsSystem && (this.Caller.SiteRefId != employee.SiteRefId))
			{
				return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
			}

			try
			{
				// Keyed by agent ID, with each value the state-monitor subscription count.
				// Dictionary.Add throws on a repeated agent ID, which the general catch turns into
				// a 500.
				var agentDictionary = new Dictionary<Guid, int>();
				// ToList materialises the agent list before iterating; an employee with no agents
				// returns an empty dictionary with 200.
				EntityCache.GetAgentsByEmployeeId(employee.ID).ToList().ForEach(agent =>
				{
					agentDictionary.Add(agent.ID, mProviderManager.GetMonitorManager().GetMonitorSubscriptions(eDATA_TYPE.AGTSTATE_RTCLIENT_MONITOR, agent.ID));
				});

				return Ok(agentDictionary);
			}
			catch (UnauthorizedAccessException ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError();
			}
			catch (DeviceNotFoundException ex)
			{
				Logger.Log(this, ex);
				return this.NotFound();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		/// <summary>
		/// Adds an Agent Monitor for State Monitor
		/// </summary>
		/// <param name="id">Employee Id to connect to</param>
		/// <returns></returns>
		[Route("addAgentStateMonitors/{id}/{skipIfContained?}", Name = "PostAgentStateMonitors")]
		public IHttpActionResult PostAgentStateMonitors(string id, bool skipIfContained = true)
		{
			var employee = GetEmployeeForRequest(id);
			if (employee == null)
			{
				return this.BadRequest("Unable to find employee");
			}

			// Check if the caller has permission to access the employee
			if (mIsMultiTenant && !this.Caller.IsSystem && (this.Caller.SiteRefId != employee.SiteRefId))
			{
				return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
			}

			try
			{
				// Each agent is handled in turn. If one call throws, agents already processed keep
				// their new monitors and the rest are skipped, since nothing is rolled back.
				EntityCache.GetAgentsByEmployeeId(employee.ID).ToList().ForEach(agent =>
				{
					// Same skip rule as the employee case, checked per agent. Example: three
					// agents, one already monitored, skipIfContained=true gives two
					// AddAgentMonitor calls.
					if (!skipIfContained || !mProviderManager.GetMonitorManager().ContainsMonitor(eDATA_TYPE.AGTSTATE_RTCLIENT_MONITOR, agent.ID))
					{
						Logger.Log(this, Level.Debug, "PostAgentStateMonitors: Adding Agent State Monitor for agent {0} for employee {1}", agent.ID, employee.Name);
						mProviderManager.GetMonitorManager().AddAgentMonitor(agent.ID);
					}
				});

				// Returned even when every agent was skipped or the employee has no agents.
				return Ok(string.Format("Added Agent State monitors for {0}", employee.Name));
			}
			catch (UnauthorizedAccessException ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError();
			}
			catch (DeviceNotFoundException ex)
			{
				Logger.Log(this, ex);
				return this.NotFound();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		/// <summary>
		/// Remove an Agent Monitor for Agent State Monitoring
		/// </summary>
		/// <param name="id">Employee Id to connect to</param>
		/// <returns></returns>
		[Route("removeAgentStateMonitors/{id}/", Name = "DeleteAgentStateMonitors")]
		public IHttpActionResult DeleteAgentStateMonitors(string id)
		{
			var employee = GetEmployeeForRequest(id);
			if (employee == null)
			{
				return this.BadRequest("Unable to find employee");
			}

			// Check if the caller has permission to access the employee
			if (mIsMultiTenant && !this.Caller.IsSystem && (this.Caller.SiteRefId != employee.SiteRefId))
			{
				return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
			}

			try
			{
				// Removes each agent's state monitor unconditionally. A failure partway leaves the
				// earlier agents already removed.
				EntityCache.GetAgentsByEmployeeId(employee.ID).ToList().ForEach(agent =>
				{
					Logger.Log(this, Level.Debug, "DeleteAgentStateMonitors: Removing Agent State Monitor for agent {0} for employee {1}", agent.ID, employee.Name);
					mProviderManager.GetMonitorManager().RemoveAgentMonitor(agent.ID);
				});

				return Ok(string.Format("Removed Agent State monitors for {0}", employee.Name));
			}
			catch (UnauthorizedAccessException ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError();
			}
			catch (DeviceNotFoundException ex)
			{
				Logger.Log(this, ex);
				return this.NotFound();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		/// <summary>
		/// Gets Agent Monitors for Inbox Monitor
		/// </summary>
		/// <param name="id">Employee Id to connect to</param>
		/// <returns></returns>
		[Route("getAgentInboxMonitors/{id}/", Name = "GetAgentInboxMonitors")]
		public IHttpActionResult GetAgentInboxMonitors(string id)
		{
			var employee = GetEmployeeForRequest(id);
			if (employee == null)
			{
				return this.BadRequest("Unable to find employee");
			}

			// Check if the caller has permission to access the employee
			if (mIsMultiTenant && !this.Caller.IsSystem && (this.Caller.SiteRefId != employee.SiteRefId))
			{
				return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
			}

			try
			{
				// Same shape as the state-monitor dictionary, but counts subscriptions of type
				// AgentInboxMonitor.
				var agentInboxDictionary = new Dictionary<Guid, int>();
				EntityCache.GetAgentsByEmployeeId(employee.ID).ToList().ForEach(agent =>
				{
					agentInboxDictionary.Add(agent.ID, mProviderManager.GetMonitorManager().GetMonitorSubscriptions(eDATA_TYPE.AgentInboxMonitor, agent.ID));
				});

				return Ok(agentInboxDictionary);
			}
			catch (UnauthorizedAccessException ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError();
			}
			catch (DeviceNotFoundException ex)
			{
				Logger.Log(this, ex);
				return this.NotFound();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		/// <summary>
		/// Adds an Agent Monitor for Inbox Monitor
		/// </summary>
		/// <param name="id">Employee Id to connect to</param>
		/// <returns></returns>
		[Route("addAgentInboxMonitors/{id}/{skipIfContained?}", Name = "PostAgentInboxMonitors")]
		public IHttpActionResult PostAgentInboxMonitors(string id, bool skipIfContained = true)
		{
			var employee = GetEmployeeForRequest(id);
			if (employee == null)
			{
				return this.BadRequest("Unable to find employee");
			}

			// Check if the caller has permission to access the employee
			if (mIsMultiTenant && !this.Caller.IsSystem && (this.Caller.SiteRefId != employee.SiteRefId))
			{
				return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
			}

			try
			{
				EntityCache.GetAgentsByEmployeeId(employee.ID).ToList().ForEach(agent =>
				{
					// The existence check uses AgentInboxMonitor, while the add below goes through
					// AddAcdConversationMontior. A change to one should keep the other in step.
					if (!skipIfContained || !mProviderManager.GetMonitorManager().ContainsMonitor(eDATA_TYPE.AgentInboxMonitor, agent.ID))
					{
						Logger.Log(this, Level.Debug, "PostAgentInboxMonitors: Adding Agent Inbox Monitor for agent {0} for employee {1}", agent.ID, employee.Name);
						mProviderManager.GetMonitorManager().AddAcdConversationMontior(agent.ID);
					}
				});

				return Ok(string.Format("Added Agent Inbox monitors for {0}", employee.Name));
			}
			catch (UnauthorizedAccessException ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError();
			}
			catch (DeviceNotFoundException ex)
			{
				Logger.Log(this, ex);
				return this.NotFound();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		/// <summary>
		/// Remove an Agent Monitor for Agent Inbox Monitoring
		/// </summary>
		/// <param name="id">Employee Id to connect to</param>
		/// <returns></returns>
		[Route("removeAgentInboxMonitors/{id}/", Name = "DeleteAgentInboxMonitors")]
		public IHttpActionResult DeleteAgentInboxMonitors(string id)
		{
			var employee = GetEmployeeForRequest(id);
			if (employee == null)
			{
				return this.BadRequest("Unable to find employee");
			}

			// Check if the caller has permission to access the employee
			if (mIsMultiTenant && !this.Caller.IsSystem && (this.Caller.SiteRefId != employee.SiteRefId))
			{
				return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
			}

			try
			{
				EntityCache.GetAgentsByEmployeeId(employee.ID).ToList().ForEach(agent =>
				{
					Logger.Log(this, Level.Debug, "DeleteAgentInboxMonitors: Removing Agent Inbox Monitor for agent {0} for employee {1}", agent.ID, employee.Name);
					// Inbox removal is the counterpart of AddAcdConversationMontior above and is
					// attempted for every agent without a contains check.
					mProviderManager.GetMonitorManager().RemoveAcdConversationMontior(agent.ID);
				});

				return Ok(string.Format("Removed Agent Inbox monitors for {0}", employee.Name));
			}
			catch (UnauthorizedAccessException ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError();
			}
			catch (DeviceNotFoundException ex)
			{
				Logger.Log(this, ex);
				return this.NotFound();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		#region proxy to OlympusBridge

		/// <summary>
		/// post request a diagnostics command and will forward to OlympusBridge on specified host
		/// </summary>
		/// <param name="commandModel">DiagnosticRouterCommandModel</param>
		/// <returns></returns>
		[Route("router",
			Name = "PostRouterCommand")]
		public async Task<IHttpActionResult> PostRouterCommand([FromBody] DiagnosticRouterCommandModel commandModel)
		{
			// A body that cannot be bound to DiagnosticRouterCommandModel arrives as null and is
			// rejected before any outbound call.
			if (commandModel == null)
			{
				return this.BadRequest("Unable to retreive command model from body");
			}

			try
			{
				// The target host is the enterprise device's ServerIPAddress. The path and port
				// 5029 are fixed in the next line.
				var enterprise = this.EntityCache.GetDevice<Enterprise>(e => e != null);
				var uriStr = string.Format("http://{0}:5029/api/v1/routingdiagnostic", enterprise.ServerIPAddress);

				Logger.Log(this, Level.Debug, "PostRouterCommand: Uri {0}", uriStr);

				// The model is re-serialised with Json.NET as UTF-8 JSON, so the forwarded body
				// reflects only the fields bound from the incoming request.
				var stringContent = new StringContent(JsonConvert.SerializeObject(commandModel), Encoding.UTF8, "application/json");

				var request = new HttpRequestMessage(HttpMethod.Post, uriStr)
				{
					Content = stringContent
				};

				var response = await this.mHttpClient.SendAsync(request, new Uri(uriStr));
				// Only 200 and 202 are passed through. Any other status, for example 404 from the
				// remote side, becomes a bare 500 with the remote body discarded.
				if (response.StatusCode == HttpStatusCode.OK ||
					response.StatusCode == HttpStatusCode.Accepted)
				{
					// The remote body is deserialised as dynamic and returned as-is in the Ok
					// result.
					var responseBody = await response.Content.ReadAsAsync<dynamic>();
					return this.Ok(responseBody);
				}

				return this.InternalServerError();
			}
			catch (UnauthorizedAccessException ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError();
			}
			catch (DeviceNotFoundException ex)
			{
				Logger.Log(this, ex);
				return this.NotFound();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		#endregion

		/// <summary>
		/// Gets the SignalR connection Ids for the specified id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		[Route("signalr/{id}",
			Name = "GetSignalRConnectionsById")]
		[ResponseType(typeof(List<string>))]
		public IHttpActionResult GetSignalRConnectionsById(string id)
		{
			try
			{
				// When the id matches an employee, the same site check as the monitor actions
				// applies before the id goes to the group service.
				if (mIsMultiTenant && !this.Caller.IsSystem)
				{
					// Only resolved for multi-tenant, non-system callers. An id that matches no
					// employee skips the check and also writes an error entry through
					// GetEmployeeForRequest.
					var employee = GetEmployeeForRequest(id);
					if (employee != null && this.Caller.SiteRefId != employee.SiteRefId)
					{
						return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
					}
				}
				// The id is passed to the group service unchanged, so it is not limited to
				// employee ids.
				return Ok(mSignalRGroupService.GetGroups(id));
			}
			catch (UnauthorizedAccessException ex)
			{
				Logger.Log(this, ex);
				// Unlike the other actions, this one maps UnauthorizedAccessException to 401.
				return this.Unauthorized();
			}
			catch (DeviceNotFoundException ex)
			{
				Logger.Log(this, ex);
				return this.NotFound();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		/// <summary>
		/// Generate diagnostic log files
		/// </summary>
		/// <param name="report"></param>
		/// <returns></returns>
		[Route("",
			Name = "PostDiagnostics")]
		public IHttpActionResult PostDiagnostics([FromBody] ProblemReportModel report)
		{
			// Validate client
			if (report == null)
			{
				return this.BadRequest("Unable to retreive problem report from body");
			}

			try
			{
				// The token ties this report's lines to one redirect stream. Example: Application
				// "Web Client" and caller "ops admin" give "Web Client_ops admin", then
				// "Web_Client_ops_admin" before URL path encoding.
				var user = (string.IsNullOrEmpty(this.Caller.Name) ? "Unknown" : this.Caller.Name);
				// A null Application formats as empty, so the token starts with "_" even though
				// the header shows "Unknown".
				var token = string.Format("{0}_{1}", report.Application, user);
				token = token.Replace(" ", "_");
				token = HttpUtility.UrlPathEncode(token);

				//Allows logs display in Live Log Stream
				SetupRedirectsLog(token);

				//Write Problem Report to the report log
				var prompt = this.GenerateProblemReportLogHeader(report);
				// The header is logged after SetupRedirectsLog, so it lands in the redirected
				// client file ahead of the client lines.
				Logger.Log(Level.Debug, new Token(token), prompt);

				//Redirect client LOGS to the report LOG
				if (report.Logs != null)
				{
					// Lines are logged in the order given. A null element throws at line.Length;
					// the lines before it are already logged and the request returns 500.
					foreach (var line in report.Logs)
					{
						var level = Level.Debug;
						var prefix = "info";
						// Only lines longer than nine characters are classified. Shorter ones keep
						// the "info" prefix and log at Debug, so "error: x" is Debug.
						if (line.Length > 9)
						{
							// Nine characters fit "[warning]" and "[verbose]" exactly. Example:
							// "[Error] timeout" gives "[error] t" after lowering, which starts
							// with "[error]" and logs at Error.
							prefix = line.Substring(0, 9);
						}
						prefix = prefix.ToLower();
						// Matching is case-insensitive because of ToLower. Info, debug, verbose
						// and any unrecognised prefix all end up at Debug; only error and warn
						// prefixes change the level.
						if (prefix.StartsWith("[error]") || prefix.StartsWith("error"))
						{
							level = Level.Error;
						}
						else if (prefix.StartsWith("[info]") || prefix.StartsWith("info"))
						{
							level = Level.Debug;
						}
						else if (prefix.StartsWith("[warning]") || prefix.StartsWith("[warn]") || prefix.StartsWith("warning") || prefix.StartsWith("warn"))
						{
							level = Level.Warning;
						}
						else if (prefix.StartsWith("[debug]") || prefix.StartsWith("[verbose]") || prefix.StartsWith("debug") || prefix.StartsWith("verbose"))
						{
							level = Level.Debug;
						}
						Logger.Log(level, new Token(token), line);
					}
				}

				// Returns 200 with no body. A failure inside SetupRedirectsLog does not reach here
				// because that method logs and swallows it.
				return this.Ok();
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return this.InternalServerError(ex);
			}
		}

		/// <summary>
		/// Generates a problem report/diag logfile
		/// </summary>
		/// <param name="report"></param>
		/// <returns></returns>
		private string GenerateProblemReportLogHeader(ProblemReportModel report)
		{
			var sb = new StringBuilder();
			// Empty or null caller name and application fall back to "Unknown", and a missing
			// description prints as empty.
			var user = (string.IsNullOrEmpty(this.Caller.Name) ? "Unknown" : this.Caller.Name);
			var application = (string.IsNullOrEmpty(report.Application) ? "Unknown" : report.Application);
			// Header values come from the incoming request; a missing Host header formats as empty
			// text in the header.
			var host = this.Request.Headers.Host;
			var agent = this.Request.Headers.UserAgent.ToString();
			var description = (string.IsNullOrEmpty(report.Description) ? "" : report.Description);

			// The leading blank line separates the report block from the log prefix on the first
			// line.
			sb.AppendLine("");
			sb.AppendLine("Problem Report:");
			sb.AppendLine(string.Format("  Application: {0}", application));
			sb.AppendLine(string.Format("  User: {0}", user));
			sb.AppendLine(string.Format("  Host: {0}", host));
			sb.AppendLine(string.Format("  User Agent: {0}", agent));
			sb.AppendLine(string.Format("  Description: {0}", description));

			return sb.ToString();
		}

		private Employee GetEmployeeForRequest(string id)
		{
			// When HelloIsItMeYourLookingFor(id) is true, the id is replaced by the caller's Id,
			// or by the string form of Guid.Empty when the caller Id is null or empty.
			if (HelloIsItMeYourLookingFor(id))
			{
				id = !string.IsNullOrEmpty(this.Caller.Id) ? this.Caller.Id : Guid.Empty.ToString();
			}

			// Returns the cached Employee for which IsFuzzyIdentifierMatch accepts the id; the
			// GetDevice call is also expected to return null when none matches.
			Employee employee = EntityCache.GetDevice<Employee>(employee => employee.IsFuzzyIdentifierMatch(id.ToString()));
			if (employee == null)
			{
				// Logged at Error for every unmatched id, including the SignalR lookups that only
				// use this as an optional check.
				Logger.Log(this, Level.Error, "GetEmployeeForRequest - Employee not found - Employee ID: [{0}]", id);
				// The method returns null, so the callers' null checks handle a missing employee.
				return null;
			}
			return employee;
		}

		/// <summary>
		/// Setup a log following stream for a diag report - connects the dots between the websites activity and the logs
		/// </summary>
		/// <param name="token">Token to use to connect logging stream with log file</param>
		/// <returns></returns>
		private void SetupRedirectsLog(string token)
		{
			try
			{
				//Filename pattern to look for when spidering for messages 
				var file = string.Format("{0}.{1}.log", token, Caller.Id);

				//remove bad filename characters
				char[] invalidFilenameChars = Path.GetInvalidFileNameChars();
				// The file name is "{token}.{Caller.Id}.log" with every invalid file-name
				// character dropped, and it is placed under a Clients folder inside
				// Common.LogsDir.
				string sanitizedFilename = new string(file.Where(c => !invalidFilenameChars.Contains(c)).ToArray());

				//file redirect log path
				var path = new FileInfo(Path.Combine(Path.Combine(Common.LogsDir, "Clients"), sanitizedFilename));

				// RemoveRedirects for the token runs before SetupRedirects, so a repeated report
				// re-registers the token against the path built here.
				Logger.RuntimeRedirects.RemoveRedirects(token);
				Logger.RuntimeRedirects.SetupRedirects(path, token);
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, so the report is still written through the
				// normal logger even without a client file.
				Logger.Log(ex);
			}
		}
	}
}
