/*
 * Loads, stores and runs one saved report request tied to an agent group and a date range,
 * building on ReportBase. Load reads the stored request through a stored-procedure command into a
 * typed dataset, fills the shared base fields through FillBaseProperties, then copies the
 * report-specific columns. SubmitForGeneration writes a base row plus a linked custom row.
 * Generate runs the report query from the agent group key and the two dates. All three paths share
 * the same date and key fields, which can be filled either by Load or through the public setters.
 */
using System;
using System.Data;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.DataAccess;
using jaltaRen.Lookup;
using Languages = jaltaRen.Lookup.Languages;
using States = jaltaRen.Lookup.States;
using Translation = jaltaRen.Lookup.Translation;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	public class ReportCustomBRIRERAAgentGroupData : ReportBase, IDateRange
	{
		#region private members
		private DateTime m_StartDate;
		private DateTime m_EndDate;
		private Guid m_AgentGroupKey;
		private string m_MediaServerName;
		private string m_Reporting;
		/// <summary>
		/// Short-date text of m_StartDate, set only by Load when the stored start date is not null;
		/// it stays null otherwise.
		/// </summary>
		private string m_StartDateString;
		private string m_EndDateString;

		/// <summary>
		/// Filled from the row's DeviceName column and returned by both DeviceName and
		/// AgentGroupName.
		/// </summary>
		private string m_AgentGroupName;

		#endregion

		#region constructors
		public ReportCustomBRIRERAAgentGroupData(Languages languageCode)
			: base(languageCode)
		{
		}
		public ReportCustomBRIRERAAgentGroupData()
		{
		}
		#endregion

		#region property bag properties
		/// <summary>
		/// The agent group name is shown as the device name in the UI property bag; it is null
		/// until Load succeeds.
		/// </summary>
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string DeviceName
		{
			get
			{
				return m_AgentGroupName;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		private string AgentGroupName
		{
			get
			{
				return m_AgentGroupName;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string StartDateString
		{
			get
			{
				return m_StartDateString;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public string EndDateString
		{
			get
			{
				return m_EndDateString;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string Reporting
		{
			get
			{
				return m_Reporting;
			}
		}
		[PropertyBag(PropertyBagPropertyTypes.UI)]
		public override string MediaServerName
		{
			get
			{
				return m_MediaServerName;
			}
		}
		#endregion

		#region public properties
		public DateTime StartDate
		{
			get { return m_StartDate; }
			set { m_StartDate = value; }
		}
		public DateTime EndDate
		{
			get { return m_EndDate; }
			set { m_EndDate = value; }
		}
		public Guid AgentGroupKey
		{
			get { return m_AgentGroupKey; }
			set { m_AgentGroupKey = value; }
		}
		#endregion

		#region protected/private methods
		/// <summary>
		/// Casts the generic row to the typed stored-procedure row, so a row from any other table
		/// throws InvalidCastException. Nullable columns are copied only when set, which leaves the
		/// earlier field values in place otherwise. The state, language and report keys are cast
		/// straight to their enums and also turned into display text by translators built for the
		/// current LanguageCode.
		/// </summary>
		protected override void FillBaseProperties(DataRow dataRow)
		{
			DSIGORAgentGroupDataReport.proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow r = (DSIGORAgentGroupDataReport.proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow)dataRow;
			if (!r.IsDataSetFileNameNull())
			{
				this.m_DataSetFileName = r.DataSetFileName;
			}
			this.m_ExcelDistIncludeChart = r.ExcelDistIncludeChart;
			{
				if (!r.IsExcelDistFKMailGroupNull())
				{
					this.m_ExcelDistMailGroupKey = r.ExcelDistFKMailGroup;
				}
				if (!r.IsExcelDistFKMailContactNull())
				{
					this.m_ExcelDistFKMailContact = r.ExcelDistFKMailContact;
				}
				if (!r.IsExcelDistEmailSpecifiedAddressNull())
				{
					this.m_ExcelDistEmailSpecifiedAddress = r.ExcelDistEmailSpecifiedAddress;
				}
			}
			this.m_ExcelDistPrintOut = r.ExcelDistPrintOut;
			this.m_ExcelDistPrintOutString = getTranslationForBool(r.ExcelDistPrintOut);
			if (!r.IsExcelMailGroupNameNull())
			{
				this.m_ExcelMailGroupName = r.ExcelMailGroupName;
			}
			if (!r.IsExcelMailContactNameNull())
			{
				this.m_ExcelDistMailContactString = r.ExcelMailContactName;
			}
			m_ExcelMailStateKey = (States)r.ExcelDistFKMailState;
			m_ExcelPrintStateKey = (States)r.ExcelDistFKPrintState;
			if (!r.IsFlatRequestDateNull())
			{
				this.m_FlatRequestDate = r.FlatRequestDate;
				m_FlatRequestDateString = r.FlatRequestDate.ToShortDateString();
			}
			this.m_LoginUserName = r.LoginUserName;
			this.m_OutputLanguageKey = (Languages)r.FKOutputLanguage;
			this.m_ReportIdentifier = (ReportIndentifiers)r.FKReport;
			this.m_ReportUniqueID = r.Pkey;
			if (!r.IsRequestDateNull())
			{
				this.m_RequestDate = r.RequestDate;
				m_RequestDateString = r.RequestDate.ToShortDateString();
			}
			if (!r.IsScheduleNameNull())
			{
				this.m_ScheduleName = r.ScheduleName;
			}
			if (!r.IsFKScheduleNull())
			{
				this.m_ScheduleUniqueID = r.FKSchedule;
			}
			this.m_StateKey = (States)r.FKState;
			this.m_UserKey = r.FKUser;

			// One translator variable is reused for three lookup tables: states first, then
			// language names, then report names.
			Translation.TranslatorBase ts = new Translation.States(base.LanguageCode);
			this.m_ExcelMailStateString = ts.getSingleStringValueForKey(r.ExcelDistFKMailState);
			this.m_ExcelPrintStateString = ts.getSingleStringValueForKey(r.ExcelDistFKPrintState);
			this.m_ReportStateString = ts.getSingleStringValueForKey(r.FKState);

			ts = new Translation.LanguageTypes(base.LanguageCode);
			this.m_OutputLanguageString = ts.getSingleStringValueForKey(r.FKOutputLanguage);

			ts = new Translation.ReportNames(base.LanguageCode);
			this.m_ReportName = ts.getSingleStringValueForKey(r.FKReport);
			m_NodeFamily = NodeFamilies.Reporting;

		}
		#endregion

		#region public methods
		/// <summary>
		/// Returns false when the procedure yields no rows for reportID. Otherwise it picks the row
		/// whose Pkey equals reportID and copies its values into this object.
		/// </summary>
		public override bool Load(Guid reportID)
		{
			DSIGORAgentGroupDataReport ds = new DSIGORAgentGroupDataReport();
			Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport();
			cmd.PIn_FKBaseReport = reportID;
			cmd.FillDataSet(ds, ds.proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport.TableName);
			if (ds.proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport.Rows.Count == 0)
			{
				return false;
			}
			DSIGORAgentGroupDataReport.proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow r2 = ds.proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport.FindByPkey(reportID);
			// When this option is on, the language switches to the report's output language before
			// FillBaseProperties, so every translation made afterwards uses that language.
			if (m_UseOutputLanguageToTranslate)
			{
				m_langCode = (Languages)r2.FKOutputLanguage;
				this.ChangeCulture();
			}
			FillBaseProperties(r2);
			// A null start or end date leaves both the DateTime field and its display string
			// unchanged.
			if (!r2.IsStartDateNull())
			{
				this.m_StartDate = r2.StartDate;
				m_StartDateString = r2.StartDate.ToShortDateString();
			}
			if (!r2.IsEndDateNull())
			{
				this.m_EndDate = r2.EndDate;
				m_EndDateString = r2.EndDate.ToShortDateString();

			}
			m_AgentGroupKey = r2.FKAgentGroup;
			m_AgentGroupName = r2.DeviceName;
			m_MediaServerName = r2.MediaServerName;
			m_Reporting = r2.Reporting;
			return true;
		}
		/// <summary>
		/// Builds a base row and a custom row in a new dataset with constraints turned off.
		/// FKBaseReport = row.Pkey links the custom row to its base row, and both rows go to the
		/// data layer in one call.
		/// </summary>
		public override void SubmitForGeneration()
		{
			DSReporting ds = new DSReporting();
			ds.EnforceConstraints = false;
			//create base report
			DSReporting.tblReport_BaseRow row = GetReportBaseRow(ds);
			DSReporting.tblReport_Custom_BRIRERAAgentGroupDataReportRow row3 = ds.tblReport_Custom_BRIRERAAgentGroupDataReport.NewtblReport_Custom_BRIRERAAgentGroupDataReportRow();
			row3.StartDate = m_StartDate;
			row3.EndDate = m_EndDate;
			row3.FKAgentGroup = m_AgentGroupKey;
			row3.FKBaseReport = row.Pkey;
			ds.tblReport_Base.Rows.Add(row);
			ds.tblReport_Custom_BRIRERAAgentGroupDataReport.Rows.Add(row3);
			ReportingDAL.AddCustomBRIRERAAgentGroupDataReport(ds);
		}
		/// <summary>
		/// Runs the report query straight from the current AgentGroupKey, StartDate and EndDate, so
		/// it works without Load as long as those properties have been set.
		/// </summary>
		public override DataSet Generate()
		{
			Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup();
			cmd.PIn_FKAgentGroup = this.AgentGroupKey;
			cmd.PIn_StartDate = this.StartDate;
			cmd.PIn_EndDate = this.EndDate;
			return cmd.ExecuteDataSet();
		}
		#endregion
	}
}
