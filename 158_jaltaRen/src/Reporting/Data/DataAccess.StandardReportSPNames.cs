/*
 * Maps a report identifier from the ReportIndentifiers enumeration to the name of a stored
 * procedure and returns that name as a string. The whole method is one flat switch: each listed
 * member is paired with exactly one string literal, and any other value gets null. Every returned
 * name has the same shape: proc_Reports_, then a channel segment such as Voice, Email, Chat, Fax,
 * MultiMedia or iQueue, then an underscore and a report name. The method only returns the name and
 * runs nothing against a database. It reads and writes no state, so calls need no particular order
 * and give the same answer each time for the same input.
 */
using jaltaRen.Lookup;


namespace jaltaRen.Reporting.Data
{
    public partial class DataAccess
    {
        //--------------------------------------------------------------------------------
        //
        // GetExecuteSPNameForStandardReport
        //
        //--------------------------------------------------------------------------------

        public string GetExecuteSPNameForStandardReport(ReportIndentifiers eReportType)
        {
            // Declared with no initial value on purpose: every case below, including the default,
            // assigns it before breaking, so the compiler's definite-assignment check accepts the
            // final return. If a new case is added that can reach the break without an assignment,
            // the method stops compiling instead of returning garbage, which keeps the
            // one-name-per-case rule enforced.
            string replyString;

            // Cases are matched on the enum's underlying value, so the order they are written in
            // has no effect on the result, and new cases can go anywhere. C# rejects two case
            // labels with the same constant value, so two enum members sharing one number could
            // not both be listed here. Values cast from integers that match no listed member fall
            // through to the default and yield null.
            switch (eReportType)
            {
                // Members with no channel prefix map to the Voice segment, and the text after
                // proc_Reports_Voice_ is the member name unchanged. For example,
                // QueuePerformanceByPeriod becomes proc_Reports_Voice_QueuePerformanceByPeriod.
                // The same rule holds for every unprefixed case down to the first Email_ case, and
                // for the later ForeSight and Custom cases too, so a new voice report can follow
                // this pattern.
                case ReportIndentifiers.QueuePerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueuePerformanceByPeriod";
                        break;
                    }
                // The QueueGroup cases pair a ByPeriod form with a ByQueue form, and each maps to
                // its own procedure. QueueGroupPerformanceByPeriod and
                // QueueGroupPerformanceByQueue give two different names that differ only in their
                // last segment, so the grouping axis is picked entirely by which enum member the
                // caller passes.
                case ReportIndentifiers.QueueGroupPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.QueueGroupPerformanceByQueue:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupPerformanceByQueue";
                        break;
                    }
                // Spectrum reports for single queues and queue groups start here. The single-queue
                // cases have only a ByPeriod form: abandon, answer, interflow and, further down,
                // talk. The queue-group cases have both ByPeriod and ByQueue forms. For example,
                // QueueAbandonSpectrumByPeriod returns
                // proc_Reports_Voice_QueueAbandonSpectrumByPeriod, and
                // QueueGroupAbandonSpectrumByQueue returns
                // proc_Reports_Voice_QueueGroupAbandonSpectrumByQueue.
                case ReportIndentifiers.QueueAbandonSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueueAbandonSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.QueueAnswerSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueueAnswerSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.QueueGroupAbandonSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupAbandonSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.QueueGroupAbandonSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupAbandonSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.QueueGroupAnswerSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupAnswerSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.QueueGroupAnswerSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupAnswerSpectrumByQueue";
                        break;
                    }
                // The interflow spectrum cases follow the same split as abandon and answer: the
                // group member has ByPeriod and ByQueue forms, and the single-queue member, three
                // cases down, has only ByPeriod. Each returns its own Voice-segment name built
                // from the member name.
                case ReportIndentifiers.QueueGroupInterflowSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupInterflowSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.QueueGroupInterflowSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupInterflowSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.QueueInterflowSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueueInterflowSpectrumByPeriod";
                        break;
                    }
                // The calendar-bucket cases, ByDayOfWeek, ByDayOfMonth and ByMonth, sit beside
                // ByPeriod as separate members, each with its own procedure. For example,
                // QueuePerformanceByDayOfWeek returns
                // proc_Reports_Voice_QueuePerformanceByDayOfWeek. The method does no date
                // handling: the bucket is chosen only by which member the caller picks.
                case ReportIndentifiers.QueuePerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_QueuePerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.QueuePerformanceByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_QueuePerformanceByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.QueuePerformanceByMonth:
                    {
                        replyString = "proc_Reports_Voice_QueuePerformanceByMonth";
                        break;
                    }
                case ReportIndentifiers.QueueGroupPerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupPerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.QueueGroupPerformanceByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupPerformanceByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.QueueGroupPerformanceByMonth:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupPerformanceByMonth";
                        break;
                    }
                // Talk spectrum cases for voice: both group forms, followed by the single-queue
                // ByPeriod form. Together with the abandon, answer and interflow cases above, this
                // gives all four spectrum kinds for voice queues and queue groups.
                case ReportIndentifiers.QueueGroupTalkSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupTalkSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.QueueGroupTalkSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupTalkSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.QueueTalkSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueueTalkSpectrumByPeriod";
                        break;
                    }
                // The DNIS cases cover ByMonth, ByPeriod, ByDayOfWeek and ByDayOfMonth for single
                // items and for groups, plus DNISGroupPerformanceByDNIS. Two more,
                // DNISPerformanceByQueue and DNISGroupPerformanceByQueue, appear much further
                // down. Each one maps to proc_Reports_Voice_ followed by its member name; for
                // example, DNISPerformanceByMonth returns
                // proc_Reports_Voice_DNISPerformanceByMonth.
                case ReportIndentifiers.DNISPerformanceByMonth:
                    {
                        replyString = "proc_Reports_Voice_DNISPerformanceByMonth";
                        break;
                    }
                case ReportIndentifiers.DNISPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_DNISPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.DNISPerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_DNISPerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.DNISPerformanceByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_DNISPerformanceByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.DNISGroupPerformanceByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_DNISGroupPerformanceByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.DNISGroupPerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_DNISGroupPerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.DNISGroupPerformanceByMonth:
                    {
                        replyString = "proc_Reports_Voice_DNISGroupPerformanceByMonth";
                        break;
                    }
                case ReportIndentifiers.DNISGroupPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_DNISGroupPerformanceByPeriod";
                        break;
                    }
                // Group-by-member case: DNISGroupPerformanceByDNIS breaks a group down by the DNIS
                // values in it. The ExtensionGroup, AgentGroup and TrunkGroup cases below use the
                // same ByX shape, with X naming the member type.
                case ReportIndentifiers.DNISGroupPerformanceByDNIS:
                    {
                        replyString = "proc_Reports_Voice_DNISGroupPerformanceByDNIS";
                        break;
                    }
                // The Extension cases here cover ByPeriod and ByDayOfWeek for single and group
                // forms, plus ExtensionGroupPerformanceByExtension. The DayOfMonth and Month forms
                // for extensions are matched in a later block of cases, and the AccountCode forms
                // in another. Case order has no effect on the result, so all of them behave the
                // same wherever they are written.
                case ReportIndentifiers.ExtensionPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_ExtensionPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.ExtensionGroupPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_ExtensionGroupPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.ExtensionPerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_ExtensionPerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.ExtensionGroupPerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_ExtensionGroupPerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.ExtensionGroupPerformanceByExtension:
                    {
                        replyString = "proc_Reports_Voice_ExtensionGroupPerformanceByExtension";
                        break;
                    }
                // The Agent and AgentGroup performance cases cover ByPeriod, ByDayOfWeek,
                // ByDayOfMonth and ByMonth, and AgentGroupPerformanceByAgent also appears below.
                // For example, AgentGroupPerformanceByDayOfMonth returns
                // proc_Reports_Voice_AgentGroupPerformanceByDayOfMonth. Agent and Employee members
                // are kept separate and return different procedure names, even when everything
                // else in the name is the same.
                case ReportIndentifiers.AgentPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_AgentPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.AgentPerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_AgentPerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.AgentPerformanceByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_AgentPerformanceByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.AgentPerformanceByMonth:
                    {
                        replyString = "proc_Reports_Voice_AgentPerformanceByMonth";
                        break;
                    }
                case ReportIndentifiers.AgentGroupPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.AgentGroupPerformanceByMonth:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupPerformanceByMonth";
                        break;
                    }
                case ReportIndentifiers.AgentGroupPerformanceByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupPerformanceByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.AgentGroupPerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupPerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.AgentGroupPerformanceByAgent:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupPerformanceByAgent";
                        break;
                    }
                // Employee cases mirror the Agent set with the Employee word in the name:
                // EmployeePerformanceByPeriod returns
                // proc_Reports_Voice_EmployeePerformanceByPeriod, not the Agent procedure. The
                // EmployeeGroup cases that follow work the same way for ByPeriod, ByDayOfMonth,
                // ByDayOfWeek and ByMonth.
                case ReportIndentifiers.EmployeePerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_EmployeePerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.EmployeePerformanceByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_EmployeePerformanceByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.EmployeePerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_EmployeePerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.EmployeePerformanceByMonth:
                    {
                        replyString = "proc_Reports_Voice_EmployeePerformanceByMonth";
                        break;
                    }
                case ReportIndentifiers.EmployeeGroupPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.EmployeeGroupPerformanceByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupPerformanceByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.EmployeeGroupPerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupPerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.EmployeeGroupPerformanceByMonth:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupPerformanceByMonth";
                        break;
                    }
                // The InternalExternalCallCounts cases start here for Agent and AgentGroup. Each
                // of ByPeriod, ByDayOfMonth, ByDayOfWeek and ByMonth is its own member and its own
                // procedure, and the group form adds ByAgent. The name is again
                // proc_Reports_Voice_ plus the member name, for example
                // proc_Reports_Voice_AgentInternalExternalCallCountsByMonth.
                case ReportIndentifiers.AgentInternalExternalCallCountsByPeriod:
                    {
                        replyString = "proc_Reports_Voice_AgentInternalExternalCallCountsByPeriod";
                        break;
                    }
                case ReportIndentifiers.AgentInternalExternalCallCountsByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_AgentInternalExternalCallCountsByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.AgentInternalExternalCallCountsByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_AgentInternalExternalCallCountsByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.AgentInternalExternalCallCountsByMonth:
                    {
                        replyString = "proc_Reports_Voice_AgentInternalExternalCallCountsByMonth";
                        break;
                    }
                case ReportIndentifiers.AgentGroupInternalExternalCallCountsByPeriod:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupInternalExternalCallCountsByPeriod";
                        break;
                    }
                case ReportIndentifiers.AgentGroupInternalExternalCallCountsByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupInternalExternalCallCountsByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.AgentGroupInternalExternalCallCountsByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupInternalExternalCallCountsByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.AgentGroupInternalExternalCallCountsByMonth:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupInternalExternalCallCountsByMonth";
                        break;
                    }
                case ReportIndentifiers.AgentGroupInternalExternalCallCountsByAgent:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupInternalExternalCallCountsByAgent";
                        break;
                    }
                // Employee and EmployeeGroup InternalExternalCallCounts cases. The single-employee
                // cases are listed in the order ByPeriod, ByDayOfWeek, ByMonth, ByDayOfMonth,
                // which differs from the Agent block, but order does not change any mapping. The
                // group form has two breakdowns, ByAgent and ByEmployee, and each returns a
                // different procedure name.
                case ReportIndentifiers.EmployeeInternalExternalCallCountsByPeriod:
                    {
                        replyString = "proc_Reports_Voice_EmployeeInternalExternalCallCountsByPeriod";
                        break;
                    }
                case ReportIndentifiers.EmployeeInternalExternalCallCountsByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_EmployeeInternalExternalCallCountsByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.EmployeeInternalExternalCallCountsByMonth:
                    {
                        replyString = "proc_Reports_Voice_EmployeeInternalExternalCallCountsByMonth";
                        break;
                    }
                case ReportIndentifiers.EmployeeInternalExternalCallCountsByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_EmployeeInternalExternalCallCountsByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.EmployeeGroupInternalExternalCallCountsByPeriod:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupInternalExternalCallCountsByPeriod";
                        break;
                    }
                case ReportIndentifiers.EmployeeGroupInternalExternalCallCountsByMonth:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupInternalExternalCallCountsByMonth";
                        break;
                    }
                case ReportIndentifiers.EmployeeGroupInternalExternalCallCountsByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupInternalExternalCallCountsByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.EmployeeGroupInternalExternalCallCountsByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupInternalExternalCallCountsByDayOfMonth";
                        break;
                    }
                // EmployeeGroupInternalExternalCallCountsByAgent and the ByEmployee case after it
                // are two distinct members with distinct procedure names. The returned string
                // carries the same last segment as the member, so passing the ByAgent member gives
                // the name ending in ByAgent.
                case ReportIndentifiers.EmployeeGroupInternalExternalCallCountsByAgent:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupInternalExternalCallCountsByAgent";
                        break;
                    }
                case ReportIndentifiers.EmployeeGroupInternalExternalCallCountsByEmployee:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupInternalExternalCallCountsByEmployee";
                        break;
                    }
                // Two breakdown cases for employees: EmployeeGroupPerformanceByEmployee lists a
                // group's employees, and EmployeePerformanceByAgent breaks a single employee down
                // by agent. Each maps directly to proc_Reports_Voice_ plus its member name.
                case ReportIndentifiers.EmployeeGroupPerformanceByEmployee:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupPerformanceByEmployee";
                        break;
                    }
                case ReportIndentifiers.EmployeePerformanceByAgent:
                    {
                        replyString = "proc_Reports_Voice_EmployeePerformanceByAgent";
                        break;
                    }
                // The Trunk cases cover ByPeriod and ByDayOfWeek for single trunks and groups,
                // plus TrunkGroupPerformanceByTrunk. TrunkGroupBusyMinutes, further down, is
                // another trunk-group report with its own procedure. Trunk members with no case
                // here fall to the default and return null.
                case ReportIndentifiers.TrunkPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_TrunkPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.TrunkPerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_TrunkPerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.TrunkGroupPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_TrunkGroupPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.TrunkGroupPerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_TrunkGroupPerformanceByDayOfWeek";
                        break;
                    }
                case ReportIndentifiers.TrunkGroupPerformanceByTrunk:
                    {
                        replyString = "proc_Reports_Voice_TrunkGroupPerformanceByTrunk";
                        break;
                    }
                // AgentByAnsweringAgentGroup and, further down, AnsweringAgentGroupByAgent are two
                // separate members with mirrored names, and each returns its own procedure. The
                // breakdown order in the name follows the member exactly, so swapping them gives a
                // different procedure name.
                case ReportIndentifiers.AgentByAnsweringAgentGroup:
                    {
                        replyString = "proc_Reports_Voice_AgentByAnsweringAgentGroup";
                        break;
                    }
                // Event2D and Event2K cases, for agents here and agent groups in the next block,
                // come in Percent and Time forms: 2DPercent, 2KPercent and 2KTime. The member name
                // is copied into the procedure name as it stands, for example AgentByEvent2KTime
                // becomes proc_Reports_Voice_AgentByEvent2KTime. The Team forms further down have
                // only the two Percent variants.
                case ReportIndentifiers.AgentByEvent2DPercent:
                    {
                        replyString = "proc_Reports_Voice_AgentByEvent2DPercent";
                        break;
                    }
                case ReportIndentifiers.AgentByEvent2KPercent:
                    {
                        replyString = "proc_Reports_Voice_AgentByEvent2KPercent";
                        break;
                    }
                case ReportIndentifiers.AgentByEvent2KTime:
                    {
                        replyString = "proc_Reports_Voice_AgentByEvent2KTime";
                        break;
                    }
                case ReportIndentifiers.AgentGroupByEvent2DPercent:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupByEvent2DPercent";
                        break;
                    }
                case ReportIndentifiers.AgentGroupByEvent2KPercent:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupByEvent2KPercent";
                        break;
                    }
                case ReportIndentifiers.AgentGroupByEvent2KTime:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupByEvent2KTime";
                        break;
                    }
                // AccountCode breakdowns for voice: Agent, Extension, AgentGroup and
                // ExtensionGroup each have a case, and the Queue and QueueGroup forms are matched
                // further down. For example, ExtensionGroupPerformanceByAccountCode returns
                // proc_Reports_Voice_ExtensionGroupPerformanceByAccountCode.
                case ReportIndentifiers.AgentPerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Voice_AgentPerformanceByAccountCode";
                        break;
                    }
                case ReportIndentifiers.ExtensionPerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Voice_ExtensionPerformanceByAccountCode";
                        break;
                    }
                case ReportIndentifiers.AgentGroupPerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupPerformanceByAccountCode";
                        break;
                    }
                case ReportIndentifiers.ExtensionGroupPerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Voice_ExtensionGroupPerformanceByAccountCode";
                        break;
                    }
                // MakeBusyReasonCode breakdowns for Agent, Employee, AgentGroup and EmployeeGroup.
                // The Email, Chat and Fax blocks have their own MakeBusyReasonCode cases, for
                // Agent and AgentGroup only, and those return names under their own channel
                // segments instead of Voice.
                case ReportIndentifiers.AgentPerformanceByMakeBusyReasonCode:
                    {
                        replyString = "proc_Reports_Voice_AgentPerformanceByMakeBusyReasonCode";
                        break;
                    }
                case ReportIndentifiers.EmployeePerformanceByMakeBusyReasonCode:
                    {
                        replyString = "proc_Reports_Voice_EmployeePerformanceByMakeBusyReasonCode";
                        break;
                    }
                case ReportIndentifiers.AgentGroupPerformanceByMakeBusyReasonCode:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupPerformanceByMakeBusyReasonCode";
                        break;
                    }
                case ReportIndentifiers.EmployeeGroupPerformanceByMakeBusyReasonCode:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupPerformanceByMakeBusyReasonCode";
                        break;
                    }
                // ByQueue breakdowns for the agent-side entities: Agent, Employee, AgentGroup and
                // EmployeeGroup. For example, EmployeeGroupPerformanceByQueue returns
                // proc_Reports_Voice_EmployeeGroupPerformanceByQueue. The DNIS and Team ByQueue
                // cases further down follow the same naming.
                case ReportIndentifiers.AgentPerformanceByQueue:
                    {
                        replyString = "proc_Reports_Voice_AgentPerformanceByQueue";
                        break;
                    }
                case ReportIndentifiers.EmployeePerformanceByQueue:
                    {
                        replyString = "proc_Reports_Voice_EmployeePerformanceByQueue";
                        break;
                    }
                case ReportIndentifiers.AgentGroupPerformanceByQueue:
                    {
                        replyString = "proc_Reports_Voice_AgentGroupPerformanceByQueue";
                        break;
                    }
                case ReportIndentifiers.EmployeeGroupPerformanceByQueue:
                    {
                        replyString = "proc_Reports_Voice_EmployeeGroupPerformanceByQueue";
                        break;
                    }
                // The inbound and outbound trace members take no ByX suffix, and their procedure
                // names copy that form: AgentInboundTrace returns
                // proc_Reports_Voice_AgentInboundTrace.
                case ReportIndentifiers.AgentInboundTrace:
                    {
                        replyString = "proc_Reports_Voice_AgentInboundTrace";
                        break;
                    }
                case ReportIndentifiers.AgentOutboundTrace:
                    {
                        replyString = "proc_Reports_Voice_AgentOutboundTrace";
                        break;
                    }
                // AgentShiftPerformanceByPeriod maps to a Voice procedure. It is separate from the
                // MM_ shift case further down, which returns a MultiMedia-segment name built from
                // different words.
                case ReportIndentifiers.AgentShiftPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_AgentShiftPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.AnsweringAgentGroupByAgent:
                    {
                        replyString = "proc_Reports_Voice_AnsweringAgentGroupByAgent";
                        break;
                    }
                // These two DNIS ByQueue cases finish the DNIS set started above. The mapping is
                // the same as for the earlier DNIS cases, so DNISGroupPerformanceByQueue returns
                // proc_Reports_Voice_DNISGroupPerformanceByQueue.
                case ReportIndentifiers.DNISPerformanceByQueue:
                    {
                        replyString = "proc_Reports_Voice_DNISPerformanceByQueue";
                        break;
                    }
                case ReportIndentifiers.DNISGroupPerformanceByQueue:
                    {
                        replyString = "proc_Reports_Voice_DNISGroupPerformanceByQueue";
                        break;
                    }
                // The Extension DayOfMonth and Month cases, for single and group forms, finish the
                // calendar breakdowns for extensions. With the earlier extension cases, extensions
                // now have ByPeriod, ByDayOfWeek, ByDayOfMonth and ByMonth.
                case ReportIndentifiers.ExtensionPerformanceByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_ExtensionPerformanceByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.ExtensionPerformanceByMonth:
                    {
                        replyString = "proc_Reports_Voice_ExtensionPerformanceByMonth";
                        break;
                    }
                case ReportIndentifiers.ExtensionGroupPerformanceByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_ExtensionGroupPerformanceByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.ExtensionGroupPerformanceByMonth:
                    {
                        replyString = "proc_Reports_Voice_ExtensionGroupPerformanceByMonth";
                        break;
                    }
                // EmployeeByEventTime maps to a Voice procedure. The Email, Chat and Fax blocks
                // have AgentByEventTime and AgentGroupByEventTime instead; those are separate
                // members and return names under their own channel segments.
                case ReportIndentifiers.EmployeeByEventTime:
                    {
                        replyString = "proc_Reports_Voice_EmployeeByEventTime";
                        break;
                    }
                // Queue and QueueGroup cases for account codes and ANI reports:
                // PerformanceByAccountCode, ANIAbandon and ANIByAreaCode, each in single and group
                // form. Each is copied straight into the Voice name, so QueueANIByAreaCode returns
                // proc_Reports_Voice_QueueANIByAreaCode.
                case ReportIndentifiers.QueuePerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Voice_QueuePerformanceByAccountCode";
                        break;
                    }
                case ReportIndentifiers.QueueANIAbandon:
                    {
                        replyString = "proc_Reports_Voice_QueueANIAbandon";
                        break;
                    }
                case ReportIndentifiers.QueueANIByAreaCode:
                    {
                        replyString = "proc_Reports_Voice_QueueANIByAreaCode";
                        break;
                    }
                case ReportIndentifiers.QueueGroupPerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupPerformanceByAccountCode";
                        break;
                    }
                case ReportIndentifiers.QueueGroupANIAbandon:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupANIAbandon";
                        break;
                    }
                case ReportIndentifiers.QueueGroupANIByAreaCode:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupANIByAreaCode";
                        break;
                    }
                // QueueGroupPerformanceByQueueWithAgentInfo is a separate member from
                // QueueGroupPerformanceByQueue and returns a longer, separate procedure name.
                // Passing one member never gives the other's procedure.
                case ReportIndentifiers.QueueGroupPerformanceByQueueWithAgentInfo:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupPerformanceByQueueWithAgentInfo";
                        break;
                    }
                // The queue InternalExternal members have no CallCounts in their names, unlike the
                // agent and employee ones above, and the procedure names match that shorter form:
                // QueueInternalExternalByPeriod returns
                // proc_Reports_Voice_QueueInternalExternalByPeriod.
                case ReportIndentifiers.QueueInternalExternalByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueueInternalExternalByPeriod";
                        break;
                    }
                case ReportIndentifiers.QueueGroupInternalExternalByPeriod:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupInternalExternalByPeriod";
                        break;
                    }
                // Breakdowns of queues and queue groups by agent and by DNIS. Each of the four
                // members maps to its own Voice procedure named exactly after the member.
                case ReportIndentifiers.QueuePerformanceByAgent:
                    {
                        replyString = "proc_Reports_Voice_QueuePerformanceByAgent";
                        break;
                    }
                case ReportIndentifiers.QueueGroupPerformanceByAgent:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupPerformanceByAgent";
                        break;
                    }
                case ReportIndentifiers.QueuePerformanceByDNIS:
                    {
                        replyString = "proc_Reports_Voice_QueuePerformanceByDNIS";
                        break;
                    }
                case ReportIndentifiers.QueueGroupPerformanceByDNIS:
                    {
                        replyString = "proc_Reports_Voice_QueueGroupPerformanceByDNIS";
                        break;
                    }
                // The Team cases cover ByPeriod, ByAgent, ByMonth, ByQueue, ByDayOfMonth and
                // ByDayOfWeek, each with its own procedure, for example
                // proc_Reports_Voice_TeamPerformanceByQueue. Team has no group form in this
                // switch.
                case ReportIndentifiers.TeamPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Voice_TeamPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.TeamPerformanceByAgent:
                    {
                        replyString = "proc_Reports_Voice_TeamPerformanceByAgent";
                        break;
                    }
                case ReportIndentifiers.TeamPerformanceByMonth:
                    {
                        replyString = "proc_Reports_Voice_TeamPerformanceByMonth";
                        break;
                    }
                case ReportIndentifiers.TeamPerformanceByQueue:
                    {
                        replyString = "proc_Reports_Voice_TeamPerformanceByQueue";
                        break;
                    }
                case ReportIndentifiers.TeamPerformanceByDayOfMonth:
                    {
                        replyString = "proc_Reports_Voice_TeamPerformanceByDayOfMonth";
                        break;
                    }
                case ReportIndentifiers.TeamPerformanceByDayOfWeek:
                    {
                        replyString = "proc_Reports_Voice_TeamPerformanceByDayOfWeek";
                        break;
                    }
                // The Team event cases drop the By word: TeamEvent2KPercent returns
                // proc_Reports_Voice_TeamEvent2KPercent, while the agent form above is
                // AgentByEvent2KPercent. A Team 2KTime member has no case here and would fall to
                // the default.
                case ReportIndentifiers.TeamEvent2KPercent:
                    {
                        replyString = "proc_Reports_Voice_TeamEvent2KPercent";
                        break;
                    }
                case ReportIndentifiers.TeamEvent2DPercent:
                    {
                        replyString = "proc_Reports_Voice_TeamEvent2DPercent";
                        break;
                    }
                // TrunkGroupBusyMinutes has no ByX suffix, and its procedure name copies the
                // member as it stands under the Voice segment.
                case ReportIndentifiers.TrunkGroupBusyMinutes:
                    {
                        replyString = "proc_Reports_Voice_TrunkGroupBusyMinutes";
                        break;
                    }
                // ForeSight and ForeSightGroup map under the Voice segment like the other
                // unprefixed members; for example, ForeSightGroup returns
                // proc_Reports_Voice_ForeSightGroup.
                case ReportIndentifiers.ForeSight:
                    {
                        replyString = "proc_Reports_Voice_ForeSight";
                        break;
                    }
                case ReportIndentifiers.ForeSightGroup:
                    {
                        replyString = "proc_Reports_Voice_ForeSightGroup";
                        break;
                    }
                // From here the Email_ prefix on the member becomes the channel segment: the
                // prefix and its underscore are swapped for Email_ after proc_Reports_. For
                // example, Email_QueuePerformanceByPeriod returns
                // proc_Reports_Email_QueuePerformanceByPeriod, so the rest of the name matches the
                // voice report with the same suffix, but it is a different procedure.
                case ReportIndentifiers.Email_QueuePerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Email_QueuePerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.Email_QueueGroupPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Email_QueueGroupPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.Email_QueueGroupPerformanceByQueue:
                    {
                        replyString = "proc_Reports_Email_QueueGroupPerformanceByQueue";
                        break;
                    }
                // Email event-time reports exist for Agent and AgentGroup only, and both return
                // Email-segment names. An Email_ member with no case in this switch returns null
                // from the default, not a Voice name.
                case ReportIndentifiers.Email_AgentByEventTime:
                    {
                        replyString = "proc_Reports_Email_AgentByEventTime";
                        break;
                    }
                case ReportIndentifiers.Email_AgentGroupByEventTime:
                    {
                        replyString = "proc_Reports_Email_AgentGroupByEventTime";
                        break;
                    }
                // The Email AccountCode and MakeBusyReasonCode cases cover only Agent and
                // AgentGroup forms. Each returns the Email counterpart of the voice name with the
                // same suffix, for example
                // proc_Reports_Email_AgentGroupPerformanceByMakeBusyReasonCode.
                case ReportIndentifiers.Email_AgentPerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Email_AgentPerformanceByAccountCode";
                        break;
                    }
                case ReportIndentifiers.Email_AgentGroupPerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Email_AgentGroupPerformanceByAccountCode";
                        break;
                    }
                case ReportIndentifiers.Email_AgentPerformanceByMakeBusyReasonCode:
                    {
                        replyString = "proc_Reports_Email_AgentPerformanceByMakeBusyReasonCode";
                        break;
                    }
                case ReportIndentifiers.Email_AgentGroupPerformanceByMakeBusyReasonCode:
                    {
                        replyString = "proc_Reports_Email_AgentGroupPerformanceByMakeBusyReasonCode";
                        break;
                    }

                // The Chat_ prefix works the same way as Email_: the prefix becomes the Chat
                // channel segment, so Chat_QueueGroupPerformanceByQueue returns
                // proc_Reports_Chat_QueueGroupPerformanceByQueue. This first block mirrors the
                // first block of Email cases member for member.
                case ReportIndentifiers.Chat_QueuePerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Chat_QueuePerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueGroupPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Chat_QueueGroupPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueGroupPerformanceByQueue:
                    {
                        replyString = "proc_Reports_Chat_QueueGroupPerformanceByQueue";
                        break;
                    }
                case ReportIndentifiers.Chat_AgentByEventTime:
                    {
                        replyString = "proc_Reports_Chat_AgentByEventTime";
                        break;
                    }
                case ReportIndentifiers.Chat_AgentGroupByEventTime:
                    {
                        replyString = "proc_Reports_Chat_AgentGroupByEventTime";
                        break;
                    }
                case ReportIndentifiers.Chat_AgentPerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Chat_AgentPerformanceByAccountCode";
                        break;
                    }
                case ReportIndentifiers.Chat_AgentGroupPerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Chat_AgentGroupPerformanceByAccountCode";
                        break;
                    }
                case ReportIndentifiers.Chat_AgentPerformanceByMakeBusyReasonCode:
                    {
                        replyString = "proc_Reports_Chat_AgentPerformanceByMakeBusyReasonCode";
                        break;
                    }
                case ReportIndentifiers.Chat_AgentGroupPerformanceByMakeBusyReasonCode:
                    {
                        replyString = "proc_Reports_Chat_AgentGroupPerformanceByMakeBusyReasonCode";
                        break;
                    }
                // Chat and Email AgentGroupPerformanceByAgent are listed after the other channel
                // cases, not with their blocks. Case order has no effect, so each still returns
                // its own channel's procedure.
                case ReportIndentifiers.Chat_AgentGroupPerformanceByAgent:
                    {
                        replyString = "proc_Reports_Chat_AgentGroupPerformanceByAgent";
                        break;
                    }
                case ReportIndentifiers.Email_AgentGroupPerformanceByAgent:
                    {
                        replyString = "proc_Reports_Email_AgentGroupPerformanceByAgent";
                        break;
                    }
                // Email spectrum cases cover answer, interflow and talk: the group forms have
                // ByPeriod and ByQueue, and the single-queue forms have ByPeriod only. For
                // example, Email_QueueGroupTalkSpectrumByQueue returns
                // proc_Reports_Email_QueueGroupTalkSpectrumByQueue.
                case ReportIndentifiers.Email_QueueGroupAnswerSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Email_QueueGroupAnswerSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Email_QueueGroupAnswerSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Email_QueueGroupAnswerSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.Email_QueueGroupInterflowSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Email_QueueGroupInterflowSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Email_QueueGroupInterflowSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Email_QueueGroupInterflowSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.Email_QueueGroupTalkSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Email_QueueGroupTalkSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Email_QueueGroupTalkSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Email_QueueGroupTalkSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.Email_QueueAnswerSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Email_QueueAnswerSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Email_QueueInterflowSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Email_QueueInterflowSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Email_QueueTalkSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Email_QueueTalkSpectrumByPeriod";
                        break;
                    }
                // Chat spectrum cases include the abandon kind, which the Email block does not
                // list: group abandon, answer, interflow and talk in ByPeriod and ByQueue forms,
                // then single-queue abandon, answer and interflow by period. A Chat_ spectrum
                // member not listed here returns null from the default.
                case ReportIndentifiers.Chat_QueueGroupAbandonSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Chat_QueueGroupAbandonSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueGroupAbandonSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Chat_QueueGroupAbandonSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueGroupAnswerSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Chat_QueueGroupAnswerSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueGroupAnswerSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Chat_QueueGroupAnswerSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueGroupInterflowSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Chat_QueueGroupInterflowSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueGroupInterflowSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Chat_QueueGroupInterflowSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueGroupTalkSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Chat_QueueGroupTalkSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueGroupTalkSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Chat_QueueGroupTalkSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueAbandonSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Chat_QueueAbandonSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueAnswerSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Chat_QueueAnswerSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Chat_QueueInterflowSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Chat_QueueInterflowSpectrumByPeriod";
                        break;
                    }
                // The MM_ cases are the one place where the procedure name does not follow the
                // member name. The prefix becomes the MultiMedia segment, and the AgentGroup and
                // Agent words become EmployeeGroup and Employee, so
                // MM_AgentGroupPerformanceByAgentByQueue returns
                // proc_Reports_MultiMedia_EmployeeGroupPerformanceByEmployeeByQueue. Searching for
                // the member name will not find the procedure name.
                case ReportIndentifiers.MM_AgentGroupPerformanceByAgentByQueue:
                    {
                        replyString = "proc_Reports_MultiMedia_EmployeeGroupPerformanceByEmployeeByQueue";
                        break;
                    }
                // Here the same renaming applies: AgentGroup becomes EmployeeGroup and AgentShift
                // becomes EmployeeShift, under the MultiMedia segment, so the returned name shares
                // only its structure with the member name.
                case ReportIndentifiers.MM_AgentGroupPerformanceByAgentShift:
                    {
                        replyString = "proc_Reports_MultiMedia_EmployeeGroupPerformanceByEmployeeShift";
                        break;
                    }
                // The Fax_ cases mirror the Email_ cases one for one: nineteen members, each
                // mapped to the name with Fax in place of Email as the channel segment. For
                // example, Fax_AgentGroupByEventTime returns
                // proc_Reports_Fax_AgentGroupByEventTime.
                case ReportIndentifiers.Fax_QueuePerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Fax_QueuePerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.Fax_QueueGroupPerformanceByPeriod:
                    {
                        replyString = "proc_Reports_Fax_QueueGroupPerformanceByPeriod";
                        break;
                    }
                case ReportIndentifiers.Fax_QueueGroupPerformanceByQueue:
                    {
                        replyString = "proc_Reports_Fax_QueueGroupPerformanceByQueue";
                        break;
                    }
                case ReportIndentifiers.Fax_AgentByEventTime:
                    {
                        replyString = "proc_Reports_Fax_AgentByEventTime";
                        break;
                    }
                case ReportIndentifiers.Fax_AgentGroupByEventTime:
                    {
                        replyString = "proc_Reports_Fax_AgentGroupByEventTime";
                        break;
                    }
                case ReportIndentifiers.Fax_AgentPerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Fax_AgentPerformanceByAccountCode";
                        break;
                    }
                case ReportIndentifiers.Fax_AgentGroupPerformanceByAccountCode:
                    {
                        replyString = "proc_Reports_Fax_AgentGroupPerformanceByAccountCode";
                        break;
                    }
                case ReportIndentifiers.Fax_AgentPerformanceByMakeBusyReasonCode:
                    {
                        replyString = "proc_Reports_Fax_AgentPerformanceByMakeBusyReasonCode";
                        break;
                    }
                case ReportIndentifiers.Fax_AgentGroupPerformanceByMakeBusyReasonCode:
                    {
                        replyString = "proc_Reports_Fax_AgentGroupPerformanceByMakeBusyReasonCode";
                        break;
                    }
                // Unlike the Email and Chat blocks, Fax_AgentGroupPerformanceByAgent is listed
                // with the rest of its channel's cases. The mapping is the same: the prefix
                // becomes the Fax segment.
                case ReportIndentifiers.Fax_AgentGroupPerformanceByAgent:
                    {
                        replyString = "proc_Reports_Fax_AgentGroupPerformanceByAgent";
                        break;
                    }
                // Fax spectrum cases match the Email set exactly: answer, interflow and talk, with
                // ByPeriod and ByQueue forms for groups and ByPeriod only for single queues.
                case ReportIndentifiers.Fax_QueueGroupAnswerSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Fax_QueueGroupAnswerSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Fax_QueueGroupAnswerSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Fax_QueueGroupAnswerSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.Fax_QueueGroupInterflowSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Fax_QueueGroupInterflowSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Fax_QueueGroupInterflowSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Fax_QueueGroupInterflowSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.Fax_QueueGroupTalkSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Fax_QueueGroupTalkSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Fax_QueueGroupTalkSpectrumByQueue:
                    {
                        replyString = "proc_Reports_Fax_QueueGroupTalkSpectrumByQueue";
                        break;
                    }
                case ReportIndentifiers.Fax_QueueAnswerSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Fax_QueueAnswerSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Fax_QueueInterflowSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Fax_QueueInterflowSpectrumByPeriod";
                        break;
                    }
                case ReportIndentifiers.Fax_QueueTalkSpectrumByPeriod:
                    {
                        replyString = "proc_Reports_Fax_QueueTalkSpectrumByPeriod";
                        break;
                    }
                // The SmartChoice members carry no channel prefix, yet they map to the iQueue
                // segment, not Voice. So SmartChoicePortGroupByPort returns
                // proc_Reports_iQueue_SmartChoicePortGroupByPort, an exception to the rule that
                // unprefixed members go under Voice.
                case ReportIndentifiers.SmartChoicePortGroupByPort:
                    {
                        replyString = "proc_Reports_iQueue_SmartChoicePortGroupByPort";
                        break;
                    }
                case ReportIndentifiers.SmartChoiceLayerGroupByLayer:
                    {
                        replyString = "proc_Reports_iQueue_SmartChoiceLayerGroupByLayer";
                        break;
                    }
                // SmartChoiceLayerGroupByExitCode and SmartChoiceLayerGroupByLayer are two
                // breakdowns of the same layer group, and each returns its own iQueue procedure.
                case ReportIndentifiers.SmartChoiceLayerGroupByExitCode:
                    {
                        replyString = "proc_Reports_iQueue_SmartChoiceLayerGroupByExitCode";
                        break;
                    }
                // The two Custom-prefixed members map under the Voice segment, with the whole
                // member name, Custom prefix included, copied after proc_Reports_Voice_.
                case ReportIndentifiers.CustomDalnoTroQueueGroupPerformanceByQueue:
                    {
                        replyString = "proc_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue";
                        break;
                    }
                case ReportIndentifiers.CustomBrimeRaCustom4SightForecast:
                    {
                        replyString = "proc_Reports_Voice_CustomBrimeRaCustom4SightForecast";
                        break;
                    }
                // Any value without a case above, whether an unlisted enum member or an integer
                // cast to the enum, ends here. No exception is thrown, so a missing mapping shows
                // up only as a null result.
                default:
                    {
                        // Null is the only non-name result this method returns, so a caller can
                        // test for null to tell an unmapped report from a mapped one. No empty
                        // string is ever returned.
                        replyString = null;
                        break;
                    }
            }

            // The literal chosen by the switch is returned exactly as written, with no trimming,
            // case change, schema prefix or parameter text added.
            return replyString;
        }

    }

}
