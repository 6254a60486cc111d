/*
 * Works out which media agents an employee should have after an update and attaches them to the
 * employee business object. For voice, then chat, email, SMS and open media, the matching flag on
 * the incoming model picks one of three paths: true creates an agent or reuses the existing one,
 * false passes the existing agent to a historical-marking helper, and null just picks up whatever
 * agent is already assigned. Each path first checks that a non-historical media server of that
 * kind exists in the lookup. Every agent collected is then stamped with the employee's names,
 * reporting value and ID, validated, and assigned back to the employee.
 */
using Csla;
using System;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web.Http;
using jaltaRen.Configuration.BusinessObjects;
using Elderix.DralelioConfig.Models;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using NSwag.Annotations;

namespace Elderix.DralelioConfig.Controllers
{
	[OpenApiTag("Employee", Description = "Using the keyword \"me\" instead of an ID will return data in the context of the calling user.")]
	[Authorize]
	public partial class EmployeeController : BaseConfigApiController
	{
		/// <summary>
		/// Reads the employee's current agents, so it must be given an already loaded employee; it
		/// returns that same instance, changed in place. Nothing awaited here does real
		/// asynchronous work.
		/// </summary>
		private async Task<Employee> UpsertEmployeeForMediaTypes(EmployeeModel newOrModifiedItem, Employee user)
		{
			// Collects every agent whose fields are refreshed and then reassigned at the end. An
			// agent is added only by an enable or unchanged path, or possibly by the create
			// helpers that receive this list. Agents handed to the historical-marking helpers are
			// not added.
			List<Agent> agentsToCommit = new List<Agent>();
			// This must run before any query on AssignedAgents, because all the checks below read
			// that collection.
			user.LoadAssignedAgents();
            // Each media type has an enable block and a separate disable/unchanged block. Both
            // test the same flag, but only one of them acts, because the inner checks are on
            // opposite values.
            if (newOrModifiedItem.IsEnabledForVoice != null)
			{
                if (newOrModifiedItem.IsEnabledForVoice.Value)
                {
                    // The agent branch runs only if at least one non-historical voice server of an
                    // accepted node type exists. Otherwise enabling is refused and only an error
                    // is logged.
                    if (LookUpManager.MediaServerVoiceOnly.Where(ms => !ms.IsHistorical && mVoiceNodeTypes.Contains(ms.MediaServerType)).Any())
                    {
                        // A voice agent is created only when the employee has none of any voice
                        // node type. Asking to enable voice twice reuses the existing agents
                        // rather than adding a duplicate.
                        if (!user.AssignedAgents.Where(agent => mVoiceNodeTypes.Contains(agent.MediaServerType)).Any())
                        {
                            CreateVoiceAgent(agentsToCommit, newOrModifiedItem, user);
                        }
                        else
                        {
                            // Unlike the other media types, voice queues every matching agent, not
                            // just the first one.
                            var voiceItems = user.AssignedAgents.Where(agent => mVoiceNodeTypes.Contains(agent.MediaServerType)).ToList();
                            agentsToCommit.AddAll(voiceItems);
                        }
                    }
                    else
                    {
                        // Nothing is thrown. The rest of the method still runs and the employee
                        // keeps the voice agents it had.
                        Logger.Log(this, Level.ERROR,
                            "{0} - A request was made to enable voice on an employee, but the server has no voice media server!",
                            this);
                    }
                }
		    }

				
			// A null flag means the request leaves voice as it is. That case is handled by the
			// else branch below.
			if (newOrModifiedItem.IsEnabledForVoice != null)
			{
                if(!newOrModifiedItem.IsEnabledForVoice.Value)
                {
                    if (LookUpManager.MediaServerVoiceOnly.Where(ms => !ms.IsHistorical && mVoiceNodeTypes.Contains(ms.MediaServerType)).Any())
                    {
                        if (user.AssignedAgents.Where(agent => mVoiceNodeTypes.Contains(agent.MediaServerType)).Any())
                        {
                            // Receives the model and the employee rather than the commit list. The
                            // disabled agent therefore does not get the name and reporting refresh
                            // at the end.
                            SetVoiceAgentAsHistorical(newOrModifiedItem, user);
                        }
                    } else {
                        Logger.Log(this, Level.ERROR,
                            "{0} - A request was made to disable voice on an employee, but the server has no voice media server!",
                            this);
                    }
                }
			}
			
			else
			{
                
                // Unchanged voice: if a live voice server exists and the employee has voice
                // agents, those agents are still queued so that a name or reporting change reaches
                // them. If no server exists, nothing happens and nothing is logged.
                if (LookUpManager.MediaServerVoiceOnly.Where(ms => !ms.IsHistorical && mVoiceNodeTypes.Contains(ms.MediaServerType)).Any())
                {

                    if (user.AssignedAgents.Where(agent => mVoiceNodeTypes.Contains(agent.MediaServerType)).Any())
                    {
                        var voiceItems = user.AssignedAgents.Where(agent => mVoiceNodeTypes.Contains(agent.MediaServerType)).ToList();
                        agentsToCommit.AddAll(voiceItems);
                    }
                }
			}

            // Chat accepts only the CFSB node type, for both the lookup servers and the employee's
            // agents.
            NodeTypes[] avChatServers = { NodeTypes.CFSB };

            if (newOrModifiedItem.IsEnabledForChat != null)
            {
                if (newOrModifiedItem.IsEnabledForChat.Value)
                {
                    if (LookUpManager.ChatMediaServerOnly.Where(ms => !ms.IsHistorical && avChatServers.Contains(ms.MediaServerType)).Any())
                    {
                        // cChat tells the shared multimedia helper which kind of agent to build.
                        // Email, SMS and open media call the same helper with their own constants.
                        if (!user.AssignedAgents.Where(agent => avChatServers.Contains(agent.MediaServerType)).Any())
                        {
                            CreateMultiMediaAgent(agentsToCommit, newOrModifiedItem, user, cChat);
                        }
                        else
                        {
                            // FirstOrDefault cannot return null here, because the Any check just
                            // above confirmed a match in the same collection. Only one chat agent
                            // is queued even if several exist.
                            var chatItem = user.AssignedAgents.Where(agent => avChatServers.Contains(agent.MediaServerType))
                                .FirstOrDefault();
                            agentsToCommit.Add(chatItem);
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.ERROR,
                            "{0} - A request was made to enable chat on an employee, but the server has no chat media server!",
                            this);
                    }
                }
            }

            // Example: with IsEnabledForChat set to false, a live CFSB server and an existing CFSB
            // agent, the agent goes to SetMultiMediaAgentAsHistorical and is left out of
            // agentsToCommit.
            if (newOrModifiedItem.IsEnabledForChat != null)
            {
                if(!newOrModifiedItem.IsEnabledForChat.Value)
                {
                    if (LookUpManager.ChatMediaServerOnly.Where(ms => !ms.IsHistorical && avChatServers.Contains(ms.MediaServerType)).Any())
                    {
                        if (user.AssignedAgents.Where(agent => avChatServers.Contains(agent.MediaServerType)).Any())
                        {
                            // Receives the same cChat constant used for creation, so it targets
                            // the chat agent.
                            SetMultiMediaAgentAsHistorical(user, cChat);
                        }
                    } else {
                        Logger.Log(this, Level.ERROR,
                            "{0} - A request was made to disable chat on an employee, but the server has no chat media server!",
                            this);
                    }
                }
            }

            else
            {

                // The unchanged-chat path mirrors voice, but it queues only the first matching
                // chat agent.
                if (LookUpManager.ChatMediaServerOnly.Where(ms => !ms.IsHistorical && avChatServers.Contains(ms.MediaServerType)).Any())
                {

                    if (user.AssignedAgents.Where(agent => avChatServers.Contains(agent.MediaServerType)).Any())
                    {
                        var chatItem = user.AssignedAgents.Where(agent => avChatServers.Contains(agent.MediaServerType))
                            .FirstOrDefault();
                        agentsToCommit.Add(chatItem);

                    }
                }

            }

            // The email, SMS and open media sections below repeat the chat pattern, each with its
            // own lookup list, node type and agent constant.
            NodeTypes[] avEmailServers = { NodeTypes.Email };

            if (newOrModifiedItem.IsEnabledForEmail != null)
            {
                if (newOrModifiedItem.IsEnabledForEmail.Value)
                {
                    if (LookUpManager.EmailMediaServerOnly.Where(ms => !ms.IsHistorical && avEmailServers.Contains(ms.MediaServerType)).Any())
                    {
                        if (!user.AssignedAgents.Where(agent => avEmailServers.Contains(agent.MediaServerType)).Any())
                        {
                            CreateMultiMediaAgent(agentsToCommit, newOrModifiedItem, user, cEmail);
                        }
                        else
                        {
                            var emailItem = user.AssignedAgents.Where(agent => avEmailServers.Contains(agent.MediaServerType))
                                .FirstOrDefault();
                            agentsToCommit.Add(emailItem);
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.ERROR,
                            "{0} - A request was made to enable email on an employee, but the server has no email media server!",
                            this);
                    }
                }
            }

            if (newOrModifiedItem.IsEnabledForEmail != null)
            {
                if (!newOrModifiedItem.IsEnabledForEmail.Value)
                {
                    if (LookUpManager.EmailMediaServerOnly.Where(ms => !ms.IsHistorical && avEmailServers.Contains(ms.MediaServerType)).Any())
                    {
                        if (user.AssignedAgents.Where(agent => avEmailServers.Contains(agent.MediaServerType)).Any())
                        {
                            SetMultiMediaAgentAsHistorical(user, cEmail);
                        }
                    } else {
                        Logger.Log(this, Level.ERROR,
                            "{0} - A request was made to disable email on an employee, but the server has no email media server!",
                            this);
                    }
                }
            }

            else
            {

                if (LookUpManager.EmailMediaServerOnly.Where(ms => !ms.IsHistorical && avEmailServers.Contains(ms.MediaServerType)).Any())
                {

                    if (user.AssignedAgents.Where(agent => avEmailServers.Contains(agent.MediaServerType)).Any())
                    {
                        var emailItem = user.AssignedAgents.Where(agent => avEmailServers.Contains(agent.MediaServerType))
                            .FirstOrDefault();
                        agentsToCommit.Add(emailItem);

                    }
                }

            }

            // SMS servers and agents are matched only on the SmsESag node type.
            NodeTypes[] avSmsServers = { NodeTypes.SmsESag };

            if (newOrModifiedItem.IsEnabledForSMS != null)
            {
                if (newOrModifiedItem.IsEnabledForSMS.Value)
                {
                    if (LookUpManager.SmsMediaServerOnly.Where(ms => !ms.IsHistorical && avSmsServers.Contains(ms.MediaServerType)).Any())
                    {
                        if (!user.AssignedAgents.Where(agent => avSmsServers.Contains(agent.MediaServerType)).Any())
                        {
                            CreateMultiMediaAgent(agentsToCommit, newOrModifiedItem, user, cSms);
                        }
                        else
                        {
                            var smsItem = user.AssignedAgents.Where(agent => avSmsServers.Contains(agent.MediaServerType))
                                .FirstOrDefault();
                            agentsToCommit.Add(smsItem);
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.ERROR,
                            "{0} - A request was made to enable SMS on an employee, but the server has no SMS media server!",
                            this);
                    }
                }
            }
            if (newOrModifiedItem.IsEnabledForSMS != null)
            {
                if (!newOrModifiedItem.IsEnabledForSMS.Value)
                {
                    if (LookUpManager.SmsMediaServerOnly.Where(ms => !ms.IsHistorical && avSmsServers.Contains(ms.MediaServerType)).Any())
                    {
                        if (user.AssignedAgents.Where(agent => avSmsServers.Contains(agent.MediaServerType)).Any())
                        {
                            SetMultiMediaAgentAsHistorical(user, cSms);
                        }
                    } else {
                        Logger.Log(this, Level.ERROR,
                            "{0} - A request was made to disable SMS on an employee, but the server has no SMS media server!",
                            this);
                    }
                }
            }

            else
            {

                if (LookUpManager.SmsMediaServerOnly.Where(ms => !ms.IsHistorical && avSmsServers.Contains(ms.MediaServerType)).Any())
                {

                    if (user.AssignedAgents.Where(agent => avSmsServers.Contains(agent.MediaServerType)).Any())
                    {
                        var smsItem = user.AssignedAgents.Where(agent => avSmsServers.Contains(agent.MediaServerType))
                            .FirstOrDefault();
                        agentsToCommit.Add(smsItem);

                    }
                }

            }

            // Open media servers and agents are matched only on the HybridOpenMedia node type.
            NodeTypes[] avOpenMediaServers = { NodeTypes.HybridOpenMedia };

            if (newOrModifiedItem.IsEnabledForOpenMedia != null)
            {
                if (newOrModifiedItem.IsEnabledForOpenMedia.Value)
                {
                    if (LookUpManager.OpenMediaMediaServerOnly.Where(ms => !ms.IsHistorical && avOpenMediaServers.Contains(ms.MediaServerType)).Any())
                    {
                        if (!user.AssignedAgents.Where(agent => avOpenMediaServers.Contains(agent.MediaServerType)).Any())
                        {
                            CreateMultiMediaAgent(agentsToCommit, newOrModifiedItem, user, cOpenMedia);
                        }
                        else
                        {
                            var smsItem = user.AssignedAgents.Where(agent => avOpenMediaServers.Contains(agent.MediaServerType))
                                .FirstOrDefault();
                            agentsToCommit.Add(smsItem);
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.ERROR,
                            "{0} - A request was made to enable open media on an employee, but the server has no open media media server!",
                            this);
                    }
                }
            }
            if (newOrModifiedItem.IsEnabledForOpenMedia != null)
            {
                if (!newOrModifiedItem.IsEnabledForOpenMedia.Value)
                {
                    if (LookUpManager.OpenMediaMediaServerOnly.Where(ms => !ms.IsHistorical && avOpenMediaServers.Contains(ms.MediaServerType)).Any())
                    {
                        if (user.AssignedAgents.Where(agent => avOpenMediaServers.Contains(agent.MediaServerType)).Any())
                        {
                            SetMultiMediaAgentAsHistorical(user, cOpenMedia);
                        }
                    } else {
                        Logger.Log(this, Level.ERROR,
                            "{0} - A request was made to disable open media on an employee, but the server has no open media server!",
                            this);
                    }
                }
            }

            else
            {

                if (LookUpManager.OpenMediaMediaServerOnly.Where(ms => !ms.IsHistorical && avOpenMediaServers.Contains(ms.MediaServerType)).Any())
                {

                    if (user.AssignedAgents.Where(agent => avOpenMediaServers.Contains(agent.MediaServerType)).Any())
                    {
                        var openMediaItem = user.AssignedAgents.Where(agent => avOpenMediaServers.Contains(agent.MediaServerType))
                            .FirstOrDefault();
                        agentsToCommit.Add(openMediaItem);

                    }
                }

            }

            // The license flag is recomputed from the model alone, whichever media paths ran
            // above.
            user.HasLicenseForMCC = UpdateLicense(newOrModifiedItem);

			// First pass: copies the employee-level fields onto each queued agent. Values from the
			// model win, and the employee's current values fill in where the model has null.
			agentsToCommit.ForEach(a =>
			{
				// Agents of the NuanceEsa node type keep their own Reporting value. Every other
				// agent takes the model's value, or the employee's if the model's is null.
				if (a.MediaServerType != NodeTypes.NuanceEsa)
				{
					a.Reporting = newOrModifiedItem.Reporting ?? user.Reporting;
				}
				// Example: the model has FirstName "Ann" and LastName null, and the employee is
				// "Bob Lee". The agent becomes "Ann Lee".
				a.FirstName = newOrModifiedItem.FirstName ?? user.FirstName;
				a.LastName = newOrModifiedItem.LastName ?? user.LastName;
				// Links the agent to this employee. For a newly created agent, this may be the
				// first time the reference is set.
				a.EmployeeRefId = user.ID;
                a.IsRealTime = true;
                a.IsActive = true;
				// IsRealTime and IsActive are set to true before validation, so the rules check
				// the final field values.
				a.Validate();
				// A failed validation is only logged at INFO level with the names of the broken
				// properties. The agent stays in the list and is still assigned in the second
				// pass.
				if (!a.IsValid)
				{
					Logger.Log(Level.INFO, "UpdatingAgent:{0} isValid:{1} BrokenRules:{2}", a.Name, a.IsValid,
						String.Join(",", a.BrokenRulesCollection.Select(s => s.Property)));
				}
			});

			// Assignment is a separate pass, so every agent already holds its refreshed fields
			// when it is attached. The employee is revalidated after each assignment.
			agentsToCommit.ForEach(a =>
			{
				user.AssignAgents(a);
				user.Validate();
			});

			// Wrapping the employee in a completed task and awaiting it returns the same instance
			// with no asynchronous work.
			return await Task.FromResult(user);
		}
    }
}
