/*
 * Resolves the number or address a call transfer should dial, using the call's media record, the
 * configuration caches and the realtime provider. The constructor captures the destination text, a
 * reference id, its type and an external flag, and reads the node id and workflow name from the
 * media record. GetDestinationRuntime is the entry point: with a reference id it dispatches on the
 * destination type to the variable, queue, queue group or extension lookups, which prepend ARS
 * digits and raise or clear the missing-device alarm depending on whether they produced a result.
 * It then applies the external dialing rules or SIP line matching, falls back to the enterprise
 * default destination when nothing resolved, and writes the result into the ref argument.
 * mDestination is shared state that each run may overwrite, so a second call on the same instance
 * starts from the previously resolved text.
 */
using System;
using System.Text;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using Helper = jaltaRen.Framework.Common.Utils.Helper;
using jaltaRen.Lookup;

using jaltaRen.Monitoring.Client.Alarms;
using Elderix.Routing.Common.Configuration;
using System.Linq;
using System.Collections.Generic;

namespace Elderix.Routing.Common
{
	/// <summary>
	/// Each instance carries one call's transfer settings; every lookup goes through the
	/// configuration provider, entity cache and realtime provider handed to the constructor.
	/// </summary>
	[Serializable]
	public class CallControlHelper
	{
		#region Initialization
		/// <summary>
		/// Logging token derived from the media record; it tags every log entry and is also passed
		/// to the ARS digit lookup.
		/// </summary>
		private readonly jaltaRen.Framework.Common.Logging.Token mToken;
		/// <summary>
		/// Chooses between the external dialing branch and the internal branch of
		/// GetDestinationRuntime; it is assigned only in the constructor.
		/// </summary>
		private bool mIsExternal;
		/// <summary>
		/// Starts as the configured destination text, is replaced by the resolved text during
		/// GetDestinationRuntime, and is the classifier for both alarms.
		/// </summary>
		private string mDestination;
		private readonly string mCallflowName;
		/// <summary>
		/// Guid.Empty means the destination is the literal text in mDestination; any other value is
		/// resolved according to mDestinationType.
		/// </summary>
		private readonly Guid mDestinationRefId;
		/// <summary>
		/// Read once from the media record; it identifies this call's media server and is passed to
		/// least-busy queue selection.
		/// </summary>
		private readonly int mMediaServerNodeID;
		private readonly IMediaRecord mMediaRecord;
        private readonly IAlarmProvider mAlarmProvider;
        private readonly IRealtimeProvider mRealTimeProvider;
		private readonly TransferDestinationType mDestinationType;
		private readonly global::Elderix.Routing.Common.Configuration.IConfigProvider mConfigProvider;
		private readonly jaltaRen.Configuration.BusinessObjects.Notifications.IObservableEntityCache mEntityCache;

		/// <summary>
		/// mediaRecord is dereferenced right away to build the token and read variables, so it must
		/// not be null.
		/// </summary>
		public CallControlHelper(IAlarmProvider alarmProvider, IRealtimeProvider realTimeProvider,
			string destination, Guid destRefId, TransferDestinationType destinationType, bool isExternalDestination,
			IMediaRecord mediaRecord, global::Elderix.Routing.Common.Configuration.IConfigProvider configProvider,
			jaltaRen.Configuration.BusinessObjects.Notifications.IObservableEntityCache entityCache)
		{
			mMediaRecord = mediaRecord;
			mDestination = destination;
			mDestinationRefId = destRefId;
			mIsExternal = isExternalDestination;
			mDestinationType = destinationType;
			mConfigProvider = configProvider;
			mEntityCache = entityCache;
			mToken = LoggingTokens.GetRedirectToken(mediaRecord);
			// GetAssociatedMediaServer matches on this node id every time it runs, so the media
			// server is looked up again on each use rather than cached.
			mMediaServerNodeID = mediaRecord.GetVariableData<int>("<<NodeId>>");
			mCallflowName = mediaRecord.GetVariableData<string>("<<WorkflowName>>");
			mRealTimeProvider = realTimeProvider;
            mAlarmProvider = alarmProvider;
		}
        #endregion

		/// <summary>
		/// Alarms only for callback calls, recognised by a non-empty callback reference id. Raise
		/// and clear use the same destination and callflow classifiers, so a clear matches an
		/// earlier raise for the same pair. Any exception is logged and swallowed, so alarm
		/// problems never reach the caller.
		/// </summary>
		public void SendVwmInvalidCallbackDestinationAlarm(bool raise)
		{
			try
			{
				if (mMediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") == Guid.Empty)//If its not a callback there is no point in sending the alarm.
				{
					return;
				}
				if (mAlarmProvider != null)
				{
					if (raise)
					{
						mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmInvalidCallbackDestination,
							AlarmUtil.JoinClassifiers(mDestination, mCallflowName), null);//the gathered destination is invalid
					}
					else
					{
						mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmInvalidCallbackDestination,
							AlarmUtil.JoinClassifiers(mDestination, mCallflowName));//the gathered destination is valid and alarm needs to be cleared
					}
				}
				else
				{
					Logger.Log(Level.Error, mToken,
						"{0} - Failed to Raise/Clear Alarm - mAlarmProvider is NULL.", this);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Each destination lookup calls this at its end with raise set to whether its result is
		/// empty, so a later successful lookup clears the alarm an earlier failure raised for the
		/// same device and callflow. Exceptions are logged and not rethrown.
		/// </summary>
		public void SendVwmMissingCallflowDeviceAlarm(string deviceName, string callflowName, bool raise)
		{
			try
			{
				if (mAlarmProvider != null)
				{
					if (raise)
					{
						mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmMissingCallflowDevice,
							AlarmUtil.JoinClassifiers(deviceName, callflowName), null);
						Logger.Log(Level.Error, mToken,
							"Could not find Device: [{0}] for CallflowName: [{1}]. Sending an alarm",
							deviceName, callflowName);
					}
					else
					{
						mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmMissingCallflowDevice,
							AlarmUtil.JoinClassifiers(deviceName, callflowName));
					}
				}
				else
				{
					Logger.Log(Level.Error, mToken,
						"{0} - Failed to Raise/Clear Alarm - mAlarmProvider is NULL.", this);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Returns the same string it stores in finalDestinationByRef. An empty queue or queue
		/// group lookup returns early with an empty string, which leaves the ref argument unchanged
		/// and skips the default-destination fallback.
		/// </summary>
		public string GetDestinationRuntime(ref string finalDestinationByRef, VirtualQInfo virutalQInfo = null)
		{
			var destination = string.Empty;
			var stringBuilder = new StringBuilder();
			// Resolved once and reused for SIP line matching, the outbound prefix and the external
			// branch; it may be null.
			var mediaServer = GetAssociatedMediaServer();
			Logger.Log(Level.Debug, mToken, "[{0}] - Transfer type is {1}", this, mDestinationType);
			if (mIsExternal)
				Logger.Log(Level.Debug, mToken, "[{0}] - Transfer is to an external destination", this);

			//Means destination is a variable and not a literal so must look up the destination
			if (mDestinationRefId != Guid.Empty)
			{
				if (mDestinationRefId != Guid.Empty)
				{
					switch (mDestinationType)
					{
						// A String type carrying a reference id still uses the literal text
						// unchanged.
						case TransferDestinationType.String:
							stringBuilder.Append(mDestination);
							break;
						case TransferDestinationType.Variable:
							var destByVariable = GetDestinationByVariable(mDestinationRefId, virutalQInfo);
							// On a SIP media server the variable's value is replaced by the
							// closest employee line URI match before it is used.
							if (mediaServer is SIPMediaServer)
							{
								destByVariable = mConfigProvider.GetEmployeeLineUriFuzzyMatch(destByVariable,
									mediaServer as SIPMediaServer);
							}
							stringBuilder.Append(destByVariable);
							break;
						case TransferDestinationType.Queue:
							var queueDirectory = GetDestinationByQueue(mDestinationRefId);
							// An unresolved queue stops here; the alarm has already been raised
							// inside GetDestinationByQueue.
							if (string.IsNullOrEmpty(queueDirectory))
								return string.Empty;
							stringBuilder.Append(queueDirectory);
							break;
						case TransferDestinationType.VirtualQueue:
							var queueGroupDirectory = GetDestinationByQueueGroup(mDestinationRefId, virutalQInfo);
							if (string.IsNullOrEmpty(queueGroupDirectory))
								return string.Empty;
							stringBuilder.Append(queueGroupDirectory);
							break;
						// The extension result is appended even when empty, which lets an
						// unresolved extension reach the default destination below.
						case TransferDestinationType.Extension:
							var destByExtension = GetDestinationByExtension(mDestinationRefId);
							//registered extension
							stringBuilder.Append(destByExtension);
							break;
					}

					// The resolved text replaces mDestination so the external branch below works
					// on it; an empty result makes mDestination empty too.
					mDestination = stringBuilder.ToString();
				}
				else
					return string.Empty;
			}

			var extMatched = false;

			if (mIsExternal)
			{
				if (mediaServer != null)
				{
					// E.164 numbers skip the phone number lookup. extMatched keeps the final digit
					// filter from running, so the plus sign survives. Example: "+15551234" with
					// prefix "9" and the setting on gives "9+15551234"; with the setting off it
					// stays "+15551234".
					if (mDestination.StartsWith("+"))
					{
						stringBuilder.Clear();
						if (jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.AlwaysAppendOutboundDigitToE164Number)
						{
							Logger.Log(Level.Debug, mToken,
								"{0} - Outbound Dialing Prefix digits is [{1}] - AlwaysAppendOutboundDigitToE164Number is true",
								this, mediaServer.OutboundDialingPrefix);
							stringBuilder.Append(mediaServer.OutboundDialingPrefix);
						}
						stringBuilder.Append(mDestination); //e164
						extMatched = true;
					}
					else
					{
						Logger.Log(Level.Debug, mToken, "{0} - Outbound Dialing Prefix digits is [{1}].", this,
							mediaServer.OutboundDialingPrefix);
						try
						{
							// The caller's line is taken from the PortDN variable, or from
							// QueueReporting when PortDN is null, and helps the service qualify
							// the number.
							var line = mMediaRecord.GetVariableData<string>("<<PortDN>>");
							if (line == null) line = mMediaRecord.GetVariableData<string>("<<QueueReporting>>");
							destination = new PhoneNumberApiProxy().GetFullyQualifiedPhoneNumber(mediaServer.ID, mDestination, line);
						}
						catch (Exception e)
						{
							Logger.Log(Level.Error, mToken,
								"{0} - Falied trying to get the fully qualified phone number: Reason[{1}]", this,
								e.ToString());
						}
						// If the phone number lookup threw, destination is still empty, so the
						// builder is left empty and the default destination below is tried.
						stringBuilder.Clear();
						// Only a non-empty qualified number gets the prefix. Example: prefix "9"
						// and qualified number "5551234" give "95551234", which the digit filter
						// at the end keeps as it is.
						if (!string.IsNullOrEmpty(destination))
						{
							stringBuilder.Insert(0, mediaServer.OutboundDialingPrefix);
							stringBuilder.Append(destination);
						}
					}
				}
				else
					Logger.Log(Level.Error, mToken, "{0} - portMediaServer is NULL", this);
			}
			else
			{
				// The builder is empty here when there was no reference id or when a variable or
				// extension lookup produced nothing; in the latter case mDestination is already
				// empty, so the default destination below takes over.
				if (String.IsNullOrEmpty(stringBuilder.ToString()))
				{
					if (mediaServer is SIPMediaServer)
					{
						mDestination = mConfigProvider.GetEmployeeLineUriFuzzyMatch(mDestination,
							mediaServer as SIPMediaServer);
					}
					stringBuilder.Append(mDestination);
				}
				Logger.Log(Level.Debug, mToken,
					"{0} - Call is not external or destinationid is a guid.", this);
			}

			//Final check in case something didn't get matched correctly and we want to put a default destination
			Logger.Log(Level.Debug, mToken,
				"[{0}] - Attempting to retrieve queue information Destination Type: [{1}] Destination: [{2}] Destination ID: [{3}]",
				this, mDestinationType, mDestination, mDestinationRefId);

			// The enterprise's configured default destination is the last resort; with no
			// enterprise or no value configured the result stays empty.
			if (string.IsNullOrEmpty(stringBuilder.ToString()))
			{
				var enterprise = mEntityCache.GetEnterprise();
				var failureExtension = string.Empty;
				if (enterprise != null)
				{
					failureExtension = enterprise.VWMDefaultDestination ?? string.Empty;
				}

				if (!string.IsNullOrEmpty(failureExtension))
				{
					try
					{
						stringBuilder.Append(failureExtension);
						Logger.Log(Level.Error, mToken,
							"[{0}] - destination is blank using failure destination {1}", this,
							stringBuilder.ToString());
					}
					catch
					{
						Logger.Log(Level.Error, mToken,
							"[{0}] - Error retrieving default failure destination, might not be configured in YSE", this);
					}
				}
			}

			// Only external numbers that were not E.164 are reduced to phone number digits;
			// internal destinations and E.164 numbers are returned unchanged.
			finalDestinationByRef = mIsExternal && !extMatched
				? stringBuilder.ToString().RemoveNonPhoneNumberDigits()
				: stringBuilder.ToString();
			Logger.Log(Level.Debug, mToken, "{0} - Final Destination Number is: [{1}].", this, finalDestinationByRef);
			return finalDestinationByRef;
		}

		#region Queue Group

		/// <summary>
		/// Virtual groups ask the realtime provider for the least busy queue on this node and dial
		/// ARS digits plus that queue's DN. Failing that, they dial the first member's Dialable
		/// without ARS digits. Unified groups resolve the queue from the source media server and
		/// the group id. Any other group yields an empty result. An empty result raises the
		/// missing-device alarm.
		/// </summary>
		private string GetDestinationByQueueGroup(Guid queueGroupId, VirtualQInfo virtualQInfo = null)
		{
			var destination = string.Empty;
			try
			{
				var queueGroup = GetQueueGroupById(queueGroupId);
				if (queueGroup != null && queueGroup.ID != Guid.Empty)
				{
					if (queueGroup.IsVirtual)
					{
						if (mRealTimeProvider != null)
                        {
                            var queue = mRealTimeProvider.GetLeastBusiestQueue(queueGroupId, mMediaServerNodeID, virtualQInfo);
                            if (queue != null)
                            {
                                Logger.Log(Level.Debug, mToken, string.Format("{0} - Least busiest or local queue in the group is [{1} - {2}]", 
                                    this, queue.Dialable, queue.Name));
                                // The realtime queue's DN is dialed here, while Dialable appears
                                // only in the log line.
                                destination = AddARSDigits(queue.MediaServerRefId) + queue.DN;
                            }
                            else
                            {
                                Logger.Log(Level.Warning, mToken, string.Format(
									"{0} - Queue Group {1} has no least busiest or local queue, returning first available queue.", 
                                    this, queueGroup.ID));
								
								// Without a least busy queue the first member id is used. An
								// unknown member leaves the destination empty.
								if (queueGroup.MemberIds.Any())
								{
									var queueMember = GetQueueById(queueGroup.MemberIds.FirstOrDefault());
									if (queueMember != null)
									{
										destination = queueMember.Dialable;
									}
								}
								else
								{
									destination = string.Empty;
									Logger.Log(Level.Warning, mToken, string.Format(
										"{0} - Queue Group {1} has no members. The destination for the Make Call will be empty.",
										this, queueGroup.ID));
								}
								

                            }
                        }
                        else
                        {
                            Logger.Log(Level.Error, mToken,
                                 "{0} - Failed to GetLeastBusiestQueue - mRealTimeProvider is NULL.", this);
                        }
					}
					else if (queueGroup.IsUnified)
					{
						Logger.Log(Level.Debug, mToken, string.Format(
							"{0} - Queue Group {1} is Unified", 
							this, queueGroup.ID));
						if (queueGroup.MemberIds.Any())
						{
							// The call's own media server id picks which member queue of the
							// unified group applies.
							var sourceMediaServerId = mMediaRecord.GetVariableData<Guid>("<<MediaId>>"); //MediaServerRefId
							var queue = mConfigProvider.GetQueueByDestination(sourceMediaServerId, queueGroup.ID);
							if (queue != null)
							{
								Logger.Log(Level.Debug, mToken, string.Format(
									"{0} - Unified Queue Group dialable is {1}",
									this, queue.Dialable));
								destination = queue.Dialable;
							}
						}
					}
					else
					{
						Logger.Log(Level.Warning, mToken, string.Format(
							"{0} - Queue Group is no longer a Virtual Queue.", this));
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			// The alarm is keyed on mDestination and the callflow name, not on the group id.
			SendVwmMissingCallflowDeviceAlarm(mDestination, mCallflowName, String.IsNullOrEmpty(destination));

			return destination;
		}

		#endregion

		#region Queue
		/// <summary>
		/// Dialable is used only when the queue has a non-empty ID, but ARS digits are prefixed
		/// whenever a queue was found at all. An empty result raises the missing-device alarm and a
		/// non-empty one clears it.
		/// </summary>
		private string GetDestinationByQueue(Guid pKey)
		{
			var destination = string.Empty;
			try
			{
				var queue = GetQueueById(pKey);

				destination = queue != null && queue.ID != Guid.Empty ? queue.Dialable : string.Empty;

				if (queue != null)
				{
					destination = AddARSDigits(queue.MediaServerRefId) + destination;
				}

			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			SendVwmMissingCallflowDeviceAlarm(mDestination, mCallflowName,
				String.IsNullOrEmpty(destination));

			return destination;
		}

		/// <summary>
		/// The Where-based helpers return every match and the FirstOrDefault helpers return null
		/// when nothing matches. Callers accept a dialable or reporting match only when exactly one
		/// entity matches.
		/// </summary>
		private IEnumerable<QueueBase> GetQueuesByDialable(string dialable)
		{
			return mConfigProvider.Queues.Query(entities => entities.Where(entity => entity.Dialable == dialable));
		}

		private QueueBase GetQueueById(Guid queueId)
		{
			return mConfigProvider.Queues.Query(entities => entities.FirstOrDefault(entity => entity.ID == queueId));
		}
		#endregion

		#region Extensions

		private IEnumerable<Extension> GetExtensionsByDialable(string dialable)
		{
			return mConfigProvider.Extensions.Query(entities => entities.Where(entity =>
				entity.Dialable == dialable));
		}

		private Extension GetExtensionById(Guid queueId)
		{
			return mConfigProvider.Extensions.Query(entities => entities.FirstOrDefault(entity => entity.ID == queueId));
		}

		private IEnumerable<Employee> GetEmployeesByExtension(Guid extensionId)
		{
			return mConfigProvider.GetEmployeesByExtension(extensionId);
		}
		#endregion

		#region Agent

		private IEnumerable<Agent> GetAgentsByDialable(string dialable)
		{
			return mConfigProvider.Agents.Query(entities => entities.Where(entity => entity.Dialable == dialable));
		}

		private Agent GetAgentById(Guid queueId)
		{
			return mConfigProvider.Agents.Query(entities => entities.FirstOrDefault(entity => entity.ID == queueId));
		}
		#endregion

		#region Other Supported Types

		private IEnumerable<QueueGroup> GetQueueGroupByReporting(string reporting)
		{
			return mConfigProvider.QueueGroups.Query(entities => entities.Where(entity => entity.Reporting == reporting));
		}

		private QueueGroup GetQueueGroupById(Guid queueId)
		{
			return mConfigProvider.QueueGroups.Query(entities => entities.FirstOrDefault(entity => entity.ID == queueId));
		}

		private HuntGroup GetHuntGroupById(Guid queueId)
		{
			return mConfigProvider.HuntGroups.Query(entities => entities.FirstOrDefault(entity => entity.ID == queueId));
		}

		private CallVariable GetCallVariableById(Guid queueId)
		{
			return mConfigProvider.CallVariables.Query(entities => entities.FirstOrDefault(entity => entity.ID == queueId));
		}
		#endregion

		private string GetDestinationByExtension(Guid extensionId)
		{
			var destination = string.Empty;
			try
			{
				var extension = GetExtensionById(extensionId);

				destination = extension != null && extension.ID != Guid.Empty ? extension.Dialable : string.Empty;
				if (extension != null)
				{
					destination = AddARSDigits(extension.MediaServerRefId) + destination;
				}

			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
			SendVwmMissingCallflowDeviceAlarm(mDestination, mCallflowName, String.IsNullOrEmpty(destination));
			return destination;
		}

		/// <summary>
		/// Returns empty unless EnableARSDigitsAddition is set. Otherwise it asks the configuration
		/// for the digits between the destination's media server and this node's media server,
		/// found again through GetAssociatedMediaServer.
		/// </summary>
		string AddARSDigits(Guid destinationMediaServerId)
		{
			string arsDigits = string.Empty;
			if (Properties.Settings.Default.EnableARSDigitsAddition)
			{
				arsDigits = mConfigProvider.GetArsDigits(destinationMediaServerId,
					GetAssociatedMediaServer().ID, mToken);
				if (arsDigits != string.Empty)
				{
					Logger.Log(Level.Debug, mToken,
						string.Format("{0} - Adding ARS Digits {1}.", this, arsDigits));
				}
			}
			return arsDigits;
		}

		/// <summary>
		/// Returns the first MediaServerBase device whose NodeID equals this call's node id, or
		/// whatever the cache yields when none matches; GetDestinationRuntime checks the result for
		/// null.
		/// </summary>
		private MediaServerBase GetAssociatedMediaServer()
		{
			return
				mConfigProvider.EntityCache.GetDevice<MediaServerBase>(
					mediaServer => mediaServer.NodeID == mMediaServerNodeID);
		}

		/// <summary>
		/// Agents are tried first, by id or by a unique dialable match. An agent on a TrueCall
		/// server dials its employee's LineURI, other agents dial their Dialable, and any non-agent
		/// entity passed in dials ARS digits plus Dialable. Extensions are tried only when nothing
		/// was found. The found entity is returned through the ref parameter so
		/// GetDestinationByVariable can tell whether a queue search is still needed. agentDevice is
		/// a value parameter, so setting it affects only this call.
		/// </summary>
		private string LookupForDN(ref IMediaEntity mediaDevice, Guid deviceId, string ret, bool agentDevice)
		{
			if(mediaDevice == null)
			{
				if (deviceId == Guid.Empty)
				{
					var applicableAgents = GetAgentsByDialable(ret);
					if(applicableAgents != null && applicableAgents.Count() == 1)
					{
						mediaDevice = applicableAgents.FirstOrDefault();
					}
				}
				else
				{
					mediaDevice = GetAgentById(deviceId);
				}
			}

			if (mediaDevice != null)
			{
				if(mediaDevice is Agent)
				{
					if (mediaDevice.GetMediaServer().MediaServerType == NodeTypes.TrueCall)
					{
						ret = (mediaDevice as Agent).GetEmployee().LineURI;
						agentDevice = true;
					}
					else
					{
						ret = mediaDevice.Dialable;
						agentDevice = true;
					}
				}
				else
				{
					ret = AddARSDigits(mediaDevice.MediaServerRefId) + mediaDevice.Dialable;
					agentDevice = true;
				}
				
			}
			else
				Logger.Log(Level.Error, mToken, "[{0}] - Could not find agent for ID {1} or {2}", this, deviceId,
					ret);

			// This is reached with agentDevice false only when no device was found above, so the
			// extension search runs just in that case.
			if (!agentDevice)
			{
				if (mediaDevice == null)
				{
					if (deviceId == Guid.Empty)
					{
						var applicableExtensions = GetExtensionsByDialable(ret);
						if (applicableExtensions != null && applicableExtensions.Count() == 1)
						{
							mediaDevice = applicableExtensions.FirstOrDefault();
						}
					}
					else
					{
						mediaDevice = GetExtensionById(deviceId);
					}
				}

				if (mediaDevice != null)
				{
					ret = AddARSDigits(mediaDevice.MediaServerRefId) + mediaDevice.Dialable;
				}
				else
					Logger.Log(Level.Error, mToken, "[{0}] - Could not find extension for ID {1} or {2}", this, deviceId,
						ret);
			}
			return ret;
		}

		/// <summary>
		/// Tries a queue by id or by a unique dialable, then a queue group by id or by a unique
		/// Reporting value. With an id and no match, it follows call variables whose data holds
		/// another id, trying a queue and then a queue group at each hop. The ref outputs tell the
		/// caller which kind matched. Variable data that is not a GUID makes the Guid constructor
		/// throw, and the calling method's handler logs it.
		/// </summary>
		private string LookupForQueue(Guid deviceId, string ret, ref LittleCallVariable callVariable, ref QueueBase queueLookup, ref QueueGroup queueGroupLookup, VirtualQInfo virtualQInfo = null)
		{
			if (deviceId == Guid.Empty)
			{
				var queues = GetQueuesByDialable(ret);
				if (queues != null && queues.Count() == 1)
				{
					queueLookup = queues.FirstOrDefault();
				}
			}
			else
			{
				queueLookup = GetQueueById(deviceId);
			}

			if (queueLookup != null)
			{
				ret = AddARSDigits(queueLookup.MediaServerRefId) + queueLookup.Dialable;
			}
			else
			{
				if (deviceId == Guid.Empty)
				{
					var queues = GetQueueGroupByReporting(ret);
					if (queues != null && queues.Count() == 1)
					{
						queueGroupLookup = queues.FirstOrDefault();
					}
				}
				else
				{
					queueGroupLookup = GetQueueGroupById(deviceId);
				}

				if (queueGroupLookup != null)
				{
					// A matching queue group is resolved with the full group logic, including
					// least-busy selection and its alarm.
					ret = GetDestinationByQueueGroup(queueGroupLookup.ID, virtualQInfo);
				}
				else
				{
					Logger.Log(Level.Warning, mToken,
						"[{0}] - Could not find queue for ID {1} or {2} - Checking if this is a Variable.", this,
						deviceId, ret);
					// Counts hops that matched neither a queue nor a group; after more than 100 of
					// them the loop stops and logs an error.
					var safetyMax = 0;
					while ((queueLookup == null || queueGroupLookup == null) && deviceId != Guid.Empty)
					{
						// Each hop reads the variable whose id is the current deviceId; a missing
						// variable ends the search.
						callVariable = mMediaRecord.GetVariable(deviceId, false);
						if (callVariable == null)
						{
							Logger.Log(Level.Error, mToken, "[{0}] - Could not find value for Variable {1}", this,
								deviceId);
							break;
						}

						deviceId = new Guid(callVariable.Data.ToString());
						queueLookup = GetQueueById(deviceId);
						if (queueLookup != null)
						{
							ret = AddARSDigits(queueLookup.MediaServerRefId) + queueLookup.Dialable;
						}
						else
						{
							Logger.Log(Level.Warning, mToken, "[{0}] - Could not find Queue for ID {1}.", this,
								deviceId);
							queueGroupLookup = GetQueueGroupById(deviceId);
							if (queueGroupLookup != null)
							{
								ret = GetDestinationByQueueGroup(queueGroupLookup.ID, virtualQInfo);
							}
							else
							{
								Logger.Log(Level.Warning, mToken, "[{0}] - Could not find Queue Group for ID {1}.", this,
									deviceId);
								safetyMax++;
								if (safetyMax > 100)
								{
									Logger.Log(Level.Error, mToken,
										"[{0}] - Could not find value lookup for Queue or Queue Group destination - possible programming error.",
										this);
									break;
								}
							}
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Data that is a GUID is treated as an entity id. It is checked against queues, call
		/// variables, queue groups, extensions, hunt groups and agents in that order, and the first
		/// match sets varType to steer the dispatch below. Any other data becomes the destination
		/// text. The result may be empty, which raises the missing-device alarm.
		/// </summary>
		private string GetDestinationByVariable(Guid pKey, VirtualQInfo virtualQInfo = null)
		{
			var destination = string.Empty;
			try
			{
				if (mMediaRecord != null)
				{
					var variable = mMediaRecord.GetVariable(pKey, false);
					var agentDevice = false;
					if (variable.Data == null)
					{
						Logger.Log(Level.Debug, mToken,
							"[{0}] - Can not find value for variable {1}", this, variable.Name);
					}
					else
					{
						var varType = variable.VariableType;
						var varDataType = variable.DataType;
						var mediaServerId = Guid.Empty;
						var deviceEntity = default(IMediaEntity);
						var deviceLookupFinished = false;

						if (Helper.IsGuid(variable.Data.ToString()))
						{
							mediaServerId = new Guid(variable.Data.ToString());
						}
						else
						{
							destination = variable.Data.ToString();
						}

						// See if I can find the Guid in the Media Server.
						if (variable.VariableType == VariableType.Guid && mediaServerId != Guid.Empty)
						{
							// Forcing String makes the DN, Queue and HuntGroup branches below
							// accept an id-valued variable.
							varDataType = DataType.String;

							// There might be a device ID of a User Variable, get the value so that it can be checked. This line requires that a variable have a source of either user, routing, or platform
							if (GetQueueById(mediaServerId) != null)
							{
								varType = VariableType.Queue;
								deviceLookupFinished = true;
							}

							// See if I can find the Guid in the Media Server.
							if (!deviceLookupFinished)
							{
								// A call variable whose data is itself a GUID replaces the id, and
								// that id is then resolved as a queue.
								var callVariableEntity = GetCallVariableById(mediaServerId);
								if (callVariableEntity != null && callVariableEntity.Data != null &&
									Helper.IsGuid(callVariableEntity.Data.ToString()))
								{
									mediaServerId = new Guid(callVariableEntity.Data.ToString());
									deviceLookupFinished = true;
									varType = VariableType.Queue;
								}
							}

							// See if I can find the Guid in the Media Server.
							if (!deviceLookupFinished)
							{
								// A queue group is resolved right here, so destination is already
								// set when the dispatch below runs.
								var queueGroupEntity = GetQueueGroupById(mediaServerId);
								if (queueGroupEntity != null)
								{
									destination = GetDestinationByQueueGroup(queueGroupEntity.ID, virtualQInfo);
									deviceLookupFinished = true;
									varType = VariableType.Queue;
									varDataType = default(DataType);
								}
							}

							// See if I can find the Guid in the Media Server.
							if (!deviceLookupFinished)
							{
								deviceEntity = GetExtensionById(mediaServerId);
								if (deviceEntity != null)
								{
									deviceLookupFinished = true;
									varType = VariableType.DN;
								}

							}

							if (!deviceLookupFinished)
							{
								deviceEntity = GetHuntGroupById(mediaServerId);
								if (deviceEntity != null)
								{
									deviceLookupFinished = true;
									varType = VariableType.HuntGroup;
								}

							}

							// Need to look this up in the Employee DN's.
							if (!deviceLookupFinished)
							{
								// An agent match does not mark the search finished, so the
								// next-variable read below still runs; the agent is handed to
								// LookupForDN as deviceEntity.
								deviceEntity = GetAgentById(mediaServerId);
								if (deviceEntity != null)
								{
									varType = VariableType.DN;
									agentDevice = true;
								}
							}

							if (!deviceLookupFinished)
							{
								// With no entity matched, the id may name another call variable.
								// It replaces variable, so the fallback branch reads that
								// variable's data.
								var nextVariable = mMediaRecord.GetVariable(mediaServerId, false);
								if (nextVariable != null)
									variable = nextVariable;
							}
						}


						// This is a check for a User Variable
						if (varType == VariableType.DN && varDataType == DataType.String)
						{
							// A DN variable with string data is resolved through the agent and
							// extension lookups.
							destination = LookupForDN(ref deviceEntity, mediaServerId, destination, agentDevice);
						}
						else if (varType == VariableType.Queue)
						{
                            if (varDataType == DataType.String)
                            {
                                // Variable is a Queue-String
                                QueueBase queueLookup = null;
                                QueueGroup queueGroupLookup = null;
                                destination = LookupForQueue(mediaServerId, destination, ref variable, ref queueLookup, ref queueGroupLookup, virtualQInfo);
                            }
						}
						else if (varType == VariableType.HuntGroup && varDataType == DataType.String)
						{
							// When the hunt group was already found during the id checks it is
							// reused; otherwise it is looked up by id again.
							if (deviceEntity == null)
							{
								deviceEntity = GetHuntGroupById(mediaServerId);
							}
							if (deviceEntity != null)
							{
								destination = deviceEntity.Dialable;
							}
							else
								Logger.Log(Level.Error, mToken, "[{0}] - Could not find hunt group for ID {1}", this,
									mediaServerId);
						}
						else
						{
                            // Fallback for any other type: try an agent or extension, then a queue
                            // or queue group. If neither matches, the variable's raw data is kept.
                            // Example: data "sales" with no entity of that dialable or reporting
                            // value resolves to "sales".
                            Logger.Log(Level.Debug, mToken, "[{0}] - Checking if {1} or {2} is a DN or queue/queue group",
                                this, mediaServerId, destination);
                            var varData = variable.Data.ToString();
                            destination = LookupForDN(ref deviceEntity, mediaServerId, destination, agentDevice);

                            if (deviceEntity == null)
                            {
                                Logger.Log(Level.Debug, mToken,
                                    "[{0}] - Checking if this {1} is a queue or queue group", this, destination);
                                QueueBase queueLookup = null;
                                QueueGroup queueGroupLookup = null;
                                destination = LookupForQueue(mediaServerId, destination, ref variable, ref queueLookup, ref queueGroupLookup, virtualQInfo);

                                // Still couldn't find a True Destination, assume that the multivariable must be a variable of other type, DON'T CHANGE
                                if (queueLookup == null && queueGroupLookup == null)
                                {
                                    destination = varData;
                                }
                            }
						}
					}
				}
				else
				{
					Logger.Log(Level.Warning, mToken,
						string.Format("{0} - Failure, cannot find port or its callrecord.", this));
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken,
					"[{0}] - An error occurred while retrieving destination from variable: {1}", this, ex.ToString());
			}

			// Raises the missing-device alarm when the variable produced no destination and clears
			// it otherwise, including after a caught exception.
			SendVwmMissingCallflowDeviceAlarm(mDestination, mCallflowName, String.IsNullOrEmpty(destination));

			return destination;
		}
	} //class
} //namespace
