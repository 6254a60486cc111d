/*
 * Turns a report identifier into the nine stored procedure names used to add, schedule, delete,
 * unschedule, set up Excel distribution for, fetch, fetch raw and update the status of that kind
 * of report. GetReportStoredProcedureNames first reduces the identifier to a report type through
 * Reporting.Utility. A switch on that type then fills a new StructReportProcedureNames, which is
 * returned by value. The struct only holds the nine strings and has no logic of its own. A type
 * that the switch leaves untouched comes back with every name null.
 */
using System.Collections;
using System.Data.OleDb;

namespace jaltaRen.Reporting.Data
{
	public partial class DataAccess
	{
		/// <summary>
		/// Works in two steps. The identifier becomes a report type, so identifiers that map to the
		/// same type get the same names, and the type then picks the nine names. There is no
		/// default branch and nothing is thrown, so an unhandled type yields a struct whose nine
		/// properties are all null. Example: a type of Queue returns AddProcedure
		/// "proc_AddStandardReport_Queue" and UpdateReportStatus
		/// "proc_UpdateIndividualReport_Standard_Queue".
		/// </summary>
		protected StructReportProcedureNames GetReportStoredProcedureNames (jaltaRen.Lookup.ReportIndentifiers eReportNumber)
		{
			// Holds the result of the identifier-to-type mapping. Only this value, not the
			// identifier itself, decides which case below runs.
			jaltaRen.Reporting.ReportType eReportType; 
			// Because this is a struct, new leaves every backing string null, and the caller
			// receives its own copy when it is returned.
			StructReportProcedureNames oReportProcedureNames;

			// This is the list of all of the stored
			// procedures that are used in the application.
			oReportProcedureNames = new StructReportProcedureNames();

			// Determine the type of report this is.
			eReportType = jaltaRen.Reporting.Utility.GetReportTypeForReportIdentifier (eReportNumber);

		#region "Select Case for report type"

			// Each case that assigns anything sets all nine properties. The order of assignments
			// inside a case doesn't matter, since the setters only store the string. A new report
			// type needs its own case with all nine names, because any property a case skips stays
			// null.
			switch (eReportType)
			{

				#region "Agent reports"

				// Standard types share one scheme. The first four names are
				// proc_AddStandardReport_, proc_AddStandardScheduledReport_,
				// proc_DeleteStandardReport_ and proc_DeleteStandardScheduledReport_ plus a
				// suffix. The other five are proc_AddExcelDistrubtion_Standard_,
				// proc_GetIndividualReportScheduleReport_Standard_,
				// proc_GetIndividualReport_Standard_, proc_GetIndividualRawReport_Standard_ and
				// proc_UpdateIndividualReport_Standard_ plus the same suffix, here Agent.
				case jaltaRen.Reporting.ReportType.Agent:
					// Each string has to match a stored procedure name character for character, so
					// a changed letter points at a different procedure.
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_Agent";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_Agent";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_Agent";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_Agent";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_Agent";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_Agent";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_Agent";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_Agent";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_Agent";
					break;

				// Differs from the Agent case only in the suffix, AgentGroup, which is applied the
				// same way to all nine names.
				case jaltaRen.Reporting.ReportType.AgentGroup:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_AgentGroup";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_AgentGroup";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_AgentGroup";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_AgentGroup";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_AgentGroup";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_AgentGroup";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_AgentGroup";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_AgentGroup";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_AgentGroup";
					break;
				#endregion

				#region "Custom reports - these are all custom"

				// Custom types put Custom where Standard types put Standard, and here the suffix
				// is not the same across the nine names. The add, schedule, delete and unschedule
				// names end in BRIRERAAgentGroup, while the other five end in
				// BRIRERAAgentGroupDataReport, so the set can't be built from one stem.
				case jaltaRen.Reporting.ReportType.CustomBrireraAgentGroupDataExport:
					oReportProcedureNames.AddProcedure = "proc_AddCustomReport_BRIRERAAgentGroup";
					oReportProcedureNames.AddToSchedule = "proc_AddCustomScheduledReport_BRIRERAAgentGroup";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteCustomReport_BRIRERAAgentGroup";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteCustomScheduledReport_BRIRERAAgentGroup";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Custom_BRIRERAAgentGroupDataReport";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Custom_BRIRERAAgentGroupDataReport";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Custom_BRIRERAAgentGroupDataReport";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Custom_BRIRERAAgentGroupDataReport";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Custom_BRIRERAAgentGroupDataReport";
					break;

				// Same split as the agent group case: the first four names end in
				// BRIRERAQueueGroup and the last five in BRIRERAQueueGroupDataReport.
				case jaltaRen.Reporting.ReportType.CustomBrireraQueueGroupDataExport:
					oReportProcedureNames.AddProcedure = "proc_AddCustomReport_BRIRERAQueueGroup";
					oReportProcedureNames.AddToSchedule = "proc_AddCustomScheduledReport_BRIRERAQueueGroup";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteCustomReport_BRIRERAQueueGroup";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteCustomScheduledReport_BRIRERAQueueGroup";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Custom_BRIRERAQueueGroupDataReport";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Custom_BRIRERAQueueGroupDataReport";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Custom_BRIRERAQueueGroupDataReport";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Custom_BRIRERAQueueGroupDataReport";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Custom_BRIRERAQueueGroupDataReport";
					break;

				// All nine names share the suffix DNISGroupbyAreaCodebyDNIS, with a lower-case
				// "by", unlike the enum member's ByAreaCodeByDNIS.
				case jaltaRen.Reporting.ReportType.CustomDNISGroupByAreaCodeByDNIS:
					oReportProcedureNames.AddProcedure = "proc_AddCustomReport_DNISGroupbyAreaCodebyDNIS";
					oReportProcedureNames.AddToSchedule = "proc_AddCustomScheduledReport_DNISGroupbyAreaCodebyDNIS";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteCustomReport_DNISGroupbyAreaCodebyDNIS";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteCustomScheduledReport_DNISGroupbyAreaCodebyDNIS";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Custom_DNISGroupbyAreaCodebyDNIS";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Custom_DNISGroupbyAreaCodebyDNIS";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Custom_DNISGroupbyAreaCodebyDNIS";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Custom_DNISGroupbyAreaCodebyDNIS";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Custom_DNISGroupbyAreaCodebyDNIS";
					break;

				// The enum member is CustomBrimeRaCustom4SightForecast, but all nine names use the
				// shorter suffix BrimeRa4Sight.
				case jaltaRen.Reporting.ReportType.CustomBrimeRaCustom4SightForecast:
					oReportProcedureNames.AddProcedure = "proc_AddCustomReport_BrimeRa4Sight";
					oReportProcedureNames.AddToSchedule = "proc_AddCustomScheduledReport_BrimeRa4Sight";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteCustomReport_BrimeRa4Sight";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteCustomScheduledReport_BrimeRa4Sight";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Custom_BrimeRa4Sight";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Custom_BrimeRa4Sight";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Custom_BrimeRa4Sight";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Custom_BrimeRa4Sight";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Custom_BrimeRa4Sight";
					break;

				// The first four names use BusinessLineByQueueSummary. The Excel, schedule-report,
				// single, raw and status names use BusinessLinePerformanceByQueue instead, so a
				// search on either suffix finds only part of this set.
				case jaltaRen.Reporting.ReportType.CustomBusinessLineByQueueSummary:
					oReportProcedureNames.AddProcedure = "proc_AddCustomReport_BusinessLineByQueueSummary";
					oReportProcedureNames.AddToSchedule = "proc_AddCustomScheduledReport_BusinessLineByQueueSummary";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteCustomReport_BusinessLineByQueueSummary";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteCustomScheduledReport_BusinessLineByQueueSummary";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Custom_BusinessLinePerformanceByQueue";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Custom_BusinessLinePerformanceByQueue";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Custom_BusinessLinePerformanceByQueue";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Custom_BusinessLinePerformanceByQueue";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Custom_BusinessLinePerformanceByQueue";
					break;

				// Same split as the queue summary case: BusinessLineByPeriod on the first four
				// names, and BusinessLinePerformanceByPeriod on the last five.
				case jaltaRen.Reporting.ReportType.CustomBusinessLineByPeriod:
					oReportProcedureNames.AddProcedure = "proc_AddCustomReport_BusinessLineByPeriod";
					oReportProcedureNames.AddToSchedule = "proc_AddCustomScheduledReport_BusinessLineByPeriod";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteCustomReport_BusinessLineByPeriod";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteCustomScheduledReport_BusinessLineByPeriod";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Custom_BusinessLinePerformanceByPeriod";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Custom_BusinessLinePerformanceByPeriod";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Custom_BusinessLinePerformanceByPeriod";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Custom_BusinessLinePerformanceByPeriod";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Custom_BusinessLinePerformanceByPeriod";
					break;

				// All nine names share the suffix BenefitAndProvider, which is the enum member
				// without its Custom prefix.
				case jaltaRen.Reporting.ReportType.CustomBenefitAndProvider:
					oReportProcedureNames.AddProcedure = "proc_AddCustomReport_BenefitAndProvider";
					oReportProcedureNames.AddToSchedule = "proc_AddCustomScheduledReport_BenefitAndProvider";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteCustomReport_BenefitAndProvider";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteCustomScheduledReport_BenefitAndProvider";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Custom_BenefitAndProvider";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Custom_BenefitAndProvider";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Custom_BenefitAndProvider";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Custom_BenefitAndProvider";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Custom_BenefitAndProvider";
					break;
				#endregion

				#region "DNIS reports"

				// Uses the standard scheme with a suffix equal to the enum member name, DNIS.
				case jaltaRen.Reporting.ReportType.DNIS:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_DNIS";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_DNIS";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_DNIS";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_DNIS";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_DNIS";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_DNIS";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_DNIS";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_DNIS";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_DNIS";
					break;

				// Suffix DNISGroup, equal to the enum member name, on all nine names.
				case jaltaRen.Reporting.ReportType.DNISGroup:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_DNISGroup";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_DNISGroup";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_DNISGroup";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_DNISGroup";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_DNISGroup";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_DNISGroup";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_DNISGroup";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_DNISGroup";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_DNISGroup";
					break;
				#endregion

				#region "Employee reports"

				// Standard scheme with the suffix Employee. Its group variant follows with
				// EmployeeGroup.
				case jaltaRen.Reporting.ReportType.Employee:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_Employee";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_Employee";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_Employee";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_Employee";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_Employee";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_Employee";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_Employee";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_Employee";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_Employee";
					break;

				case jaltaRen.Reporting.ReportType.EmployeeGroup:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_EmployeeGroup";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_EmployeeGroup";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_EmployeeGroup";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_EmployeeGroup";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_EmployeeGroup";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_EmployeeGroup";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_EmployeeGroup";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_EmployeeGroup";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_EmployeeGroup";
					break;
				#endregion

				#region "Extension reports"
				
				// Standard scheme whose suffix is the enum member name, Extension.
				case jaltaRen.Reporting.ReportType.Extension:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_Extension";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_Extension";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_Extension";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_Extension";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_Extension";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_Extension";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_Extension";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_Extension";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_Extension";
					break;

				// Suffix ExtensionGroup, following the Extension case exactly.
				case jaltaRen.Reporting.ReportType.ExtensionGroup:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_ExtensionGroup";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_ExtensionGroup";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_ExtensionGroup";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_ExtensionGroup";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_ExtensionGroup";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_ExtensionGroup";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_ExtensionGroup";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_ExtensionGroup";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_ExtensionGroup";
					break;
				#endregion

				#region "4Sight reports"

				// The ForeSight member maps to the suffix 4Sight, so the enum spelling and the
				// procedure spelling differ. For example, AddProcedure becomes
				// "proc_AddStandardReport_4Sight".
				case jaltaRen.Reporting.ReportType.ForeSight:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_4Sight";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_4Sight";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_4Sight";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_4Sight";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_4Sight";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_4Sight";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_4Sight";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_4Sight";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_4Sight";
					break;

				// ForeSightGroup maps to the suffix 4SightGroup in the same way.
				case jaltaRen.Reporting.ReportType.ForeSightGroup:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_4SightGroup";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_4SightGroup";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_4SightGroup";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_4SightGroup";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_4SightGroup";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_4SightGroup";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_4SightGroup";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_4SightGroup";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_4SightGroup";
					break;
				#endregion

				#region "Queue reports"
				
				// Worked example of the scheme: Queue gives
				// "proc_AddStandardScheduledReport_Queue" for AddToSchedule and
				// "proc_GetIndividualRawReport_Standard_Queue" for the raw fetch.
				case jaltaRen.Reporting.ReportType.Queue:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_Queue";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_Queue";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_Queue";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_Queue";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_Queue";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_Queue";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_Queue";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_Queue";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_Queue";
					break;

				// Suffix QueueGroup, matching the enum member.
				case jaltaRen.Reporting.ReportType.QueueGroup:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_QueueGroup";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_QueueGroup";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_QueueGroup";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_QueueGroup";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_QueueGroup";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_QueueGroup";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_QueueGroup";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_QueueGroup";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_QueueGroup";
					break;
				#endregion

				#region "Team reports"

				// Unlike the neighbouring regions, the Team region holds a single case with no
				// group counterpart.
				case jaltaRen.Reporting.ReportType.Team:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_Team";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_Team";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_Team";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_Team";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_Team";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_Team";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_Team";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_Team";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_Team";
					break;
				#endregion

				#region "Trunk reports"
				
				// Standard scheme with the suffix Trunk.
				case jaltaRen.Reporting.ReportType.Trunk:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_Trunk";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_Trunk";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_Trunk";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_Trunk";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_Trunk";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_Trunk";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_Trunk";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_Trunk";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_Trunk";
					break;

				// Suffix TrunkGroup, matching the enum member.
				case jaltaRen.Reporting.ReportType.TrunkGroup:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_TrunkGroup";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_TrunkGroup";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_TrunkGroup";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_TrunkGroup";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_TrunkGroup";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_TrunkGroup";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_TrunkGroup";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_TrunkGroup";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_TrunkGroup";
					break;
				#endregion

				#region "iQUEUE SmartChoice reports"
				
				// The iQueueSmartChoice members drop the iQueue prefix, so ExitCode gives the
				// suffix SmartChoiceExitCode in all nine standard names.
				case jaltaRen.Reporting.ReportType.iQueueSmartChoiceExitCode:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_SmartChoiceExitCode";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_SmartChoiceExitCode";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_SmartChoiceExitCode";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_SmartChoiceExitCode";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_SmartChoiceExitCode";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_SmartChoiceExitCode";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_SmartChoiceExitCode";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_SmartChoiceExitCode";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_SmartChoiceExitCode";
					break;

				// LayerGroup gives the suffix SmartChoiceLayerGroup. No single-layer case sits
				// beside it, whereas Port below is paired with PortGroup.
				case jaltaRen.Reporting.ReportType.iQueueSmartChoiceLayerGroup:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_SmartChoiceLayerGroup";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_SmartChoiceLayerGroup";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_SmartChoiceLayerGroup";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_SmartChoiceLayerGroup";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_SmartChoiceLayerGroup";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_SmartChoiceLayerGroup";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_SmartChoiceLayerGroup";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_SmartChoiceLayerGroup";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_SmartChoiceLayerGroup";
					break;
				// Suffix SmartChoicePort, built from the enum member without its iQueue prefix.
				case jaltaRen.Reporting.ReportType.iQueueSmartChoicePort:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_SmartChoicePort";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_SmartChoicePort";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_SmartChoicePort";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_SmartChoicePort";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_SmartChoicePort";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_SmartChoicePort";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_SmartChoicePort";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_SmartChoicePort";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_SmartChoicePort";
					break;

				// Suffix SmartChoicePortGroup, built the same way as the Port case.
				case jaltaRen.Reporting.ReportType.iQueueSmartChoicePortGroup:
					oReportProcedureNames.AddProcedure = "proc_AddStandardReport_SmartChoicePortGroup";
					oReportProcedureNames.AddToSchedule = "proc_AddStandardScheduledReport_SmartChoicePortGroup";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteStandardReport_SmartChoicePortGroup";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteStandardScheduledReport_SmartChoicePortGroup";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Standard_SmartChoicePortGroup";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Standard_SmartChoicePortGroup";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Standard_SmartChoicePortGroup";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Standard_SmartChoicePortGroup";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Standard_SmartChoicePortGroup";
					break;
				#endregion

				#region "Custom reports"

				// Keeps one suffix, DalnoTroQueueGroupPerformanceByQueue, across all nine Custom
				// names, with the enum's Custom prefix dropped as in the other custom cases.
				case jaltaRen.Reporting.ReportType.CustomDalnoTroQueueGroupPerformanceByQueue:
					oReportProcedureNames.AddProcedure = "proc_AddCustomReport_DalnoTroQueueGroupPerformanceByQueue";
					oReportProcedureNames.AddToSchedule = "proc_AddCustomScheduledReport_DalnoTroQueueGroupPerformanceByQueue";
					oReportProcedureNames.DeleteProcedure = "proc_DeleteCustomReport_DalnoTroQueueGroupPerformanceByQueue";
					oReportProcedureNames.DeleteFromScheduleProcedure = "proc_DeleteCustomScheduledReport_DalnoTroQueueGroupPerformanceByQueue";
					oReportProcedureNames.AddExcelDistributionRule = "proc_AddExcelDistrubtion_Custom_DalnoTroQueueGroupPerformanceByQueue";
					oReportProcedureNames.GetSingleReportScheduleReport = "proc_GetIndividualReportScheduleReport_Custom_DalnoTroQueueGroupPerformanceByQueue";
					oReportProcedureNames.GetSingleReport = "proc_GetIndividualReport_Custom_DalnoTroQueueGroupPerformanceByQueue";
					oReportProcedureNames.GetSingleRawReportStandardReport = "proc_GetIndividualRawReport_Custom_DalnoTroQueueGroupPerformanceByQueue";
					oReportProcedureNames.UpdateReportStatus = "proc_UpdateIndividualReport_Custom_DalnoTroQueueGroupPerformanceByQueue";
					break;

				// This case matches but assigns nothing. The returned struct has all nine names
				// null, the same result as a type with no case at all, so a caller can tell only
				// by checking for null.
				case jaltaRen.Reporting.ReportType.CustomQueuePerfByPeriodWithWrapUp:
					break;

				// Empty in the same way as the queue variant above, so every property of the
				// result is null.
				case jaltaRen.Reporting.ReportType.CustomQueueGroupPerfByPeriodWithWrapUp:
					break;
				#endregion

			}
		#endregion
			// Returns a copy of the struct, so changes the caller makes to it don't reach any
			// other copy.
			return oReportProcedureNames;

		}


		/// <summary>
		/// Nine independent string slots, one per database operation on a report. As a struct it is
		/// copied on assignment and on return, so setting a property on a copy leaves the original
		/// unchanged. A default instance has every property null. Being protected, it is usable
		/// only inside DataAccess and classes derived from it.
		/// </summary>
		protected struct StructReportProcedureNames
		{
			#region "Private Variables"

			/// <summary>
			/// Backing fields start null until a setter runs.
			/// </summary>
			private string m_AddProcedure;
			private string m_DeleteProcedure;
			/// <summary>
			/// Backs the AddToSchedule property. Its name differs from the property's, unlike the
			/// other eight field and property pairs.
			/// </summary>
			private string m_AddToScheduleProcedure;
			private string m_DeleteFromScheduleProcedure;
			private string m_AddExcelDistributionRule;
			private string m_GetSingleReportScheduleReport;
			/// <summary>
			/// Holds the raw-report procedure for Custom types too, despite Standard in the name,
			/// as the custom cases show.
			/// </summary>
			private string m_GetSingleRawReportStandardReport;
			private string m_GetSingleReport;
			private string m_UpdateReportStatus;						
			#endregion

			/// <summary>
			/// Plain pass-through property with no checks, so a null or empty string is stored as
			/// given. The switch fills it with a proc_UpdateIndividualReport_ name.
			/// </summary>
			public string UpdateReportStatus
			{
				get
				{
					return m_UpdateReportStatus;
				}
				set
				{
					m_UpdateReportStatus = value;
				}
			}
		
			/// <summary>
			/// Filled by every non-empty case with a proc_GetIndividualRawReport_ name, followed by
			/// Standard_ or Custom_ and the suffix.
			/// </summary>
			public string GetSingleRawReportStandardReport
			{
				get
				{
					return m_GetSingleRawReportStandardReport;
				}
				set
				{
					m_GetSingleRawReportStandardReport = value;
				}
			}
		
			/// <summary>
			/// Holds proc_GetIndividualReport_ followed by Standard_ or Custom_ and the type's
			/// suffix.
			/// </summary>
			public string GetSingleReport
			{
				get
				{
					return m_GetSingleReport;
				}
				set
				{
					m_GetSingleReport = value;
				}
			}
		
			/// <summary>
			/// Holds the proc_GetIndividualReportScheduleReport_ name for the type, built like the
			/// other five trailing names.
			/// </summary>
			public string GetSingleReportScheduleReport
			{
				get
				{
					return m_GetSingleReportScheduleReport;
				}
				set
				{
					m_GetSingleReportScheduleReport = value;
				}
			}
		
			/// <summary>
			/// The property says Distribution, while every value assigned to it spells Distrubtion,
			/// as in proc_AddExcelDistrubtion_Standard_Queue.
			/// </summary>
			public string AddExcelDistributionRule
			{
				get
				{
					return m_AddExcelDistributionRule;
				}
				set
				{
					m_AddExcelDistributionRule = value;
				}
			}

			#region "Public properties"
			
			/// <summary>
			/// For Standard types this is proc_AddStandardReport_ plus the suffix, and for Custom
			/// types proc_AddCustomReport_ plus the suffix.
			/// </summary>
			public string AddProcedure
			{
				get
				{
					return m_AddProcedure;
				}
				set
				{
					m_AddProcedure = value;
				}
			}
		
			/// <summary>
			/// Counterpart of AddProcedure, built the same way with Delete in place of Add.
			/// </summary>
			public string DeleteProcedure
			{
				get
				{
					return m_DeleteProcedure;
				}
				set
				{
					m_DeleteProcedure = value;
				}
			}
		
			/// <summary>
			/// Returns m_AddToScheduleProcedure. Values take the form
			/// proc_AddStandardScheduledReport_ or proc_AddCustomScheduledReport_ plus the suffix.
			/// </summary>
			public string AddToSchedule
			{
				get
				{
					return m_AddToScheduleProcedure;
				}
				set
				{
					m_AddToScheduleProcedure = value;
				}
			}

			/// <summary>
			/// Holds proc_DeleteStandardScheduledReport_ or proc_DeleteCustomScheduledReport_ plus
			/// the suffix. Like the rest, it is null for the two empty wrap-up cases and for any
			/// unhandled type.
			/// </summary>
			public string DeleteFromScheduleProcedure
			{
				get
				{
					return m_DeleteFromScheduleProcedure;
				}
				set
				{
					m_DeleteFromScheduleProcedure = value;
				}
			}
			#endregion
		}
	}
}
