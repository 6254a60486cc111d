/*
 * Enums with fixed numbers for softphone call direction, transfer and conference markers, and the
 * object types used in logging.
 */
namespace CTIAdapterSharpLib
{
    public enum SoftphoneLayoutCallType
    {
        Internal = 0,
        Inbound,
        Outbound
    }

    public enum CTIUserInfo
    {
        NONE = 0,
        TRANSFER = 10,
        CONFERENCE = 20
    }

    // the numbers assigned are important!
    public enum CTILogType
    {
        OBJECTTYPE_WHO = 1,
        OBJECTTYPE_WHAT = 2,
        MAXIMUM_RELATED_OBJECTS = 3
    }
}
