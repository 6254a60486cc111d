/*
 * Holds a report request for a first device, a second device and a date range, plus the translated
 * strings shown for them. Load reads one stored-procedure row: it may first switch language, then
 * fills the shared report fields through FillBaseProperties, then the dates and both devices.
 * SubmitForGeneration writes a base row and a linked detail row into one DSReporting dataset and
 * passes it to ReportingDAL. Generate runs the report from the in-memory keys and dates, which
 * either Load, the property setters or SetFieldsForAutoDistribution can supply.
 */
using System;
using System.Data;
using jaltaRen.Lookup;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.EnterpriseServices.Reporting;
using jaltaRen.Lookup.Translation;
using jaltaRen.DataAccess.Commands;
using jaltaRen.DataAccess.Commands.Reporting;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	public class ReportSingleGUIDDeviceStartEndDateWithSecondIntDevice : ReportBase, IDateRange
	{

		// defined protected for DAO inheritance usage
		protected Guid m_DeviceKey;
		/// <summary>
		/// Cast from the integer FKDeviceType column on Load and cast back to int on
		/// SubmitForGeneration.
		/// </summary>
		private jaltaRen.Lookup.DeviceTypes	m_DeviceType;
		protected Guid m_SecondDeviceKey;
		private jaltaRen.Lookup.DeviceTypes	m_SecondDeviceType;

		/// <summary>
		/// Left at default(DateTime) when the row's date column is null, and the matching string
		/// field stays null.
		/// </summary>
		protected DateTime m_StartDate;
		protected DateTime m_EndDate;

		/// <summary>
		/// The display strings are set only by Load, so they stay null on an instance that was
		/// filled through setters or SetFieldsForAutoDistribution.
		/// </summary>
		private string m_DeviceTypeString;
		private string m_SecondDeviceTypeString;
		private string m_DeviceName;
		private string m_SecondDeviceName;
		private string m_Reporting;
		private string m_SecondDeviceReporting;
		/// <summary>
		/// Keeps its previous value when the MediaServerName column is null.
		/// </summary>
		private string m_MediaServerName;

		private string m_StartDateString;
		private string m_EndDateString;

		/// <summary>
		/// The language code goes to the base class; the translators in this class read it back
		/// through LanguageCode.
		/// </summary>
		public ReportSingleGUIDDeviceStartEndDateWithSecondIntDevice(jaltaRen.Lookup.Languages languageCode) : base(languageCode){}

		public ReportSingleGUIDDeviceStartEndDateWithSecondIntDevice() {}

		public jaltaRen.Lookup.DeviceTypes	DeviceType
		{
			get { return m_DeviceType;}
			set { m_DeviceType = value;}
		}

		public jaltaRen.Lookup.DeviceTypes	SecondDeviceType
		{
			get { return m_SecondDeviceType;}
			set { m_SecondDeviceType = value;}
		}


		/// <summary>
		/// Read-only, taken from the row's FirstName column during Load.
		/// </summary>
		[jaltaRen.Configuration.EnterpriseServices.Reporting.PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
		public override string DeviceName
		{
			get { return m_DeviceName;}
		}

		/// <summary>
		/// Read-only, taken from the row's Device2Name column during Load.
		/// </summary>
		[jaltaRen.Configuration.EnterpriseServices.Reporting.PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
		public string SecondDeviceName
		{
			get { return m_SecondDeviceName;}
		}

		[jaltaRen.Configuration.EnterpriseServices.Reporting.PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
		public string DeviceTypeString
		{
			get {return m_DeviceTypeString;}
		}

		[jaltaRen.Configuration.EnterpriseServices.Reporting.PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
		public string SecondDeviceTypeString
		{
			get {return m_SecondDeviceTypeString;}
		}

		[jaltaRen.Configuration.EnterpriseServices.Reporting.PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
		public override string Reporting
		{
			get { return m_Reporting;}
		}

		[jaltaRen.Configuration.EnterpriseServices.Reporting.PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
		public string SecondDeviceReporting
		{
			get { return m_SecondDeviceReporting;}
		}

		[jaltaRen.Configuration.EnterpriseServices.Reporting.PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
		public override string MediaServerName
		{
			get {return m_MediaServerName;}
		}

		public Guid DeviceKey
		{
			get	{ return m_DeviceKey;}
			set	{ m_DeviceKey = value;}
		}

		public Guid SecondDeviceKey
		{
			get	{ return m_SecondDeviceKey;}
			set	{ m_SecondDeviceKey = value;}
		}

		[jaltaRen.Configuration.EnterpriseServices.Reporting.PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
		public string StartDateString
		{
			get { return m_StartDateString;}
		}

		[jaltaRen.Configuration.EnterpriseServices.Reporting.PropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.UI)]
		public string EndDateString
		{
			get { return m_EndDateString; }
		}

		public DateTime StartDate
		{
			get { return m_StartDate;}
			set { m_StartDate = value;}
		}

		public DateTime	EndDate
		{
			get { return m_EndDate;}
			set {m_EndDate = value;}
		}

		protected override void FillBaseProperties(DataRow dataRow) 
		{
			// The cast accepts only rows of this typed procedure table; a row from any other table
			// throws InvalidCastException.
			DSSingleGUIDDeviceStartEndDateReportWithSecondIntDeviceReport.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow theRow = (DSSingleGUIDDeviceStartEndDateReportWithSecondIntDeviceReport.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow)dataRow;

			// Each nullable column is checked first because typed-row accessors throw
			// StrongTypingException on DBNull; a skipped field keeps its earlier value.
			if(!theRow.IsDataSetFileNameNull()) 
			{
				m_DataSetFileName = theRow.DataSetFileName;
			}

			// Read without a null check, so this column must hold a value.
			m_ExcelDistIncludeChart = theRow.ExcelDistIncludeChart;

			if(!theRow.IsExcelDistFKMailGroupNull()) 
			{
				m_ExcelDistMailGroupKey = theRow.ExcelDistFKMailGroup;
			}

			if(!theRow.IsExcelDistFKMailContactNull()) 
			{
				m_ExcelDistFKMailContact = theRow.ExcelDistFKMailContact;
			}

			if(!theRow.IsExcelDistEmailSpecifiedAddressNull()) 
			{
				m_ExcelDistEmailSpecifiedAddress = theRow.ExcelDistEmailSpecifiedAddress;
			}

			m_ExcelDistPrintOut = theRow.ExcelDistPrintOut;
			// The print-out flag is kept both as the bool and as its translated text.
			m_ExcelDistPrintOutString = getTranslationForBool(theRow.ExcelDistPrintOut);

			if(!theRow.IsExcelMailGroupNameNull()) 
			{
				m_ExcelMailGroupName = theRow.ExcelMailGroupName;
			}

			if(!theRow.IsExcelMailContactNameNull()) 
			{
				m_ExcelDistMailContactString = theRow.ExcelMailContactName;
			}

			// Integer keys are cast straight to enums; a value with no matching member still casts
			// and gives no error.
			m_ExcelMailStateKey = (jaltaRen.Lookup.States)theRow.ExcelDistFKMailState;
			m_ExcelPrintStateKey = (jaltaRen.Lookup.States)theRow.ExcelDistFKPrintState;

			if(!theRow.IsFlatRequestDateNull()) 
			{
				m_FlatRequestDate = theRow.FlatRequestDate;
				// ToShortDateString formats with the current culture's short date pattern.
				m_FlatRequestDateString = theRow.FlatRequestDate.ToShortDateString();
			}

			m_LoginUserName = theRow.LoginUserName;
			m_OutputLanguageKey = (jaltaRen.Lookup.Languages)theRow.FKOutputLanguage;
			m_ReportIdentifier = (jaltaRen.Lookup.ReportIndentifiers)theRow.FKReport;
			m_ReportUniqueID = theRow.Pkey;

			if(!theRow.IsRequestDateNull()) 
			{
				m_RequestDate = theRow.RequestDate;
				m_RequestDateString = theRow.RequestDate.ToShortDateString();
			}

			if(!theRow.IsScheduleNameNull()) 
			{
				m_ScheduleName = theRow.ScheduleName;
			}

			if(!theRow.IsFKScheduleNull()) 
			{
				m_ScheduleUniqueID = theRow.FKSchedule;
			}

			m_StateKey = (jaltaRen.Lookup.States)theRow.FKState;
			m_UserKey = theRow.FKUser;

			// One States translator serves all three state keys; each lookup family then gets its
			// own translator in the same LanguageCode.
			TranslatorBase translator = new jaltaRen.Lookup.Translation.States(LanguageCode);
			m_ExcelMailStateString =translator.getSingleStringValueForKey(theRow.ExcelDistFKMailState);
			m_ExcelPrintStateString =	translator.getSingleStringValueForKey(theRow.ExcelDistFKPrintState);
			m_ReportStateString = translator.getSingleStringValueForKey(theRow.FKState);

			translator = new jaltaRen.Lookup.Translation.LanguageTypes(LanguageCode);
			m_OutputLanguageString = translator.getSingleStringValueForKey(theRow.FKOutputLanguage);

			translator = new jaltaRen.Lookup.Translation.ReportNames(LanguageCode);
			m_ReportName = translator.getSingleStringValueForKey(theRow.FKReport);

			// Also read without a null check, like the other plain casts above.
			m_NodeFamily = (jaltaRen.Lookup.NodeFamilies)theRow.FKNodeFamily;
		}

		/// <summary>
		/// Returns false when the procedure returns no rows; otherwise fills every field and
		/// returns true.
		/// </summary>
		public override bool Load(Guid reportID)
		{

			DSSingleGUIDDeviceStartEndDateReportWithSecondIntDeviceReport dataSet = new DSSingleGUIDDeviceStartEndDateReportWithSecondIntDeviceReport();
			Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport loader = new Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport();
			loader.PIn_FKBaseReport = reportID;

			// Constraints are off, so the procedure result loads without the dataset's schema
			// constraint checks.
			dataSet.EnforceConstraints = false;
			loader.FillDataSet(dataSet, dataSet.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport.TableName);
			if (dataSet.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport.Rows.Count == 0) 
			{
				return false;
			}
			else
			{
				// The row is picked by its Pkey matching reportID, not by its position in the
				// table.
				DSSingleGUIDDeviceStartEndDateReportWithSecondIntDeviceReport.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow row = dataSet.proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport.FindByPkey(reportID);
				// The language is switched before FillBaseProperties and the translators run, so
				// every translated string uses the report's own output language.
				if(m_UseOutputLanguageToTranslate)
				{
					m_langCode = (jaltaRen.Lookup.Languages)row.FKOutputLanguage;
					ChangeCulture();
				}
				FillBaseProperties(row);

				if (!row.IsStartDateNull()) 
				{
					m_StartDate = row.StartDate;
					m_StartDateString = row.StartDate.ToShortDateString();
				}

				if (!row.IsEndDateNull()) 
				{
					m_EndDate = row.EndDate;
					m_EndDateString = row.EndDate.ToShortDateString();
				}

				m_DeviceKey = row.FKDevice;
				m_DeviceName = row.FirstName;
				m_DeviceType = (jaltaRen.Lookup.DeviceTypes)row.FKDeviceType;
				// A null second-device column is replaced with Guid.Empty in the row. When there
				// is no second device, m_SecondDeviceKey is therefore Guid.Empty, and Generate
				// passes it on.
				if(row.IsNull("FKSecondDevice"))
					row.FKSecondDevice = Guid.Empty;
				m_SecondDeviceKey = row.FKSecondDevice;
				m_SecondDeviceName = row.Device2Name;
				// Both second-device type and name are read with no null check.
				m_SecondDeviceType = (jaltaRen.Lookup.DeviceTypes)row.FKSecondDeviceType;

				if(!row.IsMediaServerNameNull()) 
				{
					m_MediaServerName = row.MediaServerName;
				}

				// Both reporting columns are read with no null check.
				m_Reporting = row.Reporting;
				m_SecondDeviceReporting = row.Device2Reporting;

				// One DeviceTypes translator turns both device type keys into text.
				TranslatorBase translator = new jaltaRen.Lookup.Translation.DeviceTypes(LanguageCode);
				m_DeviceTypeString = translator.getSingleStringValueForKey(row.FKDeviceType);
				m_SecondDeviceTypeString = translator.getSingleStringValueForKey(row.FKSecondDeviceType);
				return true;
			}
		}	

		public override void SubmitForGeneration() 
		{
			// Constraints are off so the detail row can be built and added without the dataset
			// checking its link to the base row.
			DSReporting dataSet = new DSReporting();
			dataSet.EnforceConstraints = false;
			// The detail row's FKBaseReport is set from this row's Pkey, tying the two rows
			// together.
			DSReporting.tblReport_BaseRow baseRow = GetReportBaseRow(dataSet);

			DSReporting.tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceRow deviceRow = dataSet.tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice.NewtblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceRow();
			// Dates that were never set go out as default(DateTime).
			deviceRow.StartDate	= m_StartDate;
			deviceRow.EndDate = m_EndDate;
			deviceRow.FKDevice = m_DeviceKey;
			deviceRow.FKDeviceType = (int)m_DeviceType;
			deviceRow.FKBaseReport = baseRow.Pkey;
			deviceRow.FKSecondDevice = m_SecondDeviceKey;
			deviceRow.FKSecondDeviceType = (int)m_SecondDeviceType;

			// The base row is added before the detail row, so the parent exists in the dataset
			// when its child is added.
			dataSet.tblReport_Base.Rows.Add(baseRow);

			dataSet.tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice.Rows.Add(deviceRow);
			ReportingDAL.AddSingleGUIDDeviceStartEndDateWithSecondIntDeviceReports(dataSet);
		}

		public override DataSet Generate()
		{
			// Uses only fields already in memory, so it needs no Load if the keys and dates were
			// set directly.
			return ReportingDAL.ExecuteSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport(m_DeviceKey, m_StartDate, m_EndDate, m_ReportIdentifier, m_SecondDeviceKey);
		}

		/// <summary>
		/// guidDeviceKey and guidDeviceType fill the first device; deviceKey and deviceType fill
		/// the second. m_langCode is assigned here without the culture change that Load makes.
		/// </summary>
		public void SetFieldsForAutoDistribution(Guid guidDeviceKey, jaltaRen.Lookup.DeviceTypes guidDeviceType, Guid deviceKey, jaltaRen.Lookup.DeviceTypes deviceType, string emailAddress, jaltaRen.Lookup.States emailState, jaltaRen.Lookup.Languages langCode)
		{
			//required for automatic distribution or the daos will be unimplemented
			m_SecondDeviceKey = deviceKey;
			m_SecondDeviceType = deviceType;
			m_ExcelDistEmailSpecifiedAddress = emailAddress;
			m_ExcelMailStateKey = emailState;
			m_langCode = langCode;
			m_DeviceKey = guidDeviceKey;
			m_DeviceType = guidDeviceType;

		}
	}
}
