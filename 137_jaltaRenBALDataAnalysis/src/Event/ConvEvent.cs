using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using Elderix.PlatformGateway.Messaging;

using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;
using EventType = Elderix.PlatformGateway.Messaging.EventType;
using EventCause = Elderix.PlatformGateway.Messaging.EventCause;
using jaltaRen.BAL.DataAnalysis.Properties;
namespace jaltaRen.BAL.DataAnalysis.Event
{
	/// <summary>
	/// Represents either a Standalone Platform Gateway Conversation Event, or a Native Node Event.
	/// </summary>
	public class ConvEvent
	{
		private Device mPrimaryDevice;
		private ConvMetadata mConversationMetadata;
		private readonly bool misNative;


		public StatisticMgr DeviceMgr { get; set; }
		public MediaServer Media { get; protected set; }

		/// <summary>
		/// Seconds since local midnight of the event time; 13:05:07 gives 13*3600 + 5*60 + 7 =
		/// 47107.
		/// </summary>
		public int RecordGeneratedTime_HHMMSS_InSecs { get { return EventTime.Hour * 3600 + EventTime.Minute * 60 + EventTime.Second; } }

		#region Properties

		/// <summary>
		/// Gets or sets the conversation metadata. Sets the domain info if conversation is available.
		/// </summary>
		public ConvMetadata ConversationMetadata
		{
			get { return mConversationMetadata; }
			set
			{
				mConversationMetadata = value;

				// The domain is only stamped on ConnectionCleared events that resolved a
				// non-media-server device; otherwise setting the metadata leaves its domain
				// untouched.
				if (mConversationMetadata != null &&
					this.EventType == global::Elderix.PlatformGateway.Messaging.EventType.ConnectionCleared &&
					this.HasAtleastOneDevice)
				{
					mConversationMetadata.SetDomain(IsExternal ? DeviceDomain.External : DeviceDomain.Internal);
				}
			}
		}

		/// <summary>
		/// Gets the wrapped Platform Gateway <see cref="ConversationEvent"/>.
		/// </summary>
		/// <value>The platform Gateway conv event.</value>
		public ConversationEvent MyConversationEvent { get; protected set; }

		/// <summary>
		/// Gets or sets a value indicating whether the default event, sucha s NodeRoute effects me.
		/// </summary>
		public bool defaultEventAffectsMe { get; set; }

		/// <summary>
		/// Gets or sets the transfer id.
		/// </summary>
		public string TransferId { get; set; }

		/// <summary>
		/// Gets or sets the transferring device.
		/// </summary>
		public Device TransferringDevice { get; set; }

		/// <summary>
		/// Gets or sets the primary Device Id passed in the event
		/// </summary>
		public ConnectionId PrimaryDeviceId { get; set; }

		/// <summary>
		/// Gets the primary device.
		/// </summary>
		public Device PrimaryDevice
		{
			get { return mPrimaryDevice; }

			// Keeps AffectedDevices in step: the old primary is removed before the new one is
			// added, so reassigning never leaves a stale entry.
			protected set
			{
				if (mPrimaryDevice != null)
				{
					this.AffectedDevices.Remove(mPrimaryDevice);
				}

				this.mPrimaryDevice = value;

				if (value != null)
				{
					this.AffectedDevices.Add(value);

                    // A media server as primary does not count as a real device, so
                    // HasAtleastOneDevice stays as it was.
                    if (!(value is MediaServer))
					{
						this.HasAtleastOneDevice = true;
					}
				}
			}
		}

		/// <summary>
		/// Gets affected devices.
		/// </summary>
		public HashSet<Device> AffectedDevices { get; private set; }

		/// <summary>
		/// Array of device id's
		/// </summary>
		private DeviceId[] DeviceIdByType { get; set; }

		/// <summary>
		/// Has device type to device mapping
		/// </summary>
		public Device[] DeviceByType { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this instance should be linked.
		/// </summary>
		public virtual bool ShouldBeLinked
		{
			get { return !string.IsNullOrEmpty(GlobalCallId); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has a valid caller (device Id list is not empty).
		/// </summary>
		public bool HasValidCaller
		{
			get { return this.MyConversationEvent.DeviceIds.Count > 0; }
		}
		/// <summary>
		/// Gets a value indicating whether the call is external from our network.
		/// </summary>
		public bool IsExternal
		{
			get { return MyConversationEvent.IsExternal; }
			// Writes straight through to the wrapped event, so the external flag set here is
			// visible to anything else holding that ConversationEvent.
			private set { MyConversationEvent.IsExternal = value; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is a park event.
		/// </summary>
		public bool IsParkEvent
		{
			get
			{
				if ((this.EventType == global::Elderix.PlatformGateway.Messaging.EventType.RouteEnd
					&& this.DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.SelectiveListening) // Native Park Event
					|| (this.EventType == global::Elderix.PlatformGateway.Messaging.EventType.RouteEnd
					&& DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.OverheardOffered) // Native Park Call Intrude
					|| (this.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Diverting
					&& this.DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.SelectiveListening) // Native Park Call Timeout
					|| (this.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Diverting
					&& this.EventCause == global::Elderix.PlatformGateway.Messaging.EventCause.CallParked) // Native Call Park
					|| (this.EventType == global::Elderix.PlatformGateway.Messaging.EventType.LoopBack
					&& this.EventCause == global::Elderix.PlatformGateway.Messaging.EventCause.CallParked) // Native Unsupervised Transfer (IVR)
					|| (EventType == EventType.Delivered && EventCause == EventCause.NewSettings))
				{
					return true;
				}

				return false;
			}
		}
		public bool IsUnparkEvent
		{
		    get 
		    { 
				return  this.EventType == global::Elderix.PlatformGateway.Messaging.EventType.RouteRequest 
					|| this.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Active
					|| this.DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.OverheardDisconnected
					|| this.DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.Bridged
					|| this.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Transferred;
		    }
		}

		public bool IsNative
		{
			get { return misNative; }
		}
		/// <summary>
		/// Get Pending Ringing Events
		/// </summary>
		public bool IsPendingRinging
		{
			get { return (EventType == global::Elderix.PlatformGateway.Messaging.EventType.Delivered && EventCause == global::Elderix.PlatformGateway.Messaging.EventCause.PendingRinging); }
		}
		/// <summary>
		/// Gets the event type.
		/// </summary>
		public virtual global::Elderix.PlatformGateway.Messaging.EventType EventType
		{
			get { return MyConversationEvent.EventType; }
		}

		/// <summary>
		/// Gets event cause.
		/// </summary>
		public virtual global::Elderix.PlatformGateway.Messaging.EventCause EventCause
		{
			get { return MyConversationEvent.Cause; }
		}

		/// <summary>
		/// Gets the state of the device.
		/// </summary>
		public virtual global::Elderix.PlatformGateway.Messaging.DeviceState DeviceState
		{
			get { return MyConversationEvent.DeviceState; }
		}

		/// <summary>
		/// Gets the event time of the native event, or the platform gateway messages.
		/// </summary>
		public virtual DateTime EventTime
		{
			get
			{
				return MyConversationEvent.Time.ToLocalTime();
			}
		}

		/// <summary>
		/// Gets the global unique Id of the call.
		/// </summary>
		public virtual string GlobalCallId
		{
			// Lower-cased so ids differing only in case link to the same call; null when there is
			// no connection or call id.
			get { return (this.MyConversationEvent.ConnectionID != null && this.MyConversationEvent.ConnectionID.CallId != null) ? this.MyConversationEvent.ConnectionID.CallId.ToLowerInvariant() : null; }
		}

		public virtual object UserData
		{
			get { return this.MyConversationEvent.UserData; }
		}

		/// <summary>
		/// Gets the MK if its available in the event.
		/// </summary>
		public virtual MKBCode MKBCode
		{
			get
			{
				if (string.IsNullOrEmpty(MyConversationEvent.MKBCode))
				{
					return null;
				}

				// new Guid throws FormatException if the code is not a valid GUID; DeviceMgr must
				// be set before this is read.
				return DeviceMgr.GetDeviceByPkey(new Guid(MyConversationEvent.MKBCode)) as MKBCode;
			}
		}

		/// <summary>
		/// Gets the DND code if its available in the event.
		/// </summary>
		public virtual DNDCode DNDCode
		{
			get
			{
				if (string.IsNullOrEmpty(MyConversationEvent.DNDCode))
				{
					return null;
				}

				return DeviceMgr.GetDeviceByPkey(new Guid(MyConversationEvent.DNDCode)) as DNDCode;
			}
		}

		/// <summary>
		/// Gets the groups where the device belongs to.
		/// </summary>
		public virtual string[] Groups
		{
			get { return this.MyConversationEvent.Groups; }
		}

		/// <summary>
		/// Gets the device ids.
		/// </summary>
		public virtual List<DeviceId> DeviceIDs
		{
			get { return this.MyConversationEvent.DeviceIds; }
		}

		/// <summary>
		/// If this message is a FSEmulatedEvent, contains the callid (UUID in FreeSwitch parlance) 
		/// that originally triggered the event.
		/// </summary>
		public virtual string OriginalCallId
		{
			get { return this.MyConversationEvent.FreeSwitchOriginatingCallid; }
		}

		/// <summary>
		/// Gets the Connection ID, which even provides the device ID.
		/// </summary>
		public virtual ConnectionId ConnectionID
		{
			get { return this.MyConversationEvent.ConnectionID; }
		}

		/// <summary>
		/// Gets all the connection Id's
		/// </summary>
		public virtual List<ConnectionId> ConnectionIDs
		{
			get { return MyConversationEvent.ConnectionIDs; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is a callback.
		/// </summary>
		public bool IsCallback
		{
			get { return MyConversationEvent.IsCallback; }
		}

		/// <summary>
		/// Gets the originating call's IP address, as a dotted-triple string.
		/// </summary>
		public string OriginatingIPAddress
		{
			get { return this.MyConversationEvent.OriginatingIPAddress; }
		}

		/// <summary>
		/// If the original event cause is an error, the calling node may put a specific
		/// error code in this field. Currently, the only known example in the system
		/// is from the IVR node, which uses this to communicate back-pressure.
		/// </summary>
		public int StatusCode
		{
			// A missing or non-numeric status code reads as 0.
			get { int returnValue; int.TryParse(MyConversationEvent.StatusCode, out returnValue); return returnValue; }
		}

		/// <summary>
		/// Bridge A id. None will be empty string.
		/// </summary>
		public string BridgeAId
		{
			get { return string.IsNullOrEmpty(this.MyConversationEvent.BridgeAUniqueId) ? string.Empty : this.MyConversationEvent.BridgeAUniqueId.ToLowerInvariant(); }
		}

		/// <summary>
		/// Bridge B id. None will be empty string.
		/// </summary>
		public string BridgeBId
		{
			get { return string.IsNullOrEmpty(this.MyConversationEvent.BridgeBUniqueId) ? string.Empty : this.MyConversationEvent.BridgeBUniqueId.ToLowerInvariant(); }
		}

		/// <summary>
		/// Gets the secondary Device of the event.
		/// </summary>
		public Device SecondaryDevice { get; protected set; }

		/// <summary>
		/// Gets a value indicating whether this instance has atleast one Device.
		/// </summary>
		public bool HasAtleastOneDevice { get; protected set; }

		/// <summary>
		/// Gets or sets the ignore status.
		/// </summary>
		public bool Ignore { get; set; }

		/// <summary>
		/// Gets or sets the ignore native event status.
		/// </summary>
		public bool IgnoreNative { get; set; }

		public bool IsGeneratedManually { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ConvEvent"/> class.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="deviceMgr">The device manager.</param>
		public ConvEvent(ConversationEvent message, StatisticMgr deviceMgr, String mediaId)
		{
			this.HasAtleastOneDevice = false;

			this.MyConversationEvent = message;
			this.DeviceMgr = deviceMgr;
			if (DeviceMgr != null)
			{
				Media = DeviceMgr.GetMedia(mediaId);
			}

			//First, find the primary device
			AffectedDevices = new HashSet<Device>();
			// Both arrays are indexed by the DeviceType value cast to int, so each type holds at
			// most one entry and a later one of the same type overwrites the earlier.
			DeviceIdByType = new DeviceId[Enum.GetValues(typeof(DeviceType)).Length];
			DeviceByType = new Device[Enum.GetValues(typeof(DeviceType)).Length];

			// update originally strongly populated label from db and refresh the device id list.
			UpdateTransferredToDevice();

			Ignore = MyConversationEvent != null ? MyConversationEvent.IgnoreEvent : false;

			int freeSwitchId;

			// An event counts as native when its originating call id is an integer or it is a
			// NativeServerEmulated event.
			misNative = (MyConversationEvent != null && (Int32.TryParse(MyConversationEvent.FreeSwitchOriginatingCallid, out freeSwitchId) ||
																			MyConversationEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.NativeServerEmulated));
			if (Media != null && DeviceMgr != null)
			{
				ConnectionId primaryDeviceID;
				string secondaryDevice;

				#region "Issue 23119 -  Possible solution to MBG-10738 - IDDW for the Agents of Mec App Pkgs are not working"
				try
				{
					// While alternating (MEC->CEC->MEC) hold and alternating hold (Virtual agents/SBC system phones), SECompat node is unable to fetch the
					// SIPDn value for the secondary device for MEC agents, which results in wrong processing of device statistics for outbound calling
					// to internal numbers.
					// Dispatcher is capable of processing such events and populates the olDn of the releasing device in the DeviceIDs list. When the SECompat
					// did not found the device, it used the primaryDeviceID value from connectionId, which was not correct. While sending
					// ConversationEvent.CallCleared from Dispatcher, the platform may provide a null SIPDn for one of the device, as it does not know enough about
					// the routing information. Hence, ConversationEvent.DeviceIds.Count for CallCleared event was getting set to 1 always.
					// Having DeviceIdCount>=2 confirms that the native counterpart event is a) CallClear and b) We have sufficient information to process further.
					// Now, since we have the value of both connected and releasing parties, we use this information to complete the processing of CallCleared event.
					if (misNative &&
						MyConversationEvent != null &&
						MyConversationEvent.MediaType == global::Elderix.PlatformGateway.Messaging.MediaType.Voice &&
						MyConversationEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.CallCleared)
					{
						// Looks for a releasing party marked NotReady with no CLID and an empty
						// id, which is the case this block fills in.
						var relDeviceIndex = message.DeviceIds.FindIndex(c => c.DeviceType == DeviceType.NotReady && string.IsNullOrEmpty(c.CLID));
						if (relDeviceIndex != -1 && string.IsNullOrEmpty(MyConversationEvent.DeviceIds[relDeviceIndex].Id))
						{
							DeviceId newDevID = null;
							// In Connected call only, the DeviceId list should be updated with the missing DeviceId info
							// Fetch the connected party's info for device and check whether it is/not the one which is cleared.
							// If No, then this is the device whose the value have to be populated in the DeviceIds list.
							ConvMetadata info = DeviceMgr.CallTracking.GetCallById(MyConversationEvent.ConnectionID.CallId);
							// Call must be non-conference
							if (info != null && !info.IsConference)
							{
								// Takes the first participant that is not the clearing device; on
								// a two-party call that is the other side.
								foreach (var callid in info.CallParticipants)
								{
									if (callid.Value != MyConversationEvent.ConnectionID.DeviceId)
									{
										newDevID = new DeviceId(DeviceType.NotReady, callid.Value, MyConversationEvent.DeviceIds[relDeviceIndex].CLID, MyConversationEvent.DeviceIds[relDeviceIndex].DeviceCallid, callid.Key);
										MyConversationEvent.DeviceIds[relDeviceIndex] = newDevID;
										Logger.Log(Level.DEV1, "{0} - Manually populating the releasing device EventType: [{1}] for Device: [{2}] - CallCleared Device: [{3}] CallId: [{4}]",
													this, MyConversationEvent.EventType.ToString(), newDevID.Id, newDevID.DevicePkey, MyConversationEvent.ConnectionID.CallId);
										break;
									}
								}
							}							
						}
					}
				}
				catch (Exception e)
				{
					Logger.Log(this, e);
				}
				#endregion

				GetPrimaryDevice(MyConversationEvent, out primaryDeviceID, out secondaryDevice);

				// Lookup order: by pkey, then by line URI among employees, then by SIP endpoint on
				// the media's site, then as a queue by DN.
				if (primaryDeviceID != null && primaryDeviceID.DevicePkey != Guid.Empty)
				{
					PrimaryDevice = DeviceMgr.GetDeviceByPkey(primaryDeviceID.DevicePkey);
					if (PrimaryDevice == null && DeviceMgr.EmployeeByLineUri.ContainsKey(primaryDeviceID.DeviceId))
					{
						PrimaryDevice = DeviceMgr.EmployeeByLineUri[primaryDeviceID.DeviceId];
					}

					PrimaryDeviceId = primaryDeviceID;
				}

				if (PrimaryDevice == null)
				{
					if (primaryDeviceID != null && !String.IsNullOrEmpty(primaryDeviceID.DeviceId))
					{
						PrimaryDeviceId = primaryDeviceID;
						PrimaryDevice = DeviceMgr.GetDeviceBySipEndpoint(Media.FKSite, primaryDeviceID.DeviceId);
					}
					else
					{
						//If can't find a valid device, the media server is the primary device.
						PrimaryDevice = Media;
					}
				}

				if (!String.IsNullOrEmpty(secondaryDevice))
				{
					// For AccountId events the secondary id is an account code, resolved per site
					// and added to the affected set; other secondaries are not added here.
					if (message.EventType == global::Elderix.PlatformGateway.Messaging.EventType.AccountId)
					{
						SecondaryDevice = DeviceMgr.GetAccCode(secondaryDevice, Media.FKSite);
						if (SecondaryDevice != null)
						{
							AffectedDevices.Add(SecondaryDevice);
						}
					}
					else
					{
						SecondaryDevice = DeviceMgr.GetDeviceBySipEndpoint(secondaryDevice);
					}
				}

				if (PrimaryDevice == null && primaryDeviceID != null)
				{
					//PrimaryDevice didn't resolve and the event has a valid PrimaryDeviceID - actually, by this time, we should know this is a queue.
					PrimaryDevice = GetDeviceFromDn(primaryDeviceID.DeviceId);
				}

				if (SecondaryDevice == null)
				{
					SecondaryDevice = GetDeviceFromDn(secondaryDevice);
				}
			}
			else
			{
				Logger.Log(Level.DEV5, "Cannot locate media server for event {0}", ToStringVerbose());
				// Without both a media server and a device manager no devices are resolved and
				// device ids are left unprocessed.
				return;
			}

			if (MyConversationEvent.DeviceIds != null)
			{
				foreach (DeviceId deviceId in MyConversationEvent.DeviceIds)
				{
					//SIDEAPP-2776: Mark calls that have outbound dialing digits and a long number as external. PGW09-7459. US1032600-0 , US1032605 , US3348881-2.
					if (Media is VoiceMediaServer && deviceId.Id != null) //PGW09-7628
					{
						VoiceMediaServer vmd = Media as VoiceMediaServer;
						//US3913734-11 Reverted to the earlier Check and added check to Local NumberLength greater than 0.LocalNonConfiguredCall
						if (!IsExternal && vmd.PhoneRegionalSettings.LocalNumberMinLength > 0)
						{
							this.IsExternal = deviceId.Id.IsE164() || deviceId.Id.Length > vmd.PhoneRegionalSettings.LocalNumberMinLength;
						}

						// GUID can be a Will-IVR guid or CRM guid. If we don't check the regex, we might covert a GUID into a phone-number
						Guid outboundDialingNumberRemoved;
						if (!string.IsNullOrEmpty(vmd.PhoneRegionalSettings.OutboundDialingPrefix) &&
							!Guid.TryParse(deviceId.Id, out outboundDialingNumberRemoved) &&
							deviceId.Id.StartsWith(vmd.PhoneRegionalSettings.OutboundDialingPrefix) &&
							deviceId.Id.Length > vmd.PhoneRegionalSettings.LocalNumberMaxLength)
						{
							Logger.Log(this, Level.DEV1, "Stripping [{0}] from [{1}] because its the outbound dialing digits StripLeadingDigit is [{2}]",
								vmd.PhoneRegionalSettings.OutboundDialingPrefix,
								deviceId.Id,
								Properties.Settings.Default.StripsLeadingDigitsExternalCalls);
							deviceId.Id = deviceId.Id.Substring(vmd.PhoneRegionalSettings.OutboundDialingPrefix.Length);
							this.IsExternal = true;

							//
							// This section TRIES to handle 10-digit dialing in the USA.
							// However, leveraging the application configuration for this is not the best.
							// I don't know whose area code this will impact.
							//
							if (!string.IsNullOrEmpty(Properties.Settings.Default.StripsLeadingDigitsExternalCalls))
							{
								// Given Outbound digits = '9' and LocalNumberMaxLength = 7:
								// 9905551212 => 95551212 => 5551212
								// 95551212 => 5551212
								while (deviceId.Id.StartsWith(Properties.Settings.Default.StripsLeadingDigitsExternalCalls))
								{
									deviceId.Id = deviceId.Id.Substring(Properties.Settings.Default.StripsLeadingDigitsExternalCalls.Length);
									Logger.Log(this, Level.DEV1,
										"Stripping [{0}] from [{1}] because its the outbound dialing digits and the first digits is 0",
										vmd.PhoneRegionalSettings.OutboundDialingPrefix, deviceId.Id);
								}
							}
						}

						if (!string.IsNullOrEmpty(Media.AccessCode) && deviceId.Id.StartsWith(Media.AccessCode))
						{
							string trimmed = deviceId.Id.Remove(0, Media.AccessCode.Length);
							// The access code is only removed when what remains is shorter than a
							// local number, so longer numbers keep it; with a minimum of 0 it is
							// never removed.
							if (trimmed.Length < vmd.PhoneRegionalSettings.LocalNumberMinLength)
							{
								//FIX: SIDEAPP-2816.
								deviceId.Id = trimmed;
								Logger.Log(this, Level.DEV1, "Stripping [{0}] from [{1}] because of the ARS digits", Media.AccessCode, deviceId.Id);
							}
						}
					}

					// Every device id is recorded by type, whether or not a media server and
					// devices were resolved for it.
					AddDeviceIdType(deviceId);
				}
			}
		}

		#endregion Constructors
		/// <summary>
		/// The secondary is the last non-empty device id differing from the connection's device;
		/// when several qualify, earlier ones are overwritten.
		/// </summary>
		public static void GetPrimaryDevice(ConversationEvent evt, out ConnectionId primaryDevice, out string secondaryDevice)
		{
			primaryDevice = null;
			secondaryDevice = null;

			try
			{
				if (evt.ConnectionID != null)
				{
					primaryDevice = evt.ConnectionID;
					string id = primaryDevice.DeviceId;
					if (evt.DeviceIds != null)
					{
						foreach (DeviceId devId in evt.DeviceIds)
						{
							if (devId != null && !string.IsNullOrEmpty(devId.Id) && !devId.Id.Equals(id))
							{
								secondaryDevice = devId.Id;
							}
						}
					}
				}
				else if (Logger.ShouldLog(Level.MAX))
				{
					Logger.Log(Level.MAX, "Device ID is null.");
				}
			}
			catch (Exception e)
			{
				//Don't throw the exception so we can report the un-handled events
				Logger.Log(Level.ERROR, "Exception occured when getting primary device for an event.");
				Logger.Log(e);
			}
		}

		/// <summary>
		/// Modifies the device id string by type
		/// </summary>
		/// <param name="type">int</param>
		/// <param name="id">string</param>
		public void ModifyDeviceId(DeviceType type, String id)
		{
			if (string.IsNullOrEmpty(id))
			{
				return;
			}

			Device d = this.GetDeviceByType(type);
			if (d != null && this.AffectedDevices.Contains(d))
			{
				// The old device for this type leaves the affected set even when the new id
				// resolves to nothing, leaving the type's slots as they were.
				this.AffectedDevices.Remove(d);
			}
			d = DeviceMgr.GetDeviceBySipEndpoint(id);

			if (d != null)
			{
				this.DeviceIdByType[(int)type] = new DeviceId(type, id, string.Empty, string.Empty, d.PKey);
				this.AffectedDevices.Add(d);
				this.DeviceByType[(int)type] = d;
			}
		}

		protected void AddDeviceIdType(DeviceId deviceId)
		{
			// Themis String is considered as NIL.
			if (deviceId != null && deviceId.DeviceType == DeviceType.Secondary && !string.IsNullOrEmpty(deviceId.Id))
			{
				var b = Encoding.ASCII.GetBytes(deviceId.Id);
				// An id whose first byte is 3 on a Secondary entry is cleared so it is treated as
				// no id.
				if (b.Count() > 0 && b[0] == 3)
				{
					deviceId.Id = string.Empty;
				}
			}

			if (deviceId != null)
			{
				Device d = null;

				if (EventType == global::Elderix.PlatformGateway.Messaging.EventType.AccountId && deviceId.DeviceType == DeviceType.Normal)
				{
					d = DeviceMgr.GetAccCode(deviceId.Id, Media.FKSite);
				}
				else if (deviceId.DevicePkey != Guid.Empty)
				{
					d = DeviceMgr.GetDeviceByPkey(deviceId.DevicePkey);
				}

				if (d == null)
				{
					d = DeviceMgr.GetDeviceBySipEndpoint(deviceId.Id);
				}

				if (d == null)
				{
					if (EventType == global::Elderix.PlatformGateway.Messaging.EventType.Delivered && deviceId.DeviceType == DeviceType.UserGroup)
						//This is a service and it has a 0 SIP endpoint
					{
						// Services have SIP endpoint "0", so a Delivered user-group id is looked
						// up as an agent group under that endpoint.
						d = DeviceMgr.GetAgentGrp("0", deviceId.Id);
					}
					else
					{
						d = GetDeviceFromDn(deviceId.Id);
					}
				}
				else if (d is Employee && ((d as Employee).LineUri == deviceId.Id)) // We changed the device Id to match the lineUri so lets use that
				{
					if (deviceId.DevicePkey.Equals(Guid.Empty))
					{
						deviceId.DevicePkey = d.PKey;
                    }
                }

				// Offboard media servers are not recorded as affected devices; their id is still
				// stored by type.
				if (d != null && !(d is OffboardMediaServer))
				{
					if (d is Employee)
					{ // Just in case if lazy loading got disable, use what we have instead of always going back to the DB using the pkey
						// In on-demand summarize mode the event's id updates the employee's line
						// URI; otherwise the employee's line URI overwrites the event's id.
						if (Global.IsOnDemandSummarizeMode)
						{
							(d as Employee).LineUri = deviceId.Id;
						}
						else
						{
							deviceId.Id = (d as Employee).LineUri;
						}
					}
					else
					{
						deviceId.Id = d.ID;
					}

					this.DeviceIdByType[(int)deviceId.DeviceType] = deviceId;
					this.AffectedDevices.Add(d);
					this.HasAtleastOneDevice = true;
					this.DeviceByType[(int)deviceId.DeviceType] = d;
				}
				else
				{
					// Set even when no device resolved, so an unresolved id still counts as a
					// device for domain stamping.
					this.HasAtleastOneDevice = true;
					DeviceIdByType[(int)deviceId.DeviceType] = deviceId;
				}
			}
		}

		/// <summary>
		/// Gets device id by type
		/// </summary>
		/// <param name="type">int</param>
		/// <returns>DeviceId</returns>
		public DeviceId GetDeviceIdByType(DeviceType type)
		{
			return this.DeviceIdByType[(int)type];
		}

		/// <summary>
		/// Gets device by type
		/// </summary>
		/// <param name="type">int</param>
		/// <returns>Device</returns>
		public Device GetDeviceByType(DeviceType type)
		{
			return this.DeviceByType[(int)type];
		}

		/// <summary>
		/// Gets employee by type
		/// </summary>
		/// <param name="type">int</param>
		/// <returns>Employee</returns>
		public StatisticsEmployee GetEmployeeByType(DeviceType type)
		{
			return this.DeviceByType[(int)type] as StatisticsEmployee;
		}

		/// <summary>
		/// Gets agent by type
		/// </summary>
		/// <param name="type">int</param>
		/// <returns>Agent</returns>
		public Agent GetAgentByType(DeviceType type)
		{
			return this.DeviceByType[(int)type] as Agent;
		}

		/// <summary>
		/// Determines whether a device is affected by this event
		/// </summary>
		/// <param name="d">Device</param>
		/// <returns>bool</returns>
		public bool ContainsDevice(Device d)
		{
			return AffectedDevices.Contains(d);
		}

		/// <summary>
		/// Provides the short string conversion.
		/// </summary>
		/// <returns>The short string representation.</returns>
		public String ToStringShort()
		{
			return String.Format("ConvEvent - Type:{0} Cause:{1} Received:{2}", EventType, EventCause, EventTime);
		}

		/// <summary>
		/// Provides the verbose string conversion.
		/// </summary>
		/// <returns>The verbose string conversion, including JSON.</returns>
		public String ToStringVerbose()
		{
			String stringValue = ToStringShort();
			if (MyConversationEvent != null)
			{
				stringValue += " JSON:" + MyConversationEvent.ToJson();
			}

			return stringValue;
		}

		/// <summary>
		/// Gets the device from the DN.
		/// </summary>
		/// <param name="deviceID">DeviceID from the Platform Gateway</param>
		/// <returns>a queue or null </returns>
		private Device GetDeviceFromDn(String deviceId)
		{
			Device device = null;

			if (!string.IsNullOrEmpty(deviceId))
			{
				var dn = DeviceHelper.ExtractDnFromSipAddress(deviceId);
				// Only queues on this event's media server are matched, using the DN taken from
				// the SIP address.
				device = this.DeviceMgr.GetQueue(Media.ID, dn);
			}

			return device;
		}

		/// <summary>
		/// This function does manual labelling of transferred to device.
		/// Only called if event is call transfer.
		/// </summary>
		private void UpdateTransferredToDevice()
		{
			try
			{
				// Only native voice Transferred events with an integer call id are rewritten.
				if (this.MyConversationEvent != null &&
					this.MyConversationEvent.IsNative &&
					this.MyConversationEvent.ConnectionID != null &&
					Int32.TryParse(this.MyConversationEvent.ConnectionID.CallId, out Int32 callId) &&
					this.MyConversationEvent.MediaType == global::Elderix.PlatformGateway.Messaging.MediaType.Voice &&
					this.MyConversationEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Transferred
					)
				{
					var deviceTransferredTo = this.MyConversationEvent.DeviceIds.Find(c => c.DeviceType == DeviceType.TransferedTo);
					// A target id that parses as an integer is left alone; only non-numeric
					// targets get replaced.
					if (deviceTransferredTo != null && !Int32.TryParse(deviceTransferredTo.Id, out int transfeerdIVRPort))
					{
						var invalidConnIdInd = this.MyConversationEvent.ConnectionIDs.Find(c => c.DeviceId == deviceTransferredTo.Id);
						if (invalidConnIdInd != null)
						{
							var validConnIdInd = this.MyConversationEvent.ConnectionIDs.Find(c => c.DeviceId != deviceTransferredTo.Id);
							if (validConnIdInd != null)
							{
								// Both the connection entry and the device id are set to the other
								// connection's device, so the two agree after the change.
								invalidConnIdInd.DeviceId = deviceTransferredTo.Id = validConnIdInd.DeviceId;
								Logger.Log(Level.DEBUG, "{0} - Successfully Updated the TransferredToDevice to: [{0}] for callID: [{1}]",
										validConnIdInd.DeviceId, this.MyConversationEvent.ConnectionID.CallId);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log(e);
			}
		}

		internal bool IsMIVC()
		{
			return this.Media != null && this.Media.PBXType == PbxType.ASTERISK;
		}

	}

	/// <summary>
	/// Conversation event metadata holder. Holds node and media server info.
	/// </summary>
	public class ConvEventMetadata
	{
		/// <summary>
		/// The node pkey.
		/// </summary>
		public Guid NodePkey { get; private set; }

		/// <summary>
		/// Gets or sets the affected devices.
		/// </summary>
		public IEnumerable<Device> AffectedDevices { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ConvEventMetadata"/> class.
		/// </summary>
		/// <param name="message">
		/// The message.
		/// </param>
		/// <param name="deviceMgr">
		/// The device manager.
		/// </param>
		public ConvEventMetadata(ConversationEvent message, StatisticMgr deviceMgr)
		{

		}
	}
}
