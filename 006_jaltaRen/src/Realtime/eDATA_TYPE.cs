/*
 * Int-backed real-time data type codes, numbered 0 to 31 without gaps. The default value 0 is
 * AGTSTATE_RTCLIENT_MONITOR, so an unset field reads as that and not as NONE. The numbers match
 * StateDataType only in places: AGTSHIFT_RTCLIENT_MONITOR and AgentShift are both 1, but
 * AGTSTATE_RTCLIENT_MONITOR is 0 while AgentState is 2.
 */
namespace jaltaRen.Realtime
{
    public enum eDATA_TYPE : int
    {
        AGTSTATE_RTCLIENT_MONITOR = 0,
        AGTSHIFT_RTCLIENT_MONITOR = 1,
        QBYPERIOD_RTCLIENT_MONITOR = 2,
        QNOW_RTCLIENT_MONITOR = 3,
        QTOTALS_RTCLIENT_MONITOR = 4,
        SYSTEM_RTCLIENT_MONITOR = 5,
        AGTGRP_RTCLIENT_MONITOR = 6,
        QGRP_NOW_RTCLIENT_MONITOR = 7,
        QGRP_TOTALS_RTCLIENT_MONITOR = 8,
        AGTGRP_NOW_RTCLIENT_MONITOR = 9,
        EXTN_STATE_RTCLIENT_MONITOR = 10,
        EMP_STATE_RTCLIENT_MONITOR = 11,
        DATA_STREAM_MONITOR = 12,
        ENTERPRISE_SERVER_MONITOR = 13,
        ENTERPRISE_NODE_MONITOR = 14,
        NODE_TIME_MONITOR = 15,
        VISUAL_QUEUE_MONITOR = 16,
        EMPLOYEE_ADHERENCE_MONITOR = 17,
        ACTUAL_EVENT_ADHERENCE_MONITOR = 18,
        OUT_OF_ADHERENCE_MONITOR = 19,
        QGROUPBYPERIOD_RTCLIENT_MONITOR = 20,
        CALLBACK_MONITOR = 21,
        PORT_MONITOR = 22,
        AgentInboxMonitor = 23,
        EMPLOYEE_SHIFT_DAY = 24,
        EXTN_NOW_RTCLIENT_MONITOR = 25,
        IvrEndpoint = 26,
        CONCURRENT_RTCLIENT_MONITOR = 27,
        eDATATYPE_DATALINK_STATUS = 28,
        eDT_EMPLOYEEBASESTATE = 29,
        /// <summary>
        /// NONE is not the last member, because AGENT_PERFORMANCE follows it at 31.
        /// </summary>
        NONE = 30,
        AGENT_PERFORMANCE = 31,
    }
}
