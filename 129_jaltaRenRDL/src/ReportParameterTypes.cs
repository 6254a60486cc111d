/*
 * Report parameter kinds with explicit numbers 1 through 30, so no member equals 0, the default of
 * an enum field that was never set.
 */
namespace jaltaRen.RDL
{
    public enum ReportParameterTypes
    {
        FKDevice_AccountCode = 1,
        FKDevice_Agent = 2,
        FKDevice_AgentGroup = 3,
        FKDevice_ANI = 4,
        FKDevice_DNIS = 5,
        FKDevice_DNISGroup = 6,
        FKDevice_Employee = 7,
        FKDevice_EmployeeGroup = 8,
        FKDevice_VoiceExt = 9,
        FKDevice_VoiceExtGroup = 10,
        FKDevice_Queue = 11,
        FKDevice_QueueGroup = 12,
        FKDevice_Team = 13,
        FKDevice_Trunk = 14,
        FKDevice_TrunkGroup = 15,
        FKDevice_MakeBusyRC = 16,
        FKDevice_VoiceMailExt = 17,
        FKDevice_VoiceMailExtGroup = 18,
        /// <summary>
        /// The numbers are written out, so reordering lines keeps each value, but any new member
        /// needs an unused number.
        /// </summary>
        FKLowTimeInterval = 19,
        FKHighTimeInterval = 20,
        EndDate = 21,
        StartDate = 22,
        IncludeDays = 23,
        FKReportPeriodInterval = 24,
        Overmidnight = 25,
        DeviceTypes = 26,
        /// <summary>
        /// FKDevice is 27, apart from the FKDevice_ values 1 to 18.
        /// </summary>
        FKDevice = 27,
        FKSecondaryDevice = 28,
        FKInterval = 29,
        ReportMode = 30,
    }
}
