/*
 * Translates agent and interaction states between several enumerations through extension methods.
 * A voice eAGENT_STATES value is checked against the key set of mVoiceStates. It is then looked up
 * in one of the per-media tables to get its email, chat, open media, SMS, extension or employee
 * counterpart. Node-type and media-type overloads pick the table, and node types without a table
 * get the voice state back unchanged. Separate switch-based methods convert between AgentStates,
 * CurrentState and eAGENT_STATES, and turn an inbox item state into a conversation type, direction
 * and state. All lookup data sits in static read-only dictionaries built once at type
 * initialization, so the methods share no changing state and can be called in any order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using Interaction_InboxItemState = jaltaRen.Interfaces.InboxItemState;
using NodeTypes = jaltaRen.Lookup.NodeTypes;

#endregion

namespace jaltaRen.Application.Data.RealTime.Utils
{
    /// <summary>
    /// Stateless conversion helpers. No method in the class writes to its dictionaries, so
    /// concurrent reads of the tables need no locking.
    /// </summary>
    public static class StateUtil
    {
        /// <summary>
        /// Used only as a set, because IsVoice calls ContainsKey and the int values, all 0, are
        /// never read. Its eighteen keys decide which states every voice-only method accepts. Each
        /// per-media table below lists the same eighteen keys. If a key is added here but not to a
        /// media table, ValidateIsVoice passes but the later indexer throws KeyNotFoundException.
        /// </summary>
        static readonly Dictionary<Realtime.eAGENT_STATES, int> mVoiceStates = new Dictionary<Realtime.eAGENT_STATES, int>
        {
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_IDLE, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_DND, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_RINGING, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_OFF_HOOK, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_CAMP_ON, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_FORWARDED_TO, 0 },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT, 0 },
        };
        /// <summary>
        /// Pairs each voice state with the email state of the same name, for example
        /// eAGENT_STATE_VOICE_HOLD_ACD becomes eAGENT_STATE_EMAIL_HOLD_ACD. It is reached only
        /// through mNodeTypeStates for NodeTypes.Email.
        /// </summary>
        static readonly Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES> mEmailStates = new Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES>
        {
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_LOGGED_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_UNKNOWN },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_IDLE, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_IDLE },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_TALK_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_HOLD_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_TALK_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_HOLD_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_TALK_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_HOLD_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_DND, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_DND },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_WORK_TIMER },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_RINGING, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_RINGING },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_SYSTEM_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_OFF_HOOK, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_OFF_HOOK },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_CAMP_ON, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_CAMP_ON },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_FORWARDED_TO, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_FORWARDED_TO },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT, Realtime.eAGENT_STATES.eAGENT_STATE_EMAIL_LOGGED_IN_NOT_PRESENT },
        };
        /// <summary>
        /// Pairs each voice state with its chat counterpart. It is reached for NodeTypes.Chat and,
        /// through mMediaToNodeType, for eMediaType.Chat. NodeTypes.ChatJoin does not use it and
        /// returns the voice state unchanged.
        /// </summary>
        static readonly Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES> mChatStates = new Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES>
        {
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_LOGGED_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_UNKNOWN },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_IDLE, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_IDLE },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_TALK_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_HOLD_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_TALK_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_HOLD_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_TALK_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_HOLD_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_DND, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_DND },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_WORK_TIMER },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_RINGING, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_RINGING },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_SYSTEM_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_OFF_HOOK, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_OFF_HOOK },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_CAMP_ON, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_CAMP_ON },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_FORWARDED_TO, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_FORWARDED_TO },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT, Realtime.eAGENT_STATES.eAGENT_STATE_CHAT_LOGGED_IN_NOT_PRESENT },
        };
        /// <summary>
        /// Pairs each voice state with its open media counterpart. It is reached for
        /// NodeTypes.OpenMedia and for eMediaType.OpenMedia.
        /// </summary>
        static readonly Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES> mOpenMediaStates = new Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES>
        {
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_LOGGED_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_UNKNOWN },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_IDLE, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_IDLE },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_TALK_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_HOLD_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_TALK_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_HOLD_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_TALK_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_HOLD_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_DND, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_DND },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_WORK_TIMER },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_RINGING, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_RINGING },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_SYSTEM_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_OFF_HOOK, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_OFF_HOOK },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_CAMP_ON, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_CAMP_ON },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_FORWARDED_TO, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_FORWARDED_TO },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT, Realtime.eAGENT_STATES.eAGENT_STATE_OPENMEDIA_LOGGED_IN_NOT_PRESENT },
        };
        /// <summary>
        /// Has no entry in mNodeTypeStates, so VoiceToMccState never reads it. Only
        /// GetExtensionFromVoiceState uses this table.
        /// </summary>
        static readonly Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES> mExtStates = new Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES>
        {
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_UNKNOWN },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_IDLE, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_IDLE },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_TALK_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_HOLD_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_TALK_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_HOLD_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_TALK_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_HOLD_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_DND, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_DND },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_WORK_TIMER },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_RINGING, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_RINGING },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_SYSTEM_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_OFF_HOOK, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_OFF_HOOK },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_CAMP_ON, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_CAMP_ON },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_FORWARDED_TO, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_FORWARDED_TO },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT, Realtime.eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT },
        };
        /// <summary>
        /// Pairs each voice state with its SMS counterpart. It is reached for NodeTypes.SMS and for
        /// eMediaType.Sms.
        /// </summary>
        static readonly Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES> mSmsStates = new Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES>
        {
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_LOGGED_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_UNKNOWN },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_IDLE, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_IDLE },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_TALK_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_HOLD_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_TALK_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_HOLD_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_TALK_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_HOLD_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_DND, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_DND },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_WORK_TIMER },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_RINGING, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_RINGING },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_SYSTEM_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_OFF_HOOK, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_OFF_HOOK },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_CAMP_ON, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_CAMP_ON },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_FORWARDED_TO, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_FORWARDED_TO },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT, Realtime.eAGENT_STATES.eAGENT_STATE_SMS_LOGGED_IN_NOT_PRESENT },
        };
        /// <summary>
        /// Like mExtStates, it sits outside mNodeTypeStates and is read only by
        /// GetEmployeeStateFromVoiceState.
        /// </summary>
        static readonly Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES> mEmployeeStates = new Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES>
        {
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_LOGGED_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_UNKNOWN },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_IDLE, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_IDLE },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_TALK_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_HOLD_ACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_TALK_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_HOLD_NONACD },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_TALK_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_HOLD_OUT },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_DND, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_DND },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_WORK_TIMER },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_RINGING, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_RINGING },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_SYSTEM_MAKE_BUSY },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_OFF_HOOK, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_OFF_HOOK },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_CAMP_ON, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_CAMP_ON },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_FORWARDED_TO, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_FORWARDED_TO },
            { Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT, Realtime.eAGENT_STATES.eAGENT_STATE_EMP_LOGGED_IN_NOT_PRESENT },
        };

        /// <summary>
        /// Only these five media types are mapped. Any other eMediaType makes the indexer in the
        /// eMediaType overload of VoiceToMccState throw KeyNotFoundException. Chat maps to
        /// NodeTypes.Chat, not ChatJoin, so chat conversions use mChatStates.
        /// </summary>
        static readonly Dictionary<Realtime.eMediaType, NodeTypes> mMediaToNodeType = new Dictionary<Realtime.eMediaType, NodeTypes>
        {
            { Realtime.eMediaType.Voice, NodeTypes.Voice },
            { Realtime.eMediaType.Email, NodeTypes.Email },
            { Realtime.eMediaType.Chat, NodeTypes.Chat },
            { Realtime.eMediaType.OpenMedia, NodeTypes.OpenMedia },
            { Realtime.eMediaType.Sms, NodeTypes.SMS },
        };
        /// <summary>
        /// Static field initializers run in textual order, so this field must stay below the four
        /// tables it references. If it were moved above them, it would store null values, and the
        /// first chat, email, open media or SMS conversion would throw NullReferenceException.
        /// </summary>
        static readonly Dictionary<NodeTypes, Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES>> mNodeTypeStates = new Dictionary<NodeTypes, Dictionary<Realtime.eAGENT_STATES, Realtime.eAGENT_STATES>>
        {
            { NodeTypes.Email, mEmailStates },
            { NodeTypes.OpenMedia, mOpenMediaStates },
            { NodeTypes.SMS, mSmsStates },
            { NodeTypes.Chat, mChatStates },
        };

        /// <summary>
        /// Converts a voice state into the matching state of another node type. The state is first
        /// checked against the voice set. Email, OpenMedia, SMS and Chat then go through a
        /// two-level lookup (node type to table, voice state to media state), and the other listed
        /// node types return the input unchanged. Example: eAGENT_STATE_VOICE_RINGING with
        /// NodeTypes.Chat gives eAGENT_STATE_CHAT_RINGING, and with NodeTypes.IVR gives
        /// eAGENT_STATE_VOICE_RINGING.
        /// </summary>
        public static Realtime.eAGENT_STATES VoiceToMccState(this Realtime.eAGENT_STATES state, NodeTypes nodeType)
        {
            // Runs before the switch, so the pass-through node types also reject input. A state
            // that is not a key of mVoiceStates throws NotSupportedException even when the node
            // type would have returned it as is.
            ValidateIsVoice(state);

            switch (nodeType)
            {
                case NodeTypes.Email:
                case NodeTypes.OpenMedia:
                case NodeTypes.SMS:
                case NodeTypes.Chat:
                    // Only Email, OpenMedia, SMS and Chat reach this line, and each has an
                    // entry in mNodeTypeStates. Because ValidateIsVoice has already passed, the
                    // inner lookup succeeds as long as the per-media tables keep the same keys as
                    // mVoiceStates.
                    return mNodeTypeStates[nodeType][state];
                // Each node type from here to Fax has no per-media table, so the already validated
                // voice state is returned as the result. The caller cannot tell from the value
                // whether a conversion happened.
                case NodeTypes.Voice:
                case NodeTypes.VoiceMail:
                case NodeTypes.eMail:
                case NodeTypes.IVR:
                case NodeTypes.eService:
                case NodeTypes.VoiceGroup:
                case NodeTypes.ChatJoin:
                case NodeTypes.ScreenPop:
                case NodeTypes.Routing:
                case NodeTypes.Database:
                case NodeTypes.Web:
                case NodeTypes.PopConsultat:
                case NodeTypes.Recording:
                case NodeTypes.Dtmf:
                case NodeTypes.Error:
                case NodeTypes.Callback:
                case NodeTypes.Fax:
                    return state;
                // Any NodeTypes value not named in either group, including an integer cast to
                // NodeTypes outside its members, throws ArgumentOutOfRangeException carrying that
                // value.
                default:
                    throw new ArgumentOutOfRangeException("nodeType", nodeType, null);
            }
        }

        /// <summary>
        /// Media-type entry point that maps the media type to a node type and delegates to the
        /// overload above. eMediaType.Voice maps to NodeTypes.Voice, so a voice state passes
        /// through unchanged. Example: eAGENT_STATE_VOICE_TALK_ACD with eMediaType.Sms becomes
        /// NodeTypes.SMS and then eAGENT_STATE_SMS_TALK_ACD.
        /// </summary>
        public static Realtime.eAGENT_STATES VoiceToMccState(this Realtime.eAGENT_STATES state, Realtime.eMediaType nodeType)
        {
            // The mMediaToNodeType lookup runs before ValidateIsVoice. When both the media type is
            // unmapped and the state is not voice, KeyNotFoundException is thrown rather than
            // NotSupportedException.
            return VoiceToMccState(state, mMediaToNodeType[nodeType]);
        }

        /// <summary>
        /// True only for the eighteen states listed as keys of mVoiceStates. It is also the test
        /// that ValidateIsVoice applies.
        /// </summary>
        public static bool IsVoice(this Realtime.eAGENT_STATES state)
        {
            return mVoiceStates.ContainsKey(state);
        }

        /// <returns>extension state mapped from.</returns>
        public static Realtime.eAGENT_STATES GetExtensionFromVoiceState(this Realtime.eAGENT_STATES state)
        {
            // Validating first means a non-voice state raises NotSupportedException with a clear
            // message instead of a KeyNotFoundException from the mExtStates indexer.
            ValidateIsVoice(state);
            return mExtStates[state];
        }

        /// <returns>employee state mapped from.</returns>
        public static Realtime.eAGENT_STATES GetEmployeeStateFromVoiceState(this Realtime.eAGENT_STATES state)
        {
            // Same guard-then-lookup order as GetExtensionFromVoiceState, here against
            // mEmployeeStates.
            ValidateIsVoice(state);
            return mEmployeeStates[state];
        }

        /// <summary>
        /// Shared precondition for the three voice-only conversions. It returns silently when the
        /// state is a voice state and throws otherwise.
        /// </summary>
        private static void ValidateIsVoice(Realtime.eAGENT_STATES state)
        {
            if (!IsVoice(state))
            {
                throw new NotSupportedException("only voice eAGENT_STATES are supported for this method.");
            }
        }

        /// <summary>
        /// Maps an AgentStates event value to a CurrentState one to one, except for two cases. Idle
        /// depends on presentInGroups, and LogIn collapses onto LoggedInNotPresent. Unlisted
        /// AgentStates values throw.
        /// </summary>
        public static CurrentState ToCurrentState(this AgentStates eventState, bool presentInGroups)
        {
            switch (eventState)
            {
                case AgentStates.Unknown:
                    return CurrentState.Unknown;
                case AgentStates.LoggedOut:
                    return CurrentState.LoggedOut;
                case AgentStates.Idle:
                    // The only case that reads presentInGroups. Idle with true stays Idle, and
                    // Idle with false becomes LoggedInNotPresent, the same result LogIn gives.
                    return presentInGroups ? CurrentState.Idle : CurrentState.LoggedInNotPresent;
                case AgentStates.ACD:
                    return CurrentState.Acd;
                case AgentStates.ACDHold:
                    return CurrentState.AcdHold;
                case AgentStates.NonACD:
                    return CurrentState.NonAcd;
                case AgentStates.NonACDHold:
                    return CurrentState.NonAcdHold;
                case AgentStates.Outbound:
                    return CurrentState.Outbound;
                case AgentStates.OutboundHold:
                    return CurrentState.OutboundHold;
                case AgentStates.DND:
                    return CurrentState.DoNotDisturb;
                case AgentStates.Worktimer:
                    return CurrentState.WorkTimer;
                case AgentStates.MKB:
                    return CurrentState.MakeBusy;
                case AgentStates.Ringing:
                    return CurrentState.Incoming;
                case AgentStates.SystemMKB:
                    return CurrentState.SystemMakeBusy;
                case AgentStates.OffHook:
                    return CurrentState.OffHook;
                case AgentStates.CampOn:
                    return CurrentState.CampOn;
                case AgentStates.ForwardedTo:
                    return CurrentState.ForwardedTo;
                // Ignores presentInGroups. A LogIn event always reports LoggedInNotPresent.
                case AgentStates.LogIn:
                    return CurrentState.LoggedInNotPresent;
                case AgentStates.RingingNonACD:
                    return CurrentState.IncomingNonAcd;
                // Any AgentStates value without a case throws ArgumentOutOfRangeException naming
                // eventState and the value.
                default:
                    throw new ArgumentOutOfRangeException("eventState", eventState, null);
            }
        }

        /// <summary>
        /// Mostly reverses ToCurrentState, but it is not an exact inverse. No CurrentState maps
        /// back to AgentStates.LogIn, and the presentInGroups distinction is lost.
        /// </summary>
        public static AgentStates ToBalState(this CurrentState currentState)
        {
            switch (currentState)
            {
                case CurrentState.Unknown:
                    return AgentStates.Unknown;
                case CurrentState.LoggedOut:
                    return AgentStates.LoggedOut;
                // Both values collapse to Idle. Traced round trips: AgentStates.LogIn gives
                // LoggedInNotPresent, which gives Idle. Idle with presentInGroups false gives
                // LoggedInNotPresent, which also gives Idle.
                case CurrentState.Idle:
                case CurrentState.LoggedInNotPresent:
                    return AgentStates.Idle;
                case CurrentState.Acd:
                    return AgentStates.ACD;
                case CurrentState.AcdHold:
                    return AgentStates.ACDHold;
                case CurrentState.NonAcd:
                    return AgentStates.NonACD;
                case CurrentState.NonAcdHold:
                    return AgentStates.NonACDHold;
                case CurrentState.Outbound:
                    return AgentStates.Outbound;
                case CurrentState.OutboundHold:
                    return AgentStates.OutboundHold;
                case CurrentState.DoNotDisturb:
                    return AgentStates.DND;
                case CurrentState.WorkTimer:
                    return AgentStates.Worktimer;
                case CurrentState.MakeBusy:
                    return AgentStates.MKB;
                case CurrentState.Incoming:
                    return AgentStates.Ringing;
                case CurrentState.SystemMakeBusy:
                    return AgentStates.SystemMKB;
                case CurrentState.OffHook:
                    return AgentStates.OffHook;
                case CurrentState.CampOn:
                    return AgentStates.CampOn;
                case CurrentState.ForwardedTo:
                    return AgentStates.ForwardedTo;
                case CurrentState.IncomingNonAcd:
                    return AgentStates.RingingNonACD;
                default:
                    throw new ArgumentOutOfRangeException("currentState", currentState, null);
            }
        }

        /// <summary>
        /// Produces the eAGENT_STATES form of a CurrentState. Every case except Unknown returns a
        /// member listed in mVoiceStates, so those results can be passed to VoiceToMccState,
        /// GetExtensionFromVoiceState or GetEmployeeStateFromVoiceState. Several CurrentState
        /// values share one result, so the mapping cannot be reversed uniquely.
        /// </summary>
        public static Realtime.eAGENT_STATES ToCccAgentState(this CurrentState currentState)
        {
            switch (currentState)
            {
                // Returns the member UNKNOWN, not eAGENT_STATE_VOICE_UNKNOWN, which is the member
                // listed as a key in mVoiceStates.
                case CurrentState.Unknown:
                    return Realtime.eAGENT_STATES.UNKNOWN;
                case CurrentState.LoggedOut:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT;
                case CurrentState.Idle:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_IDLE;
                case CurrentState.Acd:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD;
                case CurrentState.AcdHold:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD;
                case CurrentState.NonAcd:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD;
                case CurrentState.NonAcdHold:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD;
                case CurrentState.Outbound:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT;
                case CurrentState.OutboundHold:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT;
                case CurrentState.DoNotDisturb:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_DND;
                case CurrentState.WorkTimer:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER;
                case CurrentState.MakeBusy:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY;
                case CurrentState.Incoming:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_RINGING;
                case CurrentState.SystemMakeBusy:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY;
                // OffHook yields eAGENT_STATE_VOICE_IDLE here, not eAGENT_STATE_VOICE_OFF_HOOK,
                // even though that member exists and is a voice key.
                case CurrentState.OffHook:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_IDLE;
                case CurrentState.CampOn:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_CAMP_ON;
                case CurrentState.ForwardedTo:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_FORWARDED_TO;
                case CurrentState.LoggedInNotPresent:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT;
                // IncomingNonAcd also yields eAGENT_STATE_VOICE_IDLE. Idle, OffHook and
                // IncomingNonAcd all give the same value, so code reading the result cannot tell
                // them apart.
                case CurrentState.IncomingNonAcd:
                    return Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_IDLE;
                default:
                    throw new ArgumentOutOfRangeException("currentState", currentState, null);
            }
        }

        /// <summary>
        /// Classifies an inbox item state as Acd or NonAcd, with Unknown for the two states that
        /// carry no classification. Held and after-call states take the class of the conversation
        /// they belong to.
        /// </summary>
        public static ConversationType ToConversationType(this Interaction_InboxItemState state)
        {
            switch (state)
            {
                case Interaction_InboxItemState.Unknown:
                case Interaction_InboxItemState.Removed:
                    return ConversationType.Unknown;
                case Interaction_InboxItemState.RingingACD:
                case Interaction_InboxItemState.HandlingACD:
                // OnHold and Worktimer count as Acd here. The outbound states, held or not, count
                // as NonAcd in the next group.
                case Interaction_InboxItemState.OnHold:
                case Interaction_InboxItemState.Worktimer:
                    return ConversationType.Acd;
                case Interaction_InboxItemState.RingingNonACD:
                case Interaction_InboxItemState.HandlingNonACD:
                case Interaction_InboxItemState.OutboundOnHold:
                case Interaction_InboxItemState.Outbound:
                    return ConversationType.NonAcd;
                // Abandoned has no case in this method, so it reaches this line and throws
                // ArgumentOutOfRangeException. ToConversationState does accept it.
                default:
                    throw new ArgumentOutOfRangeException("state", state, null);
            }
        }

        /// <summary>
        /// Splits inbox item states into inbound and outbound. Only the two Outbound states are
        /// outbound. Unknown and Removed give Unknown, and anything unlisted throws.
        /// </summary>
        public static ConversationDirection ToConversationDirection(this Interaction_InboxItemState state)
        {
            switch (state)
            {
                case Interaction_InboxItemState.Unknown:
                case Interaction_InboxItemState.Removed:
                    return ConversationDirection.Unknown;
                case Interaction_InboxItemState.RingingACD:
                case Interaction_InboxItemState.RingingNonACD:
                case Interaction_InboxItemState.HandlingACD:
                case Interaction_InboxItemState.HandlingNonACD:
                // OnHold and Worktimer are treated as inbound. A held outbound conversation
                // arrives as OutboundOnHold instead and falls in the next group.
                case Interaction_InboxItemState.OnHold:
                case Interaction_InboxItemState.Worktimer:
                    return ConversationDirection.Inbound;
                case Interaction_InboxItemState.Outbound:
                case Interaction_InboxItemState.OutboundOnHold:
                    return ConversationDirection.Outbound;
                // As in ToConversationType, Abandoned is not listed and throws here.
                default:
                    throw new ArgumentOutOfRangeException("state", state, null);
            }
        }

        /// <summary>
        /// Gives the lifecycle phase of an inbox item. It is the only one of the three inbox
        /// conversions that handles Abandoned.
        /// </summary>
        public static ConversationState ToConversationState(this Interaction_InboxItemState state)
        {
            switch (state)
            {
                case Interaction_InboxItemState.Unknown:
                    return ConversationState.Unknown;
                // Both ringing states give Offered. The ACD and non-ACD difference survives only
                // through ToConversationType.
                case Interaction_InboxItemState.RingingACD:
                    return ConversationState.Offered;
                case Interaction_InboxItemState.RingingNonACD:
                    return ConversationState.Offered;
                case Interaction_InboxItemState.HandlingACD:
                case Interaction_InboxItemState.HandlingNonACD:
                case Interaction_InboxItemState.Outbound:
                    return ConversationState.Active;
                case Interaction_InboxItemState.OnHold:
                case Interaction_InboxItemState.OutboundOnHold:
                    return ConversationState.Held;
                // Removed gives Ended here, while ToConversationType and ToConversationDirection
                // both give Unknown for it.
                case Interaction_InboxItemState.Removed:
                    return ConversationState.Ended;
                case Interaction_InboxItemState.Worktimer:
                    return ConversationState.Worktimer;
                // Abandoned keeps its own state rather than being folded into Ended.
                case Interaction_InboxItemState.Abandoned:
                    return ConversationState.Abandoned;
                default:
                    throw new ArgumentOutOfRangeException("state", state, null);
            }
        }
    }
}
