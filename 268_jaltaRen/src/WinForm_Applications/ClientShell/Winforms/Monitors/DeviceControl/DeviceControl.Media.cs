using jaltaRen.Lookup;
using jaltaRen.RTStream;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// The device control helpers' media families: which family of media a media server's node
    /// type serves (its name, icon and the device commands offered follow it). The voice nodes
    /// are the telephone switches (the SX-200/SX-2000 kinds, the 3300 ICP with or without MiTAI,
    /// the Callator 5000) and SIP; email, chat, SMS and fax nodes are named so. Open media has no
    /// family of its own.
    /// </summary>
    public static partial class DeviceControl
    {
        public static bool IsVoiceMediaFamily(NodeTypes aNodeType)
        {
            switch (aNodeType)
            {
                case NodeTypes.VoiceSX200:
                case NodeTypes.VoiceSX2000ACD:
                case NodeTypes.VoiceSX200RT:
                case NodeTypes.VoiceSX2000UCD:
                case NodeTypes.VoiceSX2000MiTAI:
                case NodeTypes.ICP3300:
                case NodeTypes.ThreeThreeHundredICPWithMiTAI:
                case NodeTypes.Callator5000:
                case NodeTypes.SIP:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsEmailMediaFamily(NodeTypes aNodeType)
        {
            return aNodeType == NodeTypes.Email;
        }

        public static bool IsChatMediaFamily(NodeTypes aNodeType)
        {
            return aNodeType == NodeTypes.Chat;
        }

        public static bool IsSmsMediaFamily(NodeTypes aNodeType)
        {
            return aNodeType == NodeTypes.SMS;
        }

        public static bool IsFaxMediaFamily(NodeTypes aNodeType)
        {
            return aNodeType == NodeTypes.FaxCCConnector || aNodeType == NodeTypes.FaxNumber;
        }

        /// <summary>A voice node (the voice commands and the reseize timer apply to it).</summary>
        public static bool IsVoice(NodeTypes aNodeType)
        {
            return IsVoiceMediaFamily(aNodeType);
        }

        /// <summary>Whether the node type serves the given media family.</summary>
        public static bool IsMediaFamily(NodeTypes aNodeType, MediaFamilyTypes aMediaFamily)
        {
            switch (aMediaFamily)
            {
                case MediaFamilyTypes.Voice:
                    return IsVoiceMediaFamily(aNodeType);
                case MediaFamilyTypes.Email:
                    return IsEmailMediaFamily(aNodeType);
                case MediaFamilyTypes.Chat:
                    return IsChatMediaFamily(aNodeType);
                case MediaFamilyTypes.Sms:
                    return IsSmsMediaFamily(aNodeType);
                case MediaFamilyTypes.Fax:
                    return IsFaxMediaFamily(aNodeType);
                default:
                    return false;
            }
        }

        /// <summary>Whether the agent's node type (the same number as its NodeTypes member) serves
        /// the given media family.</summary>
        public static bool IsProperMedia(MediaFamilyTypes aMediaFamily, jaltaRen.Realtime.eNODETYPE aNodeType)
        {
            return IsMediaFamily((NodeTypes)(int)aNodeType, aMediaFamily);
        }
    }
}
