/*
 * Parser kinds with explicit numbers that are neither in declaration order nor contiguous; for
 * example, 2, 3, 6, 8, 10 and 13 have no member. Two static predicates sort the kinds into ACD and
 * SMDR readers.
 */
namespace jaltaRen.Framework.ContactCenterManagement.Interfaces {
    public enum ParserTypes {
        SX200_ACD = 7,
        SX2K_ACD = 5,
        SX200_SMDR = 1,
        SX2K_SMDR = 4,
        PF_EMAIL = 9,
        PF_CHAT = 14,
        PF_OPENMEDIA = 15,
        PF_SMS = 16,
        IQ_SMDR = 11,
        IQ_ACD = 12,
        PortOrientedISDN = 17,
        MetridataCallDetail = 18,
        Sx200 = 19,
        ALVOTOParser_Email = 20,
        ALVOTOParser_Outbound = 21,
        ALVOTOParser_Chat = 22,
        ALVOTOParser_Social = 23,
        AgentQueueView = 24,
        QueueAgentView = 25,
        QueueAgentEmailView = 26,
        Aria = 27,
        ACDLegacy = 28,
        MiTAIQueueSync = 29,
        SMDR = 30,
        Oranda_SMDR = 31,
        MARKS = 32,
        PF_MCCEMAIL_PARSER = 33,
        PFMMP_Email_Parser = 34,
        PF_MCCECHAT_PARSER = 35,
        PFMMP_EChat_Parser = 36,
        Shoretel = 37,
        ACD = 38,
        EMBEDDED_OCEANSTOR = 39,
        ACDFileParser = 40,
        InflowFileParser = 41,
        MMCCFileParser = 42,
        MMCCFileHistoryParser = 43,
    }

    /// <summary>
    /// Which parsers read the ACD stream and which read the SMDR stream (the SX-200, SX-2000 and IQ ones).
    /// </summary>
    public static class ParserTypesHelper {
        /// <summary>
        /// Returns true only for SX200_ACD (7), SX2K_ACD (5) and IQ_ACD (12). ACD (38), ACDLegacy
        /// (28) and any unnamed value cast to ParserTypes return false.
        /// </summary>
        public static bool IsACDType(ParserTypes parser) {
            return parser == ParserTypes.SX200_ACD || parser == ParserTypes.SX2K_ACD || parser == ParserTypes.IQ_ACD;
        }

        /// <summary>
        /// Returns true only for 1, 4 and 11. SMDR (30) and Oranda_SMDR (31) return false. No value
        /// passes both predicates, and most members pass neither.
        /// </summary>
        public static bool IsSMDRType(ParserTypes parser) {
            return parser == ParserTypes.SX200_SMDR || parser == ParserTypes.SX2K_SMDR || parser == ParserTypes.IQ_SMDR;
        }
    }
}
