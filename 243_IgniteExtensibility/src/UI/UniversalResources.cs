using System.Windows;
using System.Windows.Media;

namespace Ignite.Extensibility.UI
{
    /// <summary>
    /// The media, device, agent and media-state kinds that the extensions share, with the glyphs and
    /// names the views show for them. Where callers spell one state several ways (ACD and Acd), the
    /// spellings are one value.
    /// </summary>
    public static class UniversalResources
    {
        public enum SystemMediaType
        {
            Unknown = -1,
            None = 0,
            Voice,
            Email,
            Chat,
            SMS,
            OpenMedia,
            Fax,
            Video,
            Web,
            WebVoice,
            UnifiedMessaging,
            SocialMedia,
            Eticket,
            Transcript,
            ChatHistory,
            ChatAndEmail,
            EmailCampaign,
            SMSCampaign,
            Longevity
        }

        public enum SystemDeviceType
        {
            Unknown = -1,
            Undefined = 0,
            Agent,
            InteractiveAgent,
            AgentGroup,
            Employee,
            Queue,
            QueueGroup
        }

        public enum SystemAgentState
        {
            Unknown = -1,
            Idle = 0,
            Available,
            Acd,
            AcdHold,
            NonAcd,
            NonAcdHold,
            Outbound,
            OutboundHold,
            Ringing,
            RingingNonAcd,
            NonDataRingingNonAcdCall,
            MakeBusy,
            WorkTimer,
            DoNotDisturb,
            NotPresent,
            TimeNotPresent,
            OffHook,
            Busy,
            InMeetingBusy,
            DataHandling,
            DataCallHeld,
            NonDataHandling,
            NonDataCallHeld,
            OutboundDataHandling,
            OutboundDataHeld,
            LoggedOff,
        }

        public enum MediaMetaState
        {
            Unknown = -1,
            None = 0,
            Unspecified,
            New,
            New_Retry,
            Entering,
            Queued,
            InQueue,
            Offered,
            Alerting,
            Ringing,
            CallingPhone,
            Announced,
            Pick,
            Answered,
            Active,
            Connected,
            Talking,
            Hold,
            OnHold,
            Held,
            ConsultTransfer,
            Forward,
            SendForward,
            Reply,
            Send,
            Submitted,
            Pending,
            DraftProcessing,
            EditMode,
            Retry,
            NoReply,
            Decline,
            Junk,
            TagCategory,
            Acknowledged,
            Handled,
            Intrawork,
            Wrapup,
            WorkTimer,
            Reporting,
            Available,
            Abandoned,
            Disconnected,
            Ended,
            Complete,
            Completed
        }

        public const SystemMediaType PhoneMedia = SystemMediaType.Voice;
        public const SystemMediaType EmailMedia = SystemMediaType.Email;
        public const SystemMediaType ChatMedia = SystemMediaType.Chat;
        public const SystemMediaType VoiceMailMedia = SystemMediaType.UnifiedMessaging;

        /// <summary>Animations run only where Windows' own client-area animation setting is on.</summary>
        public static bool AllowAnimations()
        {
            return SystemParameters.ClientAreaAnimation;
        }

        /// <summary>Path markup of the glyph drawn for a media type.</summary>
        public static string MediaGlyphData(SystemMediaType mediaType)
        {
            switch (mediaType)
            {
                case SystemMediaType.Voice:
                case SystemMediaType.WebVoice:
                    return "M2,0 L6,0 L7,4 L5,6 C6,8 8,10 10,11 L12,9 L16,10 L16,14 C8,14 2,8 2,0 Z";
                case SystemMediaType.Email:
                case SystemMediaType.EmailCampaign:
                    return "M0,2 L16,2 L16,14 L0,14 Z M0,2 L8,9 L16,2";
                case SystemMediaType.Chat:
                case SystemMediaType.ChatHistory:
                case SystemMediaType.ChatAndEmail:
                    return "M0,0 L16,0 L16,10 L6,10 L2,14 L2,10 L0,10 Z";
                case SystemMediaType.SMS:
                case SystemMediaType.SMSCampaign:
                    return "M3,0 L13,0 L13,16 L3,16 Z M5,2 L11,2 L11,12 L5,12 Z";
                case SystemMediaType.UnifiedMessaging:
                    return "M0,8 A4,4 0 1 1 8,8 A4,4 0 1 1 16,8 M4,12 L12,12";
                case SystemMediaType.Fax:
                    return "M2,6 L14,6 L14,16 L2,16 Z M4,0 L12,0 L12,6 L4,6 Z";
                case SystemMediaType.Video:
                    return "M0,3 L11,3 L11,13 L0,13 Z M11,7 L16,4 L16,12 L11,9 Z";
                default:
                    return "M0,0 L16,0 L16,16 L0,16 Z";
            }
        }

        public static Geometry MediaGlyph(SystemMediaType mediaType)
        {
            return Geometry.Parse(MediaGlyphData(mediaType));
        }

        /// <summary>Path markup of the glyph drawn for a device type.</summary>
        public static string DeviceTypeGlyphData(SystemDeviceType deviceType)
        {
            switch (deviceType)
            {
                case SystemDeviceType.Agent:
                case SystemDeviceType.InteractiveAgent:
                case SystemDeviceType.Employee:
                    return "M8,0 A4,4 0 1 1 7.99,0 Z M0,16 C0,10 16,10 16,16 Z";
                case SystemDeviceType.AgentGroup:
                    return "M5,0 A3,3 0 1 1 4.99,0 Z M11,0 A3,3 0 1 1 10.99,0 Z M0,14 C0,8 16,8 16,14 Z";
                case SystemDeviceType.Queue:
                    return "M0,2 L16,2 L16,5 L0,5 Z M0,7 L16,7 L16,10 L0,10 Z M0,12 L16,12 L16,15 L0,15 Z";
                case SystemDeviceType.QueueGroup:
                    return "M0,0 L10,0 L10,6 L0,6 Z M6,10 L16,10 L16,16 L6,16 Z";
                default:
                    return "M0,0 L16,0 L16,16 L0,16 Z";
            }
        }

        /// <summary>
        /// The readable name of a callback type (Voice, Web, CallerAbandon) from the resources;
        /// a type the resources don't name is shown as given.
        /// </summary>
        public static string CallbackTypeName(string callbackType)
        {
            if (string.IsNullOrEmpty(callbackType))
                return callbackType;
            return Properties.Resources.ResourceManager.GetString(callbackType + "Callback", Properties.Resources.Culture) ?? callbackType;
        }
    }
}
