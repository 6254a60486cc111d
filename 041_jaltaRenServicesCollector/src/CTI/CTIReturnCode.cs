/*
 * Lists result codes for CTI calls. Zero is the positive acknowledgement, and each failure has its
 * own negative value from -1 to -13.
 */
namespace jaltaRen.Services.Collector.CTI {
    public enum CTIReturnCode {
        ACSPOSITIVE_ACK = 0,
        ACSERR_APIVERDENIED = -1,
        ACSERR_BADPARAMETER = -2,
        ACSERR_DUPSTREAM = -3,
        ACSERR_NODRIVER = -4,
        ACSERR_NOSERVER = -5,
        ACSERR_NORESOURCE = -6,
        ACSERR_UBUFSMALL = -7,
        ACSERR_NOMESSAGE = -8,
        ACSERR_UNKNOWN = -9,
        ACSERR_BADHDL = -10,
        ACSERR_STREAM_FAILED = -11,
        ACSERR_NOBUFFERS = -12,
        ACSERR_QUEUE_FULL = -13
    }
}
