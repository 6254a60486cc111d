/*
 * Int-backed monitor type codes, numbered 0 to 15 without gaps, with AGT_BY_POS_MONITOR as the
 * default value 0. The numbering is separate from eDATA_TYPE: SYSTEM_MONITOR is 8 here, but
 * SYSTEM_RTCLIENT_MONITOR is 5.
 */
namespace jaltaRen.Realtime
{
    public enum eMONITOR_TYPES : int
    {
        AGT_BY_POS_MONITOR = 0,
        AGT_BY_STATE_MONITOR = 1,
        AGT_SHIFT_MONITOR = 2,
        QUEUE_BY_PERIOD_MONITOR = 3,
        QUEUE_NOW_MONITOR = 4,
        QUEUE_CALL_COUNT_MONITOR = 5,
        QUEUE_SERVICE_PERCENTAGE_MONITOR = 6,
        QUEUE_STATUS_MONITOR = 7,
        SYSTEM_MONITOR = 8,
        AGENT_GROUP_MONITOR = 9,
        EMPLOYEE_BY_POS_MONITOR = 10,
        EMPLOYEE_BY_STATE_MONITOR = 11,
        QUEUE_GROUP_NOW_MONITOR = 12,
        EXTN_BY_POS_MONITOR = 13,
        MUTLIMEDIA_EMPLOYEE_MONITOR = 14,
        NETWORK_MONITOR = 15,
    }
}
