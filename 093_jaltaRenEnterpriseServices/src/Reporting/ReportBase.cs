using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using System.Data.SqlTypes;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.ResourceManagerNS;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common;
using Languages = jaltaRen.Lookup.Languages;
using States = jaltaRen.Configuration.EnterpriseServices.Reporting.Types.States;


namespace jaltaRen.Configuration.EnterpriseServices.Reporting 
{
	/// <summary>
	/// Provides common report properties and behaviors for all reports.
	/// </summary>
	public abstract class ReportBase : IClientReportDisplayItem
	{

		/// <summary>
		/// Report type value of a flexible report.
		/// </summary>
		private const short FlexibleReportType = 1;
		/// <summary>
		/// Report type value of an RDL report.
		/// </summary>
		private const short RDLReportType = 2;
		/// <summary>
		/// Report type value when no report type is set.
		/// </summary>
		private const int UndefinedReportType = 0;

		/// <summary>
		/// Holds PropertyBag items.
		/// </summary>
		protected DSReportPropertyBag m_PropertyBag = new DSReportPropertyBag(); 

		//*********************************************************************************************
		//*********************************************************************************************
		//***********************                Data Members                  ************************
		//*********************************************************************************************
		//*********************************************************************************************

		/// <summary>
		/// ID of a flexible report if that is the type of report being generated.
		/// </summary>
		protected Guid m_FlexibleReportIdentifier;


		/// <summary>
		/// Should all labels be output in the speicfied Output Language of this report?
		/// </summary>
		protected bool m_UseOutputLanguageToTranslate;
		/// <summary>
		/// ID of the report
		/// </summary>
		protected Guid m_ReportUniqueID;

		/// <summary>
		/// Used to hold PFResourceManager instance
		/// </summary>
		protected PFResourceManager rm = new PFResourceManager();

		/// <summary>
		/// ID of the report (from core lookup)
		/// </summary>
		protected ReportIndentifiers m_ReportIdentifier;
		/// <summary>
		/// Name of the report.
		/// </summary>
		protected string m_ReportName = string.Empty;
		/// <summary>
		/// Key of the schedule if the report was generated via a schedule.
		/// </summary>
		protected Guid m_ScheduleUniqueID;

		/// <summary>
		/// Name of the schedule if the report was generated via a schedule.
		/// </summary>
		protected string m_ScheduleName;
		/// <summary>
		/// Date when report was requested.
		/// </summary>
		protected System.DateTime m_RequestDate;
		/// <summary>
		/// Date when report was requested in string format.
		/// </summary>
		protected string m_RequestDateString;
		/// <summary>
		/// Stripped date when report was requested.
		/// </summary>
		protected System.DateTime m_FlatRequestDate;
		/// <summary>
		/// Stripped date when report was requested in string format.
		/// </summary>
		protected string m_FlatRequestDateString;
		/// <summary>
		/// Key of user who requested report.
		/// </summary>
		protected Guid m_UserKey;
		/// <summary>
		/// Login name of user requesting report.
		/// </summary>
		protected string m_LoginUserName;
		/// <summary>
		/// Stte of the report.
		/// </summary>
		protected jaltaRen.Lookup.States m_StateKey;
		/// <summary>
		/// String of the state of the report.
		/// </summary>
		protected string m_ReportStateString;
		/// <summary>
		/// Output language of the report.
		/// </summary>
		protected Languages m_OutputLanguageKey;
		/// <summary>
		/// String of the output language of the report.
		/// </summary>
		protected string m_OutputLanguageString;
		/// <summary>
		/// Name of the DataSet file for this report.
		/// </summary>
		protected string m_DataSetFileName;
		/// <summary>
		/// Name of the mail group to Excel Distribute.
		/// </summary>
		protected string m_ExcelMailGroupName;
		/// <summary>
		/// Key of the mail group to Excel distribute.
		/// </summary>
		protected Guid m_ExcelDistMailGroupKey = Guid.Empty;
		/// <summary>
		/// User contact to Excel distribute.
		/// </summary>
		protected Guid m_ExcelDistFKMailContact = Guid.Empty;
		/// <summary>
		/// User contact to Excel distribute in string format.
		/// </summary>
		protected string m_ExcelDistMailContactString = string.Empty;
		/// <summary>
		/// Have charts been requested on an Excel distribution of this report?
		/// </summary>
		protected bool m_ExcelDistIncludeChart;
		/// <summary>
		/// Has an Excel distribution IncludeChart been requested in string format?
		/// </summary>
		protected string m_ExcelDistIncludeChartString;
		/// <summary>
		/// Has an Excel distribution PrintOut been requested on this report?
		/// </summary>
		protected bool m_ExcelDistPrintOut;
		/// <summary>
		/// Has an Excel distribution PrintOut been requested in string format?
		/// </summary>
		protected string m_ExcelDistPrintOutString;
		/// <summary>
		/// Key of the Excel distribution print state.
		/// </summary>
		protected jaltaRen.Lookup.States m_ExcelPrintStateKey;
		/// <summary>
		/// String of the Excel distribution print state.
		/// </summary>
		protected string m_ExcelPrintStateString;
		/// <summary>
		/// Key of the Excec distribution mail state.
		/// </summary>
		protected jaltaRen.Lookup.States m_ExcelMailStateKey;
		/// <summary>
		/// String of the Excel distribution mail state.
		/// </summary>
		protected string m_ExcelMailStateString;
		/// <summary>
		/// Node family of the report.
		/// </summary>
		protected NodeFamilies m_NodeFamily;

		/// <summary>
		/// The email addres for an excel distribution report if specified.
		/// </summary>
		protected string m_ExcelDistEmailSpecifiedAddress;

		/// <summary>
		/// The Render Type of this report.
		/// </summary>
		protected jaltaRen.RDL.Render.RenderType m_renderType;

		/// <summary>
		/// What type of report is this. Report, flexible report, or RDL report.
		/// </summary>
		protected int m_ReportType;
		private ILicenseService m_licenseService;

		protected Languages m_langCode;

		/// <summary>
		/// Holds the language culture of the calling thread
		/// </summary>
		protected CultureInfo currentCulture;

		/// <summary>
		/// Holds the formatting culture of the calling thread
		/// </summary>
		private CultureInfo currentFormatCulture;

		//*********************************************************************************************
		//*********************************************************************************************
		//***********************                Subclass API                  ************************
		//*********************************************************************************************
		//*********************************************************************************************	

		protected ReportBase(Languages languageCode)
		{
			m_langCode = languageCode;
		}

		protected ReportBase()
		{
			// The parameterless path turns on output-language translation. The language-code
			// constructors leave it false.
			m_UseOutputLanguageToTranslate = true;
		}

		// Added for the BAl for serialization sake. 
		protected ReportBase(Guid reportID, Languages languageCode, PropertyBagPropertyTypes propType)
		{
			// Sets the culture before loading so that translated text filled during Load and the
			// property bag uses the report's language. The caller restores it with ResetCulture.
			m_langCode = languageCode;
			ChangeCulture();
			Load(reportID);
			FillPropertyBag(propType);
		}


		protected string getTranslationForBool(bool bln)
		{
			TranslatorBase tb = new TrueOrFalse(m_langCode);
			// The bool is passed as 0 or 1, so the TrueOrFalse lookup must have entries for both
			// keys.
			return tb.getSingleStringValueForKey(Convert.ToInt16(bln));
		}

		/// <summary>
		/// Load a ReportBase based on the ReportUniqueID.
		/// </summary>
		public abstract bool Load(Guid reportID);

		/// <summary>
		/// Submit this report for generation by the report renderer.
		/// </summary>
		public abstract void SubmitForGeneration();

		/// <summary>
		/// Fill the base properties of a report based on a passed in DataRow.
		/// </summary>
		/// <param name="dataRow"></param>
		protected abstract void FillBaseProperties(DataRow dataRow);

		/// <summary>
		/// Gets the device name of this report.
		/// </summary>
		public abstract string DeviceName
		{
			get;
		}

		/// <summary>
		/// Gets the media server name of this report.
		/// </summary>
		public abstract string MediaServerName
		{
			get;
		}

		/// <summary>
		/// Gets the reporting value of this report.
		/// </summary>
		public abstract string Reporting
		{
			get;
		}

		/// <summary>
		/// Fill a tblReport_Base row for a report, and return it to the caller.  
		/// Generic across all reports.
		/// </summary>
		/// <param name="ds"></param>
		/// <returns></returns>
		protected DSReporting.tblReport_BaseRow GetReportBaseRow(DSReporting ds)
		{
			

			// Builds a new tblReport_Base row for a fresh request. The row is returned, not added,
			// so the caller must add it to ds.tblReport_Base and save it. Every call gets a new
			// Pkey from Guid.NewGuid, so two calls yield two separate report requests.
			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.tblReport_BaseRow row = ds.tblReport_Base.NewtblReport_BaseRow();

			Guid newID = System.Guid.NewGuid();

			row.Pkey = newID;

			//Exc dist mail group
			//Exc dist mail contact
			if(
				(!m_ExcelDistMailGroupKey.Equals(Guid.Empty)) || 
				(!m_ExcelDistFKMailContact.Equals(Guid.Empty)) ||
				(!string.IsNullOrEmpty(m_ExcelDistEmailSpecifiedAddress))
				)
			{

				// mail group
				if(!m_ExcelDistMailGroupKey.Equals(Guid.Empty))
				{
					row.ExcelDistFKMailGroup = m_ExcelDistMailGroupKey;
				}
				else
				{
					row.SetExcelDistFKMailGroupNull();
				}
				// speciifed address
				if (!string.IsNullOrEmpty(m_ExcelDistEmailSpecifiedAddress))
				{
					row.ExcelDistEmailSpecifiedAddress = m_ExcelDistEmailSpecifiedAddress;
				}
				else
				{
					row.SetExcelDistEmailSpecifiedAddressNull();
				}
				// contact
				if (!m_ExcelDistFKMailContact.Equals(Guid.Empty))
				{
					row.ExcelDistFKMailContact = m_ExcelDistFKMailContact;
				}
				else
				{
					row.SetExcelDistFKMailContactNull();
				}
					
							
				// in this case the state is:
				// Requested
				row.ExcelDistFKMailState = 1;
			}
			else
			{
				row.SetExcelDistFKMailContactNull();
				row.SetExcelDistEmailSpecifiedAddressNull();
				row.SetExcelDistFKMailGroupNull();
				// With no recipient, the state is 0 unless it is already NotRequested. In that
				// case the enum value itself is stored.
				if(m_ExcelMailStateKey != jaltaRen.Lookup.States.Off)
				{
					row.ExcelDistFKMailState = 0;
				}
				else
				{
					row.ExcelDistFKMailState = (int)m_ExcelMailStateKey;
				}
				
			}
			//Exc dist include chart
			row.ExcelDistIncludeChart = m_ExcelDistIncludeChart;
			//Exc dist print out
			row.ExcelDistPrintOut = m_ExcelDistPrintOut;

			if(m_ExcelDistPrintOut)
			{
				row.ExcelDistFKPrintState = 1;
			}
			else
			{
				row.ExcelDistFKPrintState = 0;
			}
				
			//output language
			row.FKOutputLanguage = (int)m_OutputLanguageKey;
			//FKReporttype
			row.FKReport = (int)m_ReportIdentifier;
			//FKFlexibleReporttype
			row.FKFlexibleReport = m_FlexibleReportIdentifier;
			//FKRDlReporttype
			if(this.m_ReportType == RDLReportType)
			{
				row.FKRDLReport = m_FlexibleReportIdentifier;
			}
			//FKRenderType field
			row.FKRenderType = (short)m_renderType;

			if(m_ScheduleUniqueID != System.Guid.Empty)
			{
				row.FKSchedule = m_ScheduleUniqueID;
			}

			row.ReportType = (short)m_ReportType;
			//ReportState

			row.FKState = 1;
			//FKUser
			row.FKUser = m_UserKey;
			// Request date & flat request date
			DateTime dt = DateTime.Now;
			// DateTime.Now is read once, so RequestDate and FlatRequestDate fall on the same day.
			row.RequestDate = dt;
			row.FlatRequestDate = dt.Date;

			
			
			return row;
		}

		/// <summary>
		/// Returns a NodeFamily enum for the current report. This is either CCT or Enterprise.
		/// </summary>
		public jaltaRen.Lookup.NodeFamilies NodeFamily 
		{
			get 
			{
				return m_NodeFamily;
			}
		}

		/// <summary>
		/// Gets the language code of this instance.
		/// </summary>
		protected Languages LanguageCode
		{
			get 
			{
				return m_langCode;
			}
		}
		

		/// <summary>
		/// Generate a report based on the ReportUniqueID.
		/// </summary>
		/// <returns>A DataSet containing the report data.</returns>
		public abstract DataSet Generate();

		/// <summary>
		/// Change the culture for the current thread to the one returned for
		/// the specified languageModules.Languages
		/// </summary>
		protected void ChangeCulture()
		{
			// Both cultures are saved and replaced. ResetCulture later restores each one.
			currentCulture = Thread.CurrentThread.CurrentUICulture;
			currentFormatCulture = Thread.CurrentThread.CurrentCulture;
			// The language code must map to a culture name that CultureInfo accepts, or the
			// constructor throws.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(jaltaRen.Lookup.Utility.getLanguageCodeForID(m_langCode));
			Thread.CurrentThread.CurrentCulture = new CultureInfo(jaltaRen.Lookup.Utility.getLanguageCodeForID(m_langCode));
		}

		/// <summary>
		/// Reset the language culture of the objects handled by this instance back
		/// to its original state
		/// </summary>
		public void ResetCulture()
		{
			// If ChangeCulture never ran, this does nothing, so calling it is harmless for
			// instances built without a culture switch.
			if(currentCulture != null)
			{
				Thread.CurrentThread.CurrentUICulture = currentCulture;
				Thread.CurrentThread.CurrentCulture = currentFormatCulture != null ? currentFormatCulture : currentCulture;
			}
		}

		//*********************************************************************************************
		//*********************************************************************************************
		//***********************                Static Methods                ************************
		//*********************************************************************************************
		//*********************************************************************************************	
		
	
		/// <summary>
		/// Update the state of a report in the database.
		/// </summary>
		/// <param name="eState"></param>
		/// <param name="ReportUniqueID"></param>
		public static void UpdateReportBaseState(States eState, Guid ReportUniqueID)
		{
			Cmd_proc_ReportingService_UpdateBaseReportState cmd = new Cmd_proc_ReportingService_UpdateBaseReportState();
			cmd.PIn_Pkey = (SqlGuid) ReportUniqueID;
			cmd.PIn_FKState = (SqlInt32) (int) eState;
			cmd.Execute();
		}

		public jaltaRen.Configuration.EnterpriseServices.Management.ILicenseService LicenseService
		{
			get 
			{
				if(m_licenseService == null)
				{
					// Created lazily on first use, then reused for the life of this instance.
					m_licenseService = ServiceFactory.Management.CreateLicensingService(ProxyTransport.None);
				}
				return m_licenseService; 
			}
		}


		/// <summary>
		/// Update the DataSetFileName column in the tblReport_Base table.
		/// </summary>
		/// <param name="datasetFileName">Short file name of the dataset</param>
		/// <param name="ReportUniqueID">ID (Pkey) of the report for which the datasetfilename is being updated.</param>
		public static void UpdateReportDataSetFileName(string datasetFileName, Guid ReportUniqueID)
		{
			Cmd_proc_ReportingService_UpdateBaseReportDataSetFileName cmd = new Cmd_proc_ReportingService_UpdateBaseReportDataSetFileName();
			cmd.PIn_Pkey = (SqlGuid) ReportUniqueID;
			cmd.PIn_DataSetFileName = (SqlString) datasetFileName;
			cmd.Execute();
		}

		/// <summary>
		/// Call the special sproc sproc_v1_ReportingService_GetBaseReportsForGeneration
		/// which returns the next N prioritized reports that need to be generated.
		/// </summary>
		/// <param name="maxRecords">The number of prioritized reports to return.</param>
		/// <returns>A generic ReportBaseCollection of the reports to generate.</returns>
		public static ReportBaseCollection GetNextNReportsForGeneration(int maxRecords)
		{
			ReportBaseCollection ret = new ReportBaseCollection();
			Cmd_proc_ReportingService_GetNextNBaseReportsForGeneration cmd = new Cmd_proc_ReportingService_GetNextNBaseReportsForGeneration();
			cmd.PIn_MaxRows = maxRecords;
			DSReporting ds = new DSReporting();
			// Disable constraints
			ds.EnforceConstraints = false;

			cmd.FillDataSet(ds, ds.tblReport_Base.TableName);
			foreach(DataRow dataRow in ds.tblReport_Base.Rows)
			{
				try
				{
					DSReporting.tblReport_BaseRow row = (DSReporting.tblReport_BaseRow) dataRow;
					ReportBase report = null;
					if(row.ReportType == FlexibleReportType)
					{
						report = ReportFactory.GetFlexibleReportInstance();
					}
					else if(row.ReportType == RDLReportType)
					{
						report = ReportFactory.GetRDLReportInstance();
					}
					else
					{
						report = ReportFactory.GetReportInstance((ReportIndentifiers) row.FKReport);
					}
					if(report != null)
					{
						report.Load(row.Pkey);
						// Load may switch the thread culture for that report. Resetting it here
						// means the next report in the loop, and the caller, do not run in this
						// report's language.
						report.ResetCulture();
						ret.Add(report);
					}
				}
				catch(Exception e)
				{
					Trace.WriteLine(e.Message);
					// Rethrowing here stops the whole batch. One report that fails to build or
					// load means no collection is returned, including for the reports already
					// loaded.
					throw e;
				}
			}
 
			return ret;
		}

		/// <summary>
		/// Retrieve a DataSet containing all the data sets that comprise a 
		/// report identified by the passed in ReportUniqueID 
		/// </summary>
		/// <param name="reportID">ID of the report to fetch</param>
		/// <returns>DataSet containing all the data sets that make up the report</returns>
		public static DataSet GetReportXML(Guid reportID)
		{
			string persistDir = GetPersistedReportsDirectory();
			// The directory returned by GetPersistedReportsDirectory already ends in a backslash,
			// so this check only matters if that method changes.
			if(!persistDir.EndsWith(@"\"))
			{
				persistDir = persistDir + @"\";
			}

			string filePath = persistDir + reportID.ToString("D") + @".xml";


			DataSet ret = new DataSet();
			// Throws if the report has no generated file yet, for example when it ended as NoData,
			// DataLimitExceeded or Failed.
			ret.ReadXml(filePath, XmlReadMode.ReadSchema);

			return ret;
		}

		/// <summary>
		/// Given an int, generate that many reports based on priority.
		/// </summary>
		/// <param name="numberToGenerate"></param>
		/// <returns></returns>
		public static DSReportProcessing GenerateReportsByPriority(int numberToGenerate)
		{
			ReportBaseCollection reports = new ReportBaseCollection();
			DataSet resultSet = new DataSet();

			try
			{
				// One tblReportProcessing row is produced for each report that was loaded, whether
				// it succeeded or failed. The finally block adds it, so a report that throws still
				// shows up in the result.
				DSReportProcessing ret = new DSReportProcessing();
				string persistDir = GetPersistedReportsDirectory();
				// get all the reports we can 
				reports = GetNextNReportsForGeneration(numberToGenerate);
				// step through each report

				foreach(ReportBase report in reports)
				{	
					// do a try here to catch any expceitons generating reports
					// if its bad :(
					DSReportProcessing.tblReportProcessingRow resultRow = ret.tblReportProcessing.NewtblReportProcessingRow();
					try
					{
						resultRow.GenerationComplete = false;
						resultRow.ReportState = (int) jaltaRen.Lookup.States.Pending;
						resultRow.ReportID = report.ReportUniqueID;
						resultRow.ReportName = report.ReportName;
						resultRow.ReportType = (int) report.ReportIdentifier;
						resultRow.UserID = report.UserKey;
						resultRow.UserName = report.LoginUserName;
						// if the flexible report identifier is Guid.Empty thats the 
						// flag right now for being a RPT based report :(
						if(report.FlexibleReportIdentifier.Equals(System.Guid.Empty))
						{

							// The generated data file is named after the report's unique ID inside
							// the reporting directory, for example "<dir>\<guid>.xml".
							// GetReportXML rebuilds the same path to read it back, so the two
							// naming rules must stay in step.
							string datasetFileName = LibFile.SlashDir(persistDir) + report.ReportUniqueID.ToString() + ".xml";
							// its a RPT renderer
							if(report.StateKey == jaltaRen.Lookup.States.Failed)
							{
								// in error may have things :(
								resultRow.ReportState = (int) jaltaRen.Lookup.States.Failed;
								// set as failed state
								UpdateReportBaseState(States.Failed, report.ReportUniqueID);
							}
							else
							{
							resultSet = new DataSet();
							DataSet ds = report.Generate();
							// A DataSet with no tables, or an empty first table, counts as "no
							// data" even when later tables hold rows. The report is then marked
							// NoData and no file is written.
							if(ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
							{
								resultRow.ReportState = (int) States.NoData;
								// set as no data state
								UpdateReportBaseState(States.NoData, report.ReportUniqueID);
							}
							else if(ViolatesMaxRowLimit(ds))
							{
								resultRow.ReportState = (int) States.DataLimitExceeded;
								UpdateReportBaseState(States.DataLimitExceeded,  report.ReportUniqueID);
							}
							else
							{
							// re-fill the property bag
							report.FillPropertyBag(PropertyBagPropertyTypes.ALL);

							DSReportPropertyBag dsPropertyBag = report.PropertyBag;
							// add any other "property bag items"
							DSReportPropertyBag.PropertyBagRow newRow = dsPropertyBag.PropertyBag.NewPropertyBagRow();
							newRow.Key = "CompanyName";
							// If the license lookup fails, GetCompanyName returns its placeholder
							// text rather than throwing, so the file is still written.
							newRow.Value = report.GetCompanyName();
							
							dsPropertyBag.PropertyBag.Rows.Add(newRow);
							
							// merge it.
							resultSet.Merge(ds);
							resultSet.Merge(dsPropertyBag);
							// write the file out to disk as an XML file
							resultSet.WriteXml(datasetFileName,XmlWriteMode.WriteSchema);
							// update row
							resultRow.ReportState = (int) jaltaRen.Lookup.States.READY;
							// update row with dataset file name
							resultRow.DataSetFileName = datasetFileName;
							resultRow.GenerationComplete = true;
							// update db
							UpdateReportDataSetFileName(LibFile.GetShortFilenameForFilePath(datasetFileName), report.ReportUniqueID);
							}
							}
						}
						else
						{
							// this obj and all DataSets it returns could pose a scalability issue.
							jaltaRen.RDL.Render.IRDLRender rndr = jaltaRen.RDL.Render.ServiceFactory.RDLRenderer(report.m_renderType);
							
							DSReportProcessing arndrResult = (DSReportProcessing) rndr.Render(report,report.OutputLanguageKey,report.Generate());

							// Only the first row of the renderer's result is read. The renderer
							// must return at least one row, or the index throws and the catch
							// below marks the report Failed.
							resultRow.DataSetFileName = arndrResult.tblReportProcessing[0].DataSetFileName;
							resultRow.ReportState = arndrResult.tblReportProcessing[0].ReportState;
							resultRow.GenerationComplete = true;
							// On success only the file name is saved and the state is left
							// unchanged. Any other state the renderer returns is written to the
							// database as it is.
							if(resultRow.ReportState == (int) jaltaRen.Lookup.States.READY)
							{
								UpdateReportDataSetFileName(LibFile.GetShortFilenameForFilePath(resultRow.DataSetFileName), report.ReportUniqueID);
							}
							else
							{
								States state = (States) resultRow.ReportState;
								// update db state
								UpdateReportBaseState(state, report.ReportUniqueID);
							}

						}
					}
					catch(Exception e)
					{
						// set error state
						UpdateReportBaseState(States.Failed, report.ReportUniqueID);
						// log
						jaltaRen.EventLogger.ClientEventLogger.ClientEventLogger.GetInstance().LogError("Report generation failure","Failed to generating report, error was " + e.ToString());
						
						resultRow.ExceptionStackTraces = e.ToString();
						resultRow.GenerationComplete = false;

					}
					finally
					{
						// UndefinedReportType (0) is used only when no report identifier was set.
						if(resultRow.IsNull("ReportType"))
						{
							resultRow.ReportType = UndefinedReportType;
						}
						ret.tblReportProcessing.Rows.Add(resultRow);
					}
				}
				// accept changes at the end of the generation so no 
				// reports no not generated due to unregistered or canclled
				// (or x-trial expired);
				ret.AcceptChanges();
				return ret;
			}
			catch(Exception e)
			{
				jaltaRen.EventLogger.ClientEventLogger.ClientEventLogger.GetInstance().LogError("GenerateReportsByPriority failure","Generic failure in GenerateReportsByPriority, error was " + e.ToString());
				// Only failures outside the per-report handling arrive here, such as fetching the
				// batch or resolving the directory. They are logged and then rethrown to the
				// caller.
				throw;
			}
		}

		/// <summary>
		/// Get the persisted directory. 
		/// </summary>
		/// <returns></returns>
		private static string GetPersistedReportsDirectory()
		{
			string setting = jaltaRen.BAL.Settings.Common.ReportingDir;

			// Creates the configured directory if it is missing, so the first run needs write
			// access to its parent.
			if(!System.IO.Directory.Exists(setting))
			{
				System.IO.Directory.CreateDirectory(setting);
			}
			if(!setting.EndsWith(@"\"))
			{
				setting = setting + @"\";
			}
			return setting;
		}
		/// <summary>
		/// Counts rows across every table in the DataSet, not just the first one. For example,
		/// tables of 6,000 and 4,001 rows give 10,001, which is over the limit. A total of exactly
		/// 10,000 is still allowed.
		/// </summary>
		private static bool ViolatesMaxRowLimit(DataSet ds)
		{


			int rows = 0;
			foreach(DataTable dt in ds.Tables)
			{
				rows +=  dt.Rows.Count;
			}
			if (rows > 10000)
				return true;
			else
				return false;

		}

		/// <summary>
		/// Gets the Company name for the current licensed state.
		/// </summary>
		/// <returns></returns>
		private string GetCompanyName()
		{
			string companyName = "?????";

			jaltaRen.Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationRequest request = new jaltaRen.Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationRequest();
			request.IncludeAllocationInformation = false;

			try
			{
				jaltaRen.Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationResponse response = LicenseService.GetLicenseInformation(request);
				response.CheckErrorsAndThrow();
				companyName = response.License.CompanyName;
			}
			catch(Exception e)
			{
				
				jaltaRen.EventLogger.ClientEventLogger.ClientEventLogger.GetInstance().LogError("GetCompanyName failure","Generic failure in GetCompanyName, error was " + e.ToString());
			}

			return companyName;
		}

		/// <summary>
		/// Fills the property bag with the current property values for this instance. Base objecties support DSReportPropertyBag
		/// </summary>
		public void FillPropertyBag(PropertyBagPropertyTypes propType)
		{
			if(m_PropertyBag == null) 
			{
				m_PropertyBag = new DSReportPropertyBag();
			}

			m_PropertyBag.Clear();

			// Public properties are read through reflection, including those of derived classes,
			// so any public getter that throws will break filling the bag.
			PropertyInfo[] myPropertyInfo = this.GetType().GetProperties();
			string strValue = String.Empty;
			object obj = null;

			for (int i = 0; i < myPropertyInfo.Length; i++)
			{
				obj = myPropertyInfo[i].GetValue(this,null);
			
				// With ALL, every property is taken and attributes are ignored, including NONE.
				// That is how PropertyBag itself reaches this method. Its value is a DataSet, so
				// the type check below skips it.
				if(propType != PropertyBagPropertyTypes.ALL)
				{
					object [] myAttributes = myPropertyInfo[i].GetCustomAttributes(typeof(PropertyBagAttribute),true);
					if(myAttributes.Length <= 0)
					{
						// properties without the attribute are only sent when all properties are requested
						continue;
					}
						
					PropertyBagAttribute myAttribute = (PropertyBagAttribute)myAttributes[0];
					// check to see if attribute has any bits set. If an attribute is
					// decorated with the attribute but has no bits set that the
					// caller asked for, it is not sent.
					// This is by design. It almost never makes sense to have an attribute
					// that has no bits set, but on the very slightly chance of that, 
					// and since servoce specific bits are rare, this came to meaning.
					// if it does happen, its easy to "fix".
					if((myAttribute.SupportedPropertyBagProperties & propType) == 0)
					{
						// skip to next property. This one doesn't have bits in its atribute want.
						continue;
					}
						
					// properties flagged NONE are never sent
					if((myAttribute.SupportedPropertyBagProperties & PropertyBagPropertyTypes.NONE) != 0)
					{
						continue;
					}
				}
				
				DSReportPropertyBag.PropertyBagRow row = m_PropertyBag.PropertyBag.NewPropertyBagRow();
				if(obj == null)
				{
					strValue = String.Empty;
				}
				else if(obj is int)
				{
					int tmp = (int) obj;
					strValue = tmp.ToString();
				}
				else if(obj is DateTime)
				{
					// DateTime and bool are written using the current thread culture and default
					// formats, so the text depends on the culture set by ChangeCulture.
					strValue =  ((DateTime) obj).ToString();
				}
				else if(obj is bool)
				{
					strValue =  ((bool) obj).ToString();
				}
				else if(obj is System.Enum)
				{
					// Enums are unboxed as int, so an enum whose underlying type is not int would
					// throw an InvalidCastException here.
					strValue = ((int) obj).ToString();
				}
				else if(obj is DataSet)
				{
					// datasets cannot be added to the property bag,
					// continue to the next property
					continue;

				}
				else if(obj is Guid)
				{
					strValue = ((Guid) obj).ToString();
				}
				else if (obj is string)
				{
					strValue = (string) obj;
				}

				row.Key = myPropertyInfo[i].Name;
				row.Value = strValue;
				m_PropertyBag.PropertyBag.Rows.Add(row);
			}
		}


		/// <summary>
		/// 	Gets the NodeFamilyKey (Enterprise or CCT) for the report implementing this class.
		/// </summary>
		public NodeFamilies NodeFamilyKey
		{
			get {return m_NodeFamily;}
		}

		//---------------------------------------
		//PROPERTIES NOT VIRTUAL OR ABSTRACT
		//---------------------------------------
		/// <summary>
		/// 	Gets the PropertyBag (DSReportPropertyBag) for this report instance.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.NONE)]
		public DSReportPropertyBag PropertyBag
		{
			get 
			{
				return m_PropertyBag;
			}
		}

		/// <summary>
		/// 	Gets the report name of this report.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public  string ReportName 
		{
			get {return m_ReportName;}
		}

		/// <summary>
		/// Gets or sets the request date of this report instance.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public string RequestDateString
		{
			get {return m_RequestDateString;}
		}

		/// <summary>
		/// Gets or sets the flattened request date of this report instance.
		/// </summary>
		public string FlatRequestDateString
		{
			get {return m_FlatRequestDateString;}
		}

		/// <summary>
		/// 	Gets or sets the state of this instance of the report.
		/// 
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public string ReportStateString
		{
			get {return m_ReportStateString;}
		}
		/// <summary>
		/// 	Get the output language (OutputLanguageKey) of the language module
		/// associated with the output language key (OutputLanguageKey) of this instance.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public string OutputLanguageString
		{
			get {return m_OutputLanguageString;}
		}

		/// <summary>
		/// 	Gets "true" or "false" indicating if this report is supposed to have a 
		/// chart as part of its Excel distribution.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public string ExcelDistIncludeChartString
		{
			get {return m_ExcelDistIncludeChartString;}
		}

		/// <summary>
		/// 	Gets "true" or "false" indicating if this report is supposed to have the
		/// excel distribution sent to a printer.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public string ExcelDistPrintOutString
		{
			get {return m_ExcelDistPrintOutString;}
		}

		/// <summary>
		/// 	Gets the state of the print phase of an Excel Distribution.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public string ExcelPrintStateString
		{
			get {return m_ExcelPrintStateString;}
		}

		/// <summary>
		/// 	Gets the state of the email phase of an Excel Distribution.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public string ExcelMailStateString
		{
			get {return m_ExcelMailStateString;}
		}

		//-----------------------------------------
		//PROPERTIES THAT ARE NOT VIRTUAL BUT READ/WRITE
		//-----------------------------------------
		/// <summary>
		/// 	Gets or sets the login user name of this instance.
		/// </summary>
		public string LoginUserName
		{
			get {return m_LoginUserName;}
			set {m_LoginUserName = value;}
		}
		/// <summary>
		/// 	Gets or sets the UniqueID for the DataSetFile that was associated with this 
		/// report after this instance was rendered.
		/// </summary>
		public string DataSetFileName
		{
			get {return m_DataSetFileName;}
		}
		/// <summary>
		/// 	Gets or sets the name of the mail group to be used for the Excel
		/// distribution option of this instance.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public string ExcelMailGroupName
		{
			get {return m_ExcelMailGroupName;}
			set {m_ExcelMailGroupName = value;}
		}
		/// <summary>
		/// 	Gets or sets the key of the specific contact to be used in the Excel distribution.
		/// </summary>
		public Guid ExcelDistFKMailContact
		{
			get {return m_ExcelDistFKMailContact;}
			set {m_ExcelDistFKMailContact = value;}
		}
		/// <summary>
		/// 	Gets or sets the name of the specific contact to be used in the Excel distribution.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public string ExcelDistFKMailContactName
		{
			get {return m_ExcelDistMailContactString;}
			set {m_ExcelDistMailContactString = value;}
		}

		/// <summary>
		/// Gets the specified email address for an excel distribution if any.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public string ExcelDistEmailSpecifiedAddress
		{
			get {return m_ExcelDistEmailSpecifiedAddress;}
			set {m_ExcelDistEmailSpecifiedAddress = value;}
		}
		/// <summary>
		/// 	Gets or sets a flag indicating if this instance should have a chart
		/// as part of its Excel distribution.
		/// </summary>
		public bool ExcelDistIncludeChart
		{
			get {return m_ExcelDistIncludeChart;}
			set {m_ExcelDistIncludeChart = value;}
		}
		/// <summary>
		/// 	Gets or sets a key indicating the mail group this instance is supposed to 
		/// have for its Excel distribution.
		/// </summary>
		public Guid ExcelDistMailGroupKey
		{
			get {return m_ExcelDistMailGroupKey;}
			set {m_ExcelDistMailGroupKey = value;}
		}
		/// <summary>
		/// 	Gets or sets a flag indicating if this instance should have its
		/// Excel distribution printed.
		/// </summary>
		public bool ExcelDistPrintOut
		{
			get {return m_ExcelDistPrintOut;}
			set {m_ExcelDistPrintOut = value;}
		}
		/// <summary>
		/// 	Gets or sets the state of the email phase of an Excel distribution.
		/// </summary>
		public jaltaRen.Lookup.States ExcelMailStateKey
		{
			get {return m_ExcelMailStateKey;}
			set {m_ExcelMailStateKey = value;}
		}
		/// <summary>
		/// 	Gets or sets the state of the print phase of an Excel distribution.
		/// </summary>
		public jaltaRen.Lookup.States ExcelPrintStateKey
		{
			get {return m_ExcelPrintStateKey;}
			set {m_ExcelPrintStateKey = value;}
		}
		
		
		/// <summary>
		/// Gets the clean, or truncated requst date of this report instance.
		/// Time is truncated to midnight.
		/// </summary>
		public System.DateTime FlatRequestDate
		{
			get {return m_FlatRequestDate;}
			set {m_FlatRequestDate = value;}
		}
		/// <summary>
		/// 	Gets or sets the output language identifier for this instance.
		/// </summary>
		public Languages OutputLanguageKey
		{
			get {return m_OutputLanguageKey;}
			set {m_OutputLanguageKey = value;}
		}

		/// <summary>
		/// 	Gets the unique identifier for this report instance.
		/// </summary>
		public Guid ReportUniqueID
		{
			get {return m_ReportUniqueID;}
		}

		public ReportIndentifiers ReportIdentifier
		{
			get {return m_ReportIdentifier;}
			set {m_ReportIdentifier = value;}
		}

		/// <summary>
		/// 	Gets or sets the ID of a Flexible Report if that is the type of report being generated.
		/// </summary>
		public Guid FlexibleReportIdentifier
		{
			get {return m_FlexibleReportIdentifier;}
			set {m_FlexibleReportIdentifier = value;}
		}

		/// <summary>
		/// 	Gets or sets the report type of this report instance.
		/// </summary>
		public int ReportType
		{
			get {return m_ReportType;}
			set {m_ReportType = value;}
		}
		/// <summary>
		/// 	Gets or sets the request date of this report instance.
		/// </summary>
		public DateTime RequestDate
		{
			get {return m_RequestDate;}
			set {m_RequestDate = value;}
		}

		/// <summary>
		/// 	Gets or sets the schedule identifier if this report instance
		/// was created from a schedule.
		/// </summary>
		public Guid ScheduleUniqueID
		{
			get {return m_ScheduleUniqueID;}
			set {m_ScheduleUniqueID = value;}
		}

		/// <summary>
		/// 	Gets or sets the state of this report instance.
		/// </summary>
		public jaltaRen.Lookup.States StateKey
		{
			get {return m_StateKey;}
			set {m_StateKey = value;}
		}

		/// <summary>
		/// 	Gets or sets the user ID for this instance.
		/// </summary>
		public Guid UserKey
		{
			get {return m_UserKey;}
			set {m_UserKey = value;}
		}

		//*********************************************************************************************
		//*********************************************************************************************
		//***********************                PROPERTY GETTERS              ************************
		//*********************************************************************************************
		//*********************************************************************************************	
		/// <summary>
		/// 	Gets the schedule name if this report instance
		/// was created from a schedule.
		/// </summary>
		[PropertyBagAttribute(PropertyBagPropertyTypes.UI)]
		public string ScheduleName
		{
			get {return m_ScheduleName;}
			set {m_ScheduleName = value;}
		}

		/// <summary>
		/// Returns the state of the report in string format.
		/// </summary>
		public string Status
		{
			get {return m_ReportStateString;}
		}

		public static jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReportPropertyBag GetPropertyBagForReport(Guid reportID, Languages language, PropertyBagPropertyTypes propType)
		{
			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReportPropertyBag ReportBagData = null;
			jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetSingleReportBase cmd = new jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetSingleReportBase();
			cmd.PIn_reportID = (System.Data.SqlTypes.SqlGuid) reportID;
			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting ds = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting();
			// Disable constraints
			ds.EnforceConstraints = false;
			cmd.FillDataSet(ds, ds.tblReport_Base.TableName);

			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.tblReport_BaseRow row;
			// Only an exact single match builds a report. Zero or duplicate rows give back an
			// empty property bag instead of throwing.
			if(ds.tblReport_Base.Rows.Count == 1)
			{
				ReportBase report = null;
				row = (jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.tblReport_BaseRow) ds.tblReport_Base.Rows[0];
				if(row.ReportType == FlexibleReportType)
				{
					report = ReportFactory.GetFlexibleReportInstance(language);
				}
				else if(row.ReportType == RDLReportType)
				{
					report = ReportFactory.GetRDLReportInstance(language);
				}
				else
				{
					report = ReportFactory.GetReportInstance((ReportIndentifiers) row.FKReport, language);
				}
				
				// If the factory returns null for an unknown type, this line throws, unlike the
				// batch path, which skips null.
				report.Load(reportID);
				// re-fill the property bag
				report.FillPropertyBag(propType);
				// get the property bag
				ReportBagData = report.PropertyBag;
			}
			else
			{
				ReportBagData = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReportPropertyBag();
			}
			return ReportBagData;

		}
	}
}
