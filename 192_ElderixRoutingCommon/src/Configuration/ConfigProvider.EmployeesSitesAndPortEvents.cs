/*
 * Resolves routing configuration from the shared EntityCache: employees by pre-announce, dialable
 * or extension, sites and speech voices by media server, cluster ARS digits, tenant mode and
 * license data. IVR processes call ListenForIVRDeviceChanges, which subscribes to prompt and
 * prompt-member collection changes, then to extension events, and then to one group of port and
 * workflow subscriptions chosen by extension type. Prompt member additions and removals keep
 * PromptMembersPlayedMap keyed by each recording's full path. Several lookups catch and log
 * exceptions and return null. The private Raise methods fire StartPortEvent and StopPortEvent for
 * an extension.
 */
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Linq;

namespace Elderix.Routing.Common.Configuration
{
	public partial class ConfigProvider : IConfigProvider
	{
		// This retrieves the preconfigured pre-announce for the specified employee
		public PreAnnounce GetAgentPreAnnounce(Guid employeeId, Guid queueId)
		{
			// First find a PreAnnounce that uses the supplied queue and belongs to the employee
			var preAnnounce = EntityCache.GetDevice<PreAnnounce>(announce => (announce.EmployeeId == employeeId) && (announce.QueueId == queueId));
			// A queue-specific PreAnnounce for this employee wins over any default. Only when none
			// matches does the search widen to the employee's default for any queue, and that
			// second lookup may itself return null.
			if (preAnnounce != null)
			{
				return preAnnounce;
			}

			// Before the fallback, every cached PreAnnounce is logged at Warn level with its
			// employee, name and default flag, so a missing queue match shows which candidates
			// were present.
			foreach (var announcement in EntityCache.GetDevices<PreAnnounce>())
			{
				Logger.Log(Level.Warn, "HADebug GetAgentPreAnnounce employeeId: {0} announce: {1} - {2} - {3}", employeeId, announcement.EmployeeId, announcement.Name, announcement.IsDefault);
			}

			// Second try to find a PreAnnounce that uses any queueId and is the default for the employee
			return EntityCache.GetDevice<PreAnnounce>(announce => (announce.EmployeeId == employeeId) && (announce.IsDefault));
		}

		/// <summary>
		/// Retrieves the employee associated with the provided dialable on the given media server.
		/// </summary>
		/// <param name="dialable">Logged in dialable.</param>
		/// <param name="logToken">Token to associate with all log messages.</param>
		/// <returns>The employee that matches the provided dialable, or null.</returns>
		public Employee GetEmployeeAssociatedToDN(string dialable, Token logToken, Guid mediaServerId, NodeTypes nodeType)
		{
			// employee stays null unless one of the two lookups below succeeds. An exception
			// anywhere, including a missing media server when SiteRefId is read, is logged and
			// also yields null.
			Employee employee = null;
			Stopwatch watch = new Stopwatch();
			try
			{
				Logger.Log(Level.Debug, logToken, "GetEmployeeAssociatedToDN:: Dialable is {0}", dialable);

				// An empty or null dialable returns null before any cache lookup or timing starts.
				if (string.IsNullOrEmpty(dialable))
				{
					Logger.Log(Level.Warn, logToken, "GetEmployeeAssociatedToDN:: Dialble is empty");
					return null;
				}

				watch.Start();
				var mediaServer = EntityCache.GetDevice<MediaServerBase>(mediaServerId);
				// The agent lookup is scoped to the site of the given media server and to the node
				// type. A matching agent's EmployeeRefId is preferred over the extension path.
				var agent = GetAgentByReporting(dialable, mediaServer.SiteRefId, nodeType);
				watch.Stop();
				Logger.Log(Level.Debug, logToken, "GetEmployeeAssociatedToDN:: Time to retrieve agent dialable {0}", watch.ElapsedMilliseconds);
				if (agent != null)
				{
					employee = EntityCache.GetDevice<Employee>(agent.EmployeeRefId);
				}
				else
				{
					// The same stopwatch is reset and restarted, so this elapsed time covers
					// only the extension lookup.
					watch.Restart();
					// On the fallback path, the dialable is resolved to an extension on this media
					// server and then, through its EmployeeExtensionMember link, to the employee.
					// A missing extension or member leaves the result null.
					var ext = GetExtension(dialable, mediaServerId);
					watch.Stop();
					Logger.Log(Level.Debug, logToken, "GetEmployeeAssociatedToDN:: Time to retrieve extension dialable {0}", watch.ElapsedMilliseconds);
					if (ext != null)
					{
						var member = EntityCache.GetDevice<EmployeeExtensionMember>(x => x.ExtensionRefId == ext.ID);
						if (member != null)
						{
							employee = EntityCache.GetDevice<Employee>(member.EmployeeRefId);
						}
					}
				}
			}
			catch(Exception ex)
			{
				Logger.Log(this, ex);
			}

			return employee;
		}

		public IEnumerable<jaltaRen.Configuration.BusinessObjects.Employee> GetEmployeesByExtension(Guid extensionId)
		{
			// Returns null rather than an empty sequence when the ID is Guid.Empty, when no member
			// record links to the extension, or when an exception is caught, so callers must
			// null-check.
			IEnumerable<jaltaRen.Configuration.BusinessObjects.Employee> employees = null;
			try
			{
				Logger.Log(this, Level.Debug, "GetEmployeesByExtension:: Extension is [{0}]", extensionId);

				if (extensionId != Guid.Empty)
				{
					using (var loggingWatch = new DebugStopWatch("Time to retrieve employees by extension ID", true))
					{
						// Only one EmployeeExtensionMember is fetched for the extension, so the
						// result holds only employees whose ID equals that member's EmployeeRefId.
						var employeeExtMembers = EntityCache.GetDevice<EmployeeExtensionMember>(member => member.ExtensionRefId == extensionId);

						if (employeeExtMembers != null)
						{
							employees = EntityCache.GetDevices<Employee>(employee => employee.ID == employeeExtMembers.EmployeeRefId);
						}
					}
				}
				else
				{
					Logger.Log(this, Level.Warn, "GetEmployeesByExtension:: Extension ID is empty");
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
			}

			return employees;
		}

		public string GetSpeechVoiceName(Guid mediaServerId, Languages language)
		{
			string speechVoiceName = null;

			var mediaServer = EntityCache.GetDevice<MediaServerBase>(mediaServerId);
			// A voice name is returned only for an existing, voice-licensed, non-historical media
			// server; otherwise the result stays null.
			if (mediaServer != null
				&& mediaServer.IsLicensedForVoice
				&& !mediaServer.IsHistorical)
			{
				// The first synthesis voice that matches both the media server's site and the
				// requested language is used. If none matches, the name stays null.
				var voice = EntityCache.GetObservable<SpeechSynthesisVoice>().Query(
					v => v.FirstOrDefault(p => p.SiteRefId == mediaServer.SiteRefId && p.LanguageRefId == language));

				if (voice != null)
				{
					speechVoiceName = voice.Name;
				}
			}
			return speechVoiceName;
		}

		public void ListenForPromptPropertiesChange()
		{
			try
			{
				// This will trap any new prompts that are added to the system
				this.SubscribeToIvrEvent(
					Prompts.AsCollectionObservable().Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems),
						p =>
						{
							Logger.Log(this, Level.Debug, "[Prompts] Added {0}", p.Name);
						});

				// Added and removed prompts are only logged. SelectMany flattens NewItems and
				// OldItems, so each prompt in a batch change is handled on its own.
				this.SubscribeToIvrEvent(
					Prompts.AsCollectionObservable().Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove).SelectMany(args => args.OldItems),
						p =>
						{
							Logger.Log(this, Level.Debug, "[Prompts] Removed {0}", p.Name);
						});

				// This will trap any Prompt Members that are removed from the system
				this.SubscribeToIvrEvent(
					PromptMembers.AsCollectionObservable().Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove).SelectMany(args => args.OldItems),
						pm =>
						{
							Logger.Log(this, Level.Debug, "[PromptMember] Removed {0}", pm.Name);

							// Only recordings have entries in PromptMembersPlayedMap, keyed by
							// full path. Removing a path that is absent is skipped without
							// logging.
							if (pm is IPromptMemberRecording)
							{
								var prompt = pm as IPromptMemberRecording;
								string promptMemberLength;
								if (PromptMembersPlayedMap.TryRemove(prompt.GetFullPath(), out promptMemberLength))
								{
									Logger.Log(this, Level.Debug, "[PromptMembersPlayedMap] Removed {0}", prompt.Name);
								}
							}
						});

				// This will trap any Prompt Members that are newly added into the system
				this.SubscribeToIvrEvent(
					PromptMembers.AsCollectionObservable().Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems),
						pm =>
						{
							Logger.Log(this, Level.Debug, "[PromptMember] Added {0}", pm.Name);

							// Length is read before the type check and becomes the map value.
							// TryAdd leaves an existing entry for the same full path unchanged, so
							// a re-added recording keeps its first stored length.
							string promptMemberLength = pm.Length;

							if (pm is IPromptMemberRecording)
							{
								var prompt = pm as IPromptMemberRecording;
								if (PromptMembersPlayedMap.TryAdd(prompt.GetFullPath(), promptMemberLength))
								{
									Logger.Log(this, Level.Debug, "[PromptMembersPlayedMap] Added {0}", prompt.Name);
								}
							}

						});
			}
			catch (Exception ex)
			{
				// An exception while subscribing is logged, and any subscriptions after the
				// failing one are not set up.
				Logger.Log(this, ex);
			}
		}

		public void ListenForIVRDeviceChanges(List<ExtensionType> extTypeFilter)
		{
			try
			{
				// With no extension type, nothing is subscribed, not even prompt changes.
				if (extTypeFilter == null || !extTypeFilter.Any())
				{
					Logger.Log(this, Level.Error, "{0} - Cannot Handle IVR Device Config Changes - Extension type not supplied.", this);
					return;
				}

				// Prompt and extension subscriptions apply to every non-empty filter. The branch
				// below picks one port group, checked in the order RAD/messaging, outbound, UPIQ,
				// HPiQ. For example, a filter holding VwmRad and VwmOutbound subscribes only to
				// RAD and message port events.
				ListenForPromptPropertiesChange();
				SubscribeToExtensionEvents(extTypeFilter);
				if (extTypeFilter.Contains(ExtensionType.VwmRad) || extTypeFilter.Contains(ExtensionType.VwmMessaging))
				{
					SubscribeToRadAndMessagePortEvents();
				}
				else if (extTypeFilter.Contains(ExtensionType.VwmOutbound))
				{
					SubscribeToOutboundPortEvents();
					SubscribeToAddOutboundWorkflowEvents();
				}
				else if (extTypeFilter.Contains(ExtensionType.VwmUpiq))
				{
					SubscribeToUpiqEvents();
					SubscribeToAddInQueueWorkflowEvents();
				}
				else if (extTypeFilter.Contains(ExtensionType.VwmHPiQ))
				{
					SubscribeToHPiQEvents();
					SubscribeToAddHPiQWorkflowEvents();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
			}
		}

		/// <summary>
		/// Gets the site using the media server node ID.
		/// </summary>
		/// <param name="nodeId">The node ID.</param>
		/// <returns>The site.</returns>
		public Sites GetSite(int nodeId)
		{
			// The first media server whose NodeID matches decides the site. An unknown node
			// returns null rather than falling back.
			var mediaServer =
				EntityCache.GetDevices<MediaServerBase>().FirstOrDefault(ms => ms.NodeID == nodeId);

			if (mediaServer != null)
			{
				return GetSite(mediaServer);
			}
			return null;
		}

		/// <summary>
		/// Gets the site by the site key from the media server.
		/// </summary>
		/// <param name="mediaServer">The media server.</param>
		public Sites GetSite(MediaServerBase mediaServer)
		{
			// mediaServer must not be null, since its SiteRefId is read directly.
			return GetSite(mediaServer.SiteRefId);
		}

		public Sites GetSite(Guid siteKey)
		{
			// When no site has this key, the result of the keyless EntityCache.GetDevice<Sites>()
			// is returned instead, so an unknown key does not by itself yield null.
			return EntityCache.GetDevice<Sites>(siteKey) ??
				EntityCache.GetDevice<Sites>();
		}

		public string GetArsDigits(Guid destinationMediaServerId, Guid portMediaServerId, Token logToken)
		{
			var icp = EntityCache.GetDevice<MediaServerBase>(destinationMediaServerId) as ICP3300MediaServer;

			// Cluster ID digits are returned only when the destination is a clustered
			// ICP3300MediaServer with digits set and differs from the port's media server. For
			// example, a port on the same server as the destination gets an empty string.
			if (icp != null
				&& portMediaServerId != destinationMediaServerId
				&& icp.IsClustered
				&& !string.IsNullOrEmpty(icp.ClusterIdDigits))
			{
				return icp.ClusterIdDigits;
			}

			return string.Empty;
		}

		/// <summary>
		/// Is Multi-tenant enabled
		/// </summary>
		public bool IsMultiTenantEnabled()
		{
			var enterprise = EntityCache.GetDevice<Enterprise>();
			return enterprise.UseSiteBasedSecurity;
		}

		/// <summary>
		/// Clears any built up license cache and retrieves the updated license info required for this node.
		/// </summary>
		private void RefreshLicenseInformation()
		{
			Logger.Log(this, Level.Debug, "Processing LicenseChangedEvent");
			// Clearing LicenseTracker first means the property read below fetches license
			// information again.
			LicenseTracker.Clear();

			// No need to hold this value, it's just used to force an update
			var fill = LicenseInformation;
		}

		private jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation LicenseInformation
		{
			get
			{
				try
				{
					// Null is returned when the client is not logged in or when the fetch throws.
					// The exception is logged at Error level rather than rethrown.
					return jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.IsLoggedIn ?
						LicenseTracker.Get().GetLicenseInformation() : null;
				}
				catch (Exception ex)
				{
					Logger.Log(this, Level.Error, "Could not load license information {0}", ex);
					return null;
				}
			}
		}

		#region Port Event Methods

		private void RaiseStartPortEvent(Extension extension)
		{
			// The null check avoids invoking the event when no handler is attached. Each raise
			// wraps the extension in a new ExtensionEventArg.
			if (StartPortEvent != null)
			{
				StartPortEvent(this, new ExtensionEventArg(extension));
			}
		}

		private IEnumerable<Extension> GetAllHuntGroupLocalMembers()
		{
			// Flattens the local members of every cached hunt group. An extension in several hunt
			// groups appears once per group.
			return EntityCache.GetDevices<HuntGroup>().SelectMany(GetLocalMembers);
		}

		private IEnumerable<Extension> GetLocalMembers(HuntGroup huntGroup)
		{
			// An extension counts as a local member only if it is real-time, active and local all
			// at once.
			return EntityCache.GetDevicesByMembership<Extension, HuntGroup>(huntGroup).Where(extension => extension.IsRealTime).Where(extension => extension.IsActive).Where(extension => extension.IsLocal);
		}

		private void RaiseStopPortEvent(Extension extension)
		{
			if (StopPortEvent != null)
			{
				StopPortEvent(this, new ExtensionEventArg(extension));
			}
		}

		#endregion Port Event Methods
	}
}
