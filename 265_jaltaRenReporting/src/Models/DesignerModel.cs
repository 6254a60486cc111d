/*
 * Serves as the one shared model behind the report designer. It loads report definitions (RDL)
 * into an RDLDocument, keeps the master, available and selected column lists for the current
 * report type, and saves, renames or deletes reports through the enterprise reporting service.
 * Instance() creates it lazily under a lock, and the constructor makes sure the local working
 * folder exists. Most public methods only raise a matching event so views can react, while the
 * load, save and rebuild paths do the real work. Loading depends on order: the report type is set
 * from the stored procedure name before Master() downloads the template and field file for that
 * type, and only then are header cells mapped onto columns.
 */
using jaltaRen.RDL;
using jaltaRen.Common;
using jaltaRen.BAL;
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Reporting.Enum;
using jaltaRen.Reporting.EventArg;
using enums = jaltaRen.Reporting.Enum.enums;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using static jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using EventsHelper = jaltaRen.Common.EventsHelper;


namespace jaltaRen.Reporting.Models
{
    public partial class DesignerModel
    {
        #region Events        
        /// <summary>
        /// Views subscribe to these events. Most are raised through a matching protected On...
        /// method that calls EventsHelper.FireSafe with the caller's sender and arguments.
        /// DuplicateReportName, ReconfigureRequest, BuildExpressionReceived,
        /// SelectedTabIndexChanged and AddDevice are also fired straight from model methods.
        /// </summary>
        public event EventHandler<OpenFontEventArgs> OpenFontReceived;
        public event EventHandler<SaveFontEventArgs> SaveFontReceived;
        public event EventHandler<OpenFileEventArgs> OpeningFileReceived;
        public event EventHandler<OpenFileEventArgs> OpenedFileReceived;
        public event EventHandler<SaveFileEventArgs> SaveFileReceived;
        public event EventHandler<PreviewEventArgs> LoadedPreviewReceived;
        public event EventHandler<ErrorDisplayEventArgs> ShowErrorReceived;
        public event EventHandler<LoadFileEventArgs> LoadedFileReceived;
        public event EventHandler<EventArgs> ClearReportReceived;
        public event EventHandler<EventArgs> SaveQueryParametersReceived;
        public event EventHandler<EventArgs> CheckFileRecoveryReceived;
        public event EventHandler<FileEventArgs> RemoveFileReceived;
        public event EventHandler<AddDeviceEventArgs> AddDevice;
        public event EventHandler<PageHeaderEventArgs> AddPageHeader;
        public event EventHandler<PageHeaderEventArgs> RemovingPageHeader;
        public event EventHandler<PropertyEventArgs> PropertyChangeReceived;
        public event EventHandler<TrackerEventArgs> AddTrackerReceived;
        public event EventHandler PageHeaderControlClickedReceived;

        public event EventHandler<LoadFileEventArgs> LoadGridReceived;
        public event EventHandler<GridPropertyEventArgs> GridPropertyReceived;
        public event EventHandler<FontEventArgs> FontChangeReceived;
        public event EventHandler<FontEventArgs> SetFontToolBarReceived;
        public event EventHandler<ColumnEventArgs> AddSelectedColumnReceived;
        public event EventHandler<ColumnEventArgs> RemoveSelectedColumnReceived;
        public event EventHandler<ColumnEventArgs> DeleteSelectedColumnsReceived;
        public event EventHandler<EventArgs> PropertyColumnReceived;
        public event EventHandler<GUIButtonsEventArgs> ToggleButtonsReceived;
        public event EventHandler<EventArgs> FreezeColumnReceived;
        public event EventHandler<EventArgs> UnFreezeColumnReceived;
        public event EventHandler<EventArgs> SaveGridPropertiesReceived;
        public event EventHandler<EventArgs> SaveHeaderPropertiesReceived;
        public event EventHandler<SaveFileEventArgs> SaveAsFileReceived;
        public event EventHandler<SaveReportSettingsEventArgs> SaveReportSettingsReceived;
        public event EventHandler<TrackerEventArgs> DeletedControlReceived;
        public event EventHandler<TablePropertyEventArgs> UpdatingTablePropertiesReceived;

        public event EventHandler<LoadFileEventArgs> DownloadedFileComplete;
        public event EventHandler<DeleteReportEventArgs> DeletingReportsReceived;

        public event EventHandler<EventArgs> ValidateStarted;
        public event EventHandler<PostValidationMessageEventArgs> ValidationMessagePosted;
        public event EventHandler<EventArgs> Validate;

        public event EventHandler<LoggingEventArgs> ClientLogReceived;

        public event EventHandler<EventArgs> StartProgressBarReceived;
        public event EventHandler<EventArgs> StopProgressBarReceived;

        public event EventHandler<EventArgs> DeActivateControlReceived;
        public event EventHandler<EventArgs> DuplicateReportName;

        public event EventHandler<GridPropertyEventArgs> AutoFitReceived; 
        
        public event EventHandler<TrackerEventArgs> SelectControlReceived;
        public event EventHandler<PageHeaderEventArgs> AddedPageHeaderReceived;
        public event EventHandler<ExportEventArgs> ExportReceived;
        public event EventHandler<AddExpressionEventArgs> BuildExpressionReceived;
        public event EventHandler<TabIndexArgs> SelectedTabIndexChanged;

        public event EventHandler<ReconfigureDataSourceEventArgs> ReconfigureRequest;
        public event EventHandler<ReconfigureDataSourceCompleteEventArgs> ReconfigureComplete;
        public event EventHandler<StatusEventArgs>         StatusUpdateReceived; 
        #endregion
        /// <summary>
        /// Controls built for the page header of the loaded report. LoadFile clears this list
        /// before each load, so controls from the previously open report are not carried over into
        /// the next one.
        /// </summary>
        private List<Control> lstPageHeaderFields = new List<Control>();

    
        /// <summary>
        /// Document currently open in the designer. It is null until LoadFile builds one, and
        /// retreiveSelectedColumns and SaveReport test it before touching data sections or writing
        /// anything.
        /// </summary>
        private RDLDocument m_rdlDoc;
        private Report m_rpt;
        /// <summary>
        /// Reporting service client behind ConfigService. It is created on first access and then
        /// reused for every later request, unless the setter replaces it.
        /// </summary>
        private EnterpriseReportingService m_svc;

        /// <summary>
        /// Cache for SharedFlexFolder. An empty value means the folder has not yet been read from
        /// the current user identity.
        /// </summary>
        private string m_sharedFlexFolder = string.Empty;
        private bool m_isLoggingIn;

        /// <summary>
        /// License assigned through the License setter. While it stays null, GetLicenseInformation
        /// asks the licensing service on every read instead of returning a stored value.
        /// </summary>
        private LicenseInformation m_License;

        /// <summary>
        /// Search tables for the preview page. GetSearchFields fetches them on its first successful
        /// call and keeps them for the life of the model.
        /// </summary>
        private DataSet m_previewSearch;

        private string m_PreCannedReportFileName;
     
        private enums.eFileAction m_fileAction;
        private enums.eStartType m_startType;
        private int m_documentIndex;

        /// <summary>
        /// Master list of every field the current report type offers, built by Master() from the
        /// downloaded template and field XML. retreiveSelectedColumns, IsDeviceLoaded, AddNewDevice
        /// and AddRequiredFields all look entities up here, so it must be filled before any of them
        /// runs.
        /// </summary>
        private EntityList m_master;

        /// <summary>
        /// Device type numbers added to the current report. This backs SelectedDevices and is
        /// pushed into the document by AddNewDevice.
        /// </summary>
        private List<int> m_selectedDevice = new List<int>();

        /// <summary>
        /// Backing field for AvailableColumns, the fields the user can still add. LoadEntities
        /// assigns m_master to it, and getFieldsByDevice and getAllDatabaseFields read from it.
        /// </summary>
        private EntityList m_fields;
        /// <summary>
        /// Backing field for SelectedColumns, the fields placed in the report in column order.
        /// retreiveSelectedColumns rebuilds it, and CreateNewRDLDoc hands it to a new document.
        /// </summary>
        private EntityList m_selectedColumns = new EntityList();

        private enums.eOwnship m_ownership;
        private enums.eReportType m_reportType;

        private bool m_supportsStartEndIntervals;
        private bool m_supportsOvermidnight;
        private bool m_SupportsDaysOfWeek;
        private bool m_SupportsTimeIntervals;
        /// <summary>
        /// Report identity. Guid.Empty means no id has been assigned yet, in which case reading
        /// FlexibleReportPkey generates and keeps a new one.
        /// </summary>
        private Guid m_FlexibleRepordID;
        private string m_ReportTitle = string.Empty;
        private System.Windows.Forms.ListBox.SelectedObjectCollection m_SelectedExistingReport;

        /// <summary>
        /// Private, so Instance() is the only way to obtain the model. The constructor only makes
        /// sure Utility.FlexFolder exists. If creating it fails, the error is logged and shown in a
        /// message box, and construction still completes without the folder.
        /// </summary>
        private DesignerModel()
        {                        
            if (!Directory.Exists(Utility.FlexFolder))
            {
                try
                {
                    ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.DesignerModel", String.Format("The working folder used by flex does not exist. Attempting to create folder now. Folder = {0}", Utility.FlexFolder)));
                    Directory.CreateDirectory(Utility.FlexFolder);
                }
                catch (UnauthorizedAccessException uae)
                {                    
                    // Layout produced by the format string: the failure resource text, a space,
                    // the access-required text, two line breaks, the folder path, one line break,
                    // then the full exception text. Every catch below builds its message with this
                    // same layout and differs only in the first resource string.
                    String errorMessage = String.Format("{0} {1}{4}{4}{2}{4}{3}", jaltaRen.Reporting.Properties.Resources.UnauthorizedAccess, 
                                                                              jaltaRen.Reporting.Properties.Resources.FlexRequiresAccess,
                                                                              Utility.FlexFolder,
                                                                              uae.ToString(),
                                                                              Environment.NewLine);
                    ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.DesignerModel", errorMessage));
                    MessageBox.Show(errorMessage, jaltaRen.Reporting.Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (PathTooLongException ptle)
                {                    
                    String errorMessage = String.Format("{0} {1}{4}{4}{2}{4}{3}", jaltaRen.Reporting.Properties.Resources.PathTooLong,
                                                                              jaltaRen.Reporting.Properties.Resources.FlexRequiresAccess,
                                                                              Utility.FlexFolder,
                                                                              ptle.ToString(),
                                                                              Environment.NewLine);
                    ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.DesignerModel", errorMessage));
                    MessageBox.Show(errorMessage, jaltaRen.Reporting.Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (DirectoryNotFoundException dnfe)
                {                    
                    String errorMessage = String.Format("{0} {1}{4}{4}{2}{4}{3}", jaltaRen.Reporting.Properties.Resources.FolderNotFound,
                                                                              jaltaRen.Reporting.Properties.Resources.FlexRequiresAccess,
                                                                              Utility.FlexFolder,
                                                                              dnfe.ToString(),
                                                                              Environment.NewLine);
                    ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.DesignerModel", errorMessage));
                    MessageBox.Show(errorMessage, jaltaRen.Reporting.Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (System.IO.IOException ioe)
                {                    
                    // Any other IOException raised while creating the folder is reported with the
                    // read-only folder text as the first part of the message.
                    String errorMessage = String.Format("{0} {1}{4}{4}{2}{4}{3}", jaltaRen.Reporting.Properties.Resources.FolderReadOnly,
                                                                              jaltaRen.Reporting.Properties.Resources.FlexRequiresAccess,
                                                                              Utility.FlexFolder,
                                                                              ioe.ToString(),
                                                                              Environment.NewLine);
                    ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.DesignerModel", errorMessage));
                    MessageBox.Show(errorMessage, jaltaRen.Reporting.Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }      
        }

        public static DesignerModel Instance()
        {
            // The null test outside the lock keeps calls after the first cheap. The second test
            // inside the lock stops two threads that both saw null from each building an instance.
            // _model is declared volatile so this double-checked pattern publishes the reference
            // correctly.
            if (_model == null)
            {
                //Multiple MDI child windows are available, 
                //but designer is only available from one, need to return same instance to all.

                // longhand to ensure thread safety when using multiple forms
                lock (syncRoot)
                {
                    if (_model == null)
                    {                        
                        _model = new DesignerModel();
                    }
                }
            }
            return _model;
        }
        #region Properties

        public enums.eFileAction FileAction
        {
            // Last file action requested. LoadFile copies it from the load arguments before it
            // builds the document.
            get { return m_fileAction; }
            set { m_fileAction = value; }
        }

        public int DocumentIndex
        {
            get { return m_documentIndex; }
            set { m_documentIndex = value; }
        }

        public enums.eStartType StartType
        {
            get { return m_startType; }
            set { m_startType = value; }
        }        

        public string LogFile
        {
            get
            {
                // Example: an executable named Flex.EXE gives <Personal folder>\Flex.log.
                // String.Replace is case-sensitive, so only an upper-case ".EXE" in the name is
                // swapped. LoadFile shows this path to the user when an RDL file fails to parse.
                return Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" +  Path.GetFileName(Application.ExecutablePath).Replace(".EXE", ".log");
            }
        }

        public RDLDocument RDLDocument
        {
            get { return m_rdlDoc; }
            set { m_rdlDoc = value; }
        }

        public LicenseInformation License
        {
            get
            {
                // Returns the assigned license if there is one. Otherwise it calls the licensing
                // service, and a service error surfaces here as an exception.
                return GetLicenseInformation();                
            }
            set
            {
                m_License = value;
            }
        }

        public bool IsLoggingIn
        {
            get { return m_isLoggingIn; }
            set { m_isLoggingIn = value; }
        }

        public List<Control> PageHeaderFields
        {
            // LoadFile clears this list before loading, and page header controls for the new
            // report are collected into it.
            get { return lstPageHeaderFields; }
            set { lstPageHeaderFields = value; }
        }

        public Report ReportDocument
        {
            get { return m_rpt; }
            set { m_rpt = value; }
        }

        public string PreCannedReportFileName
        {
            get { return m_PreCannedReportFileName; }
            set { m_PreCannedReportFileName = value; }
        }

        public string SharedFlexFolder
        {
            get
            {
                // Read from the current UserIdentity on first use and then cached. Templates,
                // field files, pre-canned reports and saved reports are all downloaded from this
                // server folder.
                if (m_sharedFlexFolder.Equals(string.Empty))
                {
                    m_sharedFlexFolder = (Authentication.Instance.CurrentIdentity as UserIdentity).SharedFlexFolder;
                }
                return m_sharedFlexFolder;
            }
        }

        public jaltaRen.Lookup.Languages CurrentLanguage
        {            
            get
            {                
                // Recomputed on each read from the logged-in user's language code. It is not
                // cached.
                return jaltaRen.Lookup.Utility.getLanguageEnumForCultureString((Authentication.Instance.CurrentIdentity as UserIdentity).LanguageCode);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Get current user
        /// </summary>
        /// <returns></returns>
        public string GetCurrentUserName()
        {
            // For a user identity the result is "First Last" with a single space between the two
            // names. Any other identity type gives an empty string.
            if (Authentication.Instance.IsUserIdentity)
            {
                UserIdentity currentUser = Authentication.Instance.CurrentIdentity as UserIdentity;
                return currentUser.FirstName + " " + currentUser.LastName;
            }
            else
            {
                return string.Empty;
            }
        }

        public string GetSiteName()
        {
            try
            {
                // A license lookup failure is logged and turned into an empty site name, so
                // callers never see the exception.
                return License.CompanyName;
            }
            catch (Exception ex)
            {
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "DesignerModel:GetSiteName", ex.ToString()));
                return string.Empty;
            }
        }

        /// <summary>
        /// RDL is stored locally on local machines.  this will be used to remove it from local dir
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RemoveLocalFile(object sender, FileEventArgs e)
        {
            // Deletes each listed file that exists and skips missing ones without error.
            // RemoveFileReceived is raised after the loop in every case, so views can update their
            // file lists even when nothing was deleted.
            foreach (string localsFile in e.FileNames)
            {
                if (File.Exists(localsFile))
                {
                    File.Delete(localsFile);
                    Console.WriteLine("File has been removed from local machine" + localsFile);
                }
            }
            OnRemoveFileReceived(sender, e);
        }

        public EnterpriseReportingService ConfigService
        {
            get 
            {
                // The client is created only on first access. A value given to the setter replaces
                // the cached client for all later calls.
                if (m_svc == null)
                {
                    m_svc = ServiceFactory.Reporting.CreateEnterpriseReportingService();
                }
                return m_svc; 
            }
            set { m_svc = value; }
        }

        public DataSet GetSearchFields()
        {
            // Only the first successful call reaches the service, and later calls return the
            // cached DataSet. An error response throws before the cache is set, so the next call
            // tries again.
            if (m_previewSearch == null)
            {
                GetFlexibleSearchRequest request = new GetFlexibleSearchRequest();
                GetFlexibleSearchResponse response = new GetFlexibleSearchResponse();

                response = ConfigService.GetFlexibleSearchData(request);
                if (response.HasErrors)
                {
                    Console.WriteLine("Error retreiving Search fields for Preview Page");
                    throw new Exception(response.Error.ToString());
                }

                m_previewSearch = response.SearchTables;
            }
            return m_previewSearch;            
        }

        public System.Drawing.FontStyle GetFontStyles(FontEventArgs e)
        {
            System.Drawing.FontStyle oFnt = System.Drawing.FontStyle.Regular;
            if (e.Bold)
                oFnt |= System.Drawing.FontStyle.Bold;
            if (e.Italic)
                oFnt |= System.Drawing.FontStyle.Italic;
            return oFnt;
        }

        public DataView GetMyFlexibleReports()
        {
            try
            {

                GetFlexibleReportsRequest request = new GetFlexibleReportsRequest();
                GetFlexibleReportsResponse response;
                response = ConfigService.GetFlexibleReports(request);
                if (!response.HasErrors)
                {

                    // The filter is set on the table's DefaultView, so the returned view shows
                    // only reports whose FKCreator equals GetCurrentUser(). For a non-user
                    // identity that id is Guid.Empty, and the filter matches rows created under
                    // that id.
                    response.Reports.tblFlexibleReports.DefaultView.RowFilter = "FKCreator='" + GetCurrentUser().ToString() + "'";
                    return response.Reports.tblFlexibleReports.DefaultView;
                }
            }
            catch (Exception)
            {
                //Something bad happened - return an empty view
            }
            // Reached after a service error or any exception, so callers get an empty view rather
            // than an error.
            return new DataView();
        }

        public DSFlexibleReports.tblFlexibleReportsDataTable GetAllFlexibleReports()
        {
            // Declared outside the try so the catch can log the service's own error text when a
            // response arrived with one, and the exception text otherwise.
            GetFlexibleReportsResponse response = null;
            try
            {
                GetFlexibleReportsRequest request = new GetFlexibleReportsRequest();
                response = ConfigService.GetFlexibleReports(request);
                if (!response.HasErrors)
                {
                    return response.Reports.tblFlexibleReports;
                }
            }
            catch (Exception ex)
            {
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "DesignerModel:GetAllFlexibleReports", response != null && response.Error != null ? response.Error.ToString() : ex.ToString()));
                throw ex;
            }
            // An error response that throws nothing gives null. isReportNameDuplicate and
            // FindSafeReportName both treat null as "no existing reports".
            return null;
        }

        /// <summary>
        /// Sets the CurrentTestToolTabControl
        /// </summary>        
        public void SelectedTabChanged(enums.eActiveButtons tab)
        {
            // Raises SelectedTabIndexChanged with the chosen tab wrapped in TabIndexArgs. Only
            // listeners act on the change; the model keeps no tab state.
            EventsHelper.FireSafe<TabIndexArgs>(SelectedTabIndexChanged, this, new TabIndexArgs(tab));
        }


        #endregion

        #region Private methods

        private LicenseInformation GetLicenseInformation()
        {
            // With no license assigned, the licensing service is asked on every call.
            // CheckErrorsAndThrow turns an error response into an exception that propagates to the
            // caller. The fetched license is returned without being stored in m_License.
            if (m_License == null)
            {
                try
                {
                    GetLicenseInformationRequest request = new GetLicenseInformationRequest();
                    GetLicenseInformationResponse response = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(request);
                    response.CheckErrorsAndThrow();
                    return response.License;

                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            else
            {
                return m_License;
            }
        }

        /// <summary>
        /// retrieves selected fileds from Header of the report layout
        /// if new report, then no translation done
        /// if open report, then translation is done
        /// </summary>
        /// <param name="tc"></param>
        /// <param name="useTranslation"></param>
        private void retreiveSelectedColumns(List<ReportItem> tc, bool useTranslation)
        {
            // Rebuilds SelectedColumns from scratch. m_master must already be filled by Master(),
            // because every header name is looked up there first.
            SelectedColumns.Clear();
            int count = 0; 

            // The loop index, not a separate counter, picks the data and total cells. Skipped
            // filler headers therefore keep header and data positions aligned. Example: headers
            // [Calls, blankColumnFiller, Time] read data cells 0 and 2.
            for (int i = 0; i < tc.Count; i++)
            {
                // Filler columns, matched without regard to case, never become selected columns.
                if (String.Compare(tc[i].Name, "blankColumnFiller", true) != 0)
                {
                    Entity field = m_master.FindByField(tc[i].Name);

                    // A header name missing from the master list gets a new entity. Its label is
                    // the resource string for that name or, when no resource exists, the header's
                    // own text.
                    if (field == null)
                    {
                        field = new Entity();
                        string fieldName = jaltaRen.Reporting.Properties.Resources.ResourceManager.GetString(tc[i].Name);
                        if (fieldName != null)
                            field.DisplayName = fieldName;
                        else
                            field.DisplayName = tc[i].Value;
                    }

                    //This gets picked up in the view model for setting the cell values - so make sure it
                    //is set correctly. 
                    if (!useTranslation)
                    {
                        // Without translation, the header text from the layout overrides any
                        // resource or master display name. The view model later uses this display
                        // name for cell values.
                        field.DisplayName = tc[i].Value;
                    }

                    //Loading a new report won't have a RDLDocument and a new report won't have field data
                    if (RDLDocument != null)
                    {
                        // Field becomes data cell i's name with "_details" removed, so
                        // "Calls_details" gives "Calls". ReportItemValue becomes that cell's
                        // trimmed value, and TotalReportItemValue becomes the trimmed header cell
                        // i of the second data section. Each ternary keeps the old value only when
                        // it already equals the new one.
                        field.Field = field.Field.Equals(RDLDocument.DataSections[0].GetDataCell(i).Name.Replace("_details", "")) ? field.Field : RDLDocument.DataSections[0].GetDataCell(i).Name.Replace("_details", "");
                        field.ReportItemValue = field.ReportItemValue.Equals(RDLDocument.DataSections[0].GetDataCell(i).Value.Trim()) ? field.ReportItemValue : RDLDocument.DataSections[0].GetDataCell(i).Value.Trim();
                        field.TotalReportItemValue = field.TotalReportItemValue.Equals(RDLDocument.DataSections[1].GetHeaderCells()[i].Value.Trim()) ? field.TotalReportItemValue : RDLDocument.DataSections[1].GetHeaderCells()[i].Value.Trim();
                    }
                    if (field.Field.Length <= 0) //spacer columns with no data
                    {
                        // Columns without a field name get the names blankColumn_textbox_0, _1 and
                        // so on, in order of appearance. count is kept apart from i so the
                        // numbering has no gaps, and the string type works for every device.
                        field.Field = "blankColumn_textbox_" + count.ToString();
                        field.SourceDataType = "System.String"; // create field source type as string, which is the common, and match for all device.
                        count++;
                    }

                    // Fields whose name starts with "ColReqdForMinReportWidth_" are left out of
                    // SelectedColumns, even though they were looked up and updated above.
                    if (!field.Field.StartsWith("ColReqdForMinReportWidth_"))
                    {
                        SelectedColumns.Add(field);
                    }
                    
                }

            }
        }


        public void SetSelectedReportType(RDLDocument rdl)
        {
            // Maps the document's stored procedure name back to a report type. It is the inverse
            // of GetCommandText, so a new procedure must be added to both methods. An unrecognised
            // name leaves SelectedReportType unchanged from before.
            string cmdText = rdl.GetCommandText();

            if (cmdText == "proc_Reporting_FlexibleReports_VoiceDeviceByPeriod")
            {
                SelectedReportType = enums.eReportType.PerformanceByPeriod;
            }
            else if (cmdText == "proc_Reporting_FlexibleReports_VoiceDeviceByDevice")
            {
                SelectedReportType = enums.eReportType.PerformanceByDevice;
            }
            else if (cmdText == "proc_Reporting_Voice_AnsweringPoints")
            {
                SelectedReportType = enums.eReportType.AnsweringPoints;
            }
            else if (cmdText == "proc_Reporting_FlexibleReports_VoiceTrace")
            {
                SelectedReportType = enums.eReportType.Trace;
            }
            else if (cmdText == "proc_Reporting_FlexibleReports_VoiceAgentSummary")
            {
                SelectedReportType = enums.eReportType.AgentSummary;
            }

        }

        /// <summary>
        /// this is to ensure that we always pull down the latest RDL file from the database 
        /// before we update the file completely. -- FREEZ and AUTOFIT.
        /// </summary>        
        public string GetRDLContent(Guid reportPkey, string fullFilePath)
        {
            string rdlContent=String.Empty;
            // Uses https when the SSL setting is on and http otherwise, with the server address
            // from authentication. The file requested is "<reportPkey>.rdl" in the shared folder.
            string ws = BAL.Settings.Common.SSL ? "https://" + Authentication.Instance.ServerIPAddress : "http://" + Authentication.Instance.ServerIPAddress;                        
            string fileName = string.Format("{0}.rdl", reportPkey.ToString());

            //Search the SharedFlexFolder because more than 1 user can point to same report
            try
            {                
                // A download failure is logged, and the empty string is returned instead. Callers
                // must treat empty content as "not found".
                rdlContent = new jaltaRen.Framework.Common.FileDownloader.FileDownloader().DownloadFile(ws, SharedFlexFolder, fileName, "text/plain;");
            }
            catch (Exception ex)
            {
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "DesignerModel:GetRDLContent", "An exception was encountered while downloading the existing report. " + ex.ToString()));
            }

            return rdlContent;
            
        }


        /// <summary>
        /// Loads the report described by e into the designer. Listeners are told to clear first.
        /// Then the document, master list, available columns and selected columns are rebuilt in an
        /// order where each step feeds the next. LoadedFileReceived is raised last, so views read a
        /// complete model.
        /// </summary>
        private void LoadFile(object sender, LoadFileEventArgs e)
        {

            try
            {
                //Remember the current culture and load the report with en-US
                var cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
                // While loading, the thread culture is en-US, so culture-sensitive parsing on this
                // thread uses en-US formats. The user's saved culture is handed to the document
                // and put back on the thread once the load finishes.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

                OnClearReport(sender, new EventArgs());
                PageHeaderFields.Clear();

                FileAction = e.FileAction;

                Utility.NextBlankNumber = 0;

                // Empty content is treated as a failed download. The user is told which folder was
                // expected to hold the file, and no model state beyond the clears above is
                // changed.
                if (e.ReportProperties.RDLContent.Length > 0)
                {
                    RDLDocument = new RDLDocument(e.ReportProperties);
                    RDLDocument.CurrentCulture = cultureInfo;
                    RDLDocument.Load(e.ReportProperties.RDLContent, cultureInfo);
                    RDLDocument.LocalFilePath = LocalFileName(e.ReportProperties.FileName);

                    // The report type must be known before Master(), because the template and
                    // field file that Master() downloads are chosen by SelectedReportType.
                    SetSelectedReportType(RDLDocument);
                    Master(cultureInfo);
                    // LoadEntities makes the new master list the field source. The next line then
                    // narrows AvailableColumns to the device types stored in the document.
                    LoadEntities();

                    AvailableColumns = getFieldsByDevice(RDLDocument.DeviceTypes());
                    //when loading a report, need to load page headers first
                    LoadPageHeaderControls();
                    // Translation is requested only for New loads. For every other action, the
                    // header text saved in the file becomes each column's display name.
                    retreiveSelectedColumns(RDLDocument.GetHeaderCells(), e.FileAction == enums.eFileAction.New);
                    ReportName = e.ReportProperties.Title;
                    // AddDevice is raised with this model as sender before LoadedFileReceived, so
                    // device lists are current when views redraw the loaded report.
                    OnAddDevice(this, new AddDeviceEventArgs());
                    OnLoadedFile(sender, e);
                }
                else
                {
                    MessageBox.Show("An error occurred downloading the report from the server.  The report cannot be loaded.  The file is expected to be in the following folder: " + SharedFlexFolder,
                        "Missing report file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                //Reset the Culture
                System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            }
            catch (Exception ex)
            {
                //Check for XML exception(s)....not likely unless user edit our RDL format....
                if (ex is System.Xml.XmlException)
                {
                    // A malformed RDL raises an XmlException. The user gets a message pointing at
                    // LogFile, and the exception is not rethrown. Every other exception is logged
                    // and rethrown to the caller.
                    MessageBox.Show(jaltaRen.Reporting.Properties.Resources.RDLFileMissing + Environment.NewLine + jaltaRen.Reporting.Properties.Resources.SeeLogFileForDetails + " " + this.LogFile,
                        jaltaRen.Reporting.Properties.Resources.RDLFileMissing_Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                }
                else
                {
                    ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "DesignerModel:LoadFile", ex.ToString()));
                    throw ex;
                }
            }
        }

        private void LoadPreview(object sender, PreviewEventArgs e)
        {
            // Only relays the preview arguments to LoadedPreviewReceived. The model itself keeps
            // no preview state.
            OnLoadedPreview(sender, e);
        }

        /// <summary>
        /// remove local copy of file
        /// </summary>        
        private void RemoveLocalFile(string filename)
        {
            // Single-file form of the public RemoveLocalFile. A missing file is ignored, and no
            // event is raised.
            if (File.Exists(filename))
            {
                File.Delete(filename);
                Console.WriteLine("File has been removed from local machine" + filename);
            }
        }

        
        //creates a label for "_value" items, otherwise a text box
        private Control CreateControl(BaseHeaderItem txtType)
        {
            // Header items whose name ends in "_value" become Labels; all other items become
            // TombstoneTextBox controls. Both branches convert RDL measures to pixels and scale
            // position and width by 1.2626263. The text box keeps its unscaled pixel height.
            if (txtType.Name.EndsWith("_value"))
            {
                Label txtCtlr = new Label();
                if (txtCtlr.Text == string.Empty)
                {
                    // PadLeft(10) right-aligns short values in ten characters, so "42" becomes
                    // eight spaces followed by "42". A value of ten or more characters is left
                    // unchanged.
                    txtCtlr.Text = txtType.Value.PadLeft(10);
                }
                else
                {
                    txtCtlr.Text = txtType.Value;
                }
                //this is somewhat strange, but using PointF then converted to Point avoids any ambiguity.
                //using new Point of type int use to truncate value when passing as parm and loose the .5
                System.Drawing.PointF ptl = new System.Drawing.PointF(RDL.Utility.ConvertToPixel(txtType.Left) * 1.2626263f, RDL.Utility.ConvertToPixel(txtType.Top) * 1.2626263f); ;
                txtCtlr.Location = new System.Drawing.Point((int)ptl.X, (int)ptl.Y);
                txtCtlr.BorderStyle = BorderStyle.Fixed3D;
                txtCtlr.Name = txtType.Name;
                txtCtlr.BackColor = System.Drawing.Color.FromName(txtType.Style.BackGroundColor);
                txtCtlr.Height = RDL.Utility.ConvertToPixel(txtType.Height);
                txtCtlr.Font = new System.Drawing.Font(new System.Drawing.FontFamily(txtType.Style.FontFamily), RDL.Utility.GetFontSizeFromRDL(txtType.Style.FontSize), RDL.Utility.GetFontStyleFromRDLFormat(txtType.Style.FontWeight, txtType.Style.FontStyle));
                // SizeF.ToSize truncates each dimension, so a scaled width of 125.9 becomes 125.
                // This Size replaces the Height assigned two lines above.
                txtCtlr.Size = (new System.Drawing.SizeF(RDL.Utility.ConvertToPixel(txtType.Width) * 1.2626263f, RDL.Utility.ConvertToPixel(txtType.Height) * 1.2626263f)).ToSize();
                txtCtlr.TextAlign = Utility.ConvertToWinContentAlignment(txtType.Style.TextAlign);
                txtCtlr.RightToLeft = RightToLeft.No;
                return txtCtlr;
            }
            else //this should be the labels with the name "_title"
            {
                TombstoneTextBox txtCtlr = new TombstoneTextBox();
                //Need to tokenize this string. Value is populated with a tokenized string that will be set here. 
                //also need to have a check for string.Empty because it doesn't require token.
                //Ex. ReportGeneratedAt_Text - Report Generated At {0:d} {0:t}
                if (txtType.Value != string.Empty)
                {
                    // The shown text comes from the resource "<item name>_Text", which replaces
                    // the stored value with its localized form. ResourceManager.GetString returns
                    // null when no such resource exists.
                    txtCtlr.Text = jaltaRen.Reporting.Properties.Resources.ResourceManager.GetString(txtType.Name + "_Text");
                }
                else
                {
                    txtCtlr.Text = txtType.Value;      
                }

                System.Drawing.PointF ptl = new System.Drawing.PointF(RDL.Utility.ConvertToPixel(txtType.Left) * 1.2626263f, RDL.Utility.ConvertToPixel(txtType.Top) * 1.2626263f);
                txtCtlr.Location = new System.Drawing.Point((int)ptl.X, (int)ptl.Y);
                txtCtlr.BorderStyle = BorderStyle.Fixed3D;
                txtCtlr.Name = txtType.Name;
                txtCtlr.BackColor = System.Drawing.Color.FromName(txtType.Style.BackGroundColor);
                txtCtlr.Height = RDL.Utility.ConvertToPixel(txtType.Height);
                txtCtlr.Font = new System.Drawing.Font(new System.Drawing.FontFamily(txtType.Style.FontFamily), RDL.Utility.GetFontSizeFromRDL(txtType.Style.FontSize), RDL.Utility.GetFontStyleFromRDLFormat(txtType.Style.FontWeight, txtType.Style.FontStyle));
                // Multiline allows the box to take the unscaled pixel height given in Size below
                // instead of a single-line height.
                txtCtlr.Multiline = true;
                txtCtlr.Size = (new System.Drawing.SizeF(RDL.Utility.ConvertToPixel(txtType.Width) * 1.2626263f, RDL.Utility.ConvertToPixel(txtType.Height))).ToSize();
                txtCtlr.TextAlign = Utility.ConvertToWinHorizontalAlignment(txtType.Style.TextAlign);
                txtCtlr.RightToLeft = RightToLeft.No;
                // Width is set again from the same scaled value, truncated by the int cast, after
                // Size has been applied.
                txtCtlr.Width = (int)(RDL.Utility.ConvertToPixel(txtType.Width) * 1.2626263f);
                return txtCtlr;
            }
        }

        private PictureBox CreateEmbededImage(ImageHeaderItem embedType)
        {

            // Decodes the item's base64 data into a PictureBox image. Invalid base64 makes
            // Convert.FromBase64String throw FormatException. Unlike CreateControl, position and
            // size here are converted to pixels but not multiplied by 1.2626263.
            string imageBase64Content = embedType.EmdeddedImageData;
            PictureBox imageControl = new PictureBox();
            MemoryStream imageContentStream = new MemoryStream();
            Byte[] b = System.Convert.FromBase64String(imageBase64Content);
            imageContentStream.Write(b, 0, b.Length);
            imageControl.Image = System.Drawing.Image.FromStream(imageContentStream);
            imageControl.Size = new System.Drawing.Size(RDL.Utility.ConvertToPixel(embedType.Width), RDL.Utility.ConvertToPixel(embedType.Height));
            imageControl.Location = new System.Drawing.Point(RDL.Utility.ConvertToPixel(embedType.Left), RDL.Utility.ConvertToPixel(embedType.Top));
            imageControl.Name = embedType.Name; 
            return imageControl;
        }

        

        private void SaveReport(SaveFileEventArgs e)
        {
            // Waits up to 30 seconds for the static save lock. The timeout throw sits before the
            // try, so finally calls Monitor.Exit only when the lock is actually held. Monitor is
            // re-entrant, so the same thread can nest a save inside another save.
            if (!Monitor.TryEnter(lockSaving, TimeSpan.FromSeconds(30)))
            {
                throw new ApplicationException("Timeout waiting for lock inside DesignerModel:SaveReport");
            }

            try
            {
                // With no document loaded, nothing is written, and the lock is still released in
                // finally.
                if (RDLDocument != null)
                {

                    // Header and grid listeners first write the designer's current state into the
                    // RDL. Writing the file before these calls would save the layout as it was
                    // before the user's edits.
                    SaveHeaderProperties(this, new EventArgs());
                    SaveGridProperties(this, new EventArgs());

                    // An empty file name saves over the document's own LocalFilePath. Any other
                    // name is mapped through LocalFileName, so a server path ending in "\x.rdl" is
                    // written to FlexFolder + "x.rdl".
                    if (e.FileName == string.Empty)
                    {
                        this.RDLDocument.WriteTo(this.RDLDocument.LocalFilePath);
                    }
                    else
                    {
                        this.RDLDocument.WriteTo(LocalFileName(e.FileName));
                    }

                    if (e.ServerSave)
                    {
                        SaveFlexibleReportRequest request = new SaveFlexibleReportRequest();
                        SaveFlexibleReportResponse response = new SaveFlexibleReportResponse();

                        // The serialized RDL is copied into ReportProperty.RDLContent, and
                        // ReportSaved is set before the request is built. The server therefore
                        // receives the same content that was just written locally.
                        RDLDocument.ReportProperty.RDLContent = RDLDocument.ToString();
                        RDLDocument.ReportProperty.ReportSaved = true;
                        request.RDLReportProperty.Add(RDLDocument.ReportProperty);
                        response = ConfigService.SaveFlexibleReport(request);
                        if (response.HasErrors)
                        {

                            Console.WriteLine("File was not saved to database");
                            throw new Exception(response.Error.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the server's error response, is logged here and
                // rethrown to the caller; the lock is released in finally.
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "DesignerModel:SaveReport", ex.ToString()));
                throw ex;
            }
            finally
            {
                Monitor.Exit(lockSaving);
            }
        }

        /// <summary>
        /// Save As refuses a new save whose title already exists. Otherwise it updates identity,
        /// title, file name and visibility and always saves to the server. It returns false only
        /// for a duplicate title; service failures propagate as exceptions.
        /// </summary>
        private bool SaveAsFile(SaveFileEventArgs e)
        {
            //Data integrity---please watch out. The Header and details update functions will be called here and the Header cell and data cell
            //arrays will be full and will be used to update the RDL. This MUST BE THE ONLY SPOT WHERE THEY ARE CALLED, other wise
            //the respective arrays will be emptied because they get Nulled out in the update functions.
            if (e.SaveType == enums.eSaveType.New && isReportNameDuplicate(e.Title))
            {
                // Cancel tells the caller nothing was saved. The duplicate check itself queries
                // the service, so a service failure throws from here before any state changes.
                e.Cancel = true;
                EventsHelper.FireSafe(DuplicateReportName, this, e);
                return false;
            }

            if (e.SaveType == enums.eSaveType.New)
            {
                // A new save gets a fresh ReportID, so the server receives it under a new
                // identity. Other save types keep the current id.
                RDLDocument.ReportProperty.ReportID = Guid.NewGuid();
            }
            RDLDocument.ReportProperty.Title = e.Title;
            RDLDocument.ReportProperty.FileName = e.FileName;
            RDLDocument.ReportProperty.Global = e.Global;
            RDLDocument.LocalFilePath = LocalFileName(RDLDocument.ReportProperty.FileName);

            // Save As always writes through to the server, whatever ServerSave value the caller
            // passed in.
            e.ServerSave = true;
            SaveReport(e);

            UpdateStatus(this, new StatusEventArgs(jaltaRen.Reporting.Properties.Resources.Status_SaveAs + e.Title));
            
            e.Cancel = false;
            return true;
        }

        /// <summary>
        /// Sends the property records for all listed reports in one request. When one of them is
        /// the open document, its Global flag is copied locally, so the next full save of that
        /// document sends the same value.
        /// </summary>
        private bool SaveReportSettings(SaveReportSettingsEventArgs e)
        {

            SaveFlexibleReportRequest request = new SaveFlexibleReportRequest();
            SaveFlexibleReportResponse response = new SaveFlexibleReportResponse();
            foreach (ReportProperties fr in e.RptProperty)
            {
                request.RDLReportProperty.Add(fr);
                if (RDLDocument != null && RDLDocument.ReportProperty.ReportID == fr.ReportID)
                {
                    RDLDocument.ReportProperty.Global = fr.Global;
                }
            }
            response = ConfigService.SaveManagedFlexibleReport(request);
            if (response.HasErrors)
            {
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "Model:SaveReportSettings", "File was not saved to database"));
                throw new Exception(response.Error.ToString());
            }
            // The duplicate flag is checked only after the request has been sent. When it is set,
            // DuplicateReportName is raised, no success status is posted, and false is returned.
            if (response.DuplicateReportName)
            {
                EventsHelper.FireSafe(DuplicateReportName, this, e);
                return false;
            }
            UpdateStatus(this, new StatusEventArgs(jaltaRen.Reporting.Properties.Resources.Status_ChangesSavedSuccessfully));
            return true;
        }

        /// <summary>
        /// is the filename a local filename or does it refer to a 
        /// virtual path derived from the database (i.e. could be a 
        /// local file that has the same name as a file in the virtual path)maintain SSL connection
        /// </summary>        
        private bool isLocalFileName(string filename)
        {
            // A name starting with the cached shared folder value or with "http" is treated as a
            // server-side name; any other name counts as local.
            if (filename.StartsWith(m_sharedFlexFolder) || filename.StartsWith("http"))
            {
                return false;
            }
            return true;
            //We have to set this up as the default behavior, because it can be that the flexibleReporting exe
            //is installed onto the client machine and the concept of Flex working drive does not exist. 
            //We need to use the local path for web services like RDL cleaner to function.
        }

        /// <summary>
        /// if virtual path is "d:\inetpub\wwwroot\eqsreporting\flex\20161108_11411868-5019-40fc-861f-aaf6b40062da.rdl", 
        /// then local file name will be basepath\flex\20161108_11411868-5019-40fc-861f-aaf6b40062da.rdl
        /// </summary>        
        public string LocalFileName(string filename)
        {
            // Local names pass through unchanged. Server names keep only the text after the last
            // backslash, placed in Utility.FlexFolder, so "...\flex\abc.rdl" becomes FlexFolder +
            // "abc.rdl". A name with no backslash gives position 0, and the whole name is
            // appended. FlexFolder must end with a separator for the result to be a valid path.
            if (isLocalFileName(filename))
            {
                return filename;
            }
            int position = filename.LastIndexOf("\\") + 1;
            return Utility.FlexFolder + filename.Substring(position, filename.Length - position);
        }

        /// <summary>
        /// Create a file until later on when we actually use the database to
        /// load the actual file
        /// </summary>
        /// <param name="filename"></param>
        private void DownloadFile(string filename)
        {
            // The local name is derived with LocalFileName, the same mapping that SaveReport uses.
            string localFileName = this.LocalFileName(filename);

            if (File.Exists(localFileName))
            {
                File.Create(localFileName);
            }
        }

        /// <summary>
        /// this method will deleete the rdl and related record for muliple reports.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteReports(object sender, DeleteReportEventArgs e)
        {
            // All ids in e.PKeys go out in a single request. An error response is logged and
            // thrown, which stops DeletingReports before it raises DeletingReportsReceived.
            DeleteFlexibleReportsRequest request = new DeleteFlexibleReportsRequest();
            request.ReportIDs = e.PKeys;
            
            DeleteFlexibleReportsResponse response = ConfigService.DeleteFlexibleReport(request);
            
            if (response.HasErrors)
            {
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "DesignerModel:DeleteReports", response.Error.ToString()));
                throw new Exception(response.Error.ToString());
            }           
        }


        public bool isReportNameDuplicate(string reportTitle)
        {
            try
            {
                // Fetches the full report list from the service on every call and compares titles
                // exactly, with case. FindSafeReportName compares without case, so the two methods
                // can disagree on names that differ only in case.
                DSFlexibleReports.tblFlexibleReportsDataTable flexReports = GetAllFlexibleReports();
                if (flexReports != null)
                {
                    foreach (DSFlexibleReports.tblFlexibleReportsRow row in flexReports.Rows)
                    {
                        if (row.ReportTitle == reportTitle)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "DesignerModel:isReportNameDuplicate", ex.ToString()));
                throw ex;
            }

            return false;
        }

        /// <summary>
        /// This checks to make sure the caller os only looking for the exact title provided
        /// and not if the title is contained in a different/longer title.
        /// THis is the basis for the "Copy 2 of", etc titles assigned to multiple copies of
        /// the same report
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string FindSafeReportName(string name)
        {
            // Appends the lowest number that gives an unused title, rescanning every title after
            // each change. Example: with "Sales" and "Sales1" existing, "Sales" matches and
            // becomes "Sales1", which matches and becomes "Sales2", and a full pass with no match
            // returns "Sales2". A null report list returns the name unchanged.
            try
            {
                DSFlexibleReports.tblFlexibleReportsDataTable flexReports = GetAllFlexibleReports();
                string newName = name;
                if (flexReports != null)
                {
                    bool done;//exit condition or when a match is found;
                    int i = 0;
                    int max = flexReports.Rows.Count;
                    int nameExt = 1;
                    do
                    {
                        done = true;//get out of loop as soon as possible
                        i = 0;
                        while (i < max)
                        {                            
                            // Titles are compared without regard to case, so an existing "sales"
                            // also marks "Sales" as taken.
                            if (flexReports.Rows[i]["ReportTitle"].ToString().Equals(newName, StringComparison.OrdinalIgnoreCase))
                            {
                                // The number is appended to the original name each time, never to
                                // the previous candidate, so "Sales" goes to "Sales2" and not to
                                // "Sales12".
                                newName = string.Format("{0}{1}", name, nameExt++);
                                // Setting i past max leaves the inner loop at once. done = false
                                // forces another full pass over all titles with the new candidate.
                                i = max + 1;//exit while loop
                                done = false;//try again to do a better match
                            }
                            else { i++; }
                        }
                    } while (!done);
                    
                }
                return newName;
            }
            catch (Exception ex)
            {
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "DesignerModel:isReportNameDuplicate", ex.ToString()));
                throw ex;
            }

        
        }

        public string GetVersion()
        {
            string version = string.Empty;
            // With a server informational version, the result reads "<server version> (<client
            // product version>)". Otherwise it is only the client product version.
            if (!string.IsNullOrEmpty(BAL.Settings.Common.ServerInformationalVersion))
            {
                version = BAL.Settings.Common.ServerInformationalVersion + " (" + Application.ProductVersion + ")";
            }
            else
            {
                version = Application.ProductVersion;
            }
            
            return version;
        }
        #endregion

        #region EventMethods


        public void UpdateStatus(object sender, StatusEventArgs e)
        {
            // Public entry for status messages from the model or views. It only raises
            // StatusUpdateReceived.
            this.OnUpdateStatus(sender, e);
        }

        public void LoadingPreview(object sender, PreviewEventArgs e)
        {
            this.LoadPreview(sender, e);
        }

        public void LoadingFile(object sender, LoadFileEventArgs e)
        {
            // Public entry to the private LoadFile, with the same ordering and error handling.
            this.LoadFile(sender, e);
        }

        public void Open(object sender, OpenFileEventArgs e)
        {
            this.OnOpeningFile(sender, e);
        }

        public void Opened(object sender, OpenFileEventArgs e)
        {
            this.OnOpenedFile(sender, e);
        }

        public void SaveFile(object sender, SaveFileEventArgs e)
        {
            // SaveReport runs first, so SaveFileReceived fires only after a save that did not
            // throw.
            SaveReport(e);
            this.OnSaveFile(sender, e);
        }

        public void OpenFont(object sender, OpenFontEventArgs e)
        {
            this.OnOpenFont(sender, e);
        }

        public void SaveFont(object sender, SaveFontEventArgs e)
        {
            OnSaveFont(sender, e);
        }

        public void RemovePageHeader(object sender, PageHeaderEventArgs e)
        {
            OnRemovePageHeader(sender, e);
        }

        public void AddingPageHeader(object sender, PageHeaderEventArgs e)
        {
            OnAddPageHeader(sender, e);
        }

        public void PageHeaderControlClicked(object sender, EventArgs e)
        {
            OnPageHeaderControlClicked(sender, e);
        }

        public void AddedPageHeader(object sender, PageHeaderEventArgs e)
        {
            this.OnAddedPageHeader(sender, e);
        }

        public void PropertyChange(object sender, PropertyEventArgs e)
        {
            OnPropertyChange(sender, e);
        }

        public void AddTracker(object sender, TrackerEventArgs e)
        {
            OnAddTracker(sender, e);
        }

        public void LoadGrid(object sender, LoadFileEventArgs e)
        {
            this.OnLoadGrid(sender, e);
        }

        public void GridPropertyChanged(object sender, GridPropertyEventArgs e)
        {
            OnGridPropertyChanged(sender, e);
        }

        public void FontChange(object sender, FontEventArgs e)
        {
            OnFontChange(sender, e);

        }

        public void SetFontToolBar(object sender, FontEventArgs e)
        {
            OnSetFontToolBar(sender, e);
        }

        
        
        /// <summary>
        /// Rebuilds SelectedColumns into listToAdd so that each dependent column is preceded by the
        /// column named in its RequiredSDC. A required column is fetched from the master list only
        /// when it is in neither the current selection nor the list being built. It is then also
        /// removed from AvailableColumns.
        /// </summary>
        public void AddRequiredFields()
        {
            EntityList listToAdd = new EntityList();
            // The count is read once. The loop reads SelectedColumns, which is replaced only after
            // the loop ends, so adding entries to listToAdd cannot shift the indexes.
            int max = SelectedColumns.Count;
            for (int i = 0; i<max; i++)            
            {
                Entity item = SelectedColumns[i];
                if (item.HasDependency)
                {
                    ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.AddRequiredFields", String.Format("Entity {0} has a dependency for {1} ", item.DisplayName, item.RequiredSDC)));
            
                    // Checking listToAdd as well stops two columns that share one requirement from
                    // adding it twice. Example: A and B both requiring X give the order X, A, B.
                    if (SelectedColumns.FindByColumn(item.RequiredSDC) == null && listToAdd.FindByColumn(item.RequiredSDC) == null)
                    {
                        ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.AddRequiredFields", String.Format("The required field {0} needs to be added.", item.RequiredSDC)));
                        // GetMaster rebuilds the master list if it is empty. A requirement that is
                        // missing from the master list is logged as needed but is not added.
                        Entity requiredField = this.GetMaster().FindByColumn(item.RequiredSDC);
                        if (requiredField != null)
                        {
                            ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.AddRequiredFields", String.Format("Retrieved required field {0} from master list.", item.RequiredSDC)));
                            listToAdd.Add(requiredField);
                            //add the field to selected list
                            if (AvailableColumns != null && AvailableColumns.FindByColumn(requiredField.SourceDataColumn) != null)
                            {
                                AvailableColumns.Remove(AvailableColumns.FindByColumn(requiredField.SourceDataColumn));
                            }
                        }
                    }
                    listToAdd.Add(item);
                }
            }
            ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.AddRequiredFields", String.Format("Setting SelectedFields to user selected columns AND required fields.  Total fields {0}", listToAdd.Count)));
            SelectedColumns = listToAdd;
        }

        private bool IsDeviceLoaded(Entity item)
        {
            bool isLoaded = false;

            // Matches the master entity by ReportItemValue and reports whether its device type is
            // already in SelectedDevices. An item missing from the master list counts as not
            // loaded.
            Entity foundItem = m_master.Find(delegate(Entity ent) { return ent.ReportItemValue == item.ReportItemValue; });
            if (foundItem != null)
            {
                //find if the SelectedDevices list contains the master list device type (i.e. that has been added)
                isLoaded = SelectedDevices.Contains(foundItem.DeviceType);
            }
            return isLoaded;
        }
        //
        //when the report chooser has been selected, the available fileds passed are really all
        //the fields from the master list
        private void AddNewDevice(Entity item)
        {
            //
            //make sure the item to add related to a table not set yet, so the added one is the 
            //default (first) _details and _total one that are added.
            //
            Entity deviceItemToAdd = m_master.Find(delegate(Entity ent) { return ent.ReportItemValue == item.ReportItemValue; });
            // Nothing happens when the value is not in the master list. Otherwise the device type
            // is recorded and pushed into the document, its master fields are merged into
            // AvailableColumns, and AddDevice is raised with null sender and null arguments.
            // RDLDocument and AvailableColumns must already be set.
            if (deviceItemToAdd != null)
            {
                //
                //add it to the real definition field so that it can be used later 
                //and called in controls valuechanged events
                SelectedDevices.Add(deviceItemToAdd.DeviceType);
                //
                //fill the Available combo box legitimaly
                RDLDocument.SetDeviceTypes(SelectedDevices);
                AvailableColumns.Merge(m_master.GetByDeviceType(SelectedDevices));
                EventsHelper.FireSafe(AddDevice, null, null);
            }
        }

        public void AddUpdateColumns(object sender, ColumnEventArgs e)
        {
            // Each entity is matched to SelectedColumns by Field. It is added when absent; when
            // present, its ReportItemValue is copied onto the existing entity. For an expression
            // whose device is not loaded yet, the device is added first so its fields exist.
            // AddSelectedColumnReceived is raised once, after all items.
            foreach (Entity item in e.EntityList)
            {
                //
                //if this is an expression, we are certain that no table has already been
                //added with its device the the Expression works for, because those are 
                //requiered until they are addded.
                if (e.IsExpression && !this.IsDeviceLoaded(item))
                {
                    this.AddNewDevice(item);
                }

                //
                //these 'SelectedColumns' are the definition actually used right now
                Entity current = SelectedColumns.Find(delegate(Entity ent) { return ent.Field == item.Field; });
                if (current == null)
                {
                    SelectedColumns.Add(item);
                }
                else
                {
                    //actually when e.IsExpression is true, we need to update only this value
                    current.ReportItemValue = item.ReportItemValue;
                    //need to also update Source datatype in the selectedcolumn, but it is not in the item
                    if (item.DeviceType == -1)
                    {
                        //
                        //try to get this datasourcetype from the master list
                        Entity deviceItemToAdd = m_master.Find(delegate(Entity ent) { return ent.ReportItemValue == item.ReportItemValue; });
                        if ((deviceItemToAdd != null) && (deviceItemToAdd != item))
                        {
                            current = deviceItemToAdd;
                        }
                    }
                }

                // Removal from AvailableColumns is attempted only when an entity with the same
                // Field is present there.
                if (AvailableColumns.Find(delegate(Entity ent) { return ent.Field == item.Field; }) != null)
                {
                    AvailableColumns.Remove(item);
                }
            }
            EventsHelper.FireSafe<ColumnEventArgs>(AddSelectedColumnReceived, sender, e);
        }

        public void RemoveColumns(object sender, ColumnEventArgs e)
        {
            // Mirrors AddUpdateColumns. An entity leaves SelectedColumns when one with the same
            // Field is selected. It is added to AvailableColumns only if no entity with that Field
            // is already there, so a repeated removal does not duplicate it.
            // RemoveSelectedColumnReceived is raised once at the end.
            foreach (Entity item in e.EntityList)
            {
                if (SelectedColumns.Find(delegate(Entity ent) { return ent.Field == item.Field; }) != null)
                {
                    SelectedColumns.Remove(item);
                }
                if (AvailableColumns.Find(delegate(Entity ent) { return ent.Field == item.Field; }) == null)
                {
                    AvailableColumns.Add(item);
                }
            }
            EventsHelper.FireSafe<ColumnEventArgs>(RemoveSelectedColumnReceived, sender, e);
        }

        public void DeleteSelectedColumns(object sender, ColumnEventArgs e)
        {
            EventsHelper.FireSafe(DeleteSelectedColumnsReceived, sender, e);
        }

        public void AddAvailableColumns(object sender, EntityList list)
        {
            // Merges the incoming list, then drops every entity that is currently selected. After
            // the call, no selected entity remains in AvailableColumns.
            AvailableColumns.Merge(list);
            foreach (Entity ent in SelectedColumns)
            {
                if (AvailableColumns.Contains(ent))
                {
                    AvailableColumns.Remove(ent);
                }
            }
        }

        public void RemoveAvailableColumns(object sender, EntityList list)
        {            
            // Uses the same merge-then-remove-selected steps as AddAvailableColumns, leaving
            // AvailableColumns free of selected entities.
            AvailableColumns.Merge(list);
            foreach (Entity ent in SelectedColumns)
            {
                if (AvailableColumns.Contains(ent))
                {
                    AvailableColumns.Remove(ent);
                }
            }
        }

        public void PropertyColumn(object sender, EventArgs e)
        {
            OnPropertyColumn(sender, e);
        }

        public void FreezeColumn(object sender, EventArgs e)
        {
            OnFreezeColumn(sender, e);
        }

        public void UnFreezeColumn(object sender, EventArgs e)
        {
            OnUnFreezeColumn(sender, e);
        }

        public void ToggleButtons(object sender, GUIButtonsEventArgs e)
        {
            OnToggleButtons(sender, e);
        }

        public void SaveGridProperties(object sender, EventArgs e)
        {
            OnSaveGridProperties(sender, e);
        }


        public bool SaveAsFile(object sender, SaveFileEventArgs e)
        {
            // Returns the private SaveAsFile result. SaveAsFileReceived is raised for both true
            // and false results, and e.Cancel tells listeners whether the save happened. An
            // exception skips the event.
            bool saveSuccessful = SaveAsFile(e);
            OnSaveAsFile(sender, e);
            return saveSuccessful;
        }

        public bool SaveReportSettings(object sender, SaveReportSettingsEventArgs e)
        {
            // SaveReportSettingsReceived is raised whether or not the service reported a duplicate
            // name. An exception from the save skips it.
            bool saveSuccessful = SaveReportSettings(e);
            OnSaveReportSettings(sender, e);
            return saveSuccessful;
        }

        public void SelectControl(object sender, TrackerEventArgs e)
        {
            OnSelectControl(sender, e);
        }

        public void DeletingControl(object sender, TrackerEventArgs e)
        {
            OnDeletingControl(sender, e);
        }

        public void UpdatingTableProperties(object sender, TablePropertyEventArgs e)
        {
            OnUpdatingTableProperties(sender, e);
        }

        public void DownloadingFile(object sender, LoadFileEventArgs e)
        {
            // DownloadedFileComplete is raised after DownloadFile has run for the report's file
            // name.
            DownloadFile(e.ReportProperties.FileName);
            OnDownloadedFile(sender, e);
        }

        public void DeletingReports(object sender, DeleteReportEventArgs e)
        {
            // Runs the server delete first, so DeletingReportsReceived is raised only after the
            // service accepted the delete.
            DeleteReports(sender, e);
            OnDeleteingReport(sender, e);
        }

        public void ValidateData(object sender, EventArgs e)
        {
            OnValidate(sender, e);
        }

        public void ValidateBegin(object sender, EventArgs e)
        {
            // Listeners receive a fresh EventArgs, not the argument passed in.
            OnValidateStarted(sender, new EventArgs());
        }

        public void PostValidationMessage(PostValidationMessageEventArgs e)
        {
            OnPostValidationMessage(this, e);
        }

        public void ClearReport(object sender, System.EventArgs e)
        {
            OnClearReport(sender, e);
        }

        public void AutoFitChanged(object sender, GridPropertyEventArgs e)
        {
            OnAutoFitReceived(sender, e);
        }

        public void ClientLog(object sender, LoggingEventArgs e)
        {
            // Every entry goes to trace output first. It is then sent to the logger with this
            // level mapping: Information and Exception entries at Error, Verbose at Debug, and any
            // other type, such as Error, at Information. Finally ClientLogReceived lets views show
            // the entry.
            System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}", e.Action, e.Details));
            switch (e.EventType)
            {
                case LoggingEventArgs.eType.Information:
                case LoggingEventArgs.eType.Exception:
                    Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, "{0} {1}", e.Action, e.Details);
                    break;
                case LoggingEventArgs.eType.Verbose:
                    Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Debug, "{0} {1}", e.Action, e.Details);
                    break;

                default:
                    Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Information, "{0} {1}", e.Action, e.Details);
                    break;
            }

            OnClientLog(sender, e);
        }

        public void StartProgressBar(object sender, EventArgs e)
        {
            OnStartProgressBar(sender, e);
        }

        public void StopProgressBar(object sender, EventArgs e)
        {
            OnStopProgressBar(sender, e);
        }

        public void DeActivateControl(object sender, EventArgs e)
        {
            OnDeActivateControl(sender, e);
        }

        public void ExportReport(object sender, ExportEventArgs e)
        {
            OnExportReceived(sender, e);
        }

        public void SaveHeaderProperties(object sender, EventArgs e)
        {
            OnSaveHeaderProperties(sender, e);
        }

        #endregion

        #region EventInvokeMethods

        protected void OnDeActivateControl(object sender, EventArgs e)
        {
            // Each On... method in this region raises its event through EventsHelper.FireSafe,
            // passing the sender and arguments it was given.
            EventsHelper.FireSafe(DeActivateControlReceived, sender, e);
        }

        protected void OnStopProgressBar(object sender, EventArgs e)
        {

            EventsHelper.FireSafe(StopProgressBarReceived, sender, e);
        }

        protected void OnStartProgressBar(object sender, EventArgs e)
        {
          
            EventsHelper.FireSafe(StartProgressBarReceived, sender, e);
        }

        protected void OnClientLog(object sender, LoggingEventArgs e)
        {
           
            EventsHelper.FireSafe(ClientLogReceived, sender, e);
        }

        protected void OnPostValidationMessage(object sender, PostValidationMessageEventArgs e)
        {
            
            EventsHelper.FireSafe(ValidationMessagePosted, sender, e);
        }

        protected void OnValidate(object sender, EventArgs e)
        {
            EventsHelper.FireSafe(Validate, sender, e);
        }



        protected void OnValidateStarted(object sender, EventArgs e)
        {
            
            EventsHelper.FireSafe(ValidateStarted, sender, e);
        }

        protected void OnDeleteingReport(object sender, DeleteReportEventArgs e)
        {
           
            EventsHelper.FireSafe(DeletingReportsReceived, sender, e);
        }

        protected void OnDownloadedFile(object sender, LoadFileEventArgs e)
        {
            
            EventsHelper.FireSafe(DownloadedFileComplete, sender, e);
        }

        protected void OnUpdatingTableProperties(object sender, TablePropertyEventArgs e)
        {
            
            EventsHelper.FireSafe(UpdatingTablePropertiesReceived, sender, e);
        }
        protected void OnDeletingControl(object sender, TrackerEventArgs e)
        {
            
            EventsHelper.FireSafe(DeletedControlReceived, sender, e);
        }

        protected void OnSelectControl(object sender, TrackerEventArgs e)
        {
           
            EventsHelper.FireSafe(SelectControlReceived, sender, e);
        }

        protected void OnSaveReportSettings(object sender, SaveReportSettingsEventArgs e)
        {

            EventsHelper.FireSafe(SaveReportSettingsReceived, sender, e);
        }

        protected void OnSaveAsFile(object sender, SaveFileEventArgs e)
        {
            
            EventsHelper.FireSafe(SaveAsFileReceived, sender, e);
        }

        protected void OnSaveGridProperties(object sender, EventArgs e)
        {
            EventsHelper.FireSafe(SaveGridPropertiesReceived, sender, e);
        }

        protected void OnSaveHeaderProperties(object sender, EventArgs e)
        {
            EventsHelper.FireSafe(SaveHeaderPropertiesReceived, sender, e);
        }

        protected void OnFreezeColumn(object sender, EventArgs e)
        {
            EventsHelper.FireSafe(FreezeColumnReceived, sender, e);
        }

        protected void OnUnFreezeColumn(object sender, EventArgs e)
        {
            EventsHelper.FireSafe(UnFreezeColumnReceived, sender, e);
        }

        protected void OnToggleButtons(object sender, GUIButtonsEventArgs e)
        {
            EventsHelper.FireSafe(ToggleButtonsReceived, sender, e);
        }

        protected void OnPropertyColumn(object sender, EventArgs e)
        {
            EventsHelper.FireSafe(PropertyColumnReceived, sender, e);
        }

        protected void OnSetFontToolBar(object sender, FontEventArgs e)
        {
            EventsHelper.FireSafe(SetFontToolBarReceived, sender, e);
        }

        protected void OnFontChange(object sender, FontEventArgs e)
        {
            EventsHelper.FireSafe(FontChangeReceived, sender, e);
        }
        protected void OnGridPropertyChanged(object sender, GridPropertyEventArgs e)
        {
            EventsHelper.FireSafe(GridPropertyReceived, sender, e);
        }

        protected void OnLoadGrid(object sender, LoadFileEventArgs e)
        {
            EventsHelper.FireSafe(LoadGridReceived, sender, e);
        }

        protected void OnAddTracker(object sender, TrackerEventArgs e)
        {
            EventsHelper.FireSafe(AddTrackerReceived, sender, e);
        }

        protected void OnPropertyChange(object sender, PropertyEventArgs e)
        {
            EventsHelper.FireSafe(PropertyChangeReceived, sender, e);
        }
       
        protected void OnAddPageHeader(object sender, PageHeaderEventArgs e)
        {
            EventsHelper.FireSafe(AddPageHeader, sender, e);
        }

        protected void OnAddedPageHeader(object sender, PageHeaderEventArgs e)
        {
            EventsHelper.FireSafe(AddedPageHeaderReceived, sender, e);
        }

        protected void OnRemovePageHeader(object sender, PageHeaderEventArgs e)
        {
            EventsHelper.FireSafe(RemovingPageHeader, sender, e);
        }       

        protected void OnAddDevice(object sender, AddDeviceEventArgs e)
        {
            EventsHelper.FireSafe(AddDevice, sender, e);
        }

        protected void OnPageHeaderControlClicked(object sender, EventArgs e)
        {
            EventsHelper.FireSafe(PageHeaderControlClickedReceived, sender, e);
        }

        protected void OnLoadedPreview(object sender, PreviewEventArgs e)
        {
            EventsHelper.FireSafe(LoadedPreviewReceived, sender, e);
        }

        protected void OnClearReport(object sender, System.EventArgs e)
        {
            // Fired at the start of every LoadFile and by ClearReport, so views drop the previous
            // report.
            EventsHelper.FireSafe<EventArgs>(ClearReportReceived, sender, e);
        }

        protected void OnSaveFile(object sender, SaveFileEventArgs e)
        {
            EventsHelper.FireSafe<SaveFileEventArgs>(SaveFileReceived, sender, e);
        }
        
        protected void OnLoadedFile(object sender, LoadFileEventArgs e)
        {
            EventsHelper.FireSafe<LoadFileEventArgs>(LoadedFileReceived, sender, e);
        }

        protected void OnShowError(object sender, ErrorDisplayEventArgs e)
        {
            EventsHelper.FireSafe(ShowErrorReceived, sender, e);
        }

        protected void OnOpenedFile(object sender, OpenFileEventArgs e)
        {
            EventsHelper.FireSafe(OpenedFileReceived, sender, e);
        }

        protected void OnOpeningFile(object sender, OpenFileEventArgs e)
        {
            EventsHelper.FireSafe(OpeningFileReceived, sender, e);
        }

        protected void OnSaveFont(object sender, SaveFontEventArgs e)
        {
            EventsHelper.FireSafe(SaveFontReceived, sender, e);
        }

        protected void OnOpenFont(object sender, OpenFontEventArgs e)
        {
            EventsHelper.FireSafe(OpenFontReceived, sender, e);
        }

        protected void OnSaveQueryParametersReceived(object sender, EventArgs e)
        {
            EventsHelper.FireSafe(SaveQueryParametersReceived, sender, e);
        }

        protected void OnCheckFileRecoveryReceived(object sender, EventArgs e)
        {
            EventsHelper.FireSafe(CheckFileRecoveryReceived, sender, e);
        }

        protected void OnRemoveFileReceived(object sender, FileEventArgs e)
        {
            EventsHelper.FireSafe(RemoveFileReceived, sender, e);
        }

        protected void OnReconfigureComplete(object sender, ReconfigureDataSourceCompleteEventArgs e)
        {
            EventsHelper.FireSafe(ReconfigureComplete, sender, e);
        }

        protected void OnUpdateStatus(object sender, StatusEventArgs e)
        {
            EventsHelper.FireSafe(StatusUpdateReceived, sender, e);
        }

        protected void OnAutoFitReceived(object sender, GridPropertyEventArgs e)
        {
            EventsHelper.FireSafe(AutoFitReceived, sender, e);
        }

        protected void OnExportReceived(object sender, ExportEventArgs e)
        {
            EventsHelper.FireSafe(ExportReceived, sender, e);
        }

        #endregion

        #region Properties

        public Guid FlexibleReportPkey
        {
            get
            {
                // The first read while the id is empty creates a new Guid and keeps it. Later
                // reads return that same value.
                if (m_FlexibleRepordID.Equals(Guid.Empty))
                {
                    m_FlexibleRepordID = Guid.NewGuid();
                }
                return m_FlexibleRepordID;
            }
            set { m_FlexibleRepordID = Guid.NewGuid(); }
        }

        public List<int> SelectedDevices
        {
            get { return m_selectedDevice; }
            set { m_selectedDevice = value; }
        }

        public EntityList SelectedColumns
        {
            get { return m_selectedColumns; }
            set { m_selectedColumns = value; }
        }


        /// <summary>
        /// Chooses the template and field files in GetRDLTemplate and GetReaderByType and the
        /// procedure name in GetCommandText. ReloadEntities does nothing while it is Empty.
        /// </summary>
        public enums.eReportType SelectedReportType
        {
            get { return m_reportType; }
            set { m_reportType = value; }
        }

        /// <summary>
        /// Same list as m_fields. LoadEntities sets it to the master list, and NewReportRequest
        /// empties it.
        /// </summary>
        public EntityList AvailableColumns
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        public string ReportName
        {
            get { return m_ReportTitle; }
            set { m_ReportTitle = value; }
        }
        
        public enums.eOwnship Ownership
        {
            get { return m_ownership; }
            set { m_ownership = value; }
        }
        public bool SupportsStartEndIntervals
        {
            get
            {
                return m_supportsStartEndIntervals;
            }
            set
            {
                m_supportsStartEndIntervals = value;
            }
        }
        public bool SupportsOvermidnight
        {
            get
            {
                return m_supportsOvermidnight;
            }
            set
            {
                m_supportsOvermidnight = value;
            }
        }
        public bool SupportsDaysOfWeek
        {
            get { return m_SupportsDaysOfWeek; }
            set { m_SupportsDaysOfWeek = value; }
        }
        public bool SupportsTimeIntervals
        {
            get { return m_SupportsTimeIntervals; }
            set { m_SupportsTimeIntervals = value; }
        }

        public System.Windows.Forms.ListBox.SelectedObjectCollection SelectedExistingReport
        {
            get { return m_SelectedExistingReport; }
            set { m_SelectedExistingReport = value; }
        }

        /// <summary>
        /// Unlike FlexibleReportPkey, reading this never creates an id. It returns Guid.Empty when
        /// none has been assigned.
        /// </summary>
        public Guid CurrentReportID { get { return m_FlexibleRepordID; } }
        public void BuildExpression()
        {
            // Asks listeners to build an expression. AddExpressionEventArgs.Empty carries no data,
            // so listeners read whatever they need from the model.
            EventsHelper.FireSafe(BuildExpressionReceived, this, AddExpressionEventArgs.Empty); 
        }
        public void LoadByMemberData()
        {

        }

        public Report GetRDLTemplate()
        {            
            // Picks the template file for SelectedReportType, downloads it from the shared folder
            // and deserializes it into a Report. For a type not in the switch, the file name stays
            // empty, but the download is still attempted.
            string m_ws = BAL.Settings.Common.SSL ? "https://" + Authentication.Instance.ServerIPAddress : "http://" + Authentication.Instance.ServerIPAddress;
            
            string fileName = string.Empty;
            switch (SelectedReportType)
            {
                case enums.eReportType.AnsweringPoints:
                    fileName = "answeringPointsTemplate.rdl";
                    break;
                case enums.eReportType.PerformanceByDevice:
                    fileName = "bymemberTemplate.rdl";
                    break;
                case enums.eReportType.PerformanceByPeriod:
                    fileName = "byPeriodTemplate.rdl";
                    break;
                case enums.eReportType.Trace:
                    fileName = "voicetraceTemplate.rdl";
                    break;
                case enums.eReportType.AgentSummary:
                    fileName = "voiceAgentSummaryTemplate.rdl";
                    break;
            }
      
            jaltaRen.Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Debug, "DesignerModel.GetRDLTemplate - {0} {1} {2}", m_ws, SharedFlexFolder, fileName);         

            jaltaRen.Framework.Common.FileDownloader.FileDownloader fd = new jaltaRen.Framework.Common.FileDownloader.FileDownloader();
            
            try
            {
                // Download or deserialization failures are logged, and null is returned. Master()
                // checks for null, but CreateNewRDLDoc passes the result straight to Load.
                return (Report)RDL.SerializationHelper.Deserialize(fd.DownloadFile(m_ws, SharedFlexFolder, fileName, "text/plain;"), typeof(Report));
            }
            catch (Exception exec)
            {
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "GetRDLTemplate", "An exception occurred downloading the template. " + exec.ToString()));    
            }

            return null;
        }

        private System.Xml.XmlTextReader GetReaderByType()
        {
            // Chooses the field definition XML for SelectedReportType and wraps the downloaded
            // text in a reader. Unlike GetRDLTemplate there is no try, so a failed download
            // propagates to Master().
            ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.GetReaderByType", "Loading the data based on the currently selected report."));
                        
            string fileName = string.Empty;
            switch (SelectedReportType)
            {
                case enums.eReportType.AnsweringPoints:
                    fileName = "bymember.xml";
                    break;
                case enums.eReportType.PerformanceByPeriod:
                    fileName = "DatabaseFields.xml";
                    break;
                case enums.eReportType.PerformanceByDevice:
                    fileName = "groupbydevice.xml";
                    break;
                case enums.eReportType.Trace:
                    fileName = "VoiceTrace.xml";
                    break;
                case enums.eReportType.AgentSummary:
                    fileName = "agentEventSummary.xml";
                    break;
            }
            string m_ws = BAL.Settings.Common.SSL ? "https://" + Authentication.Instance.ServerIPAddress : "http://" + Authentication.Instance.ServerIPAddress;            
            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new StringReader(new jaltaRen.Framework.Common.FileDownloader.FileDownloader().DownloadFile(m_ws, SharedFlexFolder, fileName, "text/plain;")));
            // A null XmlResolver stops the reader from resolving external DTDs or entities
            // referenced in the downloaded XML.
            reader.XmlResolver = null;
            return reader;

        }

        public void ReconfigureDataSource()
        {
            // Clears the current report state before asking listeners to reconfigure, so they
            // start from defaults.
            NewReportRequest();
            EventsHelper.FireSafe<ReconfigureDataSourceEventArgs>(ReconfigureRequest, this, new ReconfigureDataSourceEventArgs());
        }

        public void ReconfigureDataSourceComplete()
        {
            try
            {
                // FlexibleReportPkey supplies an id, creating one if none is set, and the path
                // becomes FlexFolder + id + ".rdl".
                string newFileName = GenerateSafeFileName(FlexibleReportPkey);
                RDLDocument newRDL = null;

                newRDL = CreateNewRDLDoc();
                
                // RDLContent is filled from the serialized document before the write, so the
                // property passed to ReconfigureComplete carries the same content as the file on
                // disk.
                newRDL.ReportProperty.RDLContent = newRDL.ToString();
                newRDL.WriteTo(newFileName);
                
                ReconfigureDataSourceCompleteEventArgs e = new ReconfigureDataSourceCompleteEventArgs(newRDL.ReportProperty);
                EventsHelper.FireSafe(ReconfigureComplete, this, e);
            }
            catch (Exception ex)
            {
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "DesignerModel:ReconfigureDataSourceComplete", ex.ToString()));
                throw ex;
            }
        }

        public EntityList getAllDatabaseFields()
        {
            // Fills the fields from the master list when they are null or empty. This method never
            // rebuilds the master list itself.
            if (m_fields == null || m_fields.Count <= 0)
            {
                LoadEntities();
            }
            return m_fields;
        }

        public List<int> getAllDevicesList()
        {
            if (m_fields == null || m_fields.Count <= 0)
            {
                LoadEntities();
            }
            return m_fields.UniqueDeviceTypes();
        }

        /// <summary>
        /// Replaces the master list for the current report type. A missing template leaves an empty
        /// list. Otherwise EntityList.Load combines the type's field XML, the template's fields and
        /// the resource manager. cultureInfo is passed to the template load and may be null.
        /// </summary>
        public void Master(System.Globalization.CultureInfo cultureInfo = null)
        {

            if (m_master != null)
            {
                m_master = null;
            }
            m_master = new EntityList();

            //get the Rdl template over the web services
            
            Report rdlTemplate = GetRDLTemplate();
            if (rdlTemplate != null)
            {
                RDLDocument rdlDocument = new RDLDocument();
                rdlDocument.Load(rdlTemplate, cultureInfo);
                m_master = m_master.Load(GetReaderByType(), rdlDocument.GetFields(), jaltaRen.Reporting.Properties.Resources.ResourceManager);
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Debug, "DesignerModel.Master - master list has {0} members", m_master.Count);
            }
        }

        public List<int> getMasterDevicesList()
        {

            // The master list is rebuilt whenever it is null or empty, so an empty result left by
            // a failed download is retried on the next call.
            if (m_master == null || m_master.Count <= 0)
            {
                this.Master();
            }
            return m_master.UniqueDeviceTypes();
        }

        public EntityList GetMaster()
        {
            if (m_master == null || m_master.Count <= 0)
            {
                this.Master();
            }
            return m_master;
        }

        /// <summary>
        /// this function returns the diplayable (translated) string list for the 
        /// list of device types converted in valid  
        /// </summary>        
        public List<String> getTranslatedDevicesList(List<int> devices)
        {
            List<String> result = new List<string>();
            // Translates with the thread's UI culture and keeps only the first occurrence of each
            // text. Two device types with the same translated name therefore yield one entry, in
            // first-seen order.
            jaltaRen.Lookup.Translation.TranslatorBase dt = new jaltaRen.Lookup.Translation.DeviceTypes(jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag));

            foreach (int devtype in devices)
            {
                if (!result.Contains(dt.getSingleStringValueForKey(devtype)))
                {
                    result.Add(dt.getSingleStringValueForKey(devtype));
                }
            }
            return result;
        }

        ///<summary>
        /// get columns assiatedta witht eh list of device types[ passed].
        ///</summary>         
        public EntityList getFieldsByDevice(List<int> devices)
        {
            if (m_fields == null || m_fields.Count <= 0)
            {
                this.LoadEntities();
            }

            // A null or empty device list returns every field; otherwise only the fields of the
            // given device types are returned.
            if (devices == null || devices.Count <= 0)
            {
                return getAllDatabaseFields();
            }
            else
            {
                return m_fields.GetByDeviceType(devices);
            }
        }

        /// <summary>
        /// Check if the required device is still supported
        /// </summary>        
        private bool DeviceIsSupported(int device)
        {
            // Starts as supported, then clears the result for device 0 and for license-based
            // exclusions. Each License read may call the licensing service. Example: device 14
            // without the ElderixCC license gives false.
            bool result = true;
          
            if (device == 0)
            { //this should never be 0, but check anyway
                result = false;
            }

            //the devices ACD16 is no longer supported in client-based versions of ESS
            if (!License.IsLicensedForElderixCC)
            {
                if ((device == 14) || (device == 15))
                {
                    result = false;
                }
            }

            //the devices SIP is no longer supported in client-based versions
            if (License.IsLicensedForSIPCC)
            {
                if ((device == 9) || (device == 10))
                {                                                                             
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// this function returns the diplayable (translated) string list for the 
        /// list of device types converted in valid  
        /// </summary>
        public DataTable getDisplayDeviceTypes(List<int> devices)
        {            
            // Builds a two-column table (Pkey, Name) of supported devices, translated with the UI
            // culture, in input order. Unsupported devices are dropped without notice.
            jaltaRen.Lookup.Translation.DeviceTypes dt = new jaltaRen.Lookup.Translation.DeviceTypes(jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag));

            DataTable result = new DataTable();
            result.Columns.Add("Pkey", System.Type.GetType("System.Int32"));
            result.Columns.Add("Name", System.Type.GetType("System.String"));
            foreach (int devtype in devices)
            {
                if (DeviceIsSupported(devtype))
                {
                    DataRow dr = result.NewRow();
                    dr["Pkey"] = devtype;
                    dr["Name"] = dt.getSingleStringValueForKey(devtype);
                    result.Rows.Add(dr);
                }
            }
            return result;
        }

        public DataSet getPreCannedReports()
        {
            // Requests pre-canned reports in the UI language, then removes the rows the license
            // excludes before returning the DataSet. An error response throws before any
            // filtering.
            GetPreCannedReportRequest request = new GetPreCannedReportRequest();                        
            request.Language = jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag);
            GetPreCannedReportResponse response = new GetPreCannedReportResponse();
            response = ConfigService.GetPreCannedReports(request);
        
            if (response.HasErrors)
            {
                Console.WriteLine("Error retreiving Pre-Canned Reports");
                throw new Exception(response.Error.ToString());
            }

            // Without the ElderixCC license, the list ends up as 14, 15, 9 and 10, so the filter
            // reads "DeviceType in (14, 15, 9, 10)". With that license the list stays empty, and
            // no device filter runs.
            List<string> deviceTypeToExclude = new List<string>();

            //ACD16 has been removed as a support device by the WCF services
            if (!License.IsLicensedForElderixCC)
            {
                deviceTypeToExclude.Add("14");
                deviceTypeToExclude.Add("15");
            }

            //SIP is supported as a device type only under the WCF services - exclude it for
            //the client-based (Elderix Digital) version of Flex
            if (!License.IsLicensedForElderixCC)
            {
                deviceTypeToExclude.Add("9");
                deviceTypeToExclude.Add("10");
            }

            if (deviceTypeToExclude.Count > 0)
            {
                DataRow[] rowsToDelete = response.Reports.Tables[0].Select(string.Format("DeviceType in ({0})", string.Join(", ", deviceTypeToExclude.ToArray() )));
                
                foreach (DataRow row in rowsToDelete)
                {
                    response.Reports.Tables[0].Rows.Remove(row);
                }                
            }

            if (!License.IsLicensedForElderixCC)
            {
                // Under the same license condition, reports are also removed by FkReportType for
                // the listed keys.
                List<int> pkeyToExclude = new List<int>();
                pkeyToExclude.Add(18);
                pkeyToExclude.Add(20);
                pkeyToExclude.Add(56);
                pkeyToExclude.Add(103);
                pkeyToExclude.Add(105);
                pkeyToExclude.Add(117);

                DataRow[] rowsToDelete = response.Reports.Tables[0].Select(string.Format("FkReportType in ({0})", string.Join(", ", pkeyToExclude.ToArray())));

                foreach (DataRow row in rowsToDelete)
                {
                    response.Reports.Tables[0].Rows.Remove(row);
                }
            }
            // AcceptChanges commits the table state, so the returned DataSet carries no pending
            // changes.
            response.Reports.Tables[0].AcceptChanges();
            return response.Reports;
        }

        private string GetESWebConnectionString()
        {
            // Connection string of the current identity. CreateNewRDLDoc writes it into each new
            // document as its data source.
            return Authentication.Instance.CurrentIdentity.DBConnectionString;
        }
        public void ReloadEntities()
        {
            // Does nothing while no report type is selected. Otherwise it reloads the fields, then
            // clears the master list.
            ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.ReloadEntities", "Reloading the entities list."));
            if (SelectedReportType != enums.eReportType.Empty)
            {
                LoadEntities();
                if (m_master != null)
                {
                    m_master.Clear();
                }
            }
        }

        private void LoadEntities()
        {
            // Makes AvailableColumns the master list. Master() must run first, or the available
            // fields stay null or empty.
            if (m_fields == null)
            {
                m_fields = new EntityList();
            }
            
            m_fields = m_master;
        }

        private void NewReportRequest()
        {
            // Resets for a new report. Only time intervals stay supported, the name is cleared,
            // and the available and selected column lists are emptied in place.
            FlexibleReportPkey = Guid.Empty;
            SupportsDaysOfWeek = false;
            SupportsOvermidnight = false;
            SupportsStartEndIntervals = false;
            SupportsTimeIntervals = true;
            ReportName = String.Empty;
            if (m_fields != null)
            {
                m_fields.Clear();
            }
            if (m_selectedColumns != null)
            {
                m_selectedColumns.Clear();
            }
        }
     
        private string getPreCannedFile(string fullFilePath) // file name with full path but the path is not used. only the filname at the end to get the file.
        {
            string m_ws = BAL.Settings.Common.SSL ? "https://" + Authentication.Instance.ServerIPAddress : "http://" + Authentication.Instance.ServerIPAddress;            
            // Only the text after the last backslash is used, so "C:\reports\x.rdl" gives "x.rdl".
            string fileName = fullFilePath.Substring(fullFilePath.LastIndexOf("\\") + 1);
            jaltaRen.Framework.Common.FileDownloader.FileDownloader fd = new jaltaRen.Framework.Common.FileDownloader.FileDownloader();
            
            string rdlFile = string.Empty;
            try
            { 
                //Search the SharedFlexFolder because more than 1 user can point to same report.
                rdlFile = fd.DownloadFile(m_ws, SharedFlexFolder, fileName, "text/plain;");             
            }
            catch (Exception exec)
            {
                // A download failure is logged at Error level, and the empty string is returned.
                // FillSelectedFields then throws FileNotFoundException.
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Error, "DesignerModel.getPreCannedFile", "An exception was encountered downloading the RDL file. " + exec.ToString()));
            }
            return rdlFile;
        }

        public void FillSelectedFields()
        {
            // Loads the pre-canned report named by PreCannedReportFileName and copies its columns,
            // devices and parameter support into the model. An empty download throws
            // FileNotFoundException carrying that name.
            RDLDocument preCannedRDLDoc = new RDLDocument();
            string rdlFile = getPreCannedFile(PreCannedReportFileName);
            
            if (rdlFile != null && rdlFile.Length > 0)
            {
                preCannedRDLDoc.Load(rdlFile, null);

                // this has been moved down from retreiveSelectedColumns because some data required there are contained
                // in the RDLDocument now and retreived from storer procedure rather than from the harcoded file prior to making changes.
                SetSelectedReportType(preCannedRDLDoc); //technique used to detect the selected repot type
                // The report type is set from the file before Master() downloads the type-specific
                // definitions. Master() must also run before retreiveSelectedColumns looks header
                // names up in the master list.
                Master();
                retreiveSelectedColumns(preCannedRDLDoc.GetHeaderCells(), true);

                SelectedDevices = preCannedRDLDoc.DeviceTypes();
                // Each support flag is true when the pre-canned RDL contains the matching where
                // parameter.
                SupportsTimeIntervals = preCannedRDLDoc.SupportsWhereParameter(RDL.ReportParameterTypes.startTimeInterval_Parameter);
                SupportsOvermidnight = preCannedRDLDoc.SupportsWhereParameter(RDL.ReportParameterTypes.overnightSpan_Parameter);
                SupportsDaysOfWeek = preCannedRDLDoc.SupportsWhereParameter(RDL.ReportParameterTypes.daysOfWeek_Parameter);
            }
            else
            {
                throw new FileNotFoundException(PreCannedReportFileName);
            }
        }

        /// <summary>
        /// What command Text do we want?
        /// </summary>        
        public string GetCommandText()
        {
            // Inverse of SetSelectedReportType. Any other type, Empty included, yields an empty
            // string.
            string cmdText = string.Empty;

            if (SelectedReportType == enums.eReportType.PerformanceByPeriod)
            {
                cmdText = "proc_Reporting_FlexibleReports_VoiceDeviceByPeriod";
            }
            else if (SelectedReportType == enums.eReportType.PerformanceByDevice)
            {
                cmdText = "proc_Reporting_FlexibleReports_VoiceDeviceByDevice";
            }
            else if (SelectedReportType == enums.eReportType.AnsweringPoints)
            {
                cmdText = "proc_Reporting_Voice_AnsweringPoints";
            }
            else if (SelectedReportType == enums.eReportType.Trace)
            {
                cmdText = "proc_Reporting_FlexibleReports_VoiceTrace";
            }
            else if (SelectedReportType == enums.eReportType.AgentSummary)
            {
                cmdText = "proc_Reporting_FlexibleReports_VoiceAgentSummary";
            }

            return cmdText;
        }


        private RDLDocument CreateNewRDLDoc()
        {         
            // Builds a new document from the current type's template and the model state. Columns
            // and parameter visibility are applied first, then identity, title, creator,
            // visibility, device types, data source, data set commands and the page header title.
            // The default table is created last.
            Report newTemplate = GetRDLTemplate();          
            RDLDocument newReport = new RDLDocument();
            
            newReport.Load(newTemplate, null);
                 
            newReport.SelectedFields = SelectedColumns;

            GetSelectedReportParameters(ref newReport);

            newReport.ReportProperty.ReportID = FlexibleReportPkey;
            newReport.ReportProperty.Title = ReportName;
            // The file name is FlexFolder + id + ".rdl", the same form GenerateSafeFileName
            // produces.
            newReport.ReportProperty.FileName = string.Format("{0}{1}.rdl", Utility.FlexFolder, FlexibleReportPkey);
            // Creator is Guid.Empty when the current identity is not a user identity.
            newReport.ReportProperty.Creator = GetCurrentUser();
            newReport.ReportProperty.Global = (Ownership == enums.eOwnship.Global) ? true : false;
            //this is here to determine version
            newReport.SetDeviceTypes(GetAvailableDeviceTypes());
            newReport.SetDataSource(GetESWebConnectionString());
            //Set the insert command for datasets            
            newReport.SetDataSet(SelectedColumns.GetCurrentCommandText());                   
            //this part is independant for sql procedures per report type.
            string cmdText = GetCommandText();
            newReport.SetDataSet(cmdText);
            newReport.SetDataSetTotal(cmdText);
            //Set the Page Header Value label                                     
            newReport.SetPageHeaderValue(RDL.TombstoneTypes.tmReportTitle_Value, ReportName);
            newReport.CreateDefaultTable();                       
            return newReport;
        }

        public List<int> GetAvailableDeviceTypes()
        {
            ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "DesignerModel.GetAvailableDeviceType", "Getting the devices for the toolbox control in the designer"));
            EntityList devMergedFields = new EntityList();
            // Device types across available and selected columns together, each listed once.
            // Returns an empty list when both column lists are empty.
            devMergedFields.Merge(AvailableColumns);
            devMergedFields.Merge(SelectedColumns);

            if (devMergedFields.Count > 0)
            {
                return devMergedFields.UniqueDeviceTypes();
            }
            else
            {
                return new List<int>();
            }
         }

        private List<int> GetSelectedDeviceTypes()
        {

            // Returns null when SelectedColumns is null; otherwise it returns each device type
            // used by the selected columns once.
            if (SelectedColumns != null)
            {
                return SelectedColumns.UniqueDeviceTypes();
            }
            else
            {
                return null;
            }
        }

        public Guid GetCurrentUser()
        {
            // Used as the creator id for new reports and as the filter value in
            // GetMyFlexibleReports. Non-user identities get Guid.Empty.
            if (Authentication.Instance.IsUserIdentity)
            {
                return (Authentication.Instance.CurrentIdentity as UserIdentity).UserID;
            }
            else
            {
                return Guid.Empty;
            }
        }

        private void GetSelectedReportParameters(ref RDLDocument newReport)
        {                        
            // Each support flag is passed inverted as the second argument: a supported feature
            // gets false, an unsupported one gets true. The time-measured and supervisor
            // parameters always get false.
            if (SupportsStartEndIntervals)
            {
                //Show the datatime DatePickers                
                newReport.SetReportParameters(RDL.ReportParameterTypes.dateTimeStart_Parameter, false);
                newReport.SetReportParameters(RDL.ReportParameterTypes.dateTimeEnd_Parameter, false);
            }
            else
            {
                newReport.SetReportParameters(RDL.ReportParameterTypes.dateTimeStart_Parameter, true);
                newReport.SetReportParameters(RDL.ReportParameterTypes.dateTimeEnd_Parameter, true);
            }

            if (SupportsOvermidnight)
            {
                //Show the overnight combobox
                newReport.SetReportParameters(RDL.ReportParameterTypes.overnightSpan_Parameter, false);
            }
            else
            {
                newReport.SetReportParameters(RDL.ReportParameterTypes.overnightSpan_Parameter, true);
            }

            if (SupportsDaysOfWeek)
            {
                newReport.SetReportParameters(RDL.ReportParameterTypes.daysOfWeek_Parameter, false);
            }
            else
            {
                newReport.SetReportParameters(RDL.ReportParameterTypes.daysOfWeek_Parameter, true);
            }

            if (SupportsTimeIntervals)
            {
                //Show the periods for starttime intervals, endtime intervals
                newReport.SetReportParameters(RDL.ReportParameterTypes.startTimeInterval_Parameter, false);
            }
            else
            {
                newReport.SetReportParameters(RDL.ReportParameterTypes.startTimeInterval_Parameter, true);
            }

            newReport.SetReportParameters(RDL.ReportParameterTypes.timeMeasured_Parameter, false);
            newReport.SetReportParameters(RDL.ReportParameterTypes.superViserFlag_Parameter, false);
            if (AvailableColumns != null)
            {
                // Each device type number is turned into the ReportParameterTypes member with the
                // same numeric value. Enum.GetName returns null when no member has that value, and
                // Enum.Parse then throws ArgumentNullException. Example: type 5 maps to whichever
                // member equals 5.
                foreach (int devType in AvailableColumns.UniqueDeviceTypes())
                {
                    string parmName = Enum.GetName(typeof(RDL.ReportParameterTypes), devType);
                    newReport.SetReportParameters((RDL.ReportParameterTypes)Enum.Parse(typeof(RDL.ReportParameterTypes), parmName, false), false);
                }
            }

        }
        private List<RDL.Field> GetAllReportFields()
        {
            // Maps master entities to RDL fields in master order: Name from Field, DataField from
            // DisplayName, and Type from SourceDataType.
            List<RDL.Field> selFld = new List<RDL.Field>();
            foreach (Entity ent in m_master)
            {
                jaltaRen.RDL.Field rdlFld = new RDL.Field();
                rdlFld.Name = ent.Field;
                rdlFld.DataField = ent.DisplayName;
                rdlFld.Type = ent.SourceDataType;
                selFld.Add(rdlFld);
            }
            return selFld;
        }

        private string GenerateSafeFileName(Guid flexReportID)
        {
            // Produces FlexFolder + id + ".rdl". A Guid formats with hyphens by default, so the
            // name needs no escaping.
            return string.Format("{0}{1}.rdl", Utility.FlexFolder, flexReportID);
        }


        public DataTable GetPeriodIntervals()
        {
            // Lists every FlexibleReportPeriodIntervals value except 0, each with its UI-culture
            // translation. The table then passes through replaceDataTableColumnValue before being
            // returned.
            DataTable result = new DataTable();
            result.Columns.Add("pkey", System.Type.GetType("System.Int32"));
            result.Columns.Add("text", System.Type.GetType("System.String"));
            
            jaltaRen.Lookup.Translation.FRPeriodInterval periodTranslator = new jaltaRen.Lookup.Translation.FRPeriodInterval(jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag));
            foreach(int interval in Enum.GetValues(typeof(jaltaRen.Lookup.FlexibleReportPeriodIntervals)))
            {
                if (interval != 0)
                {
                    DataRow row = result.NewRow();
                    row["pkey"] = interval;
                    row["text"] = periodTranslator.getSingleStringValueForKey(interval);
                    result.Rows.Add(row);
                }
            }
            return periodTranslator.replaceDataTableColumnValue("pkey", "text", result);
        }
        #endregion

        public void CleanRDLFiles()
        {
            try
            {
                // Deletes .rdl files in FlexFolder, with the extension compared in lower case,
                // whose last write is before now minus DaysAllowedRDLFile days. With a setting of
                // 7, a file written 8 days ago is removed and one from 6 days ago is kept. Any
                // exception ends the pass and is logged, so the remaining files wait for the next
                // call.
                string[] directoryFiles = Directory.GetFiles(Utility.FlexFolder);
                
                foreach (string file in directoryFiles)
                {
                    FileInfo fileInfo = new FileInfo(file);
                    if (fileInfo.Extension.ToLower() == ".rdl")
                    {
                        DateTime fileTime = new DateTime();
                        fileTime = DateTime.Now;
                        fileTime = fileTime.AddDays(jaltaRen.Reporting.Properties.Settings.Default.DaysAllowedRDLFile * -1);                        
                        if (DateTime.Compare(fileInfo.LastWriteTime, fileTime) == -1)
                        {
                            fileInfo.Delete();
                            ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Information, "DesignerModel:CleanRDLFiles", "Removing file:" + file));
                        }
                    }                    
                }
            }
            catch (Exception e)
            {
                ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Error, "DesignerModel:CleanRDLFiles", "Erroring in removing files:" + e.ToString()));
            }
        }    

        
        #region Private Members

        /// <summary>
        /// Declared volatile to pair with the double-checked lock in Instance().
        /// </summary>
        private static volatile DesignerModel _model = null;
        /// <summary>
        /// Lock object used only while the single instance is being created.
        /// </summary>
        private static object syncRoot = new object();

        //Thread safety          
        static object lockSaving = new object();
        #endregion

       
    }
}
