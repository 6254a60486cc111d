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
}
