/*
 * Writes report requests and report schedules to a SQL Server database by pushing rows of a typed
 * DSReporting dataset through stored procedures with SqlDataAdapter.Update. Each public Add method
 * opens its own connection and transaction. It first inserts the rows of tblReport_Base through
 * AddReportBaseRecord, then reuses the same insert command, pointed at a report-kind procedure, to
 * insert that kind's detail rows. It commits only when both steps succeed and rolls back
 * otherwise. The schedule methods follow the same single-transaction shape, sending the schedule
 * table and then its auto-mail device table. Parameter values come from the row columns named as
 * each parameter's source column, so the caller must fill base keys and matching foreign keys
 * before calling.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using jaltaRen.DataAccess;
using jaltaRen.EnterpriseServices.Reporting.Types;

namespace jaltaRen.EnterpriseServices.Reporting
{
    /// <summary>
    /// Has only static members and keeps no fields, so no state survives between calls; every
    /// public method opens and closes its own connection within the one call.
    /// </summary>
    public class ReportingDAL
    {
        /// <summary>
        /// Pairs each stored procedure name, spelled as the member name, with a fixed integer.
        /// Every value is assigned explicitly, and values are neither contiguous nor in declaration
        /// order, so inserting or moving a member never renumbers the others. A new member needs a
        /// number not already taken anywhere in the list: C# accepts duplicate enum values, and
        /// turning a number back into a name would then be ambiguous.
        /// </summary>
        private enum ReportProcedureNames
        {
            /// <summary>
            /// The queue members start at 1 to 3, but 4 to 6 belong to agent members declared
            /// further down, so the whole list must be searched before a free value is chosen.
            /// </summary>
            proc_ReportingService_Reports_Voice_QueuePerformanceByPeriod = 1,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByPeriod = 2,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByQueue = 3,

            proc_ReportingService_Reports_Voice_QueueAbandonSpectrumByPeriod = 7,
            proc_ReportingService_Reports_Voice_QueueAnswerSpectrumByPeriod = 8,
            proc_ReportingService_Reports_Voice_QueueGroupAbandonSpectrumByPeriod = 9,
            proc_ReportingService_Reports_Voice_QueueGroupAbandonSpectrumByQueue = 10,
            proc_ReportingService_Reports_Voice_QueueGroupAnswerSpectrumByPeriod = 11,
            proc_ReportingService_Reports_Voice_QueueGroupAnswerSpectrumByQueue = 12,
            proc_ReportingService_Reports_Voice_QueueGroupInterflowSpectrumByPeriod = 13,
            proc_ReportingService_Reports_Voice_QueueGroupInterflowSpectrumByQueue = 14,
            proc_ReportingService_Reports_Voice_QueueInterflowSpectrumByPeriod = 15,
            proc_ReportingService_Reports_Voice_QueueANIByAreaCode = 20,
            proc_ReportingService_Reports_Voice_QueueGroupANIByAreaCode = 21,

            proc_ReportingService_Reports_Voice_QueuePerformanceByDayOfWeek = 23,
            proc_ReportingService_Reports_Voice_QueuePerformanceByDayOfMonth = 24,
            proc_ReportingService_Reports_Voice_QueuePerformanceByMonth = 25,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByDayOfWeek = 26,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByDayOfMonth = 27,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByMonth = 28,

            proc_ReportingService_Reports_Voice_QueueAnswerSpectrumByDayOfWeek = 35,
            proc_ReportingService_Reports_Voice_QueueGroupAnswerSpectrumByDayOfWeek = 36,

            proc_ReportingService_Reports_Voice_QueueAbandonSpectrumByDayOfWeek = 41,
            proc_ReportingService_Reports_Voice_QueueGroupAbandonSpectrumByDayOfWeek = 42,

            proc_ReportingService_Reports_Voice_QueueInterflowSpectrumByDayOfWeek = 47,
            proc_ReportingService_Reports_Voice_QueueGroupInterflowSpectrumByDayOfWeek = 48,

            proc_ReportingService_Reports_Voice_QueueANIAbandon = 49,
            proc_ReportingService_Reports_Voice_QueueGroupANIAbandon = 50,

            proc_ReportingService_Reports_Voice_QueuePerformanceByAccountCode = 51,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByAccountCode = 52,
            proc_ReportingService_Reports_Voice_QueuePerformanceByAgent = 53,

            proc_ReportingService_Reports_Voice_QueuePerformanceByDNIS = 76,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByDNIS = 77,

            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByAgent = 132,

            proc_ReportingService_Reports_Voice_QueueGroupInternalExternalByPeriod = 133,
            proc_ReportingService_Reports_Voice_QueueGroupTalkSpectrumByDayOfWeek = 134,
            proc_ReportingService_Reports_Voice_QueueGroupTalkSpectrumByPeriod = 135,
            proc_ReportingService_Reports_Voice_QueueGroupTalkSpectrumByQueue = 136,
            proc_ReportingService_Reports_Voice_QueueInternalExternalByPeriod = 137,
            proc_ReportingService_Reports_Voice_QueueTalkSpectrumByDayOfWeek = 138,
            proc_ReportingService_Reports_Voice_QueueTalkSpectrumByPeriod = 139,
            proc_ReportingService_Reports_Voice_QueueGroupPerformanceByQueueWithAgentInfo = 140,


            /// <summary>
            /// The agent members use low numbers skipped by the queue block above, such as 4 to 6,
            /// 17, 18 and 29 to 34, so in numeric order the two families interleave.
            /// </summary>
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByAgent = 4,
            proc_ReportingService_Reports_Voice_AgentPerformanceByQueue = 5,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByPeriod = 6,

            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByQueue = 17,
            proc_ReportingService_Reports_Voice_AgentPerformanceByPeriod = 18,

            proc_ReportingService_Reports_Voice_AgentPerformanceByDayOfWeek = 29,
            proc_ReportingService_Reports_Voice_AgentPerformanceByDayOfMonth = 30,
            proc_ReportingService_Reports_Voice_AgentPerformanceByMonth = 31,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByDayOfWeek = 32,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByDayOfMonth = 33,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByMonth = 34,

            proc_ReportingService_Reports_Voice_AgentByEvent2DPercent = 62,
            proc_ReportingService_Reports_Voice_AgentByEvent2KPercent = 63,
            proc_ReportingService_Reports_Voice_AgentGroupByEvent2DPercent = 64,
            proc_ReportingService_Reports_Voice_AgentGroupByEvent2KPercent = 65,

            proc_ReportingService_Reports_Voice_AgentByEvent2KTime = 74,
            proc_ReportingService_Reports_Voice_AgentGroupByEvent2KTime = 75,

            proc_ReportingService_Reports_Voice_AgentByAnsweringAgentGroup = 90,
            proc_ReportingService_Reports_Voice_AnsweringAgentGroupByAgent = 91,

            proc_ReportingService_Reports_Voice_AgentPerformanceByAccountCode = 102,
            proc_ReportingService_Reports_Voice_AgentPerformanceByMakeBusyReasonCode = 103,

            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByAccountCode = 104,
            proc_ReportingService_Reports_Voice_AgentGroupPerformanceByMakeBusyReasonCode = 105,

            proc_ReportingService_Reports_Voice_AgentGroupInternalExternalCallCountsByAgent = 106,
            proc_ReportingService_Reports_Voice_AgentGroupInternalExternalCallCountsByDayOfMonth = 107,
            proc_ReportingService_Reports_Voice_AgentGroupInternalExternalCallCountsByDayOfWeek = 108,
            proc_ReportingService_Reports_Voice_AgentGroupInternalExternalCallCountsByMonth = 109,
            proc_ReportingService_Reports_Voice_AgentGroupInternalExternalCallCountsByPeriod = 110,

            proc_ReportingService_Reports_Voice_AgentInboundTrace = 111,

            proc_ReportingService_Reports_Voice_AgentInternalExternalCallCountsByDayOfMonth = 112,
            proc_ReportingService_Reports_Voice_AgentInternalExternalCallCountsByDayOfWeek = 113,

            proc_ReportingService_Reports_Voice_AgentInternalExternalCallCountsByMonth = 114,
            proc_ReportingService_Reports_Voice_AgentInternalExternalCallCountsByPeriod = 115,

            proc_ReportingService_Reports_Voice_AgentOutboundTrace = 116,
            proc_ReportingService_Reports_Voice_AgentShiftPerformanceByPeriod = 117,

			

            /// <summary>
            /// Trunk and extension members also fill gaps between queue and agent numbers (37 to
            /// 46, 54, 55 and 59), so this interleaving continues.
            /// </summary>
            proc_ReportingService_Reports_Voice_TrunkPerformanceByPeriod = 37,
            proc_ReportingService_Reports_Voice_TrunkPerformanceByDayOfWeek = 38,
            proc_ReportingService_Reports_Voice_TrunkGroupPerformanceByPeriod = 39,
            proc_ReportingService_Reports_Voice_TrunkGroupPerformanceByDayOfWeek = 40,

            proc_ReportingService_Reports_Voice_TrunkGroupPerformanceByTrunk = 54,

            proc_ReportingService_Reports_Voice_TrunkGroupBusyMinutes = 59,

            proc_ReportingService_Reports_Voice_ExtensionPerformanceByPeriod = 43,
            proc_ReportingService_Reports_Voice_ExtensionPerformanceByDayOfWeek = 44,
            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByPeriod = 45,
            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByDayOfWeek = 46,

            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByExtension = 55,

            proc_ReportingService_Reports_Voice_ExtensionPerformanceByAccountCode = 130,
            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByAccountCode = 131,

            proc_ReportingService_Reports_Voice_EmployeePerformanceByAgent = 56,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByEmployee = 57,

            proc_ReportingService_Reports_Voice_EmployeeByEventTime = 78,

            proc_ReportingService_Reports_Voice_EmployeePerformanceByPeriod = 92,
            proc_ReportingService_Reports_Voice_EmployeePerformanceByDayOfMonth = 93,
            proc_ReportingService_Reports_Voice_EmployeePerformanceByDayOfWeek = 94,
            proc_ReportingService_Reports_Voice_EmployeePerformanceByMonth = 95,
            proc_ReportingService_Reports_Voice_EmployeePerformanceByQueue = 96,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByPeriod = 97,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByDayOfMonth = 98,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByDayOfWeek = 99,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByMonth = 100,
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByQueue = 101,

            proc_ReportingService_Reports_Voice_EmployeePerformanceByMakeBusyReasonCode = 118,
			
            proc_ReportingService_Reports_Voice_EmployeeGroupPerformanceByMakeBusyReasonCode = 119,

            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByAgent = 120,
            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByDayOfMonth = 121,
            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByDayOfWeek = 122,
            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByEmployee = 123,
            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByMonth = 124,
            proc_ReportingService_Reports_Voice_EmployeeGroupInternalExternalCallCountsByPeriod = 125,

            proc_ReportingService_Reports_Voice_EmployeeInternalExternalCallCountsByDayOfMonth = 126,
            proc_ReportingService_Reports_Voice_EmployeeInternalExternalCallCountsByDayOfWeek = 127,

            proc_ReportingService_Reports_Voice_EmployeeInternalExternalCallCountsByMonth = 128,
            proc_ReportingService_Reports_Voice_EmployeeInternalExternalCallCountsByPeriod = 129,
			
            /// <summary>
            /// The group variant, valued 58, is declared before the single one, valued 22;
            /// declaration order carries no meaning because every value is explicit.
            /// </summary>
            proc_ReportingService_Reports_Voice_ForeSightGroup = 58,
            proc_ReportingService_Reports_Voice_ForeSight = 22,
		
            proc_ReportingService_Reports_Voice_TeamPerformanceByAgent = 66,
            proc_ReportingService_Reports_Voice_TeamPerformanceByMonth = 67,
            proc_ReportingService_Reports_Voice_TeamPerformanceByPeriod = 68,
            proc_ReportingService_Reports_Voice_TeamPerformanceByQueue = 69,
            proc_ReportingService_Reports_Voice_TeamPerformanceByDayOfMonth = 70,
            proc_ReportingService_Reports_Voice_TeamEvent2KPercent = 71,
            proc_ReportingService_Reports_Voice_TeamEvent2DPercent = 72,
            proc_ReportingService_Reports_Voice_TeamPerformanceByDayOfWeek = 73,

            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByDayOfMonth = 79,
            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByDayOfWeek = 80,
            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByMonth = 81,
            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByPeriod = 82,

            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByDNIS = 83,

            proc_ReportingService_Reports_Voice_DNISPerformanceByDayOfMonth = 84,
            proc_ReportingService_Reports_Voice_DNISPerformanceByDayOfWeek = 85,
            proc_ReportingService_Reports_Voice_DNISPerformanceByMonth = 86,
            proc_ReportingService_Reports_Voice_DNISPerformanceByPeriod = 87,

            proc_ReportingService_Reports_Voice_DNISPerformanceByQueue = 88,
            proc_ReportingService_Reports_Voice_DNISGroupPerformanceByQueue = 89,

            proc_ReportingService_Reports_Voice_ExtensionPerformanceByDayOfMonth = 141,
            proc_ReportingService_Reports_Voice_ExtensionPerformanceByMonth = 142,
            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByDayOfMonth = 143,
            proc_ReportingService_Reports_Voice_ExtensionGroupPerformanceByMonth = 144,

            /// <summary>
            /// Email and chat members alternate in the 145 to 164 range. Email takes 145, 146 and
            /// 149 and then the odd numbers up to 163. Chat takes 147, 148 and 150 and then the
            /// even numbers up to 164. Email then continues alone from 165 to 179, and chat from
            /// 180 to 199.
            /// </summary>
            proc_ReportingService_Reports_Email_QueuePerformanceByPeriod = 145,
            proc_ReportingService_Reports_Email_QueueGroupPerformanceByPeriod = 146,
            proc_ReportingService_Reports_Email_QueueGroupPerformanceByQueue = 149,
            proc_ReportingService_Reports_Email_AgentByEventTime = 151,
            proc_ReportingService_Reports_Email_AgentGroupByEventTime = 153,
            proc_ReportingService_Reports_Email_AgentPerformanceByAccountCode = 155,
            proc_ReportingService_Reports_Email_AgentGroupPerformanceByAccountCode = 157,
            proc_ReportingService_Reports_Email_AgentPerformanceByMakeBusyReasonCode = 159,
            proc_ReportingService_Reports_Email_AgentGroupPerformanceByMakeBusyReasonCode = 161,
            proc_ReportingService_Reports_Email_AgentGroupPerformanceByAgent = 163,
            proc_ReportingService_Reports_Email_QueueGroupAnswerSpectrumByDayOfWeek = 165,
            proc_ReportingService_Reports_Email_QueueGroupAnswerSpectrumByPeriod = 166,
            proc_ReportingService_Reports_Email_QueueGroupAnswerSpectrumByQueue = 167,
            proc_ReportingService_Reports_Email_QueueGroupInterflowSpectrumByDayOfWeek = 168,
            proc_ReportingService_Reports_Email_QueueGroupInterflowSpectrumByPeriod = 169,
            proc_ReportingService_Reports_Email_QueueGroupInterflowSpectrumByQueue = 170,
            proc_ReportingService_Reports_Email_QueueGroupTalkSpectrumByDayOfWeek = 171,
            proc_ReportingService_Reports_Email_QueueGroupTalkSpectrumByPeriod = 172,
            proc_ReportingService_Reports_Email_QueueGroupTalkSpectrumByQueue = 173,
            proc_ReportingService_Reports_Email_QueueAnswerSpectrumByDayOfWeek = 174,
            proc_ReportingService_Reports_Email_QueueAnswerSpectrumByPeriod = 175,
            proc_ReportingService_Reports_Email_QueueInterflowSpectrumByDayOfWeek = 176,
            proc_ReportingService_Reports_Email_QueueInterflowSpectrumByPeriod = 177,
            proc_ReportingService_Reports_Email_QueueTalkSpectrumByDayOfWeek = 178,
            proc_ReportingService_Reports_Email_QueueTalkSpectrumByPeriod = 179,

            proc_ReportingService_Reports_Chat_QueuePerformanceByPeriod = 147,
            proc_ReportingService_Reports_Chat_QueueGroupPerformanceByPeriod = 148,
            proc_ReportingService_Reports_Chat_QueueGroupPerformanceByQueue = 150,
            proc_ReportingService_Reports_Chat_AgentByEventTime = 152,
            proc_ReportingService_Reports_Chat_AgentGroupByEventTime = 154,
            proc_ReportingService_Reports_Chat_AgentPerformanceByAccountCode = 156,
            proc_ReportingService_Reports_Chat_AgentGroupPerformanceByAccountCode = 158,
            proc_ReportingService_Reports_Chat_AgentPerformanceByMakeBusyReasonCode = 160,
            proc_ReportingService_Reports_Chat_AgentGroupPerformanceByMakeBusyReasonCode = 162,
            proc_ReportingService_Reports_Chat_AgentGroupPerformanceByAgent = 164,
            proc_ReportingService_Reports_Chat_QueueGroupAbandonSpectrumByDayOfWeek = 180,
            proc_ReportingService_Reports_Chat_QueueGroupAbandonSpectrumByPeriod = 181,
            proc_ReportingService_Reports_Chat_QueueGroupAbandonSpectrumByQueue = 182,
            proc_ReportingService_Reports_Chat_QueueGroupAnswerSpectrumByDayOfWeek = 183,
            proc_ReportingService_Reports_Chat_QueueGroupAnswerSpectrumByPeriod = 184,
            proc_ReportingService_Reports_Chat_QueueGroupAnswerSpectrumByQueue = 185,
            proc_ReportingService_Reports_Chat_QueueGroupInterflowSpectrumByDayOfWeek = 186,
            proc_ReportingService_Reports_Chat_QueueGroupInterflowSpectrumByPeriod = 187,
            proc_ReportingService_Reports_Chat_QueueGroupInterflowSpectrumByQueue = 188,
            proc_ReportingService_Reports_Chat_QueueGroupTalkSpectrumByDayOfWeek = 189,
            proc_ReportingService_Reports_Chat_QueueGroupTalkSpectrumByPeriod = 190,
            proc_ReportingService_Reports_Chat_QueueGroupTalkSpectrumByQueue = 191,
            proc_ReportingService_Reports_Chat_QueueAbandonSpectrumByDayOfWeek = 192,
            proc_ReportingService_Reports_Chat_QueueAbandonSpectrumByPeriod = 193,
            proc_ReportingService_Reports_Chat_QueueAnswerSpectrumByDayOfWeek = 194,
            proc_ReportingService_Reports_Chat_QueueAnswerSpectrumByPeriod = 195,
            proc_ReportingService_Reports_Chat_QueueInterflowSpectrumByDayOfWeek = 196,
            proc_ReportingService_Reports_Chat_QueueInterflowSpectrumByPeriod = 197,
            proc_ReportingService_Reports_Chat_QueueTalkSpectrumByDayOfWeek = 198,
            proc_ReportingService_Reports_Chat_QueueTalkSpectrumByPeriod = 199,

            proc_ReportingService_Reports_MultiMedia_EmployeeGroupPerformanceByEmployeeByQueue = 200,
            proc_ReportingService_Reports_MultiMedia_EmployeeGroupPerformanceByEmployeeShift = 201,

            proc_ReportingService_Reports_Fax_QueuePerformanceByPeriod = 202,
            proc_ReportingService_Reports_Fax_QueueGroupPerformanceByPeriod = 203,
            proc_ReportingService_Reports_Fax_QueueGroupPerformanceByQueue = 204,
            proc_ReportingService_Reports_Fax_AgentByEventTime = 205,
            proc_ReportingService_Reports_Fax_AgentGroupByEventTime = 206,
            proc_ReportingService_Reports_Fax_AgentPerformanceByAccountCode = 207,
            proc_ReportingService_Reports_Fax_AgentGroupPerformanceByAccountCode = 208,
            proc_ReportingService_Reports_Fax_AgentPerformanceByMakeBusyReasonCode = 209,
            proc_ReportingService_Reports_Fax_AgentGroupPerformanceByMakeBusyReasonCode = 210,
            proc_ReportingService_Reports_Fax_AgentGroupPerformanceByAgent = 211,
            proc_ReportingService_Reports_Fax_QueueGroupAnswerSpectrumByDayOfWeek = 212,
            proc_ReportingService_Reports_Fax_QueueGroupAnswerSpectrumByPeriod = 213,
            proc_ReportingService_Reports_Fax_QueueGroupAnswerSpectrumByQueue = 214,
            proc_ReportingService_Reports_Fax_QueueGroupInterflowSpectrumByDayOfWeek = 215,
            proc_ReportingService_Reports_Fax_QueueGroupInterflowSpectrumByPeriod = 216,
            proc_ReportingService_Reports_Fax_QueueGroupInterflowSpectrumByQueue = 217,
            proc_ReportingService_Reports_Fax_QueueGroupTalkSpectrumByDayOfWeek = 218,
            proc_ReportingService_Reports_Fax_QueueGroupTalkSpectrumByPeriod = 219,
            proc_ReportingService_Reports_Fax_QueueGroupTalkSpectrumByQueue = 220,
            proc_ReportingService_Reports_Fax_QueueAnswerSpectrumByDayOfWeek = 221,
            proc_ReportingService_Reports_Fax_QueueAnswerSpectrumByPeriod = 222,
            proc_ReportingService_Reports_Fax_QueueInterflowSpectrumByDayOfWeek = 223,
            proc_ReportingService_Reports_Fax_QueueInterflowSpectrumByPeriod = 224,
            proc_ReportingService_Reports_Fax_QueueTalkSpectrumByDayOfWeek = 225,
            proc_ReportingService_Reports_Fax_QueueTalkSpectrumByPeriod = 226,

            proc_ReportingService_Reports_iQueue_SmartChoiceLayerGroupByLayer = 227,
            proc_ReportingService_Reports_iQueue_SmartChoiceLayerGroupByExitCode = 228,
            proc_ReportingService_Reports_iQueue_SmartChoicePortGroupByPort = 229,

            /// <summary>
            /// These custom members, 510 to 513, are declared ahead of the 325 to 335 block, so
            /// here too declaration order is not numeric order.
            /// </summary>
            proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs = 510,
            proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport = 511,
            proc_ReportingService_Reports_Voice_Custom_IxroZaIndividualKPIs = 512,
            proc_ReportingService_Reports_Voice_Custom_TelreVo = 513,

            proc_ReportingService_Reports_Voice_AgentGroupInboundTrace = 325,
            proc_ReportingService_Reports_Voice_AgentGroupOutboundTrace = 326,
            proc_ReportingService_Reports_Voice_AgentGroupByAgentByMakeBusyReasonCode = 327,
            proc_ReportingService_Reports_Voice_EmployeeByExtension = 328,

            proc_ReportingService_Reports_CallCosting_EmployeeByExtensionCostAllocationReport = 329,
            /// <summary>
            /// This administrative member is valued 231, although it sits among members numbered in
            /// the 320s and 330s.
            /// </summary>
            proc_ReportingService_Reports_Administrative_EmployeeProfile = 231,
            proc_ReportingService_Reports_Voice_AgentByMakeBusyReasonTrace = 330,
            proc_ReportingService_Reports_MultiMedia_QueueGroupPerformanceByQueue = 331,
            proc_ReportingService_Reports_Voice_AgentGroupEventbyAgentByDoW = 334,
            proc_ReportingService_Reports_Voice_AgentGroupEventbyAgentByDoM = 335,

            proc_ReportingService_Reports_Traffic_TrunkBusiestHourByDoW = 371,
            proc_ReportingService_Reports_Traffic_RoutePlanPerformanceByPeriod = 372,
            proc_ReportingService_Reports_Traffic_RouteListPerformanceByPeriod = 373,
            proc_ReportingService_Reports_Traffic_RoutePerformanceByPeriod = 374,
            proc_ReportingService_Reports_Traffic_TrunkGroupPerformanceByPeriod = 375,
            proc_ReportingService_Reports_Traffic_TrunkPerformanceByPeriod = 376,
            proc_ReportingService_Reports_Traffic_DTMFPerformanceByPeriod = 377,
            proc_ReportingService_Reports_Traffic_AttendantGroupPerformanceByPeriod = 378,
            proc_ReportingService_Reports_Traffic_AttendantConsolePerformanceByPeriod = 379,
            proc_ReportingService_Reports_Traffic_AttendantPerformanceByPeriod = 380,

            proc_ReportingService_Reports_Traffic_TrunkGroupBusiestHourByDoW = 381,
            proc_ReportingService_Reports_Traffic_TrunkGroupUsageByDoW = 382,

            proc_ReportingService_Reports_Traffic_TrunkUsageByDoW = 383,
            proc_ReportingService_Reports_iQueue_SmartChoiceLayerGroupByLayerByExitCode = 389,

            proc_ReportingService_Reports_Voice_AgentGroupByAgentAcctCodeCompliance = 399,
            proc_ReportingService_Reports_Voice_AbandonVSAnswerComparison = 406,

            proc_ReportingService_Reports_Voice_QueueRingingSpectrumByPeriod = 409,
            proc_ReportingService_Reports_Voice_QueueRingingSpectrumByDayOfWeek = 410,
            proc_ReportingService_Reports_Voice_QueueGroupRingTimeSpectrumByDayOfWeek = 411,
            proc_ReportingService_Reports_Voice_QueueGroupRingTimeSpectrumByPeriod = 412,
            proc_ReportingService_Reports_Voice_QueueGroupRingTimeSpectrumByQueue = 413,

            proc_ReportingService_Reports_Email_QueueByAgent = 415,
            proc_ReportingService_Reports_Fax_QueueByAgent = 416,
			
            proc_ReportingService_Reports_Voice_BusinessLineByQueue = 500,
            proc_ReportingService_Reports_Voice_BRIRERAByAgent = 501,
            proc_ReportingService_Reports_Voice_BusinessLineByPeriod = 502,
            proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS = 503,
            proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup = 507,
            proc_ReportingService_Reports_Voice_ConcordQueueGroupPerformanceByQueue = 508,
            proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast = 509,
            proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW = 514,
            proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoW = 515,
            proc_ReportingService_Reports_Voice_Custom_DNISByExtension = 516,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension = 517,
            proc_ReportingService_Reports_Voice_Custom_DNISByQueue = 518,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue = 519,
            proc_ReportingService_Reports_Voice_Custom_DNISByAreaCode = 520,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode = 521,
            proc_ReportingService_Reports_Voice_Custom_DNISByANITrace = 522,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace = 523,
            proc_ReportingService_Reports_Voice_Custom_DNISByPeriod = 524,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod = 525,
            proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS = 526,

            proc_ReportingService_Reports_Voice_Custom_EmployeeGroupEventbyEmployeeByMakeBusy = 527,
            proc_ReportingService_Reports_Email_QueuePerformanceByAccountCode = 528,
            proc_ReportingService_Reports_Email_QueueGroupPerformanceByAccountCode = 529,
            /// <summary>
            /// These two members drop the proc_ReportingService_Reports_ prefix that the rest of
            /// the list shares, so their names cannot be formed by adding that prefix to a short
            /// report name.
            /// </summary>
            proc_Reports_Singapore_Mivobex_Email_AgentGroupByAgentByAccountCode = 530,
            proc_Reports_Zalnono_Voice_AgentGroupEventbyAgentByDoW = 531,

            /// <summary>
            /// The CCS members carry a CCS segment in place of Reports and take values in the 700s,
            /// well apart from the report blocks.
            /// </summary>
            proc_ReportingService_CCS_EmployeeAdherenceInterval = 726,
            proc_ReportingService_CCS_EmployeeAdherenceTrace = 728,
            proc_ReportingService_CCS_EmployeeGroupAdherenceTimesEmployeeDate = 735,
            proc_ReportingService_CCS_EmployeeGroupAdherenceTimesEmployeeDateOfMonth = 737,

            /// <summary>
            /// At 746 and 747, these are the highest values in the list.
            /// </summary>
            proc_ReportingService_Reports_Voice_Custom_AgentGroupPerformanceByAgent_WrapupACWHold = 746,
            proc_ReportingService_Reports_Voice_Custom_QueueGroupPerformanceByQueue_WrapupACWHold = 747,
        }

        /// <summary>
        /// Returns spName unchanged when overMidnight is false; when it is true, "proc_X" becomes
        /// "proc_X_OverMidnight". The suffix is appended on each call, so an already suffixed name
        /// passed with true gets it twice. A null spName passed with true yields just
        /// "_OverMidnight", because C# string concatenation treats null as empty.
        /// </summary>
        private static string CheckOverMidnight(bool overMidnight, string spName)
        {
            if (overMidnight)
            {
                // Append _OverMidnight to the procedure name to use the over midnight version of the stored procedures
                spName += "_OverMidnight";
            }

            return spName;
        }

        /// <summary>
        /// Inserts every Added row of tblReport_Base through proc_ReportingService_AddBaseReport,
        /// using the adapter and command that the caller supplies. The caller must already have
        /// created da.InsertCommand and set its Transaction, because this method only fills in the
        /// command's text, connection, type and parameters. Afterwards the command keeps its
        /// connection and stored-procedure type, which the callers rely on when they point it at a
        /// detail procedure.
        /// </summary>
        private static void AddReportBaseRecord(SqlDataAdapter da, DSReporting dsReporting, SqlConnection cnn)
        {
            // CommandText is set here and then set again by each caller, so one SqlCommand object
            // serves both inserts inside the same transaction.
            da.InsertCommand.CommandText = "proc_ReportingService_AddBaseReport";
            da.InsertCommand.Connection = cnn;
            da.InsertCommand.CommandType = CommandType.StoredProcedure;

            // Each parameter takes its value from the tblReport_Base column named last, read from
            // the row when Update runs. Pkey is an input taken from the row, so the key that
            // detail rows point to through FKBaseReport is decided by the caller, not produced
            // here. For a stored procedure SqlClient sends parameters by name, so their order in
            // this list has no effect.
            da.InsertCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");
            da.InsertCommand.Parameters.Add("@FKReport", SqlDbType.Int, 4, "FKReport");
            da.InsertCommand.Parameters.Add("@FKSchedule", SqlDbType.UniqueIdentifier, 16, "FKSchedule");
            da.InsertCommand.Parameters.Add("@RequestDate", SqlDbType.DateTime, 8, "RequestDate");
            da.InsertCommand.Parameters.Add("@FlatRequestDate", SqlDbType.DateTime, 8, "FlatRequestDate");
            da.InsertCommand.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser");
            da.InsertCommand.Parameters.Add("@FKState", SqlDbType.Int, 4, "FKState");
            da.InsertCommand.Parameters.Add("@FKOutputLanguage", SqlDbType.Int, 4, "FKOutputLanguage");
            // For variable-length types Size is the most that is sent, so a DataSetFileName longer
            // than 255 characters goes out as its first 255.
            da.InsertCommand.Parameters.Add("@DataSetFileName", SqlDbType.NVarChar, 255, "DataSetFileName");
            da.InsertCommand.Parameters.Add("@ExcelDistIncludeChart", SqlDbType.Bit, 1, "ExcelDistIncludeChart");
            da.InsertCommand.Parameters.Add("@ExcelDistFKMailGroup", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailGroup");
            da.InsertCommand.Parameters.Add("@ExcelDistPrintOut", SqlDbType.Bit, 1, "ExcelDistPrintOut");
            da.InsertCommand.Parameters.Add("@ExcelDistFKPrintState", SqlDbType.Int, 4, "ExcelDistFKPrintState");
            da.InsertCommand.Parameters.Add("@ExcelDistFKMailState", SqlDbType.Int, 4, "ExcelDistFKMailState");
            da.InsertCommand.Parameters.Add("@ExcelDistFKMailContact", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailContact");
            da.InsertCommand.Parameters.Add("@ExcelDistEmailSpecifiedAddress", SqlDbType.VarChar, 255, "ExcelDistEmailSpecifiedAddress");
            da.InsertCommand.Parameters.Add("@FKFlexibleReport", SqlDbType.UniqueIdentifier, 16, "FKFlexibleReport");
            da.InsertCommand.Parameters.Add("@FKRenderType", SqlDbType.Int, 4, "FKRenderType");
            da.InsertCommand.Parameters.Add("@FKRDLReport", SqlDbType.UniqueIdentifier, 16, "FKRDLReport");
            da.InsertCommand.Parameters.Add("@ReportType", SqlDbType.Int, 4, "ReportType");

            // Update makes one procedure call per Added row and then marks each row unchanged.
            // With only an InsertCommand configured, a Modified or Deleted row in this table makes
            // Update throw, which the callers turn into a rollback. An empty table, or one whose
            // rows are all unchanged, sends nothing and raises no error.
            da.Update(dsReporting, dsReporting.tblReport_Base.TableName);
        }

        /// <summary>
        /// AddCustomBenefitAndProviderReports
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomBenefitAndProviderReports(DSReporting dsReporting)
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Base rows go in first and detail rows second within one transaction, because each
            // detail row points at its base row through FKBaseReport; either both tables are
            // written or neither is.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                // A new SqlCommand has to exist before AddReportBaseRecord runs, because that
                // helper only configures an existing InsertCommand.
                da.InsertCommand = new SqlCommand();
                // SqlClient will not run a command on a connection with a pending local
                // transaction unless the command carries that transaction. It must therefore be
                // set before the first Update, and it then stays on the command for both inserts.
                da.InsertCommand.Transaction = trans;

                // Leaves InsertCommand set to this connection and the stored-procedure type, which
                // the detail insert below inherits unchanged.
                AddReportBaseRecord(da, dsReporting, dbConnection);

                // Reuses the same command object, so its connection, transaction and command type
                // need not be set again.
                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBenefitAndProviderReport";
                // Clearing drops the base parameters; left in place, they would all be sent to the
                // detail procedure, which would reject arguments it does not declare.
                da.InsertCommand.Parameters.Clear();

                // The seven IncludeData bits pick weekdays one by one, each read from its own Bit
                // column of the detail table.
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                
                // This report takes two queues, one for each role, together with a start and end
                // hour interval; unlike the BrimeRa4Sight method, it sends no OverMidnight flag
                // and no report period interval.
                da.InsertCommand.Parameters.Add("@FKQueue_Benefit", SqlDbType.UniqueIdentifier, 16, "FKQueue_Benefit");
                da.InsertCommand.Parameters.Add("@FKQueue_Provider", SqlDbType.UniqueIdentifier, 16, "FKQueue_Provider");
                da.InsertCommand.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int, 4, "FKInterval_StartHour");
                da.InsertCommand.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int, 4, "FKInterval_EndHour");
                // FKBaseReport must already equal the Pkey of a tblReport_Base row inserted above;
                // nothing in this method copies the key across.
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Only Added detail rows are sent; if the table has none, the base rows are still
                // committed on their own.
                da.Update(dsReporting, dsReporting.tblReport_Custom_BenefitAndProvider.TableName);

                // Commit is reached only after both Update calls have returned, so a failure in
                // either leaves nothing written.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // trans is still null when Open or BeginTransaction failed, and then there is
                // nothing to roll back.
                if (trans != null)
                    trans.Rollback();

                // After the rollback the caller receives the same exception object.
                throw ex;
            }
            finally
            {
                // Runs after Commit and after the rethrow alike; a connection that never opened is
                // left alone.
                if (dbConnection.State != ConnectionState.Closed)
                    dbConnection.Close();
            }

        }

        /// <summary>
        /// AddCustomBrimeRa4SightReports
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomBrimeRa4SightReports( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Follows the same two-step insert, writing base rows and then
            // tblReport_Custom_BrimeRa4Sight rows in one transaction.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                // The command is created here and joined to the transaction before the helper
                // configures it.
                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                // Runs the base insert through this method's command and transaction before the
                // command is given the detail procedure.
                AddReportBaseRecord( da , dsReporting , dbConnection );

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBrimeRa4SightReport";
                da.InsertCommand.Parameters.Clear();

                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // OverMidnight is passed to the detail procedure as a column value of the row;
                // CheckOverMidnight takes no part in this insert.
                da.InsertCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit, 1, "OverMidnight");

                // A single queue, start and end hour intervals and a report period interval define
                // this report's range.
                da.InsertCommand.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue");
                da.InsertCommand.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int, 4, "FKInterval_StartHour");
                da.InsertCommand.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int, 4, "FKInterval_EndHour");
                da.InsertCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int, 4, "FKReportPeriodInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Detail rows come from tblReport_Custom_BrimeRa4Sight, and their FKBaseReport
                // values tie them to the base rows written just before.
                da.Update(dsReporting, dsReporting.tblReport_Custom_BrimeRa4Sight.TableName);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // A failure in either Update ends up here, so the base rows from the first call
                // are undone as well.
                if (trans != null)
                    trans.Rollback();

                // Rethrows after the rollback so the caller still sees the failure.
                throw ex;
            }
            finally
            {
                // Closes the connection whether the try block committed or threw.
                if (dbConnection.State != ConnectionState.Closed)
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddCustomBusinessLinePerformanceByPeriodReport
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomBusinessLinePerformanceByPeriodReport( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Writes the base rows and then the business-line-by-period detail rows in one
            // transaction, with the same sequence of command reuse.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                // The command must carry the transaction before AddReportBaseRecord uses it.
                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                // After this call the command keeps the connection and stored-procedure type for
                // the detail insert.
                AddReportBaseRecord( da , dsReporting , dbConnection );

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBusinessLinePerformanceByPeriodReport";
                da.InsertCommand.Parameters.Clear();

                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");

                // Pairs a queue with an agent group, and bounds the day by business-day intervals
                // instead of hour intervals.
                da.InsertCommand.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue");
                da.InsertCommand.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup");
                da.InsertCommand.Parameters.Add("@FKInterval_StartBusinessDay", SqlDbType.Int, 4, "FKInterval_StartBusinessDay");
                da.InsertCommand.Parameters.Add("@FKInterval_EndBusinessDay", SqlDbType.Int, 4, "FKInterval_EndBusinessDay");
                // The report period interval is an Int read from the detail row; this method does
                // not check it against the business-day bounds.
                da.InsertCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int, 4, "FKReportPeriodInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Inserts the Added rows of the by-period business-line table; their FKBaseReport
                // must match a base row from the call above.
                da.Update( dsReporting , dsReporting.tblReport_Custom_BusinessLinePerformanceByPeriod.TableName );

                trans.Commit();
            }
            catch(Exception ex)
            {
                // Undoes both the base and the detail inserts when either failed.
                if ( trans != null )
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                if ( dbConnection.State != ConnectionState.Closed )
                    dbConnection.Close();
            }

        }

        /// <summary>
        /// AddCustomBusinessLinePerformanceByQueueReport
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomBusinessLinePerformanceByQueueReport( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same base-then-detail transaction, this time for the business-line-by-queue table.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                // The base insert shares this method's connection and transaction through the
                // command created above.
                AddReportBaseRecord( da , dsReporting , dbConnection );

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBusinessLinePerformanceByQueueReport";
                da.InsertCommand.Parameters.Clear();

                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");

                // Uses a queue group and a team, where the by-period variant uses a queue and an
                // agent group.
                da.InsertCommand.Parameters.Add("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup");
                da.InsertCommand.Parameters.Add("@FKTeam", SqlDbType.UniqueIdentifier, 16, "FKTeam");
                da.InsertCommand.Parameters.Add("@FKInterval_StartBusinessDay", SqlDbType.Int, 4, "FKInterval_StartBusinessDay");
                da.InsertCommand.Parameters.Add("@FKInterval_EndBusinessDay", SqlDbType.Int, 4, "FKInterval_EndBusinessDay");
                // DisableExtendedHours and FKExtendedHoursEnd are sent side by side, whatever
                // value the flag holds.
                da.InsertCommand.Parameters.Add("@DisableExtendedHours", SqlDbType.Bit, 1, "DisableExtendedHours");
                da.InsertCommand.Parameters.Add("@FKExtendedHoursEnd", SqlDbType.Int, 4, "FKExtendedHoursEnd");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Sends the Added rows of tblReport_Custom_BusinessLinePerformanceByQueue inside
                // the same transaction as the base rows.
                da.Update( dsReporting , dsReporting.tblReport_Custom_BusinessLinePerformanceByQueue.TableName );

                trans.Commit();
            }
            catch(Exception ex)
            {
                // Rolls back only when a transaction was started.
                if ( trans != null )
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                if ( dbConnection.State != ConnectionState.Closed )
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddCustomDalnoTroQueueGroupPerformanceByQueueReport
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomDalnoTroQueueGroupPerformanceByQueueReport( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same base-then-detail transaction for the DalnoTro queue group report.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                AddReportBaseRecord( da , dsReporting , dbConnection );

                // The detail procedure replaces the base one on the same command, so the
                // transaction carries over.
                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomDalnoTroQueueGroupPerformanceByQueueReport";
                da.InsertCommand.Parameters.Clear();

                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // Carries the OverMidnight bit, as the BrimeRa4Sight and standard report methods
                // do.
                da.InsertCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit, 1, "OverMidnight");

                da.InsertCommand.Parameters.Add("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup");
                // The time range comes from low and high time intervals; no report period interval
                // is sent.
                da.InsertCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int, 4, "FKLowTimeInterval");
                da.InsertCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int, 4, "FKHighTimeInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Inserts the Added detail rows; with none present, only the base rows are
                // committed.
                da.Update( dsReporting , dsReporting.tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue.TableName );

                trans.Commit();
            }
            catch(Exception ex)
            {
                if ( trans != null )
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                // Closes the connection on both success and failure.
                if ( dbConnection.State != ConnectionState.Closed )
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddCustomDNISGroupbyAreaCodebyDNISReport
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomDNISGroupbyAreaCodebyDNISReport( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same base-then-detail transaction for the DNIS group by area code by DNIS report.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                AddReportBaseRecord( da , dsReporting , dbConnection );

                // Retargets the shared command; the Clear below keeps base parameters from
                // reaching this procedure.
                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomDNISGroupbyAreaCodebyDNISReport";
                da.InsertCommand.Parameters.Clear();

                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");

                // One DNIS group, with hour bounds and a report period interval; there is no
                // OverMidnight bit.
                da.InsertCommand.Parameters.Add("@FKDNISGroup", SqlDbType.UniqueIdentifier, 16, "FKDNISGroup");
                da.InsertCommand.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int, 4, "FKInterval_StartHour");
                da.InsertCommand.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int, 4, "FKInterval_EndHour");
                da.InsertCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int, 4, "FKReportPeriodInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Sends the Added rows of the DNIS group detail table within the transaction.
                da.Update( dsReporting , dsReporting.tblReport_Custom_DNISGroupbyAreaCodebyDNIS.TableName );

                trans.Commit();
            }
            catch(Exception ex)
            {
                if ( trans != null )
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                // Closes the connection whichever way the try block ended.
                if ( dbConnection.State != ConnectionState.Closed )
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddCustomBRIRERAAgentGroupDataReport
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomBRIRERAAgentGroupDataReport( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same base-then-detail transaction for the BRIRERA agent group report.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                AddReportBaseRecord( da , dsReporting , dbConnection );

                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBRIRERAAgentGroupDataReport";
                da.InsertCommand.Parameters.Clear();

                // Only a date range is sent, with no weekday bits and no interval bounds, so this
                // insert gives no way to leave out particular weekdays or hours.
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");

                // The agent group and the link to the base row are the only other values.
                da.InsertCommand.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Sends the Added rows of the BRIRERA agent group detail table.
                da.Update( dsReporting , dsReporting.tblReport_Custom_BRIRERAAgentGroupDataReport.TableName );

                trans.Commit();
            }
            catch(Exception ex)
            {
                // Undoes both inserts together.
                if ( trans != null )
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                if ( dbConnection.State != ConnectionState.Closed )
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddCustomBRIRERAQueueGroupDataReport
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomBRIRERAQueueGroupDataReport( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same base-then-detail transaction for the BRIRERA queue group report.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                AddReportBaseRecord( da , dsReporting , dbConnection );

                // Retargets the shared command at the queue-group detail procedure.
                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomBRIRERAQueueGroupDataReport";
                da.InsertCommand.Parameters.Clear();

                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");

                // Mirrors the agent group variant, with FKQueueGroup in place of FKAgentGroup.
                da.InsertCommand.Parameters.Add("@FKQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Sends the Added rows of the BRIRERA queue group detail table.
                da.Update( dsReporting , dsReporting.tblReport_Custom_BRIRERAQueueGroupDataReport.TableName );

                trans.Commit();
            }
            catch(Exception ex)
            {
                if ( trans != null )
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                if ( dbConnection.State != ConnectionState.Closed )
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddCustomTelreVoReports
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddCustomTelreVoReports(DSReporting dsReporting)
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same base-then-detail transaction for the TelreVo report.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                AddReportBaseRecord(da, dsReporting, dbConnection);

                // The procedure name lacks the Add...Report wording of the others, so it is
                // spelled out exactly as it stands.
                da.InsertCommand.CommandText = "proc_ReportingService_AddCustomTelreVo";
                da.InsertCommand.Parameters.Clear();

                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");

                // Five separate queue group slots are sent, one per column; a column holding
                // DBNull in the row goes to SQL Server as NULL.
                da.InsertCommand.Parameters.Add("@FKQueueGroup1", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup1");
                da.InsertCommand.Parameters.Add("@FKQueueGroup2", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup2");
                da.InsertCommand.Parameters.Add("@FKQueueGroup3", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup3");
                da.InsertCommand.Parameters.Add("@FKQueueGroup4", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup4");
                da.InsertCommand.Parameters.Add("@FKQueueGroup5", SqlDbType.UniqueIdentifier, 16, "FKQueueGroup5");
                // High is listed before low here, the reverse of the DalnoTro method;
                // stored-procedure parameters bind by name, so the order has no effect.
                da.InsertCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int, 4, "FKHighTimeInterval");
                da.InsertCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int, 4, "FKLowTimeInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Sends the Added rows of tblReport_Custom_TelreVo in the same transaction as
                // their base rows.
                da.Update(dsReporting, dsReporting.tblReport_Custom_TelreVo.TableName);

                trans.Commit();
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();

                // Rethrows after rolling back both inserts.
                throw ex;
            }
            finally
            {
                if (dbConnection.State != ConnectionState.Closed)
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddNoParamsReports
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddNoParamsReports( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Writes only base rows; these reports have no detail procedure or detail table.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                // The command still has to exist and carry the transaction, because
                // AddReportBaseRecord only configures it.
                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                // The whole write is the helper's Update on tblReport_Base.
                AddReportBaseRecord( da , dsReporting , dbConnection );

                // Commits the base rows alone.
                trans.Commit();

            }
            catch(Exception ex)
            {
                // Covers failures in opening, in starting the transaction and in the base insert.
                if ( trans != null )
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                // Closes the connection on both paths.
                if ( dbConnection.State != ConnectionState.Closed )
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddSingleDeviceReports
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddSingleDeviceReports( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same base-then-detail transaction for reports about a single device.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                AddReportBaseRecord( da , dsReporting , dbConnection );

                // Retargets the shared command at the single-device procedure.
                da.InsertCommand.CommandText = "proc_ReportingService_AddSingleDeviceReport";
                da.InsertCommand.Parameters.Clear();

                // The device is identified by its GUID and an integer device type; no dates,
                // weekdays or intervals are sent.
                da.InsertCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                da.InsertCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Sends the Added rows of tblReport_SingleDevice within the transaction.
                da.Update( dsReporting , dsReporting.tblReport_SingleDevice.TableName );

                trans.Commit();

            }
            catch(Exception ex)
            {
                // Undoes both the base and the device rows.
                if ( trans != null )
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                if ( dbConnection.State != ConnectionState.Closed )
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddStandardReports
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddStandardReports( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same base-then-detail transaction for standard reports, which carry the fullest set
            // of detail parameters in this class.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                AddReportBaseRecord( da , dsReporting , dbConnection );

                // Retargets the shared command at the standard report procedure.
                da.InsertCommand.CommandText = "proc_ReportingService_AddStandardReport";
                da.InsertCommand.Parameters.Clear();

                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                // OverMidnight is sent as a data column alongside the seven weekday bits.
                da.InsertCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit, 1, "OverMidnight");

                // The device is given by a GUID and an integer type, and the time window by low
                // and high intervals plus a report period interval.
                da.InsertCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                da.InsertCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                da.InsertCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int, 4, "FKHighTimeInterval");
                da.InsertCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int, 4, "FKLowTimeInterval");
                da.InsertCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int, 4, "FKReportPeriodInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Sends the Added rows of tblReport_Standard; each FKBaseReport must match a base
                // row from the first step.
                da.Update( dsReporting , dsReporting.tblReport_Standard.TableName );

                // Both steps have succeeded by this point, so both tables are committed together.
                trans.Commit();
            }
            catch(Exception ex)
            {
                if ( trans != null )
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                if ( dbConnection.State != ConnectionState.Closed )
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddStandardGuidDeviceReports
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddStandardGuidDeviceReports( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same sequence as AddStandardReports; the parameter list below matches it name for
            // name and type for type, and only the procedure and the source table differ.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                AddReportBaseRecord( da , dsReporting , dbConnection );

                // This procedure name is the only difference from the standard path apart from the
                // source table.
                da.InsertCommand.CommandText = "proc_ReportingService_AddStandardGuidDeviceReport";
                da.InsertCommand.Parameters.Clear();

                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit, 1, "IncludeDataForMon");
                da.InsertCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit, 1, "IncludeDataForTue");
                da.InsertCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit, 1, "IncludeDataForWed");
                da.InsertCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit, 1, "IncludeDataForThu");
                da.InsertCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit, 1, "IncludeDataForFri");
                da.InsertCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit, 1, "IncludeDataForSat");
                da.InsertCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit, 1, "IncludeDataForSun");
                da.InsertCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit, 1, "OverMidnight");

                da.InsertCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                da.InsertCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                da.InsertCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int, 4, "FKHighTimeInterval");
                da.InsertCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int, 4, "FKLowTimeInterval");
                da.InsertCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int, 4, "FKReportPeriodInterval");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Reads its detail rows from tblReport_StandardGuidDevice instead of
                // tblReport_Standard.
                da.Update( dsReporting , dsReporting.tblReport_StandardGuidDevice.TableName );

                trans.Commit();
            }
            catch(Exception ex)
            {
                if ( trans != null )
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                if ( dbConnection.State != ConnectionState.Closed )
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddStartEndDateReports
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddStartEndDateReports( DSReporting dsReporting )
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same base-then-detail transaction for reports that need only a date range.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                AddReportBaseRecord( da , dsReporting , dbConnection );

                da.InsertCommand.CommandText = "proc_ReportingService_AddStartEndDateReport";
                da.InsertCommand.Parameters.Clear();

                // Sends just the date range and the link to the base row.
                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");

                // Sends the Added rows of tblReport_StartEndDate.
                da.Update( dsReporting , dsReporting.tblReport_StartEndDate.TableName );

                trans.Commit();
            }
            catch(Exception ex)
            {
                // Rolls back the base and date rows together.
                if ( trans != null )
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                if ( dbConnection.State != ConnectionState.Closed )
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// UpdateReportSchedule
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void UpdateReportSchedule( DSReporting dsReporting )
        {
            // Changes existing schedule rows and rewrites their device list in one transaction;
            // unlike the report methods, this one does not call AddReportBaseRecord.
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());
            SqlTransaction trans = null;
            // deleteSqlCommand becomes the adapter's UpdateCommand below, whatever its name
            // suggests.
            SqlCommand deleteSqlCommand = new SqlCommand();

            try
            {
                dbConnection.Open();

                // Starts the transaction before any command runs, so the schedule change and the
                // device changes share it.
                trans = dbConnection.BeginTransaction();
                // The command joins the transaction before it is attached to the adapter, so the
                // schedule update runs inside it.
                deleteSqlCommand.Transaction = trans;

                //Update the ReportSchedule Commands
                da.UpdateCommand = deleteSqlCommand;
                // Only Modified rows of the schedule table reach this procedure; an Added or
                // Deleted schedule row would make Update throw, because no insert or delete
                // command exists at that point.
                da.UpdateCommand.CommandText = "proc_ReportingService_UpdateReportSchedule";
                da.UpdateCommand.Connection = dbConnection;
                da.UpdateCommand.CommandType = CommandType.StoredProcedure;
                // As in the Add methods, each value comes from the column of the same name in the
                // schedule table.
                da.UpdateCommand.Parameters.Add("@Name", SqlDbType.VarChar, 255, "Name");

                da.UpdateCommand.Parameters.Add("@RunNextDate", SqlDbType.DateTime, 8, "RunNextDate");
                da.UpdateCommand.Parameters.Add("@FromDate", SqlDbType.DateTime, 8, "FromDate");
                da.UpdateCommand.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser");
                da.UpdateCommand.Parameters.Add("@FKRunTime", SqlDbType.Int, 4, "FKRunTime");
                da.UpdateCommand.Parameters.Add("@FKTimeSpan", SqlDbType.Int, 4, "FKTimeSpan");
                da.UpdateCommand.Parameters.Add("@FKStartInterval", SqlDbType.Int, 4, "FKStartInterval");
                da.UpdateCommand.Parameters.Add("@ExcelDistIncludeChart", SqlDbType.BigInt, 1, "ExcelDistIncludeChart");
                da.UpdateCommand.Parameters.Add("@ExcelDistFKMailGroup", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailGroup");
                da.UpdateCommand.Parameters.Add("@ExcelDistPrintOut", SqlDbType.Bit, 1, "ExcelDistPrintOut");
                da.UpdateCommand.Parameters.Add("@ExcelDistFKMailContact", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailContact");
                da.UpdateCommand.Parameters.Add("@ExcelDistEmailSpecifiedAddress", SqlDbType.VarChar, 255, "ExcelDistEmailSpecifiedAddress");
                // Pkey is taken from the row and picks out the schedule to change.
                da.UpdateCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");

                // Runs before the device commands exist, so this call touches only the schedule
                // table.
                da.Update(dsReporting, dsReporting.proc_ReportingService_GetSingleReportSchedule.TableName);

                //Delete the ScheduleAutoMailerDevice Commands
                da.DeleteCommand = new SqlCommand();
                // A delete command for the device table lets rows the caller removed from the
                // dataset be deleted in the database; for Deleted rows the adapter uses the values
                // the row held before deletion, since a deleted row has no current values.
                da.DeleteCommand.Connection = dbConnection;
                da.DeleteCommand.Transaction = trans;
                da.DeleteCommand.CommandType = CommandType.StoredProcedure;
                da.DeleteCommand.CommandText = "proc_ReportingService_DeleteScheduleAutoMailerDevice";
                da.DeleteCommand.Parameters.Add("@FKReportSchedule", SqlDbType.UniqueIdentifier, 16, "FKReportSchedule");
                da.DeleteCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                da.DeleteCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                da.DeleteCommand.Parameters.Add("@FKGuidDevice", SqlDbType.UniqueIdentifier, 16, "FKGuidDevice");

                //Insert the ScheduleAutoMailerDevice Commands
                da.InsertCommand = new SqlCommand();
                // Added device rows go to this procedure in the same Update call as the deletes,
                // so a device list is changed by deleting old rows and adding new ones in the
                // dataset.
                da.InsertCommand.Connection = dbConnection;
                da.InsertCommand.CommandText = "proc_ReportingService_AddScheduleAutoMailerDevice";
                da.InsertCommand.CommandType = CommandType.StoredProcedure;
                da.InsertCommand.Transaction = trans;

                // Clearing a brand-new command removes nothing; the list that follows is the
                // complete device parameter set.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@FKReportSchedule", SqlDbType.UniqueIdentifier, 16, "FKReportSchedule");
                da.InsertCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                da.InsertCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                da.InsertCommand.Parameters.Add("@FKGuidDevice", SqlDbType.UniqueIdentifier, 16, "FKGuidDevice");

                // Each Deleted row of the auto-mail device table goes to the delete procedure and
                // each Added row to the add procedure, all inside the schedule transaction.
                da.Update(dsReporting, dsReporting.proc_ReportingService_GetScheduleAutoMailDevices.TableName);

                // Schedule changes and device changes are committed together.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // A failure in either Update undoes the schedule change as well.
                if (trans != null)
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                // Closes the connection after commit or after the rethrow.
                if (dbConnection.State != ConnectionState.Closed)
                    dbConnection.Close();
            }
        }


        /// <summary>
        /// AddFlexibleReport
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddFlexibleReport(DSReporting dsReporting)
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same base-then-detail transaction for a flexible report submission.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                AddReportBaseRecord(da, dsReporting, dbConnection);

                // The detail procedure name does not carry the proc_ReportingService_ prefix used
                // by the other procedures in this class.
                da.InsertCommand.CommandText = "proc_InsertUpdatetblReport_SubmitFlexibleReport";
                da.InsertCommand.Parameters.Clear();

                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // FKFlexibleReport is also a base record parameter; each is read from its own
                // table's column.
                da.InsertCommand.Parameters.Add("@FKFlexibleReport", SqlDbType.UniqueIdentifier, 16, "FKFlexibleReport");
                // NText with size 1073741823, the largest NText length, lets the whole execute
                // string be sent without being cut.
                da.InsertCommand.Parameters.Add("@ExecuteString", SqlDbType.NText, 1073741823, "ExecuteString");
                // These three strings are capped at 1024 characters; a longer value is cut to that
                // length when it is sent.
                da.InsertCommand.Parameters.Add("@FullName", SqlDbType.VarChar, 1024, "FullName");
                da.InsertCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 1024, "Reporting");
                da.InsertCommand.Parameters.Add("@MediaServerName", SqlDbType.VarChar, 1024, "MediaServerName");
                
                // Sends the Added rows of tblReport_SubmitFlexibleReport after the base rows.
                da.Update(dsReporting, dsReporting.tblReport_SubmitFlexibleReport.TableName);

                trans.Commit();
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                if (dbConnection.State != ConnectionState.Closed)
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// AddRDLReport
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddRDLReport(DSReporting dsReporting)
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // New data adapter used to do inserts
            SqlDataAdapter da = new SqlDataAdapter();

            // Same base-then-detail transaction for an RDL report submission.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                da.InsertCommand = new SqlCommand();
                da.InsertCommand.Transaction = trans;

                AddReportBaseRecord(da, dsReporting, dbConnection);

                // Like the flexible path, this procedure name lacks the proc_ReportingService_
                // prefix.
                da.InsertCommand.CommandText = "proc_InsertUpdatetblReport_SubmitRDLReport";
                da.InsertCommand.Parameters.Clear();

                da.InsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                da.InsertCommand.Parameters.Add("@EndDate", SqlDbType.DateTime, 8, "EndDate");
                da.InsertCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "FKBaseReport");
                // FKRDLReport is also a base record parameter; each is read from its own table's
                // column.
                da.InsertCommand.Parameters.Add("@FKRDLReport", SqlDbType.UniqueIdentifier, 16, "FKRDLReport");
                // ReportParameters and ForecastOptions use NText with the largest NText size, so
                // their text is sent in full.
                da.InsertCommand.Parameters.Add("@ReportParameters", SqlDbType.NText, 1073741823, "ReportParameters");
                // Unlike the flexible report method, these names are capped at 50 characters, so a
                // 60-character FullName is sent as its first 50.
                da.InsertCommand.Parameters.Add("@FullName", SqlDbType.VarChar, 50, "FullName");
                da.InsertCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 50, "Reporting");
                da.InsertCommand.Parameters.Add("@MediaServerName", SqlDbType.VarChar, 50, "MediaServerName");
                da.InsertCommand.Parameters.Add("@ForecastOptions", SqlDbType.NText, 1073741823, "ForecastOptions");

                // Sends the Added rows of tblReport_SubmitRDLReport within the transaction.
                da.Update(dsReporting, dsReporting.tblReport_SubmitRDLReport.TableName);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back the base and RDL rows together.
                if (trans != null)
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                if (dbConnection.State != ConnectionState.Closed)
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// Get specific parameter value from input string
        /// </summary>
        /// <param name="param"></param>
        /// <param name="sqlExecute"></param>
        /// <returns></returns>
        private static string GetParameter(SqlParameter param, string sqlExecute)
        {
            // Extracts the value written after a parameter name in an execute string such as
            // @A='x', @B=5, and returns an empty string when the name does not occur. For @A, the
            // slice runs from just after the name up to the next comma and gives ='x', which loses
            // its =' prefix and closing quote to become x. For @B no comma follows, so the slice
            // runs to the end and =5 becomes 5.
            string sParam = string.Empty;

            // Contains and IndexOf use the first occurrence, so a name that begins a longer one,
            // such as @B inside @BB, matches whichever appears first. A null sqlExecute throws
            // here.
            if(sqlExecute.Contains(param.ParameterName) == true)
            {
                int iStart = sqlExecute.IndexOf(param.ParameterName) + param.ParameterName.Length;
                // A comma inside a quoted value also ends the slice: @A='x,y' gives ='x, which
                // becomes x because there is no closing quote to strip.
                int iEnd = sqlExecute.IndexOf(",", iStart);
                // When no comma follows the name, the value runs to the end of the string.
                if (iEnd < 0)
                    iEnd = sqlExecute.Length;

                sParam = sqlExecute.Substring(iStart, iEnd - iStart);
                // Trimming happens before the = is removed, so @B = 5 gives = 5 and finally " 5",
                // with its leading space kept.
                sParam = sParam.Trim();

                // A quote counts only when it comes directly after the =: @A = 'x' trims to = 'x',
                // takes the plain = branch and comes back as " 'x'" with its quotes.
                if(sParam.StartsWith("='") == true)
                {
                    sParam = sParam.Substring(2);

                    // A missing closing quote is accepted; only the opening =' is needed for the
                    // prefix to be stripped.
                    if(sParam.EndsWith("'") == true)
                    {
                        sParam = sParam.Substring(0, sParam.Length - 1);
                    }
                }
                else if(sParam.StartsWith("=") == true)
                {
                    // Covers unquoted values such as numbers, dropping just the = sign.
                    sParam = sParam.Substring(1);
                }
            }

            // Returns string.Empty both for an absent name and for a name with nothing between it
            // and the next comma.
            return sParam;
        }

        /// <summary>
        /// AddReportSchedule
        /// </summary>
        /// <param name="dsReporting"></param>
        public static void AddReportSchedule(DSReporting dsReporting)
        {
            // Open connection to database
            SqlConnection dbConnection = new SqlConnection(ConnectionUtilty.GetConnectionString());

            //SqlDataAdapters
            SqlDataAdapter da = new SqlDataAdapter();

            // Begin transaction to stop connection pooling problems
            SqlTransaction trans = null;

            // Inserts a new schedule and its auto-mail devices in one transaction, using a single
            // command object that is pointed first at one procedure and then at the other. This
            // mirrors the base-then-detail pattern of the report methods.
            try
            {
                // Open database connection
                dbConnection.Open();

                // Begin the transaction
                trans = dbConnection.BeginTransaction();

                //Delete/Insert/Update SqlCommand for the transaction
                SqlCommand deleteSqlCommand = new SqlCommand();
                // The command joins the transaction before it becomes the adapter's InsertCommand,
                // so both inserts run inside it.
                deleteSqlCommand.Transaction = trans;

                // deleteSqlCommand serves as the insert command for both tables, whatever its name
                // suggests.
                da.InsertCommand = deleteSqlCommand;
                da.InsertCommand.CommandText = "proc_ReportingService_AddReportSchedule";
                da.InsertCommand.CommandType = CommandType.StoredProcedure;
                da.InsertCommand.Connection = dbConnection;

                // Clearing a new command removes nothing; the list that follows is the complete
                // schedule parameter set.
                da.InsertCommand.Parameters.Clear();
                // Pkey comes from the schedule row, and device rows must hold the same value in
                // FKReportSchedule for the link to work; this method does not copy it.
                da.InsertCommand.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");
                da.InsertCommand.Parameters.Add("@Name", SqlDbType.VarChar, 255, "Name");

                da.InsertCommand.Parameters.Add("@RunNextDate", SqlDbType.DateTime, 8, "RunNextDate");
                da.InsertCommand.Parameters.Add("@FromDate", SqlDbType.DateTime, 8, "FromDate");
                da.InsertCommand.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser");
                da.InsertCommand.Parameters.Add("@FKRunTime", SqlDbType.Int, 4, "FKRunTime");
                da.InsertCommand.Parameters.Add("@FKTimeSpan", SqlDbType.Int, 4, "FKTimeSpan");
                da.InsertCommand.Parameters.Add("@FKStartInterval", SqlDbType.Int, 4, "FKStartInterval");
                da.InsertCommand.Parameters.Add("@ExcelDistIncludeChart", SqlDbType.Int, 4, "ExcelDistIncludeChart");
                da.InsertCommand.Parameters.Add("@ExcelDistFKMailGroup", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailGroup");
                da.InsertCommand.Parameters.Add("@ExcelDistPrintOut", SqlDbType.Int, 4, "ExcelDistPrintOut");
                da.InsertCommand.Parameters.Add("@ExcelDistFKMailContact", SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailContact");
                da.InsertCommand.Parameters.Add("@ExcelDistEmailSpecifiedAddress", SqlDbType.VarChar, 255, "ExcelDistEmailSpecifiedAddress");
                // ScheduleType is sent only here; UpdateReportSchedule does not pass it, so that
                // path cannot change it.
                da.InsertCommand.Parameters.Add("@ScheduleType", SqlDbType.Int, 4, "ScheduleType");

                // Only Added schedule rows are sent; the adapter has no update or delete command,
                // so a Modified or Deleted row in this table makes the call throw and the
                // transaction roll back.
                da.Update(dsReporting, dsReporting.proc_ReportingService_GetSingleReportSchedule.TableName);

                //Science we know there is only going to be one schedule being passed in via the datasets....We will do some hard
                //coding here

                //Update the InsertCommand to allow for ScheduleAutoMailerDevice Inserts
                da.InsertCommand.CommandText = "proc_ReportingService_AddScheduleAutoMailerDevice";

                // Clearing removes the schedule parameters, which would otherwise reach the device
                // procedure along with the four device ones.
                da.InsertCommand.Parameters.Clear();
                da.InsertCommand.Parameters.Add("@FKReportSchedule", SqlDbType.UniqueIdentifier, 16, "FKReportSchedule");
                da.InsertCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "FKDevice");
                da.InsertCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType");
                da.InsertCommand.Parameters.Add("@FKGuidDevice", SqlDbType.UniqueIdentifier, 16, "FKGuidDevice");

                // Device rows are inserted after their schedule, so the schedule they point to
                // already exists within the transaction.
                da.Update(dsReporting, dsReporting.proc_ReportingService_GetScheduleAutoMailDevices.TableName);

                //Commit the transaction
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back the schedule and its devices together; nothing is rolled back when
                // the transaction never started.
                if (trans != null)
                    trans.Rollback();

                throw ex;
            }
            finally
            {
                // Closes the connection on both success and failure.
                if (dbConnection.State != ConnectionState.Closed)
                    dbConnection.Close();
            }
        }
    }
}
