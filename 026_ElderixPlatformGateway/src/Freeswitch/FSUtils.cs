using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.PlatformGateway.Freeswitch
{
    public static class FSUtils
    {
        /// <summary>
        /// Computed once when the type loads, as "VARIABLE_" plus the upper-cased key name.
        /// </summary>
        public static string VariableInitialCallId = string.Format("VARIABLE_{0}", FreeSwitchEventKeys.ElderixCustomVariableInitialCallId.ToUpper());

        /// <summary>
        /// Matches case-insensitively, first on the connection's device and then on each entry in
        /// DeviceIds. Null or empty ids never match, and a null event throws.
        /// </summary>
        public static bool IsEventForEndpoint(this ConversationEvent e, string endpointNumber)
        {
            // The type test is false for a null connection, which lets the device list be checked
            // instead.
            if (e.ConnectionID is ConnectionId && 
                !String.IsNullOrEmpty(e.ConnectionID.DeviceId) &&
                e.ConnectionID.DeviceId.Equals(endpointNumber, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            
            bool result = false;
            if (e.DeviceIds != null)
            {
                foreach (DeviceId device in e.DeviceIds)
                {
                    if (!String.IsNullOrEmpty(device.Id) && device.Id.Equals(endpointNumber, StringComparison.InvariantCultureIgnoreCase))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        public static string sOriginatingNumber = "OriginatingNumber";
        public static string sOriginatingName = "OriginatingName";
        public static string VariableUseAnseringDevice = "VARIABLE_X-ELDERIX-USEANSWERINGDEVICE";

        /// <summary>
        /// Call State:  Two calls apply for this parent call ID.  The first call is between the customer and the consult/monitor party, the second call is between the agent and the consult/monitor party.
        /// </summary>
        public static string SupervisedTransferCustomerLeg = "SupervisedTransferCustomerLeg"; // Call State:  Two calls apply for this parent call ID.  The first call is between the customer and the consult/monitor party, the second call is between the agent and the consult/monitor party.
        public static string SupervisedTransferAgentLeg = "SupervisedTransferAgentLeg"; // Call State:   Connected between the agent and the consult/monitor party
        public static string SupervisedTransferCompleteCustomer = "SupervisedTransferCompleteCustomer"; // Tag: the customer leg of a completed supervised transfer
        public static string SupervisedTransferCompleteAgentLeg = "SupervisedTransferCompleteAgentLeg"; // Tag: the agent leg a completed supervised transfer joined
        public static string SupervisedTransferCompleteAgentLegAgentId = "SupervisedTransferCompleteAgentLegAgentId"; // Tag: the agent of that leg
        public static string BridgedIntoAgent = "BridgedIntoAgent"; // Tag: the leg has been bridged into an agent
        public static string BridgedCall = "BridgedCall"; // Tag: the leg this leg was bridged with
        public static string BridgeAfterRecovery = "BridgeAfterRecovery"; // Tag: bridge the legs again once the media server is back

        public static string RequestHelp_SupervisorCallId = "RequestHelp_SupervisorCallId"; // Stores conference origination id to be used for Whisper after injection of supervisor.

        public static string LinkedCallIdUsedForExternalTransferToEndpoint = "LinkedCallIdUsedForExternalTransferToEndpoint";

        public static string ConsultingAgentCallId = "ConsultingAgentCallId";

        /// <summary>
        /// This might not be a definitive call ID.  We could potentially do consult on multiple sessions. In that case, the ID of the last/latest consult session will be stored here.
        /// </summary>
        public static string PotentialConsultingAgentCallId = "PotentialConsultingAgentCallId";

        public static string SpecialDeviceDnConvLinkedToCustomerCallId = "SpecialDeviceDnConvLinkedToCustomerCallId";

        public static string ConnectingToDN = "ConnectingToDN"; // When an off hook call is initiated (for custom transfers)
        public static string ConnectingFromDN = "ConnectingFromDN";  // When an off hook call is initiated (for custom transfers)

        

        /// <summary>
        /// This function returns true if a call is on hold
        /// </summary>
        public static Boolean IsOnHold(ConversationEvent convEvent)
        {
            // Any one of three signals counts as hold: device state ON_HOLD, hold music containing
            // "local_stream", or the custom state containing "hold". A null event or a null
            // connection gives false.
            Boolean isOnHold = false;

            if (convEvent is ConversationEvent &&
                convEvent.ConnectionID is ConnectionId)
            {
                // Starts empty so a missing property reads as "no hold" in the test below.
                String elderixCustomVariableState = String.Empty;
                String holdMusic = String.Empty;

                if (convEvent.PropertyBag.ContainsKey(FreeSwitchEventKeys.CurrentApplication))
                    Logger.Log(Level.EVENT, "In IsOnHold(), {0} contains [{1}], device state [{2}], channel call id [{3}]", FreeSwitchEventKeys.CurrentApplication, convEvent.PropertyBag[FreeSwitchEventKeys.CurrentApplication], convEvent.DeviceState, convEvent.ConnectionID.CallId);

                if (convEvent.PropertyBag.ContainsKey(FreeSwitchEventKeys.VariableElderixCustomVariableState))
                {
                    elderixCustomVariableState = convEvent.PropertyBag[FreeSwitchEventKeys.VariableElderixCustomVariableState];
                    Logger.Log(Level.EVENT, "In IsOnHold(), {0} contains [{1}], device state [{2}], channel call id [{3}]", FreeSwitchEventKeys.VariableElderixCustomVariableState, elderixCustomVariableState, convEvent.DeviceState, convEvent.ConnectionID.CallId);
                }

                if (convEvent.PropertyBag.ContainsKey(FreeSwitchEventKeys.VariableHoldMusic))
                {
                    holdMusic = convEvent.PropertyBag[FreeSwitchEventKeys.VariableHoldMusic];
                    Logger.Log(Level.EVENT, "In IsOnHold(), {0} contains [{1}], device state [{2}], channel call id [{3}]", FreeSwitchEventKeys.VariableHoldMusic, holdMusic, convEvent.DeviceState, convEvent.ConnectionID.CallId);
                }
                

                // Both string checks are lower-cased substring tests, so any custom state value
                // containing "hold" counts.
                if (convEvent.DeviceState == DeviceState.HELD || holdMusic.ToLower().Contains("local_stream") || elderixCustomVariableState.ToLower().Contains("hold"))
                {
                    Logger.Log(Level.EVENT, "IsOnHold() returns TRUE, device state [{0}], channel call id [{1}]", convEvent.DeviceState, convEvent.ConnectionID.CallId);
                    isOnHold = true;
                }
            }
            return isOnHold;
        }

        /// <summary>
        /// This function returns true if the custom state variable of the call is set to hold
        /// </summary>
        public static Boolean IsElderixCustomVariableStateSetToHold(ConversationEvent convEvent)
        {
            // Looks only at the custom state variable and ignores device state and hold music, so
            // it can be false while IsOnHold is true.
            Boolean isProcessingHold = false;

            if (convEvent is ConversationEvent &&
                convEvent.ConnectionID is ConnectionId)
            {
                String elderixCustomVariableState = String.Empty;

                if (convEvent.PropertyBag.ContainsKey(FreeSwitchEventKeys.VariableElderixCustomVariableState))
                {
                    elderixCustomVariableState = convEvent.PropertyBag[FreeSwitchEventKeys.VariableElderixCustomVariableState];

                    if (elderixCustomVariableState.ToLower().Contains("hold"))
                    {
                        Logger.Log(Level.EVENT, "In IsElderixCustomVariableStateSetToHold(), {0} contains [{1}], device state [{2}], channel call id [{3}]", FreeSwitchEventKeys.VariableElderixCustomVariableState, elderixCustomVariableState, convEvent.DeviceState, convEvent.ConnectionID.CallId);
                        isProcessingHold = true;
                    }
                }
            }
            return isProcessingHold;
        }

        /// <summary>
        /// Runs the action once, immediately, when called. It does not run per element or on
        /// enumeration, and the source comes back unchanged.
        /// </summary>
        public static IEnumerable<TSource> Do<TSource>(this IEnumerable<TSource> source, Action action)
        {
            action();
            return source;
        }
        
        /// <summary>
        /// Keeps the first item for each key and preserves order. The work is deferred, and each
        /// enumeration starts with a fresh key set. For example, ids 1,2,1 yield the first two
        /// items.
        /// </summary>
        public static IEnumerable<TSource> Distinct<TSource, TResult>(
            this IEnumerable<TSource> items,
            Func<TSource, TResult> selector)
        {
            var keys = new HashSet<TResult>();
            foreach (var item in items)
            {
                var key = selector(item);
                if (!keys.Contains(key))
                {
                    keys.Add(key);
                    yield return item;
                }
            }
        }
    }
}
