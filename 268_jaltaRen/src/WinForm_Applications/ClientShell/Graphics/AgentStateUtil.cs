/*
 * Translates a voice agent state into its counterpart for another media or display context by
 * table lookup. Static tables map each of the 18 voice states to an email, chat, open media, SMS,
 * extension or employee variant. The media-type overload of VoiceToMccState first turns the media
 * type into a node type through mMediaToNodeType. The node-type overload then either picks a table
 * through mNodeTypeStates, returns the state unchanged, or throws. Every public translation first
 * runs ValidateIsVoice, so any state outside mVoiceStates throws NotSupportedException before a
 * table is read.
 */
namespace jaltaRen.WinForm_Applications.ClientShell.Graphics
{
    using System;
    using System.Collections.Generic;

    using jaltaRen.Realtime;

    /// <summary>
    /// Holds no mutable state: every member reads static readonly tables that are built once, so
    /// calls need no particular order.
    /// </summary>
    public static class AgentStateUtil
    {
        /// <summary>
        /// Validates the state, then dispatches on the node type. Four node types translate through
        /// a table, a listed group passes the state through, and any other node type throws. For
        /// example, RINGING with InteractiveQueue reads mNodeTypeStates[InteractiveQueue], which is
        /// mChatStates, and returns CHAT_RINGING.
        /// </summary>
        public static eAGENT_STATES VoiceToMccState(eAGENT_STATES state, BAL.NodeTypes nodeType)
        {
            // Validation comes before the switch, so a non-voice state throws
            // NotSupportedException even for node types that would have returned it unchanged.
            ValidateIsVoice(state);

            switch (nodeType)
            {
                // These four cases must match the keys of mNodeTypeStates exactly; a case added
                // here without a matching entry there makes the indexer throw
                // KeyNotFoundException. The inner lookup cannot miss, because each per-media table
                // has a key for every state in mVoiceStates.
                case BAL.NodeTypes.StandardReportInbound:
                case BAL.NodeTypes.InteractiveQueue:
                case BAL.NodeTypes.AvayaPim:
                case BAL.NodeTypes.OutboundVoiceQueue:
                    return mNodeTypeStates[nodeType][state];

                // These node types keep the voice state as it is, so IN_CALL with
                // InboundVoiceQueue returns IN_CALL.
                case BAL.NodeTypes.InboundVoiceQueue:
                case BAL.NodeTypes.AgentDirect:
                case BAL.NodeTypes.InternalGrid:
                case BAL.NodeTypes.DataQuery:
                case BAL.NodeTypes.SIP2:
                case BAL.NodeTypes.HTTPClient:
                case BAL.NodeTypes.MiTai3:
                case BAL.NodeTypes.Alarm:
                case BAL.NodeTypes.DirectInbound:
                case BAL.NodeTypes.SipDirectInbound:
                case BAL.NodeTypes.Outbox:
                case BAL.NodeTypes.Translation:
                case BAL.NodeTypes.Restricted:
                case BAL.NodeTypes.Icm:
                case BAL.NodeTypes.SipOutbound:
                case BAL.NodeTypes.SIP4:
                case BAL.NodeTypes.None:
                case BAL.NodeTypes.VoiceRecording:
                    return state;

                // Any node type not named above lands here, including enum values added later, so
                // a new node type fails loudly until a case is added for it.
                default:
                    throw new ArgumentOutOfRangeException(
                        nameof(nodeType), $"nodeType  {nodeType} is not supported yet please implement");
            }
        }

        /// <summary>
        /// Maps the media type to a node type and delegates. Sms goes to OutboundVoiceQueue, so
        /// PAUSED becomes SMS_PAUSED; Voice goes to InboundVoiceQueue, so the state comes back
        /// unchanged. A media type missing from mMediaToNodeType throws KeyNotFoundException here,
        /// before the state is validated.
        /// </summary>
        public static eAGENT_STATES VoiceToMccState(eAGENT_STATES state, eMediaType nodeType)
        {
            return VoiceToMccState(state, mMediaToNodeType[nodeType]);
        }

        /// <summary>
        /// A plain membership test against mVoiceStates; it returns false rather than throwing for
        /// non-voice states.
        /// </summary>
        public static bool IsVoiceState(eAGENT_STATES state)
        {
            return mVoiceStates.Contains(state);
        }

        /// <summary>
        /// After validation, the lookup cannot miss because mExtStates covers every voice state;
        /// for example, ON_HOLD returns EXT_ON_HOLD.
        /// </summary>
        public static eAGENT_STATES GetExtensionFromVoiceState(eAGENT_STATES state)
        {
            ValidateIsVoice(state);
            return mExtStates[state];
        }

        /// <summary>
        /// Same pattern as the extension lookup but reads mEmployeeStates, so CONFERENCE returns
        /// EMPLOYEE_CONFERENCE.
        /// </summary>
        public static eAGENT_STATES GetEmployeeStateFromVoiceState(eAGENT_STATES state)
        {
            ValidateIsVoice(state);
            return mEmployeeStates[state];
        }        

        /// <summary>
        /// Shared guard for every translating method; it throws NotSupportedException for any state
        /// not in mVoiceStates, including states that are already media-specific, such as
        /// CHAT_RINGING.
        /// </summary>
        static void ValidateIsVoice(eAGENT_STATES state)
        {
            if (!IsVoiceState(state))
            {
                throw new NotSupportedException("GetIcon supports eAGENT_STATES for Voice.");
            }
        }

        #region StaticFields
        /// <summary>
        /// Defines which states count as voice states and therefore which inputs the translators
        /// accept. Each of the six translation tables below has exactly these 18 keys. A state
        /// added here must also be added to every table, or lookups for it throw
        /// KeyNotFoundException after passing validation.
        /// </summary>
        static readonly HashSet<eAGENT_STATES> mVoiceStates = new HashSet<eAGENT_STATES>()
        {
            eAGENT_STATES.SERVICE_OFF,
            eAGENT_STATES.SERVICE_ON,
            eAGENT_STATES.RINGING,
            eAGENT_STATES.IN_CALL,
            eAGENT_STATES.PLACING_CALL,
            eAGENT_STATES.ON_HOLD,
            eAGENT_STATES.CONFERENCE,
            eAGENT_STATES.REACHED_NOT_REACHED,
            eAGENT_STATES.AGENT_NOT_READY,
            eAGENT_STATES.PAUSED,
            eAGENT_STATES.UNKNOWN,
            eAGENT_STATES.PRIV_RECORDING,
            eAGENT_STATES.FETCH_RECORDING,
            eAGENT_STATES.PLAYING,
            eAGENT_STATES.LOGGED_OUT,
            eAGENT_STATES.CONFIGURING,
            eAGENT_STATES.DISCONNECTED,
            eAGENT_STATES.REMOTE_HELP,
        };

        /// <summary>
        /// Email variants of the voice states. The table is reached only through mNodeTypeStates
        /// under StandardReportInbound, which the Email media type maps to.
        /// </summary>
        static readonly Dictionary<eAGENT_STATES, eAGENT_STATES> mEmailStates = new Dictionary<eAGENT_STATES, eAGENT_STATES>()
        {
            { eAGENT_STATES.PAUSED, eAGENT_STATES.EMAIL_PAUSED },
            { eAGENT_STATES.SERVICE_ON, eAGENT_STATES.EMAIL_SERVICE_ON },
            { eAGENT_STATES.SERVICE_OFF, eAGENT_STATES.EMAIL_SERVICE_OFF },
            { eAGENT_STATES.REACHED_NOT_REACHED, eAGENT_STATES.EMAIL_REACHED_NOT_REACHED },
            { eAGENT_STATES.IN_CALL, eAGENT_STATES.EMAIL_IN_CALL },
            { eAGENT_STATES.ON_HOLD, eAGENT_STATES.EMAIL_ON_HOLD },
            { eAGENT_STATES.PLACING_CALL, eAGENT_STATES.EMAIL_PLACING_CALL },
            { eAGENT_STATES.AGENT_NOT_READY, eAGENT_STATES.EMAIL_AGENT_NOT_READY },
            { eAGENT_STATES.CONFERENCE, eAGENT_STATES.EMAIL_CONFERENCE },
            { eAGENT_STATES.UNKNOWN, eAGENT_STATES.EMAIL_UNKNOWN },
            { eAGENT_STATES.PRIV_RECORDING, eAGENT_STATES.EMAIL_PRIV_RECORDING },
            { eAGENT_STATES.FETCH_RECORDING, eAGENT_STATES.EMAIL_FETCH_RECORDING },
            { eAGENT_STATES.PLAYING, eAGENT_STATES.EMAIL_PLAYING },
            { eAGENT_STATES.RINGING, eAGENT_STATES.EMAIL_RINGING },
            { eAGENT_STATES.LOGGED_OUT, eAGENT_STATES.EMAIL_LOGGED_OUT },
            { eAGENT_STATES.CONFIGURING, eAGENT_STATES.EMAIL_CONFIGURING },
            { eAGENT_STATES.REMOTE_HELP, eAGENT_STATES.EMAIL_REMOTE_HELP },
            { eAGENT_STATES.DISCONNECTED, eAGENT_STATES.EMAIL_DISCONNECTED },
        };

        /// <summary>
        /// Chat variants of the voice states, reached through the InteractiveQueue node type, which
        /// the Chat media type maps to.
        /// </summary>
        static readonly Dictionary<eAGENT_STATES, eAGENT_STATES> mChatStates = new Dictionary<eAGENT_STATES, eAGENT_STATES>()
        {
            { eAGENT_STATES.PAUSED, eAGENT_STATES.CHAT_PAUSED },
            { eAGENT_STATES.SERVICE_ON, eAGENT_STATES.CHAT_SERVICE_ON },
            { eAGENT_STATES.SERVICE_OFF, eAGENT_STATES.CHAT_SERVICE_OFF },
            { eAGENT_STATES.REACHED_NOT_REACHED, eAGENT_STATES.CHAT_REACHED_NOT_REACHED },
            { eAGENT_STATES.IN_CALL, eAGENT_STATES.CHAT_IN_CALL },
            { eAGENT_STATES.ON_HOLD, eAGENT_STATES.CHAT_ON_HOLD },
            { eAGENT_STATES.PLACING_CALL, eAGENT_STATES.CHAT_PLACING_CALL },
            { eAGENT_STATES.AGENT_NOT_READY, eAGENT_STATES.CHAT_AGENT_NOT_READY },
            { eAGENT_STATES.CONFERENCE, eAGENT_STATES.CHAT_CONFERENCE },
            { eAGENT_STATES.UNKNOWN, eAGENT_STATES.CHAT_UNKNOWN },
            { eAGENT_STATES.PRIV_RECORDING, eAGENT_STATES.CHAT_PRIV_RECORDING },
            { eAGENT_STATES.FETCH_RECORDING, eAGENT_STATES.CHAT_FETCH_RECORDING },
            { eAGENT_STATES.PLAYING, eAGENT_STATES.CHAT_PLAYING },
            { eAGENT_STATES.RINGING, eAGENT_STATES.CHAT_RINGING },
            { eAGENT_STATES.LOGGED_OUT, eAGENT_STATES.CHAT_LOGGED_OUT },
            { eAGENT_STATES.CONFIGURING, eAGENT_STATES.CHAT_CONFIGURING },
            { eAGENT_STATES.DISCONNECTED, eAGENT_STATES.CHAT_DISCONNECTED },
            { eAGENT_STATES.REMOTE_HELP, eAGENT_STATES.CHAT_REMOTE_HELP },
        };

        /// <summary>
        /// Open media variants of the voice states, reached through the AvayaPim node type, which
        /// the OpenMedia media type maps to.
        /// </summary>
        static readonly Dictionary<eAGENT_STATES, eAGENT_STATES> mOpenMediaStates =
            new Dictionary<eAGENT_STATES, eAGENT_STATES>()
            {
                { eAGENT_STATES.PAUSED, eAGENT_STATES.OPEN_MEDIA_PAUSED },
                { eAGENT_STATES.SERVICE_ON, eAGENT_STATES.OPEN_MEDIA_SERVICE_ON },
                { eAGENT_STATES.SERVICE_OFF, eAGENT_STATES.OPEN_MEDIA_SERVICE_OFF },
                { eAGENT_STATES.REACHED_NOT_REACHED, eAGENT_STATES.OPEN_MEDIA_REACHED_NOT_REACHED },
                { eAGENT_STATES.IN_CALL, eAGENT_STATES.OPEN_MEDIA_IN_CALL },
                { eAGENT_STATES.ON_HOLD, eAGENT_STATES.OPEN_MEDIA_ON_HOLD },
                { eAGENT_STATES.PLACING_CALL, eAGENT_STATES.OPEN_MEDIA_PLACING_CALL },
                { eAGENT_STATES.AGENT_NOT_READY, eAGENT_STATES.OPEN_MEDIA_AGENT_NOT_READY },
                { eAGENT_STATES.CONFERENCE, eAGENT_STATES.OPEN_MEDIA_CONFERENCE },
                { eAGENT_STATES.UNKNOWN, eAGENT_STATES.OPEN_MEDIA_UNKNOWN },
                { eAGENT_STATES.PRIV_RECORDING, eAGENT_STATES.OPEN_MEDIA_PRIV_RECORDING },
                { eAGENT_STATES.FETCH_RECORDING, eAGENT_STATES.OPEN_MEDIA_FETCH_RECORDING },
                { eAGENT_STATES.PLAYING, eAGENT_STATES.OPEN_MEDIA_PLAYING },
                { eAGENT_STATES.RINGING, eAGENT_STATES.OPEN_MEDIA_RINGING },
                { eAGENT_STATES.LOGGED_OUT, eAGENT_STATES.OPEN_MEDIA_LOGGED_OUT },
                { eAGENT_STATES.CONFIGURING, eAGENT_STATES.OPEN_MEDIA_CONFIGURING },
                { eAGENT_STATES.DISCONNECTED, eAGENT_STATES.OPEN_MEDIA_DISCONNECTED },
                { eAGENT_STATES.REMOTE_HELP, eAGENT_STATES.OPEN_MEDIA_REMOTE_HELP },

            };

        /// <summary>
        /// Extension variants of the voice states. No node type selects this table; only
        /// GetExtensionFromVoiceState reads it.
        /// </summary>
        static readonly Dictionary<eAGENT_STATES, eAGENT_STATES> mExtStates = new Dictionary<eAGENT_STATES, eAGENT_STATES>()
        {
            { eAGENT_STATES.PAUSED, eAGENT_STATES.EXT_PAUSED },
            { eAGENT_STATES.SERVICE_ON, eAGENT_STATES.EXT_SERVICE_ON },
            { eAGENT_STATES.SERVICE_OFF, eAGENT_STATES.EXT_SERVICE_OFF },
            { eAGENT_STATES.REACHED_NOT_REACHED, eAGENT_STATES.EXT_REACHED_NOT_REACHED },
            { eAGENT_STATES.IN_CALL, eAGENT_STATES.EXT_IN_CALL },
            { eAGENT_STATES.ON_HOLD, eAGENT_STATES.EXT_ON_HOLD },
            { eAGENT_STATES.PLACING_CALL, eAGENT_STATES.EXT_PLACING_CALL },
            { eAGENT_STATES.AGENT_NOT_READY, eAGENT_STATES.EXT_AGENT_NOT_READY },
            { eAGENT_STATES.CONFERENCE, eAGENT_STATES.EXT_CONFERENCE },
            { eAGENT_STATES.UNKNOWN, eAGENT_STATES.EXT_UNKNOWN },
            { eAGENT_STATES.PRIV_RECORDING, eAGENT_STATES.EXT_PRIV_RECORDING },
            { eAGENT_STATES.FETCH_RECORDING, eAGENT_STATES.EXT_FETCH_RECORDING },
            { eAGENT_STATES.PLAYING, eAGENT_STATES.EXT_PLAYING },
            { eAGENT_STATES.RINGING, eAGENT_STATES.EXT_RINGING },
            { eAGENT_STATES.LOGGED_OUT, eAGENT_STATES.EXT_LOGGED_OUT },
            { eAGENT_STATES.CONFIGURING, eAGENT_STATES.EXT_CONFIGURING },
            { eAGENT_STATES.REMOTE_HELP, eAGENT_STATES.EXT_REMOTE_HELP },
            { eAGENT_STATES.DISCONNECTED, eAGENT_STATES.EXT_DISCONNECTED },
        };

        /// <summary>
        /// SMS variants of the voice states, reached through the OutboundVoiceQueue node type,
        /// which the Sms media type maps to.
        /// </summary>
        static readonly Dictionary<eAGENT_STATES, eAGENT_STATES> mSmsStates = new Dictionary<eAGENT_STATES, eAGENT_STATES>()
        {
            { eAGENT_STATES.PAUSED, eAGENT_STATES.SMS_PAUSED },
            { eAGENT_STATES.SERVICE_ON, eAGENT_STATES.SMS_SERVICE_ON },
            { eAGENT_STATES.SERVICE_OFF, eAGENT_STATES.SMS_SERVICE_OFF },
            { eAGENT_STATES.REACHED_NOT_REACHED, eAGENT_STATES.SMS_REACHED_NOT_REACHED },
            { eAGENT_STATES.IN_CALL, eAGENT_STATES.SMS_IN_CALL },
            { eAGENT_STATES.ON_HOLD, eAGENT_STATES.SMS_ON_HOLD },
            { eAGENT_STATES.PLACING_CALL, eAGENT_STATES.SMS_PLACING_CALL },
            { eAGENT_STATES.AGENT_NOT_READY, eAGENT_STATES.SMS_AGENT_NOT_READY },
            { eAGENT_STATES.CONFERENCE, eAGENT_STATES.SMS_CONFERENCE },
            { eAGENT_STATES.UNKNOWN, eAGENT_STATES.SMS_UNKNOWN },
            { eAGENT_STATES.PRIV_RECORDING, eAGENT_STATES.SMS_PRIV_RECORDING },
            { eAGENT_STATES.FETCH_RECORDING, eAGENT_STATES.SMS_FETCH_RECORDING },
            { eAGENT_STATES.PLAYING, eAGENT_STATES.SMS_PLAYING },
            { eAGENT_STATES.RINGING, eAGENT_STATES.SMS_RINGING },
            { eAGENT_STATES.LOGGED_OUT, eAGENT_STATES.SMS_LOGGED_OUT },
            { eAGENT_STATES.CONFIGURING, eAGENT_STATES.SMS_CONFIGURING },
            { eAGENT_STATES.DISCONNECTED, eAGENT_STATES.SMS_DISCONNECTED },
            { eAGENT_STATES.REMOTE_HELP, eAGENT_STATES.SMS_REMOTE_HELP },
        };

        /// <summary>
        /// Employee variants of the voice states, read only by GetEmployeeStateFromVoiceState and
        /// not selectable by node type.
        /// </summary>
        static readonly Dictionary<eAGENT_STATES, eAGENT_STATES> mEmployeeStates = new Dictionary<eAGENT_STATES, eAGENT_STATES>()
        {
            { eAGENT_STATES.PAUSED, eAGENT_STATES.EMPLOYEE_PAUSED },
            { eAGENT_STATES.SERVICE_ON, eAGENT_STATES.EMPLOYEE_SERVICE_ON },
            { eAGENT_STATES.SERVICE_OFF, eAGENT_STATES.EMPLOYEE_SERVICE_OFF },
            { eAGENT_STATES.REACHED_NOT_REACHED, eAGENT_STATES.EMPLOYEE_REACHED_NOT_REACHED },
            { eAGENT_STATES.IN_CALL, eAGENT_STATES.EMPLOYEE_IN_CALL },
            { eAGENT_STATES.ON_HOLD, eAGENT_STATES.EMPLOYEE_ON_HOLD },
            { eAGENT_STATES.PLACING_CALL, eAGENT_STATES.EMPLOYEE_PLACING_CALL },
            { eAGENT_STATES.AGENT_NOT_READY, eAGENT_STATES.EMPLOYEE_AGENT_NOT_READY },
            { eAGENT_STATES.CONFERENCE, eAGENT_STATES.EMPLOYEE_CONFERENCE },
            { eAGENT_STATES.UNKNOWN, eAGENT_STATES.EMPLOYEE_UNKNOWN },
            { eAGENT_STATES.PRIV_RECORDING, eAGENT_STATES.EMPLOYEE_PRIV_RECORDING },
            { eAGENT_STATES.FETCH_RECORDING, eAGENT_STATES.EMPLOYEE_FETCH_RECORDING },
            { eAGENT_STATES.PLAYING, eAGENT_STATES.EMPLOYEE_PLAYING },
            { eAGENT_STATES.RINGING, eAGENT_STATES.EMPLOYEE_RINGING },
            { eAGENT_STATES.LOGGED_OUT, eAGENT_STATES.EMPLOYEE_LOGGED_OUT },
            { eAGENT_STATES.CONFIGURING, eAGENT_STATES.EMPLOYEE_CONFIGURING },
            { eAGENT_STATES.DISCONNECTED, eAGENT_STATES.EMPLOYEE_DISCONNECTED },
            { eAGENT_STATES.REMOTE_HELP, eAGENT_STATES.EMPLOYEE_REMOTE_HELP },
        };

        /// <summary>
        /// Links each media type to the node type whose switch case yields the right variant. Four
        /// of the five node types here select a table in mNodeTypeStates; Voice maps to
        /// InboundVoiceQueue, which returns the state unchanged.
        /// </summary>
        static readonly Dictionary<eMediaType, BAL.NodeTypes> mMediaToNodeType =
            new Dictionary<eMediaType, BAL.NodeTypes>
            {
                { eMediaType.Email, BAL.NodeTypes.StandardReportInbound },
                { eMediaType.OpenMedia, BAL.NodeTypes.AvayaPim },
                { eMediaType.Chat, BAL.NodeTypes.InteractiveQueue },
                { eMediaType.Voice, BAL.NodeTypes.InboundVoiceQueue },
                { eMediaType.Sms, BAL.NodeTypes.OutboundVoiceQueue }
            };

        /// <summary>
        /// Static field initializers run in textual order, so this dictionary must stay declared
        /// after the four tables it stores. If it were moved above them, it would capture null
        /// references, and a lookup would then fail with NullReferenceException.
        /// </summary>
        static readonly Dictionary<BAL.NodeTypes, Dictionary<eAGENT_STATES, eAGENT_STATES>> mNodeTypeStates =
            new Dictionary<BAL.NodeTypes, Dictionary<eAGENT_STATES, eAGENT_STATES>>
            {
                { BAL.NodeTypes.StandardReportInbound, mEmailStates },
                { BAL.NodeTypes.AvayaPim, mOpenMediaStates },
                { BAL.NodeTypes.OutboundVoiceQueue, mSmsStates },
                { BAL.NodeTypes.InteractiveQueue, mChatStates }
            };

        #endregion
    }
}
