using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using Elderix.PlatformGateway;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.MediaProviders;
using MassTransit;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    /// <summary>
    /// FreeSwitch (media layer) run-time.
    /// </summary>
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider,
            global::Elderix.Routing.Workflow.Common.Media.IFreeSwitchActions,
            global::Elderix.Routing.Workflow.Common.Media.IVoiceActions,
            global::Elderix.Routing.Workflow.Common.Media.IInteractiveActions,
            global::Elderix.Routing.Workflow.Common.Media.IRoutingActions,
            Consumes<OriginateConversation>.Context,
            Consumes<AddDeviceToConference>.Context,
            Consumes<WorkItemNativePhoneMessage>.Context,
            Consumes<Dtmf>.All
    {
        /// <summary>
        /// Reacts to <see cref="MediaServerBase.MaxDigitsDialed"/> changes.
        /// </summary>
        /// <param name="mediaServer"></param>
        private void OnMaxDigitsDialedChanged(ChildPropertyChangedEventArgs<MediaServerBase> mediaServer)
        {
            // Every handler here logs and swallows its own exceptions so one bad configuration
            // change does not stop later change notifications from being handled.
            try
            {
                Logger.Log(this, Level.Verbose, "{0} - [MaxDigitsDialed] Changed to {1} for Media [{2},{3}]", this, mediaServer.ChildElement.MaxDigitsDialed, mediaServer.ChildElement.Name, mediaServer.ChildElement.ID);

                // after the first configuration pull, we should have all of this information.
                // SIP Devices do not have a settable field for this, but we are allowed to 
                // dynamically determine a switch's phone digit capabilities.
                E164PhoneNumberMgr.UpdateMinMaxDigitsDialed(mediaServer.ChildElement as SIPMediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Reacts to <see cref="SIPMediaServer.LocalOfficeNumber"/> changes.
        /// </summary>
        /// <param name="mediaServer"></param>
        private void OnLocalOfficeNumberChanged(ChildPropertyChangedEventArgs<MediaServerBase> mediaServer)
        {
            try
            {
                // The cast yields null for a media server that is not a SIPMediaServer, and the
                // null dereference is then caught and logged below.
                string newNumber = (mediaServer.ChildElement as SIPMediaServer).LocalOfficeNumber;

                Logger.Log(this, Level.Verbose, "{0} - [LocalOfficeNumber] Changed to {1} for Media [{2},{3}]", this, newNumber, mediaServer.ChildElement.Name, mediaServer.ChildElement.ID);

                // The same cast is passed on here, so a non-SIP media server reaches the manager
                // as null.
                E164PhoneNumberMgr.UpdateLocalOfficeNumber(mediaServer.ChildElement as SIPMediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Delegate to load the settings for the specified <paramref name="mediaServer"/>.
        /// </summary>
        /// <param name="mediaServer"></param>
        private void OnSipMediaServerFound(SIPMediaServer mediaServer)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "{0} - [SIPMediaServers] found {1}", this, mediaServer.Name);
                // Settings for a newly found media server are loaded as soon as it is reported,
                // and a load failure is logged without being rethrown.
                LoadMediaServer(mediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Reacts to <see cref="Callflow"/> <see cref="Callflow.SimultaneousCalls"/> and <see cref="Callflow.ContinuouslyExecute"/> changes.
        /// </summary>
        /// <param name="args"></param>
        private void OnCallflowChanged(ChildPropertyChangedEventArgs<Callflow> args)
        {
            try
            {
                var workflow = args.ChildElement;

                Logger.Log(this, Level.Verbose, "{0} - [Workflows] Received PropertyChanged [{1}] - SimultaneousCalls: [{2}], ContinuouslyExecute: [{3}], Callflow: {4}, ID: [{5}]",
                        this, args.PropertyName, workflow.SimultaneousCalls, workflow.ContinuouslyExecute, workflow.Name, workflow.ID);

                // Only SIP media servers assigned to this call flow are considered; servers of any
                // other type are filtered out and keep their dialer settings.
                foreach (var ms in mEntityCache.GetAssignedMediaServers(workflow).OfType<SIPMediaServer>())
                {
                    var dialer = GetDialerForMediaServer(ms);
                    // A SIP media server with no dialer is skipped, so a call-flow change does not
                    // create one here.
                    if (dialer != null)
                    {
                        // The dialer takes the changed call flow itself, so later reads of
                        // SimultaneousCalls and ContinuouslyExecute see the new values.
                        dialer.Workflow = workflow;
                        // Outbound evaluation is re-run only while the call flow executes
                        // continuously; turning it off updates the dialer but starts nothing.
                        if (dialer.Workflow.ContinuouslyExecute)
                        {
                            EvaluateOutboundWfToStart(ms, dialer, false);
                        }

                        Logger.Log(this, Level.Verbose, "{0} - Updated Outbound Dialer Settings for MediaServer: [{1}] - SimultaneousCalls: [{2}] - ContinuouslyExecute: [{3}]",
                                cOutboundDialerLogPrefix, ms.Name, dialer.Workflow.SimultaneousCalls, dialer.Workflow.ContinuouslyExecute);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private bool MatchesRequestHelpCallId(KeyValuePair<string, string> x)
        {
            // Ordinal string equality is used, so the key must match the call-id constant exactly,
            // including case.
            return x.Key == REQUESTHELP_CALL_ID;
        }
    }
}
