namespace jaltaRen.BAL
{
    /// <summary>
    /// Sorts the media server node types into the kinds of media that reporting summarizes.
    /// </summary>
    public static class MediaTypeHelper
    {
        /// <summary>
        /// The voice switches whose devices the server monitors itself (SX-200, SX-2000, 3300 ICP, Callator 5000).
        /// </summary>
        public static bool IsVoiceMedia(this NodeTypes nodeType)
        {
            switch (nodeType)
            {
                case NodeTypes.SX200ACD:
                case NodeTypes.SX2000ACD:
                case NodeTypes.SX200ACDwithRealTime:
                case NodeTypes.SX2000UCD:
                case NodeTypes.SX2000withMiTAI:
                case NodeTypes.ICP3300:
                case NodeTypes.ICP3300withMiTAI:
                case NodeTypes.Callator5000:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The multimedia contact center media: email, web chat, open media and SMS.
        /// </summary>
        public static bool IsExchangeMedia(this NodeTypes nodeType)
        {
            return nodeType == NodeTypes.MCCEmail || nodeType == NodeTypes.MCCWebChat || nodeType == NodeTypes.MCCOpenMedia || nodeType == NodeTypes.MCCSms;
        }

        /// <summary>
        /// The voice switches whose calls are controlled through MiTAI (SX-2000 and 3300 ICP with MiTAI).
        /// </summary>
        public static bool IsInteractiveVoiceMedia(this NodeTypes nodeType)
        {
            return nodeType == NodeTypes.SX2000withMiTAI || nodeType == NodeTypes.ICP3300withMiTAI;
        }

        public static bool IsVWMMedia(this NodeTypes nodeType)
        {
            return nodeType == NodeTypes.VWM;
        }

        /// <summary>
        /// The switches whose ACD and SMDR streams come in the SX-200 format.
        /// </summary>
        public static bool IsMediaAcceptingSX200Stream(this NodeTypes nodeType)
        {
            switch (nodeType)
            {
                case NodeTypes.SX200ACD:
                case NodeTypes.SX200ACDwithRealTime:
                case NodeTypes.SX200Lite:
                case NodeTypes.SX200MediaServer:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The switches whose ACD and SMDR streams come in the SX-2000 format (SX-2000 and 3300 ICP).
        /// </summary>
        public static bool IsMediaAcceptingSX2KStream(this NodeTypes nodeType)
        {
            switch (nodeType)
            {
                case NodeTypes.SX2000ACD:
                case NodeTypes.SX2000UCD:
                case NodeTypes.SX2000withMiTAI:
                case NodeTypes.ICP3300:
                case NodeTypes.ICP3300withMiTAI:
                case NodeTypes.SX2000UCDLite:
                case NodeTypes.SX2000Lite:
                case NodeTypes.SX2000MiTAILite:
                case NodeTypes.ThreeThreeHundredICPMiTAI:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The intelligent queue (IQ) media server.
        /// </summary>
        public static bool IsIQMedia(this NodeTypes nodeType)
        {
            return nodeType == NodeTypes.IQ;
        }

        /// <summary>
        /// Voice off the monitored switches: SIP and the offboard voice media server.
        /// </summary>
        public static bool IsOffboardMedia(this NodeTypes nodeType)
        {
            return nodeType == NodeTypes.SIP || nodeType == NodeTypes.VoiceMediaServer;
        }
    }
}
