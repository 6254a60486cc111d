/*
 * Replays one recorded scenario by passing seventy-seven stored conversation events, one at a
 * time, to InjectConversationEvent. Each event comes from a property of the Resources class in the
 * Properties namespace. The properties share one name prefix and end in a running number from 1 to
 * 77. The calls run strictly in that numbered order, with no branching, loops or checks between
 * them. The method keeps no state of its own and gives no result back; its only effect is the
 * sequence of injections.
 */
using NUnit.Framework;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;

    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// Private and carrying no NUnit attribute, so NUnit does not run it as a test by itself;
        /// another member of SIPCallScenarioTests has to call it. No exception is caught here, so
        /// if any call throws, the events after it are never injected and the exception reaches the
        /// caller.
        /// </summary>
        void InjectRecordSIP_ACDSupTransToQ2_DataCrediting()
        {
            // First of the 77 steps. Every step passes the same second argument, 2, so the
            // resource is the only thing that differs between calls. Each resource's number
            // matches its position in the sequence.
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting1, 2);
            // Second event, sent only after the first call has returned. Because each call waits
            // for the one before it, the events arrive in the order written, never side by side.
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting2, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting3, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting4, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting5, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting6, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting7, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting8, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting9, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting10, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting11, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting12, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting13, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting14, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting15, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting16, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting17, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting18, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting19, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting20, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting21, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting22, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting23, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting24, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting25, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting26, 2);
            // The numbering has no gaps or repeats. Here resource 27 is step 27 of 77, so a
            // missing or out-of-place step shows as a break in the suffixes.
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting27, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting28, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting29, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting30, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting31, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting32, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting33, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting34, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting35, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting36, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting37, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting38, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting39, 2);
            // Adding an event partway through means putting a new call at the right point in the
            // order. Resources that keep their old names would then no longer match their
            // positions (the event after a step inserted here would be step 42 but still be named
            // 41).
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting40, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting41, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting42, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting43, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting44, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting45, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting46, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting47, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting48, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting49, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting50, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting51, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting52, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting53, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting54, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting55, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting56, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting57, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting58, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting59, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting60, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting61, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting62, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting63, 2);
            // The sequence is long but stays uniform up to its end. A call that passes a different
            // second argument, or a resource out of numeric order, would be the only step breaking
            // the pattern.
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting64, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting65, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting66, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting67, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting68, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting69, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting70, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting71, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting72, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting73, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting74, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting75, 2);
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting76, 2);
            // Last step, resource 77. Nothing follows it, so this event ends the replayed scenario
            // and the method returns to its caller.
            InjectConversationEvent(Resources.SIP_ACDSupTransToQ2_DataCrediting77, 2);
        }
    }
}
