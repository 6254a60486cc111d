namespace jaltaRen.Framework.ContactCenterManagement.Interfaces {
    /// <summary>
    /// Values are explicit and not in declaration order; keep each number fixed, because it
    /// identifies the parser.
    /// </summary>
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
        IQ_ACD = 12
    }

    /// <summary>
    /// Which parsers read the ACD stream and which read the SMDR stream (the SX-200, SX-2000 and IQ ones).
    /// </summary>
    public static class ParserTypesHelper {
        public static bool IsACDType(ParserTypes parser) {
            return parser == ParserTypes.SX200_ACD || parser == ParserTypes.SX2K_ACD || parser == ParserTypes.IQ_ACD;
        }

        public static bool IsSMDRType(ParserTypes parser) {
            return parser == ParserTypes.SX200_SMDR || parser == ParserTypes.SX2K_SMDR || parser == ParserTypes.IQ_SMDR;
        }
    }
}
