/*
 * Relays survey messages among connected SignalR clients. Each method logs at debug level and
 * rebroadcasts to every connected client, including the sender. The agent id travels in the
 * payload and is never used to choose recipients.
 */
using System;
using Microsoft.AspNet.SignalR;
using jaltaRen.Framework.Common.Logging;
using Elderix.RenvoVik.Hubs;
using Microsoft.AspNet.SignalR.Hubs;
using Elderix.RenvoVik.Models;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using Elderix.RenvoVik.Services;

namespace Elderix.RenvoVik.Hubs
{
	[Microsoft.AspNet.SignalR.Hubs.HubName("surveyHub")]
	[Microsoft.AspNet.SignalR.Authorize]
	public class SurveyHub : Hub
	{
		public void Ping()
		{
			this.Log(Level.Debug, "Ping");
			// Unlike the other methods, the reply goes only to the caller, carrying the server's
			// local time.
			Clients.Caller.ping(DateTime.Now);
		}

		public void Start(string agentId)
		{
			this.Log(Level.Debug, "Starting survey with [{0}]...", agentId);
			Clients.All.start(agentId);
		}
			
		public void Ask(string agentId, QuestionModel question)
		{
			this.Log(Level.Debug, "Asking [{0}] the question [{1}]...", agentId, question);
			// The agentId is only logged. Every client receives the question alone, without any
			// indication of which agent it was meant for.
			Clients.All.ask(question);
		}

		public void Stop(string agentId)
		{
			this.Log(Level.Debug, "Stopping survey with [{0}]", agentId);
			Clients.All.stop(agentId);
		}

		public void Ready(string agentId)
		{
			this.Log(Level.Debug, "{0} is ready for a question", agentId);
			Clients.All.ready(agentId);
		}

		public void Respond(string agentId, string response)
		{
			this.Log(Level.Debug, "{0} responsded with {1}", agentId, response);
			Clients.All.respond(agentId, response);
		}
	}
}
