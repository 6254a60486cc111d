/*
 * Maps agent states and silent-monitor states to small opaque bitmaps for the client shell, and
 * keeps one active icon set, modern or classic, from which every state lookup is answered. The
 * state map is built lazily on first use from whichever set is current, cached in a static field,
 * and thrown away when the set changes, so the next lookup rebuilds it from the other set.
 * Switching sets raises a static event so the user interface can ask again for the images it
 * shows. Every image, whichever map it lands in, passes through the same conversion, which turns
 * the icon into a bitmap drawn over solid white.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using jaltaRen.Application.Data.RealTime.Utils;
using jaltaRen.BAL;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Oranda;

namespace jaltaRen.WinForm_Applications.ClientShell.Graphics
{
    /// <summary>
    /// Provides access to the image icons representing agent states and state combinations
    /// </summary>
    public static class ImageStateProvider
    {

        /// <summary>
        /// Chooses which of the two builder methods fills the state map; only the static field
        /// below holds a value of it, and only the two Use methods change that field.
        /// </summary>
        private enum IconSet
        {
            Modern,
            Classic
        }
        /// <summary>
        /// Starts as Modern, so a process that never calls UseClassicIcons gets the modern map on
        /// its first lookup.
        /// </summary>
        private static IconSet mIconSet = IconSet.Modern;
        /// <summary>
        /// Cache for the current set's state map; null means it has not been built yet or was reset
        /// by a set switch, and the StateIcons getter fills it on demand.
        /// </summary>
        private static Dictionary<eAGENT_STATES, Image> mStateIcons;

        /// <summary>
        /// Built once when the class is first used and never reset, so these two images stay the
        /// same when the icon set is switched. It holds exactly two keys, and a lookup of any other
        /// value throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<SilentMonitorState, Image> mSilentMonitorImages = new Dictionary<SilentMonitorState, Image>
        {
            { SilentMonitorState.UntaggedForSilentMonitor, GetImageFromIcon(Icons.pin_grey) },
            { SilentMonitorState.TaggedForSilentMonitor, GetImageFromIcon(Icons.pin_blue) },
        };

        /// <summary>
        /// An event to notify the user interface to update the toolbar icons
        /// </summary>
        public static event EventHandler OnDisplayNewClassicChanged;

        /// <summary>
        /// The only reader of the cached map. It always returns a dictionary built for the set that
        /// was current when the cache was last empty.
        /// </summary>
        private static Dictionary<eAGENT_STATES, Image> StateIcons
        {
            get
            {
                // The field is read once into a local, so the null check and the returned value
                // refer to the same dictionary even if a set switch clears the field meanwhile.
                var stateIcons = mStateIcons;
                if (stateIcons == null)
                {
                    // Building costs one bitmap conversion per entry, which is why the result is
                    // cached rather than rebuilt per lookup. For example, with the set at Modern
                    // the first call builds the modern map, and eAGENT_STATE_VOICE_IDLE then
                    // yields the image made from Icons.Voice_Idle.
                    stateIcons = mIconSet == IconSet.Modern ? GetModernIcons() : GetClassicIcons();
                    // Stored after building, so later calls skip the build until UseClassicIcons
                    // or UseModernIcons sets the field back to null.
                    mStateIcons = stateIcons;
                }
                return stateIcons;
            }
        }
                                                            
        /// <summary>
        /// Returns the image for the gives state
        /// </summary>
        /// <param name="state"><see cref="eAGENT_STATES"/> of the agent</param>
        /// <returns></returns>
        public static Image GetStateImage(eAGENT_STATES state)
        {
            // A plain dictionary indexer, so a state that is not a key in the current map throws
            // KeyNotFoundException instead of returning null. Both builders cover the same seven
            // groups of eighteen states each, so switching sets does not change which states can
            // be looked up.
            return StateIcons[state];
        }
        /// <summary>
        /// Gets the image for a given voice state.
        /// </summary>
        /// <param name="state">Voice <see cref="eAGENT_STATES"/></param>
        /// <param name="nodeType"><see cref="NodeTypes"/> of the node the agent is on</param>
        /// <returns>
        /// When New_Icons_Visible is True in the database for the given node; the new MCC images are used.
        /// Otherwise the old ICM/ACD images are used.
        /// </returns>
        public static Image GetMccImage(eAGENT_STATES state, NodeTypes nodeType)
        {
            // The guard accepts only states StateUtil.IsVoice approves; anything else fails here
            // with NotSupportedException before any conversion or lookup is attempted.
            if (!StateUtil.IsVoice(state))
                throw new NotSupportedException("GetIcon supports eAGENT_STATES for Voice. Use GetIcon instead");

            // The voice state is first converted by StateUtil.VoiceToMccState using the node type,
            // cast to the Lookup enum by its underlying value, and the converted state is then
            // looked up in the current set. The converted state must be a key in that map or
            // GetStateImage throws.
            return GetStateImage(StateUtil.VoiceToMccState(state, (jaltaRen.Lookup.NodeTypes)nodeType));
        }

        /// <summary>
        /// Gets the image for a given voice state.
        /// </summary>
        /// <param name="state">Voice <see cref="eAGENT_STATES"/></param>
        /// <param name="mediaType"><see cref="eMediaType"/> of the node the agent is on</param>
        /// <returns>
        /// When New_Icons_Visible is True in the database for the given node; the new MCC images are used.
        /// Otherwise the old ICM/ACD images are used.
        /// </returns>
        public static Image GetMccImage(eAGENT_STATES state, eMediaType mediaType)
        {
            // Same guard as the node-type overload, so both overloads fail the same way on
            // non-voice input.
            if (!StateUtil.IsVoice(state))
                throw new NotSupportedException("GetIcon supports eAGENT_STATES for Voice. Use GetIcon instead");

            // Differs from the other overload only in passing the media type to the conversion;
            // the lookup afterwards goes through the same cached map.
            return GetStateImage(StateUtil.VoiceToMccState(state, mediaType));
        }

        /// <summary>
        /// Sets the images to use the classic icons
        /// </summary>
        public static void UseClassicIcons()
        {
            // Returning early when the set is already Classic avoids discarding a good cache and
            // avoids raising the change event when nothing changed.
            if (mIconSet == IconSet.Classic)
                return;

            // The cache is cleared before the set is changed, so the next StateIcons access sees
            // null and builds from the classic builder. Images handed out earlier still come from
            // the old map, which is why listeners are told to ask again.
            mStateIcons = null;
            // Must be set before the event fires, so a handler that calls GetStateImage gets a
            // classic image and not a rebuilt modern one.
            mIconSet = IconSet.Classic;

            // Raised only after both fields are updated, so handlers see a consistent state: empty
            // cache plus the new set.
            FireIconSetChangeEvent();
        }

        /// <summary>
        /// Sets the images to use the modern icons
        /// </summary>
        public static void UseModernIcons()
        {
            // Mirror of the classic switch: no work and no event when Modern is already active.
            if (mIconSet == IconSet.Modern)
                return;

            // Clearing first means the modern map is rebuilt lazily on the next lookup, not here,
            // so switching costs nothing until an image is actually needed.
            mStateIcons = null;
            // The set is updated before the event so a handler's lookup builds from
            // GetModernIcons.
            mIconSet = IconSet.Modern;

            // Listeners learn of the switch only after the new set is in place.
            FireIconSetChangeEvent();
        }

        /// <summary>
        /// Returns the image for the given silentMonitorState
        /// </summary>
        /// <param name="silentMonitorState"></param>
        /// <returns></returns>
        public static Image GetSilentMonitorStateImage(SilentMonitorState silentMonitorState)
        {
            // Served from the fixed two-entry map built at type initialization; it is not affected
            // by the modern or classic choice.
            return mSilentMonitorImages[silentMonitorState];
        }

        /// <summary>
        /// Shared by both set-switch methods so the event is raised the same way from each.
        /// </summary>
        private static void FireIconSetChangeEvent()
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot turn the call into a null invocation.
            EventHandler evt = OnDisplayNewClassicChanged;
            // With no subscribers the delegate is null and nothing is raised. The sender is null
            // because the class is static and has no instance to pass.
            if (evt != null)
                evt(null, EventArgs.Empty);
        }

        /// <summary>
        /// Builds a fresh classic map each time it is called; StateIcons caches the result. Many
        /// states share one classic picture, for example Non_ACD is used for the talk non-ACD state
        /// of voice, email, chat, open media, SMS and employee alike. Each entry still gets its own
        /// bitmap because GetImageFromIcon creates a new one per call.
        /// </summary>
        private static Dictionary<eAGENT_STATES, Image> GetClassicIcons()
        {
            // Keys are added one by one through the collection initializer, so a repeated state in
            // this list would throw ArgumentException the first time the map is built, which
            // happens on a lookup and not at startup.
            return new Dictionary<eAGENT_STATES, Image>
            {
                {eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN, GetImageFromIcon(Icons_Classic.Voice_Unknown)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT, GetImageFromIcon(Icons_Classic.Voice_Logout)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_IDLE, GetImageFromIcon(Icons_Classic.Voice_Idle)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD, GetImageFromIcon(Icons_Classic.Voice_ACD)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD, GetImageFromIcon(Icons_Classic.Voice_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD, GetImageFromIcon(Icons_Classic.Non_ACD)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD, GetImageFromIcon(Icons_Classic.Non_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT, GetImageFromIcon(Icons_Classic.OutboundCall)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT, GetImageFromIcon(Icons_Classic.OutboundHold)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_DND, GetImageFromIcon(Icons_Classic.DND)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER, GetImageFromIcon(Icons_Classic.Worktimer)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Voice_MKB)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_RINGING, GetImageFromIcon(Icons_Classic.Voice_Ringing)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Voice_System_MKB)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_OFF_HOOK, GetImageFromIcon(Icons_Classic.Ext_Off_Hook)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_CAMP_ON, GetImageFromIcon(Icons_Classic.Ext_Camp_On)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_FORWARDED_TO, GetImageFromIcon(Icons_Classic.Ext_Forwarded_To)},
                {eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons_Classic.Voice_Logged_In_Not_Present)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_UNKNOWN, GetImageFromIcon(Icons_Classic.Email_Unknown)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_LOGGED_OUT, GetImageFromIcon(Icons_Classic.Email_Logout)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_IDLE, GetImageFromIcon(Icons_Classic.Email_Idle)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_TALK_ACD, GetImageFromIcon(Icons_Classic.Email_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_HOLD_ACD, GetImageFromIcon(Icons_Classic.Email_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_TALK_NONACD, GetImageFromIcon(Icons_Classic.Non_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_HOLD_NONACD, GetImageFromIcon(Icons_Classic.Non_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_TALK_OUT, GetImageFromIcon(Icons_Classic.OutboundCall)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_HOLD_OUT, GetImageFromIcon(Icons_Classic.OutboundHold)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_DND, GetImageFromIcon(Icons_Classic.DND)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_WORK_TIMER, GetImageFromIcon(Icons_Classic.Worktimer)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Email_MKB)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_RINGING, GetImageFromIcon(Icons_Classic.Email_Ringing)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Email_System_MKB)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_OFF_HOOK, GetImageFromIcon(Icons_Classic.Ext_Off_Hook)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_CAMP_ON, GetImageFromIcon(Icons_Classic.Ext_Camp_On)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_FORWARDED_TO, GetImageFromIcon(Icons_Classic.Ext_Forwarded_To)},
                {eAGENT_STATES.eAGENT_STATE_EMAIL_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons_Classic.Voice_Logged_In_Not_Present)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_UNKNOWN, GetImageFromIcon(Icons_Classic.Chat_Unknown)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_LOGGED_OUT, GetImageFromIcon(Icons_Classic.Chat_Logout)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_IDLE, GetImageFromIcon(Icons_Classic.Chat_Idle)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_TALK_ACD, GetImageFromIcon(Icons_Classic.Chat_ACD)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_HOLD_ACD, GetImageFromIcon(Icons_Classic.Chat_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_TALK_NONACD, GetImageFromIcon(Icons_Classic.Non_ACD)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_HOLD_NONACD, GetImageFromIcon(Icons_Classic.Non_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_TALK_OUT, GetImageFromIcon(Icons_Classic.OutboundCall)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_HOLD_OUT, GetImageFromIcon(Icons_Classic.OutboundHold)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_DND, GetImageFromIcon(Icons_Classic.DND)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_WORK_TIMER, GetImageFromIcon(Icons_Classic.Worktimer)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Chat_MKB)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_RINGING, GetImageFromIcon(Icons_Classic.Chat_Ringing)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Chat_System_MKB)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_OFF_HOOK, GetImageFromIcon(Icons_Classic.Ext_Off_Hook)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_CAMP_ON, GetImageFromIcon(Icons_Classic.Ext_Camp_On)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_FORWARDED_TO, GetImageFromIcon(Icons_Classic.Ext_Forwarded_To)},
                {eAGENT_STATES.eAGENT_STATE_CHAT_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons_Classic.Voice_Logged_In_Not_Present)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_UNKNOWN, GetImageFromIcon(Icons_Classic.Fax_Unknown)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_LOGGED_OUT, GetImageFromIcon(Icons_Classic.Fax_Logout)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_IDLE, GetImageFromIcon(Icons_Classic.Fax_Idle)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_TALK_ACD, GetImageFromIcon(Icons_Classic.Fax_ACD)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_HOLD_ACD, GetImageFromIcon(Icons_Classic.Fax_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_TALK_NONACD, GetImageFromIcon(Icons_Classic.Non_ACD)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_HOLD_NONACD, GetImageFromIcon(Icons_Classic.Non_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_TALK_OUT, GetImageFromIcon(Icons_Classic.OutboundCall)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_HOLD_OUT, GetImageFromIcon(Icons_Classic.OutboundHold)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_DND, GetImageFromIcon(Icons_Classic.DND)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_WORK_TIMER, GetImageFromIcon(Icons_Classic.Worktimer)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Fax_MKB)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_RINGING, GetImageFromIcon(Icons_Classic.Fax_Ringing)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Fax_System_MKB)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_OFF_HOOK, GetImageFromIcon(Icons_Classic.Ext_Off_Hook)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_CAMP_ON, GetImageFromIcon(Icons_Classic.Ext_Camp_On)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_FORWARDED_TO, GetImageFromIcon(Icons_Classic.Ext_Forwarded_To)},
                {eAGENT_STATES.eAGENT_STATE_OPENMEDIA_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons_Classic.Voice_Logged_In_Not_Present)},
                {eAGENT_STATES.eAGENT_STATE_EXT_UNKNOWN, GetImageFromIcon(Icons_Classic.Ext_Unknown)},
                {eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_OUT, GetImageFromIcon(Icons_Classic.Ext_Logout)},
                {eAGENT_STATES.eAGENT_STATE_EXT_IDLE, GetImageFromIcon(Icons_Classic.Ext_Idle)},
                {eAGENT_STATES.eAGENT_STATE_EXT_TALK_ACD, GetImageFromIcon(Icons_Classic.Email_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EXT_HOLD_ACD, GetImageFromIcon(Icons_Classic.Email_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EXT_TALK_NONACD, GetImageFromIcon(Icons_Classic.Ext_Non_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EXT_HOLD_NONACD, GetImageFromIcon(Icons_Classic.Ext_Non_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EXT_TALK_OUT, GetImageFromIcon(Icons_Classic.Ext_OutboundCall)},
                {eAGENT_STATES.eAGENT_STATE_EXT_HOLD_OUT, GetImageFromIcon(Icons_Classic.Ext_OutboundHold)},
                {eAGENT_STATES.eAGENT_STATE_EXT_DND, GetImageFromIcon(Icons_Classic.Ext_DND)},
                {eAGENT_STATES.eAGENT_STATE_EXT_WORK_TIMER, GetImageFromIcon(Icons_Classic.Worktimer)},
                {eAGENT_STATES.eAGENT_STATE_EXT_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Voice_MKB)},
                {eAGENT_STATES.eAGENT_STATE_EXT_RINGING, GetImageFromIcon(Icons_Classic.Email_Ringing)},
                {eAGENT_STATES.eAGENT_STATE_EXT_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Voice_System_MKB)},
                {eAGENT_STATES.eAGENT_STATE_EXT_OFF_HOOK, GetImageFromIcon(Icons_Classic.Ext_Off_Hook)},
                {eAGENT_STATES.eAGENT_STATE_EXT_CAMP_ON, GetImageFromIcon(Icons_Classic.Ext_Camp_On)},
                {eAGENT_STATES.eAGENT_STATE_EXT_FORWARDED_TO, GetImageFromIcon(Icons_Classic.Ext_Forwarded_To)},
                {eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons_Classic.Voice_Logged_In_Not_Present)},
                {eAGENT_STATES.eAGENT_STATE_SMS_UNKNOWN, GetImageFromIcon(Icons_Classic.Chat_Unknown)},
                {eAGENT_STATES.eAGENT_STATE_SMS_LOGGED_OUT, GetImageFromIcon(Icons_Classic.Chat_Logout)},
                {eAGENT_STATES.eAGENT_STATE_SMS_IDLE, GetImageFromIcon(Icons_Classic.Chat_Idle)},
                {eAGENT_STATES.eAGENT_STATE_SMS_TALK_ACD, GetImageFromIcon(Icons_Classic.Chat_ACD)},
                {eAGENT_STATES.eAGENT_STATE_SMS_HOLD_ACD, GetImageFromIcon(Icons_Classic.Chat_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_SMS_TALK_NONACD, GetImageFromIcon(Icons_Classic.Non_ACD)},
                {eAGENT_STATES.eAGENT_STATE_SMS_HOLD_NONACD, GetImageFromIcon(Icons_Classic.Non_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_SMS_TALK_OUT, GetImageFromIcon(Icons_Classic.OutboundCall)},
                {eAGENT_STATES.eAGENT_STATE_SMS_HOLD_OUT, GetImageFromIcon(Icons_Classic.OutboundHold)},
                {eAGENT_STATES.eAGENT_STATE_SMS_DND, GetImageFromIcon(Icons_Classic.DND)},
                {eAGENT_STATES.eAGENT_STATE_SMS_WORK_TIMER, GetImageFromIcon(Icons_Classic.Worktimer)},
                {eAGENT_STATES.eAGENT_STATE_SMS_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Chat_MKB)},
                {eAGENT_STATES.eAGENT_STATE_SMS_RINGING, GetImageFromIcon(Icons_Classic.Chat_Ringing)},
                {eAGENT_STATES.eAGENT_STATE_SMS_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Chat_System_MKB)},
                {eAGENT_STATES.eAGENT_STATE_SMS_OFF_HOOK, GetImageFromIcon(Icons_Classic.Ext_Off_Hook)},
                {eAGENT_STATES.eAGENT_STATE_SMS_CAMP_ON, GetImageFromIcon(Icons_Classic.Ext_Camp_On)},
                {eAGENT_STATES.eAGENT_STATE_SMS_FORWARDED_TO, GetImageFromIcon(Icons_Classic.Ext_Forwarded_To)},
                {eAGENT_STATES.eAGENT_STATE_SMS_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons_Classic.Voice_Logged_In_Not_Present)},
                {eAGENT_STATES.eAGENT_STATE_EMP_UNKNOWN, GetImageFromIcon(Icons_Classic.Voice_Unknown)},
                {eAGENT_STATES.eAGENT_STATE_EMP_LOGGED_OUT, GetImageFromIcon(Icons_Classic.Voice_Logout)},
                {eAGENT_STATES.eAGENT_STATE_EMP_IDLE, GetImageFromIcon(Icons_Classic.Voice_Idle)},
                {eAGENT_STATES.eAGENT_STATE_EMP_TALK_ACD, GetImageFromIcon(Icons_Classic.Voice_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EMP_HOLD_ACD, GetImageFromIcon(Icons_Classic.Voice_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EMP_TALK_NONACD, GetImageFromIcon(Icons_Classic.Non_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EMP_HOLD_NONACD, GetImageFromIcon(Icons_Classic.Non_Hold_ACD)},
                {eAGENT_STATES.eAGENT_STATE_EMP_TALK_OUT, GetImageFromIcon(Icons_Classic.OutboundCall)},
                {eAGENT_STATES.eAGENT_STATE_EMP_HOLD_OUT, GetImageFromIcon(Icons_Classic.OutboundHold)},
                {eAGENT_STATES.eAGENT_STATE_EMP_DND, GetImageFromIcon(Icons_Classic.DND)},
                {eAGENT_STATES.eAGENT_STATE_EMP_WORK_TIMER, GetImageFromIcon(Icons_Classic.Worktimer)},
                {eAGENT_STATES.eAGENT_STATE_EMP_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Voice_MKB)},
                {eAGENT_STATES.eAGENT_STATE_EMP_RINGING, GetImageFromIcon(Icons_Classic.Voice_Ringing)},
                {eAGENT_STATES.eAGENT_STATE_EMP_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons_Classic.Voice_System_MKB)},
                {eAGENT_STATES.eAGENT_STATE_EMP_OFF_HOOK, GetImageFromIcon(Icons_Classic.Ext_Off_Hook)},
                {eAGENT_STATES.eAGENT_STATE_EMP_CAMP_ON, GetImageFromIcon(Icons_Classic.Ext_Camp_On)},
                {eAGENT_STATES.eAGENT_STATE_EMP_FORWARDED_TO, GetImageFromIcon(Icons_Classic.Ext_Forwarded_To)},
                {eAGENT_STATES.eAGENT_STATE_EMP_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons_Classic.Voice_Logged_In_Not_Present)},
            };
        }

        /// <summary>
        /// Builds a fresh modern map each time it is called. Its keys match the classic map, but
        /// most groups use their own pictures; off-hook, camp-on and forwarded-to are shared across
        /// groups, for example every group's off-hook state uses Icons.Voice_Off_Hook.
        /// </summary>
        private static Dictionary<eAGENT_STATES, Image> GetModernIcons()
        {
            // As with the classic list, a duplicate key here would throw ArgumentException when
            // the map is first built from this set.
            return new Dictionary<eAGENT_STATES, Image>
            {
                { eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN, GetImageFromIcon(Icons.Voice_Unknown) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT, GetImageFromIcon(Icons.Voice_Logout) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_IDLE, GetImageFromIcon(Icons.Voice_Idle) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD, GetImageFromIcon(Icons.Voice_ACD) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD, GetImageFromIcon(Icons.Voice_Hold_ACD) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD, GetImageFromIcon(Icons.Voice_Non_ACD) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD, GetImageFromIcon(Icons.Voice_Non_Hold_ACD) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT, GetImageFromIcon(Icons.Voice_OutboundCall) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT, GetImageFromIcon(Icons.Voice_OutboundHold) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_DND, GetImageFromIcon(Icons.Voice_DND) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER, GetImageFromIcon(Icons.Voice_WorkTimer) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY, GetImageFromIcon(Icons.Voice_MKB) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_RINGING, GetImageFromIcon(Icons.Voice_Ringing) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons.Voice_System_MKB) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_OFF_HOOK, GetImageFromIcon(Icons.Voice_Off_Hook) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_CAMP_ON, GetImageFromIcon(Icons.Ext_Camp_On) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_FORWARDED_TO, GetImageFromIcon(Icons.Ext_Forwarded_To) },
                { eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons.Voice_Logged_In_Not_Present) },

                { eAGENT_STATES.eAGENT_STATE_EMAIL_UNKNOWN, GetImageFromIcon(Icons.Email_Unknown) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_LOGGED_OUT, GetImageFromIcon(Icons.Email_Logout) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_IDLE, GetImageFromIcon(Icons.Email_Idle) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_TALK_ACD, GetImageFromIcon(Icons.Email_ACD) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_HOLD_ACD, GetImageFromIcon(Icons.Email_Hold_ACD) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_TALK_NONACD, GetImageFromIcon(Icons.Voice_Non_ACD) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_HOLD_NONACD, GetImageFromIcon(Icons.Non_Hold_ACD) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_TALK_OUT, GetImageFromIcon(Icons.OutboundCall) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_HOLD_OUT, GetImageFromIcon(Icons.OutboundHold) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_DND, GetImageFromIcon(Icons.Email_DND) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_WORK_TIMER, GetImageFromIcon(Icons.Email_WorkTimer) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_MAKE_BUSY, GetImageFromIcon(Icons.Email_MKB) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_RINGING, GetImageFromIcon(Icons.Email_Ringing) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons.Email_System_MKB) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_OFF_HOOK, GetImageFromIcon(Icons.Voice_Off_Hook) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_CAMP_ON, GetImageFromIcon(Icons.Ext_Camp_On) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_FORWARDED_TO, GetImageFromIcon(Icons.Ext_Forwarded_To) },
                { eAGENT_STATES.eAGENT_STATE_EMAIL_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons.Email_SysIdle) },

                { eAGENT_STATES.eAGENT_STATE_CHAT_UNKNOWN, GetImageFromIcon(Icons.Chat_Unknown) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_LOGGED_OUT, GetImageFromIcon(Icons.Chat_Logout) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_IDLE, GetImageFromIcon(Icons.Chat_Idle) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_TALK_ACD, GetImageFromIcon(Icons.Chat_ACD) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_HOLD_ACD, GetImageFromIcon(Icons.Chat_Hold_ACD) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_TALK_NONACD, GetImageFromIcon(Icons.Non_ACD) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_HOLD_NONACD, GetImageFromIcon(Icons.Non_Hold_ACD) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_TALK_OUT, GetImageFromIcon(Icons.OutboundCall) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_HOLD_OUT, GetImageFromIcon(Icons.OutboundHold) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_DND, GetImageFromIcon(Icons.Chat_DND) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_WORK_TIMER, GetImageFromIcon(Icons.Chat_WorkTimer) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_MAKE_BUSY, GetImageFromIcon(Icons.Chat_MKB) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_RINGING, GetImageFromIcon(Icons.Chat_Ringing) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons.Chat_System_MKB) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_OFF_HOOK, GetImageFromIcon(Icons.Voice_Off_Hook) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_CAMP_ON, GetImageFromIcon(Icons.Ext_Camp_On) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_FORWARDED_TO, GetImageFromIcon(Icons.Ext_Forwarded_To) },
                { eAGENT_STATES.eAGENT_STATE_CHAT_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons.Chat_SysIdle) },

                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_UNKNOWN, GetImageFromIcon(Icons.OpenMedia_Unknown) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_LOGGED_OUT, GetImageFromIcon(Icons.OpenMedia_Logout) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_IDLE, GetImageFromIcon(Icons.OpenMedia_Idle) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_TALK_ACD, GetImageFromIcon(Icons.OpenMedia_ACD) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_HOLD_ACD, GetImageFromIcon(Icons.OpenMedia_ACDHold) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_TALK_NONACD, GetImageFromIcon(Icons.Non_ACD) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_HOLD_NONACD, GetImageFromIcon(Icons.Non_Hold_ACD) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_TALK_OUT, GetImageFromIcon(Icons.OutboundCall) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_HOLD_OUT, GetImageFromIcon(Icons.OutboundHold) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_DND, GetImageFromIcon(Icons.OpenMedia_DND) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_WORK_TIMER, GetImageFromIcon(Icons.OpenMedia_WorkTimer) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_MAKE_BUSY, GetImageFromIcon(Icons.OpenMedia_MakeBusy) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_RINGING, GetImageFromIcon(Icons.OpenMedia_Ringing) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons.OpenMedia_SystemMakeBusy) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_OFF_HOOK, GetImageFromIcon(Icons.Voice_Off_Hook) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_CAMP_ON, GetImageFromIcon(Icons.Ext_Camp_On) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_FORWARDED_TO, GetImageFromIcon(Icons.Ext_Forwarded_To) },
                { eAGENT_STATES.eAGENT_STATE_OPENMEDIA_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons.OpenMedia_SystemIdle) },

                { eAGENT_STATES.eAGENT_STATE_EXT_UNKNOWN, GetImageFromIcon(Icons.Ext_Unknown) },
                { eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_OUT, GetImageFromIcon(Icons.Ext_Logout) },
                { eAGENT_STATES.eAGENT_STATE_EXT_IDLE, GetImageFromIcon(Icons.Ext_Idle) },
                { eAGENT_STATES.eAGENT_STATE_EXT_TALK_ACD, GetImageFromIcon(Icons.Ext_ACD) },
                { eAGENT_STATES.eAGENT_STATE_EXT_HOLD_ACD, GetImageFromIcon(Icons.Ext_ACDHold) },
                { eAGENT_STATES.eAGENT_STATE_EXT_TALK_NONACD, GetImageFromIcon(Icons.Ext_Non_ACD) },
                { eAGENT_STATES.eAGENT_STATE_EXT_HOLD_NONACD, GetImageFromIcon(Icons.Ext_Non_Hold_ACD) },
                { eAGENT_STATES.eAGENT_STATE_EXT_TALK_OUT, GetImageFromIcon(Icons.Ext_OutboundCall) },
                { eAGENT_STATES.eAGENT_STATE_EXT_HOLD_OUT, GetImageFromIcon(Icons.Ext_OutboundHold) },
                { eAGENT_STATES.eAGENT_STATE_EXT_DND, GetImageFromIcon(Icons.Ext_DND) },
                { eAGENT_STATES.eAGENT_STATE_EXT_WORK_TIMER, GetImageFromIcon(Icons.Voice_WorkTimer) },
                { eAGENT_STATES.eAGENT_STATE_EXT_MAKE_BUSY, GetImageFromIcon(Icons.Voice_MKB) },
                { eAGENT_STATES.eAGENT_STATE_EXT_RINGING, GetImageFromIcon(Icons.Ext_Voice_Ringing) },
                { eAGENT_STATES.eAGENT_STATE_EXT_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons.Voice_System_MKB) },
                { eAGENT_STATES.eAGENT_STATE_EXT_OFF_HOOK, GetImageFromIcon(Icons.Voice_Off_Hook) },
                { eAGENT_STATES.eAGENT_STATE_EXT_CAMP_ON, GetImageFromIcon(Icons.Ext_Camp_On) },
                { eAGENT_STATES.eAGENT_STATE_EXT_FORWARDED_TO, GetImageFromIcon(Icons.Ext_Forwarded_To) },
                { eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons.Extension_SysIdle) },

                { eAGENT_STATES.eAGENT_STATE_SMS_UNKNOWN, GetImageFromIcon(Icons.SMS_Unknown) },
                { eAGENT_STATES.eAGENT_STATE_SMS_LOGGED_OUT, GetImageFromIcon(Icons.SMS_Logout) },
                { eAGENT_STATES.eAGENT_STATE_SMS_IDLE, GetImageFromIcon(Icons.SMS_Idle) },
                { eAGENT_STATES.eAGENT_STATE_SMS_TALK_ACD, GetImageFromIcon(Icons.SMS_ACD) },
                { eAGENT_STATES.eAGENT_STATE_SMS_HOLD_ACD, GetImageFromIcon(Icons.SMS_Hold_ACD) },
                { eAGENT_STATES.eAGENT_STATE_SMS_TALK_NONACD, GetImageFromIcon(Icons.Non_ACD) },
                { eAGENT_STATES.eAGENT_STATE_SMS_HOLD_NONACD, GetImageFromIcon(Icons.Non_Hold_ACD) },
                { eAGENT_STATES.eAGENT_STATE_SMS_TALK_OUT, GetImageFromIcon(Icons.OutboundCall) },
                { eAGENT_STATES.eAGENT_STATE_SMS_HOLD_OUT, GetImageFromIcon(Icons.OutboundHold) },
                { eAGENT_STATES.eAGENT_STATE_SMS_DND, GetImageFromIcon(Icons.SMS_DND) },
                { eAGENT_STATES.eAGENT_STATE_SMS_WORK_TIMER, GetImageFromIcon(Icons.SMS_WorkTimer) },
                { eAGENT_STATES.eAGENT_STATE_SMS_MAKE_BUSY, GetImageFromIcon(Icons.SMS_MKB) },
                { eAGENT_STATES.eAGENT_STATE_SMS_RINGING, GetImageFromIcon(Icons.SMS_Ringing) },
                { eAGENT_STATES.eAGENT_STATE_SMS_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons.SMS_System_MKB) },
                { eAGENT_STATES.eAGENT_STATE_SMS_OFF_HOOK, GetImageFromIcon(Icons.Voice_Off_Hook) },
                { eAGENT_STATES.eAGENT_STATE_SMS_CAMP_ON, GetImageFromIcon(Icons.Ext_Camp_On) },
                { eAGENT_STATES.eAGENT_STATE_SMS_FORWARDED_TO, GetImageFromIcon(Icons.Ext_Forwarded_To) },
                { eAGENT_STATES.eAGENT_STATE_SMS_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons.SMS_SysIdle) },

                { eAGENT_STATES.eAGENT_STATE_EMP_UNKNOWN, GetImageFromIcon(Icons.Employee_Unavailable) },
                { eAGENT_STATES.eAGENT_STATE_EMP_LOGGED_OUT, GetImageFromIcon(Icons.Employee_LoggedOff) },
                { eAGENT_STATES.eAGENT_STATE_EMP_IDLE, GetImageFromIcon(Icons.Employee_Idle) },
                { eAGENT_STATES.eAGENT_STATE_EMP_TALK_ACD, GetImageFromIcon(Icons.Employee_ACD) },
                { eAGENT_STATES.eAGENT_STATE_EMP_HOLD_ACD, GetImageFromIcon(Icons.Employee_ACDHold) },
                { eAGENT_STATES.eAGENT_STATE_EMP_TALK_NONACD, GetImageFromIcon(Icons.Employee_NonACD) },
                { eAGENT_STATES.eAGENT_STATE_EMP_HOLD_NONACD, GetImageFromIcon(Icons.Employee_NonACDHold) },
                { eAGENT_STATES.eAGENT_STATE_EMP_TALK_OUT, GetImageFromIcon(Icons.Employee_Outbound) },
                { eAGENT_STATES.eAGENT_STATE_EMP_HOLD_OUT, GetImageFromIcon(Icons.Employee_OutboundHold) },
                { eAGENT_STATES.eAGENT_STATE_EMP_DND, GetImageFromIcon(Icons.Employee_DND) },
                { eAGENT_STATES.eAGENT_STATE_EMP_WORK_TIMER, GetImageFromIcon(Icons.Employee_WorkTimer) },
                { eAGENT_STATES.eAGENT_STATE_EMP_MAKE_BUSY, GetImageFromIcon(Icons.Employee_MakeBusy) },
                { eAGENT_STATES.eAGENT_STATE_EMP_RINGING, GetImageFromIcon(Icons.Employee_Ringing) },
                { eAGENT_STATES.eAGENT_STATE_EMP_SYSTEM_MAKE_BUSY, GetImageFromIcon(Icons.Employee_SysMakeBusy) },
                { eAGENT_STATES.eAGENT_STATE_EMP_OFF_HOOK, GetImageFromIcon(Icons.Voice_Off_Hook) },
                { eAGENT_STATES.eAGENT_STATE_EMP_CAMP_ON, GetImageFromIcon(Icons.Ext_Camp_On) },
                { eAGENT_STATES.eAGENT_STATE_EMP_FORWARDED_TO, GetImageFromIcon(Icons.Ext_Forwarded_To) },
                { eAGENT_STATES.eAGENT_STATE_EMP_LOGGED_IN_NOT_PRESENT, GetImageFromIcon(Icons.Employee_SysIdle) },
            };
        }

        /// <summary>
        /// Every map entry and both silent-monitor images come through here, so changing the
        /// background or conversion changes every image the class returns.
        /// </summary>
        private static Image GetImageFromIcon(System.Drawing.Icon ico)
        {
            // The icon is converted with ToBitmap and flattened onto opaque white (all three
            // channels 255). Each call returns a new bitmap even when the same icon is passed
            // twice.
            return DrawOnBackgroundColor(ico.ToBitmap(), Color.FromArgb(255, 255, 255));
        }

        /// <summary>
        /// This adds no transparency. It fills a new bitmap of the same size with
        /// the given colour and then draws the foreground over it, so any alpha in the foreground
        /// is blended against that colour. For a 16x16 icon the result is a 16x16 bitmap with every
        /// pixel opaque. The caller owns the returned bitmap. The foreground passed in is not
        /// disposed here.
        /// </summary>
        private static Bitmap DrawOnBackgroundColor(Image foreground, Color color)
        {
            // The new bitmap takes the foreground's pixel size, so a 16x16 input gives a 16x16
            // canvas that starts fully transparent until the fill below.
            var finalImage = new Bitmap(foreground.Width, foreground.Height);
            // The first Graphics only paints the background and is disposed before drawing the
            // foreground, so the fill is complete before any foreground pixel is blended.
            using (System.Drawing.Graphics g1 = System.Drawing.Graphics.FromImage(finalImage))
            {
                // The brush is disposed as soon as the fill is done, since it is not needed for
                // the foreground pass.
                using (SolidBrush b1 = new SolidBrush(color))
                {
                    // Filling the whole canvas makes every pixel opaque in the background colour,
                    // so no transparent area is left for the foreground to reveal.
                    g1.FillRectangle(b1, 0, 0, foreground.Width, foreground.Height);
                }
            }

            // A second Graphics draws the foreground at the top-left corner over the filled
            // canvas. Partly transparent pixels blend with the fill, for example a black pixel at
            // alpha 128 over white comes out near (127, 127, 127).
            using (System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(finalImage))
                g2.DrawImage(foreground, new Point(0, 0));

            // Ownership of the new bitmap passes to the caller. Here that caller is the map that
            // stores it, either the cached state map or the silent-monitor map.
            return finalImage;
        }
    }
}
