/*
 * Branch condition that returns true when the call's port or media server is in normal mode and
 * false when it is in emergency mode, using state from the workflow context's IConfigProvider
 * extension. Evaluate picks one check from call variables. SIP platforms check the SIP media
 * server for the call's node, calls with a hunt group check that hunt group, and all others check
 * the extension port matching the port DN and node. A hunt group that is not found falls back to
 * the extension check, and any exception during a check is logged and yields false.
 */
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Activities.Interfaces;
using System;
using System.Activities;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions
{
    public class ConditionModeOfOperation : ConditionBase
    {
        public override Boolean Evaluate(Activity activity, NativeActivityContext context, IMediaRecord mediaRecord)
        {
            bool result = false;
            // Declared outside the try so the catch can log with the token whenever it was
            // obtained.
            Token loggingToken = null;
            try
            {
                loggingToken = LoggingTokens.GetRedirectToken(mediaRecord);
                base.Evaluate(activity, context, mediaRecord);
                // The platform type is read first, so a SIP call uses the media server check even
                // when a hunt group variable is set.
                if (mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>") == PlatformType.SIP)
                {
                    result = EvaluateMediaStateForSip(context, activity, loggingToken, mediaRecord);
                }
                else if (!string.IsNullOrEmpty(mediaRecord.GetVariableData<string>("<<HuntGroup>>")))
                {
                    result = EvaluateStateByHuntGroup(activity, context, loggingToken, mediaRecord);
                }
                else
                {
                    result = EvaluateStateByExtension(context, activity, loggingToken, mediaRecord);
                }
            }
            catch (Exception ex)
            {
                // Failures such as no matching extension port make the condition false rather than
                // propagate to the caller.
                VwmLogWrapper.Log(this, loggingToken, ex, mediaRecord, true);
            }

            return result;
        }

        private static bool EvaluateStateByHuntGroup(Activity activity, NativeActivityContext context, Token loggingToken, IMediaRecord mediaRecord)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            var huntGroupDialable = mediaRecord.GetVariableData<string>("<<HuntGroup>>");
            bool isNormal;
            // Takes the first configured hunt group whose Dialable equals the call's hunt group
            // variable, or null when none matches.
            var hgMember = context.GetExtension<IConfigProvider>().HuntGroups.Query(groups => groups.FirstOrDefault(hg => hg.Dialable == huntGroupDialable));
            if (hgMember != null)
            {
                // Only Normal counts as normal here. The extension and SIP checks instead return
                // false only for Emergency, so any other state passes there.
                isNormal = hgMember.PortState == PortState.Normal;
                Logger.Log(Level.Debug, loggingToken, hgMember.PortState == PortState.Normal ? string.Format("{0} - Hunt Group [{1} ({2})] is in Normal State.", activity, hgMember.Name, hgMember.Dialable) : string.Format("{0} - Hunt Group [{1} ({2})] is in Emergency State.", activity, hgMember.Name, hgMember.Dialable));
            }
            else
            {
                isNormal = EvaluateStateByExtension(context, activity, loggingToken, mediaRecord);
            }
            return isNormal;
        }

        private static bool EvaluateStateByExtension(NativeActivityContext context, Activity activity, Token logging, IMediaRecord mediaRecord)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            IConfigProvider provider = context.GetExtension<IConfigProvider>();
            string portDN = mediaRecord.GetVariableData<string>("<<PortDN>>");
            int nodeID = mediaRecord.GetVariableData<int>("<<NodeId>>");
            bool isNormal;
            // First throws when no extension has both the port DN and a media server on the call's
            // node. That exception reaches the catch in Evaluate, which returns false.
            if (provider.Extensions.Query(extensions => extensions.First(port => ((port.Dialable == portDN) && (port.GetMediaServer().NodeID == nodeID))).PortState == PortState.Emergency))
            {
                Logger.Log(Level.Info, logging, "{0} - Port is in Emergency State.", activity);
                isNormal = false;
            }
            else
            {
                Logger.Log(Level.Info, logging, "{0} - Port is in Normal State.", activity);
                isNormal = true;
            }
            return isNormal;
        }

        private static bool EvaluateMediaStateForSip(NativeActivityContext context, Activity activity, Token logging, IMediaRecord mediaRecord)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            IConfigProvider provider = context.GetExtension<IConfigProvider>();
            int nodeID = mediaRecord.GetVariableData<int>("<<NodeId>>");
            bool isNormal;
            // Uses the first SIPMediaServer on the call's node. If none exists, reading MediaState
            // throws and the catch in Evaluate returns false.
            if (provider.SIPMediaServers.Query(mediaServers => mediaServers.OfType<SIPMediaServer>().FirstOrDefault(m => m.NodeID == nodeID)).MediaState == PortState.Emergency)
            {
                Logger.Log(Level.Info, logging, "{0} - Sip Media Server is in Emergency State.", activity);
                isNormal = false;
            }
            else
            {
                Logger.Log(Level.Info, logging, "{0} - Sip Media Server is in Normal State.", activity);
                isNormal = true;
            }
            return isNormal;
        }

        /// <summary>
        /// The condition is evaluated through Evaluate(activity, context, mediaRecord), as the
        /// other conditions are; this form has no caller.
        /// </summary>
        public override bool Evaluate(NativeActivityContext context, params object[] parameters)
        {
            throw new NotSupportedException();
        }

        public override object Clone()
        {
            // The class has no fields of its own to copy.
            return new ConditionModeOfOperation();
        }

        public override bool Equals(ICondition other)
        {
            // The class carries no settings, so any two instances compare equal.
            return other is ConditionModeOfOperation;
        }
    }
}
