using Elderix.PlatformGateway.Freeswitch.FSSocket;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Utils;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Elderix.PlatformGateway.Freeswitch
{
    /// <summary>
    /// FreeswitchSipEndpoint implements a FreeSWITCH media platform endpoint.
    /// </summary>
    public class FreeswitchSipEndpoint : ILocalEndpoint
    {
        /// <summary>
        /// Gets or sets the display name for this endpoint.
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// Gets or sets the endpoint URI.
        /// </summary>
        public string Uri { get; set; }
        /// <summary>
        /// Gets or sets IP Addresses for the system
        /// </summary>
        public List<string> MediaServerIpAddressesForSystem { get; set; }
        /// <summary>
        /// Is media by pass enabled
        /// </summary>
        public bool IsMediaByPassEnabled { get; set; }
        /// <summary>
        /// Routing Endpoint shold be only for Inbound calls
        /// </summary>
        public bool IsRoutingEndpoint { get; set; }
        /// <summary>
        /// Property to store Endpoint Domain
        /// </summary>
        public string DefaultDomain
        {
            get;
            private set;
        }
        /// <summary>
        /// The endpoint host.
        /// </summary>
        public string EndpointHost { get; set; }
        /// <summary>
        /// Extract the String data directly from the Freeswitch Media Server
        /// </summary>
        public string MediaPlatformName => string.Empty;

        /// <summary>
        /// Interface Disposable to keep track of subscribed events
        /// </summary>
        public IDisposable Subscribed { get; set; }
        /// <summary>
        /// FSSocketPlatformConnection
        /// </summary>
        FSSocketPlatformConnection mPlatformConnection;
        /// <summary>
        /// Initializes a new instance of the <see cref="FreeswitchSipEndpoint"/> class.
        /// </summary>
        /// <param name="platform">The FreeSWITCH Platform Connection.</param>
        /// <param name="endPointUri">The endpoint URI.</param>
        /// <param name="displayName">The display name for this endpoint</param>
        /// <param name="mediaServerIpAddressesForSystem">list of media servers.</param>
        public FreeswitchSipEndpoint(FSSocketPlatformConnection platform, string endPointUri, string displayName, List<string> mediaServerIpAddressesForSystem)
        {
            Uri = endPointUri;
            DisplayName = displayName;
            mPlatformConnection = platform;
            MediaServerIpAddressesForSystem = mediaServerIpAddressesForSystem;
        }
        /// <summary>
        /// FreeSWITCH makes a conference when a call first joins it; it keeps no pool.
        /// </summary>
        public IDisposable FetchConferenceFromPool()
        {
            return null;
        }
        /// <summary>
        /// An outbound session on this endpoint's switch connection, calling from uri.
        /// </summary>
        public IAudioVideoCallSession CreateOutboundAudioVideoCallSession(string displayName, string uri, bool enableMediaByPass)
        {
            return new FreeswitchOutboundAudioVideoCallSession(mPlatformConnection, enableMediaByPass) { FromName = displayName, FromUri = uri };
        }

        /// <inheritdoc />
        public IObservable<IAudioVideoCallSession> ObserveIncomingCalls()
        {
            // The Do step only produces debug logs and never filters anything. Selection happens
            // in the Where below, and each match yields a new inbound session.
            return mPlatformConnection.EventStream
                .Do(d =>
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {//Logging New Call entry for Debugging purpose
                        if (d.EventType == EventType.Delivered || d.EventType == EventType.Queued)
                        {
                            if (d.ConnectionID != null)
                            {
                                if (d.ConnectionID.DeviceId == Uri || (d.CallDirection == CallDirection.Inbound && FSHelper.GetDeviceNumber(d.DeviceIds.Where(dIDs => dIDs.DeviceType == DeviceType.DeviceIdServer).FirstOrDefault()?.Id) == Uri))
                                {
                                    // Events with an empty originating IP are logged at Warn, and
                                    // they still pass through the IsMatch filter.
                                    if (MediaServerIpAddressesForSystem.Contains(d.OriginatingIPAddress) || string.IsNullOrEmpty(d.OriginatingIPAddress) || d.OriginatingIPAddress == jaltaRen.BAL.Settings.Common.EnterpriseIPAddress)
                                    {
                                        bool isMatched = IsMatch(d);
                                        if (string.IsNullOrEmpty(d.OriginatingIPAddress))
                                        {
                                            Logger.Log(Level.Warn, $"ObserveIncomingCalls: New Call with null OriginatingIPAddress. Event Type: [{d.EventType}], Uri: [{(d.ConnectionID != null ? d.ConnectionID.DeviceId : "Empty")}], CallID: [{(d.ConnectionID != null ? d.ConnectionID.CallId : "Empty")}], Device State: [{d.DeviceState}], Where Clause: [{isMatched}]");
                                        }
                                        else
                                        {
                                            Logger.Log(Level.Debug, $"ObserveIncomingCalls: New Call from mediaServer IP: [{d.OriginatingIPAddress}], Event Type: [{d.EventType}], Uri: [{(d.ConnectionID != null ? d.ConnectionID.DeviceId : "Empty")}], CallID: [{(d.ConnectionID != null ? d.ConnectionID.CallId : "Empty")}], Device State: [{d.DeviceState}], Where Clause: [{isMatched}] IPAddreses [{string.Join(",", MediaServerIpAddressesForSystem)}]");
                                        }
                                    }
                                }
                            }
                        }
                    }
                })
                .Where(e => IsMatch(e)) // Note: calls with empty OriginatingIPAddress are also receied here.
                .Select(e => CreateInboundAudioVideoCallSession(mPlatformConnection, IsMediaByPassEnabled, e));
        }

        /// <summary>
        /// Builds the session snapshot from a single event. Missing device ids leave the
        /// corresponding From and To fields unset.
        /// </summary>
        private IAudioVideoCallSession CreateInboundAudioVideoCallSession(FSSocketPlatformConnection mPlatformConnection, bool IsMediaByPassEnabled, ConversationEvent e)
        {
            var deviceId = e.DeviceIds.FirstOrDefault(dIDs => dIDs.DeviceType == DeviceType.CallingDevice);
            var toId = e.DeviceIds.FirstOrDefault(dIDs => dIDs.DeviceType == DeviceType.DeviceIdServer);

            FreeswitchInboundAudioVideoCallSession tmp = new FreeswitchInboundAudioVideoCallSession(mPlatformConnection, IsMediaByPassEnabled)
            {
                CallId = e.ConnectionID.CallId
            };
            if (deviceId != null)
            {
                tmp.FromName = deviceId.CLID;
                tmp.FromUri = deviceId.Id;
            }
            tmp.ToName = string.Empty;

            if (toId != null)
            {
                tmp.ToOriginatingUri = toId.Id;
                tmp.ToUri = toId.Id;
            }

            tmp.OriginServer = e.OriginatingIPAddress;
            tmp.SiteId = e.SiteId;
            tmp.FromHostIP = e.HostIP;
            // CustomHeaders always starts with the event type, so it is never null for inbound
            // sessions.
            tmp.CustomHeaders = new Dictionary<string, string> { { "EventType", e.EventType.ToString() } };

            if (e.PropertyBag != null)
            {
                // The SIP headers are copied into a new dictionary, so later changes to the
                // event's property bag do not affect the session.
                tmp.SipHeaders = new Dictionary<string, string>(e.PropertyBag);
            }

            tmp.ConferenceId = e.ConferenceID;
            tmp.IsInConference = !string.IsNullOrEmpty(e.ConferenceID);
            tmp.CallState = e.DeviceState;
            if (e.PropertyBag != null && e.PropertyBag.ContainsKey(FSUtils.VariableInitialCallId))
            {
                tmp.CustomHeaders.Add(FSUtils.VariableInitialCallId, e.PropertyBag[FSUtils.VariableInitialCallId]);
            }
            // When the answering-device variable is set, ToUri is overridden with the answering
            // device's id, while ToOriginatingUri keeps the original target.
            if (e.PropertyBag != null && e.PropertyBag.ContainsKey(FSUtils.VariableUseAnseringDevice))
            {
                var deviceIdWithAnsweringDevice = e.DeviceIds.FirstOrDefault(dIDs => dIDs.DeviceType == DeviceType.AnsweringDevice);
                if(deviceIdWithAnsweringDevice!=null && !string.IsNullOrEmpty(deviceIdWithAnsweringDevice.Id))
                    tmp.ToUri = deviceIdWithAnsweringDevice.Id;
            }

            tmp.Cause = e.Cause;

            return tmp;
        }

        /// <summary>
        /// An event matches when it addresses this endpoint's URI, either directly or through the
        /// device-id-server number. It must also be a Delivered event (a call parked on the switch), or a Queued event whose
        /// inbound device number differs from this endpoint's.
        /// </summary>
        private bool IsMatch(ConversationEvent convEvent)
        {
            try
            {
                if (convEvent.ConnectionID == null || 
                    (!(convEvent.ConnectionID.DeviceId == Uri) 
                    && !(FSHelper.GetDeviceNumber(convEvent.DeviceIds.Any(dIDs => dIDs.DeviceType == DeviceType.DeviceIdServer) ? convEvent.DeviceIds.FirstOrDefault(dIDs => dIDs.DeviceType == DeviceType.DeviceIdServer).Id : "") == Uri)) ||
                    (convEvent.EventType != EventType.Delivered
                    && (convEvent.EventType != EventType.Queued || FSHelper.GetDeviceNumber(Uri) == FSHelper.GetDeviceNumber(convEvent.DeviceIds.FirstOrDefault(dIDs => dIDs.DeviceType == DeviceType.CallingDevice).Id))))
                {
                    // Consult transfer after transfer complete (CCVideo)
                    if (convEvent.EventType == EventType.Transferred && convEvent.Cause == EventCause.AttendedtransferCause)
                    {
                        return MediaServerIpAddressesForSystem.Contains(convEvent.OriginatingIPAddress) || convEvent.OriginatingIPAddress == jaltaRen.BAL.Settings.Common.EnterpriseIPAddress || convEvent.SiteId != Guid.Empty;
                    }

                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // Any exception while matching, such as a missing inbound device on STATE_EXECUTE,
                // counts as no match instead of breaking the observable.
                Logger.Log(this, e);
            }

            return false;
        }

        /// <inheritdoc />
        public IObservable<CallState> ObserveCallState()
        {
            throw new Exception();
        }
        /// <summary>
        /// Starts the platform endpoint.
        /// </summary>
        public Task Start()
        {
            return TaskAsyncHelper.Empty;
        }
        /// <summary>
        /// Stops the platform endpoint.
        /// </summary>
        public Task Stop()
        {
            // Stop only disposes an externally assigned subscription. The stream returned by
            // ObserveIncomingCalls is owned by its subscriber.
            if (Subscribed != null)
            {
                Subscribed.Dispose();
            }

            return TaskAsyncHelper.Empty;
        }
    }
}
