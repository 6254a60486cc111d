/*
 * Shows the callback requests held in a shared CallbackGlobalState in an Xceed grid, and lets the
 * user change them. Initialize wires the pieces in order. It binds the grid to a copy of the
 * state's table that carries localized enum text, loads the saved style and filter, renames and
 * hides columns, sets up alarms, and listens for pushed changes from the shared hub proxy. Pushed
 * changes are checked against the API before the state processes them on the UI thread. Context
 * menu commands update every selected row through UpdateSelectedCallback. Layout and filter
 * choices are written back to the state and marked dirty, and Dispose removes the handlers.
 */
namespace jaltaRen.WinForms.Monitors
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Net.Http;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using Microsoft.ApplicationBlocks.UIProcess;

    using Newtonsoft.Json;

    using Xceed.Grid;
    using Xceed.Grid.Collections;
    using Xceed.Grid.Viewers;
    using Xceed.UI;
    using Xceed.Utils.Collections;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;

    using jaltaRen.CustomControls;

    using jaltaRen.ApplicationBlockExtensions.UIProcess;
    using jaltaRen.Graphics;
    using jaltaRen.Alarms.Common;
    using jaltaRen.BAL.MessageDefinition;
    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Data;
    using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
    using jaltaRen.RTClient;
    using jaltaRen.Lookup;
    using jaltaRen.WinForm_Applications.ClientShell.Configuration;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Alarms.Helpers;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorControllers;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;


    using jaltaRen.Application.Data.Proxy;
    using jaltaRen.WinForm_Applications.ClientShell.RealTime;
    using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
    using jaltaRen.WinForms.CustomControls;
    using jaltaRen.WinForms.Monitors.Alarms;

    using DSCALLBACK = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Callback.DSCallback;
    using CallbackProperties = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;
    using ShellReusable = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;

    /// <summary>
    /// A MonitorBase subclass whose MonitorController.State must be a CallbackGlobalState and whose
    /// Controller must be a CallbackGlobalController. Most members dereference the typed properties
    /// without a null check.
    /// </summary>
    public class Monitor_CallbackGlobal : MonitorBase
    {
        #region Public Constructors

        /// <summary>
        /// Runs once per AppDomain, before the first instance is built. Every monitor instance
        /// therefore shares one API proxy and one hub proxy. An exception here would leave the type
        /// unusable, because later uses get a TypeInitializationException.
        /// </summary>
        static Monitor_CallbackGlobal()
        {
            // Set before any instance constructor creates a grid control.
            Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
            AuthenticationUtil.ClientCredentialsContainer credentials = AuthenticationUtil.GetClientCredentials();
            // The API proxy is bound to the identity name current when the type is first used. Its
            // login request is built from the client id and secret returned by AuthenticationUtil.
            CallbackApiProxy = new CallbackApiProxy(Authentication.Instance.CurrentIdentity.Name, AuthenticationUtil.CreateProcessLoginRequest(credentials.ClientId, credentials.ClientSecret));
            CallbackHubProxy = new CallbackHubProxy();
        }

        /// <summary>
        /// Creates the controls, shows zero counts, prepares the drag image and caches the property
        /// delegate used by alarms. No state is touched here; that waits for Initialize.
        /// </summary>
        public Monitor_CallbackGlobal()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it writes to the three status labels
            // created there.
            InitializeLabelDefaults();
            // The drag helper is given this monitor's icons; OnMouse_Move later starts the drag
            // image at index 0.
            imageListDrag = ImageListDrag.GetInstance();
            imageListDrag.Imagelist = this.iconImageList;
            this.callbackGridControl.UIStyle = UIStyle.System;

            // Kept in a field so the same delegate is handed to every alarm's Initialize; alarms
            // read row values through GetPropertyValue.
            m_getPropertyValueDelegate = GetPropertyValue;

            WorksInAuditorMode(false);

        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Static, so one API proxy serves every callback monitor; it is used for the permission
        /// check on pushed changes.
        /// </summary>
        public static CallbackApiProxy CallbackApiProxy { get; private set; }

        /// <summary>
        /// Static and shared. Each instance adds its own handler to it in Initialize and removes it
        /// in Dispose, so the proxy does not keep a closed monitor alive.
        /// </summary>
        public static CallbackHubProxy CallbackHubProxy { get; private set; }

        public Xceed.Grid.GridControl Grid
        {
            get { return this.callbackGridControl; }
        }

        /// <summary>
        /// Uses an 'as' cast, so it is null when the controller's state is of another type.
        /// </summary>
        public CallbackGlobalState CallbackGlobalState
        {
            get
            {
                return this.MonitorController.State as CallbackGlobalState;
            }
        }

        public CallbackGlobalController CallbackGlobalController
        {
            get
            {
                return this.Controller as CallbackGlobalController;
            }
        }

        public Hashtable Alarms
        {
            get
            {
                return this.CallbackGlobalState.Alarms;
            }
        }

        /// <summary>
        /// Always false for this monitor.
        /// </summary>
        public override bool ShowAddRemoveDevices
        {
            get { return false; }
        }

        public override bool ContainsTimeAlarms
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Always true, so this monitor may exist with no devices assigned.
        /// </summary>
        public override bool MonitorCanContainNoDevice
        {
            get { return true; }
        }

        public bool ShowStatusBar
        {
            get
            {
                return this.statusStrip.Visible;
            }
            set
            {
                this.statusStrip.Visible = value;
            }
        }

        /// <summary>
        /// Read only by CreateCallbackRequestGridSourceFrom, so it must be set before Initialize to
        /// have any effect. A value of Queue restricts rows to the queues in DevicesPkey.
        /// </summary>
        public DeviceFilterType FilterType { get; set; }

        public IList<Guid> DevicesPkey { get; set; }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Indexes the state's table by physical row position, not by grid or view order. An index
        /// at or past Rows.Count returns null, for example aRow 5 on a 5-row table.
        /// </summary>
        public System.Data.DataRow StateData(int aRow)
        {
            if (this.CallbackGlobalState.DSCallbackData.tblAction_VWM_CallbackRequest.Rows.Count <= aRow)
            {
                return null;
            }

            return this.CallbackGlobalState.DSCallbackData.tblAction_VWM_CallbackRequest[aRow];
        }

        /// <summary>
        /// Uses the typed table's primary key lookup, which returns null when no row has that key.
        /// </summary>
        public System.Data.DataRow FindRowBy(Guid aPkey)
        {
            return this.CallbackGlobalState.DSCallbackData.tblAction_VWM_CallbackRequest.FindByPkey(aPkey);
        }

        public object GetSharedProperty(string aPropertyName, bool aIsGlobalToAllTypes)
        {
            return this.CallbackGlobalState.GetSharedProperty(aPropertyName, aIsGlobalToAllTypes);
        }

        /// <summary>
        /// Formats each counter resource with 0. The state's change events later replace these
        /// texts with real counts.
        /// </summary>
        public void InitializeLabelDefaults()
        {
            this.tssRejected.Text = string.Format(CallbackProperties.Resources.RejectTotal, 0);
            this.tssRequeued.Text = string.Format(CallbackProperties.Resources.RequeuedTotal, 0);
            this.tssTotal.Text = string.Format(CallbackProperties.Resources.TotalCallbacks, 0);
        }

        /// <summary>
        /// Keeps the grid's translation table in step with callbackDataView. It copies each changed
        /// row and fills the four Display columns with localized enum text. Rows are matched by
        /// position: args.NewIndex from the view is used directly as the row index in the cloned
        /// table.
        /// </summary>
        private void OnCallbackDataViewChanged(object sender, ListChangedEventArgs args)
        {
            if (args.ListChangedType == ListChangedType.ItemAdded)
            {
                // The copied ItemArray also carries the source's Display columns, which are never
                // filled in the source table. The four lines below overwrite them.
                this.callbackTranslationEnumDataView.Table.Rows.Add(((DataView)sender)[args.NewIndex].Row.ItemArray);
                EnumWPFViewer<CallbackRequestPriority> wpfpriority = new EnumWPFViewer<CallbackRequestPriority>();
                // Turns the raw Priority value into its localized text. Type, Reason and Status
                // follow the same pattern.
                this.callbackTranslationEnumDataView.Table.Rows[args.NewIndex]["DisplayPriority"] = wpfpriority.GetLocalizedString(((DataView)sender)[args.NewIndex].Row["Priority"]);
                EnumWPFViewer<CallbackType> wpftype = new EnumWPFViewer<CallbackType>();
                this.callbackTranslationEnumDataView.Table.Rows[args.NewIndex]["DisplayType"] = wpftype.GetLocalizedString(((DataView)sender)[args.NewIndex].Row["Type"]);
                EnumWPFViewer<CallbackRequestReason> wpfreason = new EnumWPFViewer<CallbackRequestReason>();
                this.callbackTranslationEnumDataView.Table.Rows[args.NewIndex]["DisplayReason"] = wpfreason.GetLocalizedString(((DataView)sender)[args.NewIndex].Row["Reason"]);
                EnumWPFViewer<CallbackRequestStatus> wpfstatus = new EnumWPFViewer<CallbackRequestStatus>();
                this.callbackTranslationEnumDataView.Table.Rows[args.NewIndex]["DisplayStatus"] = wpfstatus.GetLocalizedString(((DataView)sender)[args.NewIndex].Row["Status"]);
            }
            // Delete removes a row outright while it is still in the Added state, and otherwise
            // only marks it Deleted.
            if (args.ListChangedType == ListChangedType.ItemDeleted)
            {
                this.callbackTranslationEnumDataView.Table.Rows[args.NewIndex].Delete();
            }
            // The whole ItemArray is replaced, which blanks the Display columns again, so all four
            // are recomputed after the copy.
            if (args.ListChangedType == ListChangedType.ItemChanged)
            {
                this.callbackTranslationEnumDataView.Table.Rows[args.NewIndex].ItemArray = ((DataView)sender)[args.NewIndex].Row.ItemArray;
                EnumWPFViewer<CallbackRequestPriority> wpfpriority = new EnumWPFViewer<CallbackRequestPriority>();
                this.callbackTranslationEnumDataView.Table.Rows[args.NewIndex]["DisplayPriority"] = wpfpriority.GetLocalizedString(((DataView)sender)[args.NewIndex].Row["Priority"]);
                EnumWPFViewer<CallbackType> wpftype = new EnumWPFViewer<CallbackType>();
                this.callbackTranslationEnumDataView.Table.Rows[args.NewIndex]["DisplayType"] = wpftype.GetLocalizedString(((DataView)sender)[args.NewIndex].Row["Type"]);
                EnumWPFViewer<CallbackRequestReason> wpfreason = new EnumWPFViewer<CallbackRequestReason>();
                this.callbackTranslationEnumDataView.Table.Rows[args.NewIndex]["DisplayReason"] = wpfreason.GetLocalizedString(((DataView)sender)[args.NewIndex].Row["Reason"]);
                EnumWPFViewer<CallbackRequestStatus> wpfstatus = new EnumWPFViewer<CallbackRequestStatus>();
                this.callbackTranslationEnumDataView.Table.Rows[args.NewIndex]["DisplayStatus"] = wpfstatus.GetLocalizedString(((DataView)sender)[args.NewIndex].Row["Status"]);
            }
        }

        /// <summary>
        /// Sets up the monitor in a fixed order. The state must be created by base.Initialize
        /// before CallbackGlobalState is read. The grid source must exist before
        /// GetViewableCallbackRequests so that loaded rows reach it. Columns must be titled inside
        /// BeginInit/EndInit. Any exception in the main block is logged and the rest of that block
        /// is skipped, but the column-state and menu registration after it still run.
        /// </summary>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            // While true, column_PropertyChanged ignores column changes, so the setup below does
            // not overwrite saved column state. The finally block resets it.
            m_bIsInitializing = true;
            try
            {
                // Used only to choose the caption of the Port column.
                LicenseInformation license = ((Identity)WinForm_Applications.ClientShell.Configuration.App.GetIdentity()).LicenseInfo;

                this.callbackGridControl.BeginInit();
                base.Initialize(args, settings);

                // Hands the state this control as its synchronizing object before the state is
                // initialized and any events are hooked.
                this.CallbackGlobalState.SynchronizingObject = this;
                this.CallbackGlobalState.InitializeState();
                this.CallbackGlobalState.StateChanged += this.CallbackStatState_StateChanged;
                this.CallbackGlobalState.ServerTimeElapsed += this.CallbackStatState_ServerTimeElapsed;
                this.AllowDrop = true;
                this.callbackGridControl.AllowDrop = true;

                // The grid binds to the translation view returned here, not to the state's table,
                // so it shows the localized Display columns.
                this.callbackGridControl.DataMember = "";
                this.callbackGridControl.DataSource = this.CreateCallbackRequestGridSourceFrom();

                // Runs after the DataSource is set, so rows it adds raise ListChanged and are
                // copied into the grid's table.
                this.CallbackGlobalState.GetViewableCallbackRequests();
                this.loadMonitorPropertiesFromState();
                SetRealTimeStatusControl(this.callbackGridControl);

                // While a profile is loading, the monitor is not registered with the controller
                // here.
                if (CccObjectModel.IsLoadingProfile == false)
                {
                    this.CallbackGlobalController.AddCallbackMonitor(this.CallbackGlobalState.GlobalDevicePkey);
                }

                // Hides the nested-table column when the grid created one.
                if (this.callbackGridControl.Columns.Contains(new Column("tblCallbackData")))
                {
                    ((GridElement)this.callbackGridControl.Columns["tblCallbackData"]).Visible = false;
                }

                foreach (Column column in this.callbackGridControl.Columns)
                {
                    column.CanBeSorted = true;
                }

                // Hides keys and the raw enum columns. The enum columns are shown instead through
                // their localized Display counterparts.
                this.mHiddenColumns.ForEach(lHiddenColumn =>
                    {
                        ((GridElement)this.callbackGridControl.Columns[lHiddenColumn]).Visible = false;
                    });

                this.CallbackGlobalState.RefreshStarted += this.CallbackStatState_RefreshStarted;
                this.CallbackGlobalState.RefreshComplete += this.CallbackStatState_RefreshComplete;
                this.CallbackGlobalState.RejectedCallbackCountPropertyChange += this.RejectedCallbackCountPropertyChanged;
                this.CallbackGlobalState.RequeuedCallbackCountPropertyChange += this.RequeuedCallbackCountPropertyChanged;
                this.CallbackGlobalState.TotalCallbackPropertyChange += this.TotalCallbackPropertyChanged;
                this.CallbackGlobalState.LoadingComplete += this.OnLoadingComplete;
                this.CallbackGlobalState.Connected += this.CallbackGlobalState_Connected;
                this.CallbackGlobalState.Disconnected += this.CallbackGlobalState_Disconnected;

                // The translation view starts with no sort, so a fresh monitor orders rows by
                // Priority and then RequestExpiry.
                if (string.IsNullOrEmpty(((DataView)this.callbackGridControl.DataSource).Sort))
                {
                    ((DataView)this.callbackGridControl.DataSource).Sort = "Priority,RequestExpiry";
                }

                this.callbackGridControl.MouseMove += this.OnMouse_Move;
                this.MouseMove += this.OnMouse_Move;

                // Handlers attached to template cells apply to the cells the grid creates from the
                // template. Every data row therefore supports the press-move-drag gesture.
                foreach (DataCell cell in ((Xceed.Grid.DataRow)this.callbackGridControl.DataRowTemplate).Cells)
                {
                    cell.AllowDrop = true;
                    cell.MouseDown += this.OnMouse_Down;
                    cell.MouseUp += this.OnMouse_Up;
                    cell.MouseMove += this.OnMouse_Move;
                    cell.MouseLeave += this.OnMouse_Leave;
                    cell.DragOver += this.OnDrag_Over;
                }

                // Maps each column's initial title, which is its field name, to a localized
                // caption. The Port caption becomes the Endpoint caption when the license allows
                // SIP contact centre use.
                Hashtable lProp = new Hashtable()
                {
                    { "#", Resources.Columnnames.PositionNumber },
                    { "CallerPhoneNumber", Resources.Columnnames.DN },
                    { "Name", Resources.Columnnames.Name },
                    { "DisplayReason", Resources.Columnnames.CallbackReason },
                    { "DisplayPriority", Resources.Columnnames.CallbackPrioirty },
                    { "DeviceName", Resources.Columnnames.DeviceName },
                    { "DeviceTypeName", Resources.Columnnames.DeviceType },
                    { "DestinationNumber", Resources.Columnnames.Dialable },
                    { "AreaCityName", Resources.Columnnames.AreaCityName },
                    { "CountryName", Resources.Columnnames.CountryName },
                    { "RegionName", Resources.Columnnames.RegionName },
                    { "DisplayType", Resources.Columnnames.CallbackType },
                    { "DisplayStatus", Resources.Columnnames.CallbackStatus },
                    { "RequestExpiry", Resources.Columnnames.RequestTimeAbbreviatedName },
                    { "TimeReceived", Resources.Columnnames.TimeReceived },
                    { "Attempts", Resources.Columnnames.Attempts },
                    { "LastAttemptTime", Resources.Columnnames.LastAttemptTime },
                    { "ExpiryTime", Resources.Columnnames.ExpiryTime },
                    { "ANI", Resources.Columnnames.ANI },
                    { "DNIS", Resources.Columnnames.DNIS },
                    { "DNISName", Resources.Columnnames.DNISName_Full },
                    { "IPAddressWeb", Resources.Columnnames.IPAddress },
                    { "AttemptedCallsAgent", Resources.Columnnames.AttemptedCallsAgent },
                    { "LastAttemptedAgent", Resources.Columnnames.LastAttemptedAgent },
                    { "AttemptedCallsClient", Resources.Columnnames.AttemptedCallsClient },
                    { "LastAttemptedClient", Resources.Columnnames.LastAttemptedClient },
                    { "ClientAvailableFrom", Resources.Columnnames.ClientAvailableFrom },
                    { "ClientAvailableTo", Resources.Columnnames.ClientAvailableTo },
                    { "Reason", Resources.Columnnames.Reason },
                    { "RecordedFileName", Resources.Columnnames.RecordedMessage },
                    { "Port", license.IsLicensedForSIPCC ? Resources.Columnnames.Endpoint : Resources.Columnnames.Port }
                };
                // One enumerator is reused for all columns, so it is rewound after each column's
                // scan.
                IDictionaryEnumerator lPropEnum = lProp.GetEnumerator();

                // For every column the whole map is scanned and a matching title is replaced. For
                // example, a DateTime column titled "TimeReceived" gets its localized caption and
                // a UTCConverter viewer.
                foreach (Column column in this.callbackGridControl.Columns)
                {
                    while (lPropEnum.MoveNext())
                    {
                        if (column.Title == lPropEnum.Key.ToString())
                        {
                            column.Title = lPropEnum.Value.ToString();
                            //Fix UTC time to local time for specific columns
                            if (column.DataType == typeof(DateTime))
                            {
                                UTCConverter utcToLocaltTime = new UTCConverter();
                                column.CellViewer = utcToLocaltTime;
                            }
                        }
                    }
                    // Without this Reset, the enumerator would stay at its end and no later column
                    // would be renamed.
                    lPropEnum.Reset();
                }

                // RecordedFileName cells are drawn with a LinkLabel bound to Text, and clicking
                // one plays the recording.
                LinkLabel asdf = new LinkLabel();
                this.callbackGridControl.Columns["RecordedFileName"].CellViewerManager = new Xceed.Grid.Editors.CellViewerManager(asdf, "Text");
                ((DataCell)this.callbackGridControl.DataRowTemplate.Cells["RecordedFileName"]).Click += RecordedFile_Click;
                ((DataCell)this.callbackGridControl.DataRowTemplate.Cells["RecordedFileName"]).MouseEnter += this.RecordedFile_MouseEnter;
                ((DataCell)this.callbackGridControl.DataRowTemplate.Cells["RecordedFileName"]).MouseLeave += this.RecordedFile_MouseLeave;
                this.callbackGridControl.EndInit();

                // EnumWindows calls ProcessCallback once for each top-level window and passes this
                // process id as lParam. The form for m_MainWindowHandle then serves as owner and
                // front target for alarm notifications.
                uint processId = GetCurrentProcessId();
                EnumWindows(this.ProcessCallback, (IntPtr)processId);
                Form notificationOwner = (Form)Control.FromHandle(this.m_MainWindowHandle);

                // The helper must exist before alarms are evaluated. PropertyValue also uses it,
                // and alarms reach PropertyValue through m_getPropertyValueDelegate.
                this.mAlarmHelper = new CallbackAlarmHelper(this.m_rm, this, this.callbackGridControl);
                // Each saved alarm gets this monitor, the owner form and a variable mapping over
                // the state's device data. These must be set before it can be evaluated.
                foreach (object alarmKey in MonitorController.MonitorState.Alarms.Keys)
                {
                    AlarmCollection alarms = (AlarmCollection)MonitorController.MonitorState.Alarms[alarmKey];

                    foreach (Alarm alarm in alarms)
                    {
                        Hashtable lArguments = new Hashtable();
                        lArguments["bringToFrontMonitor"] = this;
                        lArguments["bringToFrontTarget"] = notificationOwner;
                        lArguments["notificationOwner"] = notificationOwner;
                        lArguments["notificationVariables"] = new VariableValueMappings(this.CallbackGlobalState.DeviceData);
                        alarm.Initialize(null, lArguments, this.m_getPropertyValueDelegate);
                    }
                }

                // During a profile load, evaluation waits for CCCObjectModel_LoadedProfile or
                // OnLoadingComplete.
                if (!CccObjectModel.IsLoadingProfile)
                {
                    this.mAlarmHelper.EvaluateAlarmItems();
                }

                // Added last, so pushed changes are handled only once the grid source and state
                // handlers are in place.
                CallbackHubProxy.OnCallbackRequestChanged += this.Hub_OnCallbackRequestChanged;

            }
            catch (Exception e)
            {
                // The exception is swallowed. The monitor stays open with whatever part of the
                // setup completed.
                Logger.Log(Level.Error, "Error in Initialize of Monitor {0}", e);
            }
            finally
            {
                m_bIsInitializing = false;
            }

            // Replaces any saved column states with a fresh map. The loop then records every
            // column, because m_bIsInitializing is now false.
            this.CallbackGlobalState.GridColumnStates = new Dictionary<string, Hashtable>();
            foreach (Column column in this.callbackGridControl.Columns)
            {
                column_PropertyChanged(column);
            }
            //Register for context menu event
            ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent(new ShowMonitorContextMenuEventHandler(callbackStatMenuItem));
            ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent(new ShowMonitorContextMenuEventHandler(callbackDataCommandsMenuItem));
            // Re-runs alarm evaluation when a profile load starts.
            CccObjectModel.LoadingProfileStarted += this.CCCObjectModel_LoadedProfile;
        }

        /// <summary>
        /// Handles a change pushed by the shared hub. Other event argument types are ignored. The
        /// API is asked whether the current user may see the request. Only a true "result" in the
        /// JSON reply passes the record to the state, and that call is made on the UI thread.
        /// </summary>
        private void Hub_OnCallbackRequestChanged(object sender, EventArgs e)
        {
            CallbackRequestChangedArgs args = e as CallbackRequestChangedArgs;
            if (args == null)
                return;

            CallbackGlobalState.WrapProxyCall(() =>
            {
                // The continuation runs after GetPermission completes, so reading Result does not
                // wait. A faulted request throws here and is caught and logged by the catch below.
                return CallbackApiProxy.GetPermission(args.CallbackRequest.Pkey).ContinueWith(requestTask =>
                {
                    try
                    {
                        HttpResponseMessage response = requestTask.Result;
                        // A non-success status throws HttpRequestException, which is logged, and
                        // the change is dropped.
                        response.EnsureSuccessStatusCode();
                        if (response.IsSuccessStatusCode)
                        {
                            string responseBody = requestTask.Result.Content.ReadAsStringAsync().Result;
                            // Parsed as dynamic JSON. For example {"result": true} passes, while
                            // {"result": false} or a body without "result" is ignored.
                            dynamic permissions = JsonConvert.DeserializeObject(responseBody);

                            if (permissions?.result != null && (bool)permissions.result)
                            {
                                // The state's table feeds the grid, so the record is handed over
                                // through CccObjectModel.Invoke as a one-element list.
                                CccObjectModel.Invoke((MethodInvoker)(() => { this.CallbackGlobalState.ProcessCallbackRecord(new List<tblAction_VWM_CallbackRequest> { args.CallbackRequest }); }));
                            }
                        }
                    }
                    catch (Exception ex) { Logger.Log(this, ex); }
                
                });

            });
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Supplies values to alarms. For a DataRow it resolves aPropertyName through
        /// PropertyValue. An Int16 or a string is returned as it is, ignoring the name, and any
        /// other input gives null.
        /// </summary>
        public object GetPropertyValue(object aData, string aPropertyName)
        {
            if (aData is System.Data.DataRow)
            {
                return PropertyValue(aPropertyName, (System.Data.DataRow)aData);
            }
            else if (aData is Int16)
            {
                return Convert.ToInt16(aData);
            }
            else if (aData is String)
            {
                return aData.ToString();
            }
            return null;
        }

        /// <summary>
        /// Tests the row under the mouse pointer, not the selected row. It reads that row's Status,
        /// parses it to the enum, and returns true only when the callback service is running and
        /// the predicate accepts the status. A pointer outside a data cell, or a parse failure,
        /// gives false.
        /// </summary>
        public bool GetCallbackRequestState(Func<CallbackRequestStatus, bool> funcCallbackStatus)
        {
            VisualGridElement element = this.callbackGridControl.GetVisualGridElementAtPoint(this.callbackGridControl.PointToClient(Cursor.Position));

            if (element is DataCell)
            {
                try
                {
                    //Get row value of status field
                    string status = ((DataRowView)((Xceed.Grid.DataRow)((DataCell)element).ParentRow).SourceObject).Row["Status"].ToString();
                    // Enum.Parse accepts either the member name or its numeric text, so both
                    // stored forms work.
                    CallbackRequestStatus lCallbackStatus = (CallbackRequestStatus)Enum.Parse(typeof(CallbackRequestStatus), status);
                    return this.CallbackGlobalState.IsCallbackServiceRunning() && funcCallbackStatus(lCallbackStatus);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Error in callbackGridControl {0}", ex);
                    return false;
                }
            }
            return false;
        }

        protected override void PropertiesItem_Click(object sender, EventArgs e)
        {
            // Passes the hidden column list so the properties dialog can respect it.
            this.CallbackGlobalController.ShowProperties(this.callbackGridControl.Columns, GetControl(), this.mHiddenColumns);
        }

        protected override void PrintGridItem_Click(object sender, EventArgs e)
        {
            this.CallbackGlobalController.Print(this.callbackGridControl);
        }
        /// <summary>
        /// Assigns the same menu to the grid so right-clicking a row opens it. Opening is hooked so
        /// the providers can fill it each time.
        /// </summary>
        protected override void initContextMenu(ContextMenuStrip aContextMenuStrip)
        {
            //Create context menu
            base.initContextMenu(aContextMenuStrip);
            this.callbackGridControl.ContextMenuStrip = aContextMenuStrip;
            aContextMenuStrip.Opening += this.OnContextMenuOpening;
        }

        /// <summary>
        /// Asks every registered provider to add items for this monitor. The providers return menus
        /// only when the sender is this instance.
        /// </summary>
        protected void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip menu = sender as ContextMenuStrip;
            if (menu != null)
            {
                //Fire context menu event populate menu
                ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, contextMenuStrip);
                // WinForms presets Cancel to true when a strip has no items. Clearing it lets the
                // menu open with the items the providers add.
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Data monitor fills the context menu
        /// </summary>
        /// <param name="sender">this passed to identify the correct context menu call</param>
        /// <returns></returns>
        protected ShowContextMenuEventReturnData? callbackStatMenuItem(object sender)
        {
            // Stays null for any other monitor, which tells the provider to add nothing for it.
            ShowContextMenuEventReturnData? returnValue = null;
            if (sender == this)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(this.m_rm.GetString("SizeGridToFrameItem.Text"), null, SizeGridToFrameItem_Click);
                menu.Items.Add(this.m_rm.GetString("FilterItem.Text"), null, this.FilterItem_Click);

                returnValue = new ShowContextMenuEventReturnData(menu, MenuTypeOrder.eMonitorSpecificPortion);
            }
            return returnValue;
        }
        /// <summary>
        /// Callback request commands
        /// </summary>
        /// <param name="sender">this passed to identify the correct context menu call</param>
        /// <returns></returns>
        protected ShowContextMenuEventReturnData? callbackDataCommandsMenuItem(object sender)
        {
            // Returns a menu only when the pointer is over a data cell, so right-clicking empty
            // grid space shows no row commands.
            ShowContextMenuEventReturnData? returnValue = null;
            if (sender == this)
            {
                //Check grid data cell exists on our control
                VisualGridElement element = this.callbackGridControl.GetVisualGridElementAtPoint(this.callbackGridControl.PointToClient(Cursor.Position));
                if (element is DataCell)
                {

                    ContextMenuStrip menu = new ContextMenuStrip();
                    ToolStripMenuItem menuItemDelete = new ToolStripMenuItem();
                    ToolStripMenuItem menuItemRequeue = new ToolStripMenuItem();
                    ToolStripMenuItem mnuItemAccept = new ToolStripMenuItem();
                    ToolStripMenuItem mnuItemChangePriority = new ToolStripMenuItem();
                    ToolStripMenuItem mnuItemPriorityHigh = new ToolStripMenuItem();
                    ToolStripMenuItem mnuItemPriorityNormal = new ToolStripMenuItem();
                    ToolStripMenuItem mnuItemPriorityLow = new ToolStripMenuItem();
                    ToolStripMenuItem menuItemDelete2 = new ToolStripMenuItem();

                    mnuItemPriorityHigh.Name = "menuItemPriorityHigh";
                    mnuItemPriorityHigh.Text = CallbackProperties.Resources.CallbackHighPriority;
                    mnuItemPriorityHigh.Click += (senderHigh, e) =>
                    {
                        this.UpdateSelectedCallback(CallbackRequestPriority.HIGH);
                    };
                    // The priority choices require both a data cell under the pointer and a
                    // running callback service.
                    mnuItemPriorityHigh.Enabled = IsCallbackRequestRunning();

                    mnuItemPriorityNormal.Name = "menuItemPriorityNormal";
                    mnuItemPriorityNormal.Text = CallbackProperties.Resources.CallbackNormalPriority;
                    mnuItemPriorityNormal.Click += (senderHigh, e) =>
                    {
                        this.UpdateSelectedCallback(CallbackRequestPriority.NORMAL);
                    };
                    mnuItemPriorityNormal.Enabled = IsCallbackRequestRunning();

                    mnuItemPriorityLow.Name = "menuItemPriorityLow";
                    mnuItemPriorityLow.Text = CallbackProperties.Resources.CallbackLowPriority;
                    mnuItemPriorityLow.Click += (senderHigh, e) =>
                    {
                        this.UpdateSelectedCallback(CallbackRequestPriority.LOW);
                    };
                    mnuItemPriorityLow.Enabled = IsCallbackRequestRunning();

                    mnuItemChangePriority.Text = CallbackProperties.Resources.CallbackChangePriority;
                    mnuItemChangePriority.Enabled = IsCallbackRequestRunning();
                    mnuItemChangePriority.DropDownItems.AddRange(new ToolStripItem[] { mnuItemPriorityHigh, mnuItemPriorityNormal, mnuItemPriorityLow });
                    // Requeue, Reject and Delete come first; the Change Priority submenu is
                    // appended at the end.
                    menu.Items.AddRange(new ToolStripItem[] { menuItemRequeue, menuItemDelete, menuItemDelete2 });

                    mnuItemAccept.Name = "mnuItemAccept";
                    mnuItemAccept.Text = CallbackProperties.Resources.Accept;
                    // Records the current row's key as the active calling record on the state.
                    CellRow lrow = (CellRow)this.callbackGridControl.CurrentRow;
                    CallbackGlobalState.ActiveCallingRecord = new Guid(lrow.Cells[cPkey].Value.ToString());
                    // The priority is read from the source table at the grid row's Index, which
                    // relies on grid positions matching table positions. The matching submenu
                    // entry is checked, for example Low for a LOW request.
                    switch ((CallbackRequestPriority)Enum.Parse(typeof(CallbackRequestPriority), this.callbackDataView.Table.Rows[((Xceed.Grid.DataRow)lrow).Index]["Priority"].ToString()))
                    {
                        case CallbackRequestPriority.HIGH:
                            mnuItemPriorityHigh.Checked = true;
                            break;
                        case CallbackRequestPriority.LOW:
                            mnuItemPriorityLow.Checked = true;
                            break;
                        case CallbackRequestPriority.NORMAL:
                            mnuItemPriorityNormal.Checked = true;
                            break;
                    }

                    menuItemDelete.Name = "mnuItemDelete";
                    menuItemDelete.Text = CallbackProperties.Resources.Reject;
                    menuItemDelete.Click += this.mnuItemReject_Click;
                    // Reject, Requeue and Delete are disabled while the row under the pointer is
                    // InProgress with the service running. They are also disabled when its type is
                    // CallbackType.Holdpositioninqueue.
                    menuItemDelete.Enabled = !this.IsCallbackRequestInProgress() && !this.HasHPiQMaturedIntoCallbackRequest();

                    menuItemRequeue.Name = "menuItemRequeue";
                    menuItemRequeue.Text = CallbackProperties.Resources.Requeue;
                    menuItemRequeue.Click += this.mnuItemRequeue_Click;
                    menuItemRequeue.Enabled = !this.IsCallbackRequestInProgress() && !this.HasHPiQMaturedIntoCallbackRequest();

                    menuItemDelete2.Name = "menuItemDelete";
                    menuItemDelete2.Text = CallbackProperties.Resources.DeleteTitle;
                    menuItemDelete2.Click += this.mnuItemDelete_Click;
                    menuItemDelete2.Enabled = !this.IsCallbackRequestInProgress() && !this.HasHPiQMaturedIntoCallbackRequest();

                    menu.Items.Add(mnuItemChangePriority);
                    returnValue = new ShowContextMenuEventReturnData(menu, MenuTypeOrder.eVisualQCommands);
                }

            }
            return returnValue;
        }


        /// <summary>
        /// Removes every handler this instance added to long-lived objects: the static hub proxy,
        /// the context provider, the profile loader and the state. It then closes the monitor and
        /// completes its task. Unregistering with new delegate instances works, because delegates
        /// compare equal by target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //Unregister for context menu event
                ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(new ShowMonitorContextMenuEventHandler(callbackStatMenuItem));
                ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(new ShowMonitorContextMenuEventHandler(callbackDataCommandsMenuItem));
                CallbackHubProxy.OnCallbackRequestChanged -= Hub_OnCallbackRequestChanged;
                this.CallbackGlobalState.StateChanged -= this.CallbackStatState_StateChanged;
                this.CallbackGlobalState.RefreshStarted -= this.CallbackStatState_RefreshStarted;
                this.CallbackGlobalState.RefreshComplete -= this.CallbackStatState_RefreshComplete;
                this.CallbackGlobalState.ServerTimeElapsed -= this.CallbackStatState_ServerTimeElapsed;
                this.CallbackGlobalState.Connected -= this.CallbackGlobalState_Connected;
                this.CallbackGlobalState.Disconnected -= this.CallbackGlobalState_Disconnected;                
                CccObjectModel.LoadingProfileStarted -= this.CCCObjectModel_LoadedProfile;
                // Added only in OnLoadingComplete. Removing a handler that was never added does
                // nothing.
                this.CallbackGlobalState.DSCallbackData.tblAction_VWM_CallbackRequest.RowChanged -= this.tblAction_VWM_CallbackRequest_RowChanged;
                this.CallbackGlobalController.CloseMonitor();
                this.CallbackGlobalController.CompleteTask();
            }
            base.Dispose(disposing);
        }
        #endregion Protected Methods

        protected override System.Collections.IEnumerable GetDeviceObjects()
        {
            // The grid's data rows stand in as the monitor's device objects.
            return this.callbackGridControl.DataRows;
        }

        protected override void AlarmItem_Click(object sender, EventArgs e)
        {
            // mAlarmHelper is created late in Initialize and stays null if Initialize failed
            // before that point.
            if (this.mAlarmHelper != null)
            {
                this.mAlarmHelper.SetupAlarmItems();
            }
        }

        protected override void ClearAlarmsItem_Click(object sender, EventArgs e)
        {
            if (this.mAlarmHelper != null)
            {
                this.mAlarmHelper.RemoveRunningAlarms(false);
            }
        }

        /// <summary>
        /// Applies the saved monitor settings to the grid. It sets the title, style sheet, header
        /// height, scroll bars, sticky columns, grouping and filter, then rebuilds the
        /// GridExtender. It runs during Initialize and again, through Invoke, on every
        /// StateChanged.
        /// </summary>
        private void loadMonitorPropertiesFromState()
        {
            // A non-empty saved title wins. Otherwise the current caption is saved into the state.
            if (this.CallbackGlobalState.Title != string.Empty)
            {
                this.Text = this.CallbackGlobalState.Title;
            }
            else
            {
                this.CallbackGlobalState.Title = this.Text;
            }

            if (this.CallbackGlobalState.GridStyle != null)
            {
                // The same stream is read on every call, so it is rewound first.
                this.CallbackGlobalState.GridStyle.Position = 0;
                m_gridStyle = StyleSheet.Load(this.CallbackGlobalState.GridStyle);
            }
            else
            {
                // With no saved style, headers are left-aligned and the grid uses Tahoma 8.
                m_gridStyle = new StyleSheet
                {
                    ColumnManagerRow =
                    {
                        HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left
                    },
                    Grid =
                    {
                        Font = new Font("Tahoma", 8)
                    }
                };
            }

            if (m_gridStyle == null)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "[{0}] - Error loading grid style.  Skipping appication of style sheet", this);
            }
            else
            {
                this.callbackGridControl.ApplyStyleSheet(m_gridStyle);
            }

            // A saved height of 0 counts as unset. Both the row and the state then get 17 pixels.
            if (this.CallbackGlobalState.ColumnManagerHeight != 0)
            {
                this.columnManagerRow1.Height = this.CallbackGlobalState.ColumnManagerHeight;
            }
            else
            {
                this.columnManagerRow1.Height = 17;
                this.CallbackGlobalState.ColumnManagerHeight = 17;
            }

            this.callbackGridControl.ScrollBars = this.CallbackGlobalState.GridScrollBars;

            if (this.CallbackGlobalState.ColumnStates != null)
            {
                // Keeps the keys whose ColumnStateInfo is marked sticky. For example {"Name":
                // sticky, "Port": not sticky} gives ["Name"]. With no saved states, the previous
                // array is kept.
                m_fixedColumns = this.CallbackGlobalState.ColumnStates.Keys.Cast<string>().Select(key => new {key, info = (ColumnStateInfo)this.CallbackGlobalState.ColumnStates[key]}).Where(a => a.info.IsSticky).Select(a => a.key).ToArray();
            }
            if (this.CallbackGlobalState.GroupPanelVisible)
            {
                jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.GridGroupingUtil.EnableGrouping(Grid);
            }
            else
            {
                jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.GridGroupingUtil.DisableGrouping(Grid);
            }
            // A saved filter is restored and applied only when a compare value was stored.
            if (this.CallbackGlobalState.CompareValue != null)
            {
                m_comparer = this.CallbackGlobalState.Comparer;
                m_compareValue = this.CallbackGlobalState.CompareValue;
                mFilterPerformanceVariable = this.CallbackGlobalState.FilterPerformanceVariable;
                refilterRows();
            }

            // The old extender is disposed before a new one is built. The new one is built after
            // m_fixedColumns is updated, so it sees the current sticky columns.
            if (m_extender != null)
            {
                m_extender.Dispose();
            }

            m_extender = new GridExtender(this.callbackGridControl, m_fixedColumns, this.CallbackGlobalState);
        }

        /// <summary>
        /// Shows all rows, hides those that fail the saved filter, and replaces the footer with a
        /// text describing the filter. It does nothing beyond showing all rows when m_compareValue
        /// is null.
        /// </summary>
        private void refilterRows()
        {
            foreach (Xceed.Grid.DataRow row in this.callbackGridControl.DataRows)
            {
                ((GridElement)row).Visible = true;
            }

            if (m_compareValue != null)
            {
                foreach (Xceed.Grid.DataRow row in this.callbackGridControl.DataRows)
                {
                    object rowValue;
                    // Display columns hold text, so enum filters read the raw column they map to,
                    // for example Status instead of DisplayStatus.
                    if (this.mColNameToEnumMap.ContainsKey(this.mFilterPerformanceVariable.ActualName))
                    {
                        rowValue = row.Cells[(string)this.mColDisplayNameToNameMap[this.mFilterPerformanceVariable.ActualName]].Value;
                    }
                    else
                    {
                        Cell cell = row.Cells[this.mFilterPerformanceVariable.ActualName];
                        rowValue = cell.Value;

                        if (rowValue is DateTime)
                        {
                            rowValue = (DateTime)rowValue;
                        }
                        else if (rowValue is TimeSpan)
                        {
                            rowValue = (TimeSpan)rowValue;
                        }
                        else if (rowValue is Int32 || rowValue is Single)
                        {
                            // Numeric cells become decimal to match the decimal NumericValue the
                            // dialog returns for int and float variables.
                            rowValue = Convert.ToDecimal(rowValue);
                        }
                        else if (rowValue is DBNull)
                        {
                            // Empty database values become null. Compared against null, the usual
                            // CompareTo result is positive, so such rows count as below the filter
                            // value.
                            rowValue = null;
                        }
                    }
                    // When the filter value is not IComparable, comparison stays 0 and each row is
                    // treated as equal.
                    int comparison = 0;
                    if (this.m_compareValue is IComparable)
                    {
                        IComparable compareValue = this.m_compareValue as IComparable;
                        comparison = compareValue.CompareTo(rowValue);
                    }

                    // comparison is the filter value compared with the row value, so each test is
                    // reversed. For example, with GreaterOrEqual 3 a row of 2 gives 1 and is
                    // hidden, while a row of 5 gives -1 and stays visible.
                    if ((this.m_comparer == CompareOperationType.Equals && comparison != 0) ||
                        (this.m_comparer == CompareOperationType.GreaterOrEqual && comparison > 0) ||
                        (this.m_comparer == CompareOperationType.GreaterThan && comparison > -1) ||
                        (this.m_comparer == CompareOperationType.LessOrEqual && comparison < 0) ||
                        (this.m_comparer == CompareOperationType.LessThan && comparison < 1))
                    {
                        ((GridElement)row).Visible = false;
                    }
                }
            }

            this.callbackGridControl.FixedFooterRows.Clear();
            if (this.m_compareValue != null)
            {
                // Indexed by the numeric value of m_comparer, so this array's order must follow
                // the order of that enum's members.
                string[] comparers = new string[] { "=", ">", "<", ">=", "<=" };
                StringBuilder footerValue = new StringBuilder();
                footerValue.Append(this.mFilterPerformanceVariable.DisplayName);
                footerValue.Append(" ");
                footerValue.Append(comparers[(int)this.m_comparer]);
                footerValue.Append(" ");
                // Enum filters show the localized enum text. When no entry matches, Find returns a
                // default pair whose null Value appends nothing.
                if (mFilterPerformanceVariable.VariableType.IsSubclassOf(typeof(Enum)))
                {
                    object enumValue = Enum.ToObject(mFilterPerformanceVariable.VariableType, m_compareValue);
                    KeyValuePair<Enum, string> selectedEnumPair = ResourceEnumConverter.GetValues(mFilterPerformanceVariable.VariableType).Find(c => c.Key.Equals(enumValue));
                    footerValue.Append(selectedEnumPair.Value);
                }
                else
                {
                    footerValue.Append(m_compareValue);
                }

                TextRow footer = new TextRow(footerValue.ToString());

                this.callbackGridControl.FixedFooterRows.Add(footer);
            }
        }

        /// <summary>
        /// Builds the grid's data source from the state's table. The source view is optionally
        /// limited to queue destinations, and four Display text columns are added to the shared
        /// table. The grid itself gets an empty clone that OnCallbackDataViewChanged fills.
        /// </summary>
        private object CreateCallbackRequestGridSourceFrom()
        {
            DSCALLBACK.tblAction_VWM_CallbackRequestDataTable grid = this.CallbackGlobalState.DSCallbackData.tblAction_VWM_CallbackRequest;
            string expression = null;
            if (this.FilterType == DeviceFilterType.Queue)
            {
                // Queue filtering includes each virtual queue group that contains any selected
                // device, plus the selected devices themselves. The list becomes a match
                // expression on FKQueueDestination.
                if (!this.DevicesPkey.IsNullOrEmpty())
                {
                    IList<Guid> expressionPkey = QueueGroupCollection.GetAll().WhereIsVirtualQueue().Cast<QueueGroup>()
                        .Where(qg => qg.MemberIds.Any(i => this.DevicesPkey.Contains(i))).Select(qg => qg.ID).ToList();
                    expressionPkey.AddAll(this.DevicesPkey);
                    expression = DataSetUtil.ExpressionMatching(grid.FKQueueDestinationColumn, expressionPkey, true);
                }
            }

            this.callbackDataView = new DataView(grid, expression, null, DataViewRowState.CurrentRows);

            // Columns.Add throws if the table already has a column of that name, so these
            // additions can happen only once per table. The ordinals place Status, Priority, Type
            // and Reason text at positions 3 to 6.
            this.callbackDataView.Table.Columns.Add(new DataColumn("DisplayStatus", typeof(string)));
            this.callbackDataView.Table.Columns["DisplayStatus"].SetOrdinal(3);

            this.callbackDataView.Table.Columns.Add(new DataColumn("DisplayPriority", typeof(string)));
            this.callbackDataView.Table.Columns["DisplayPriority"].SetOrdinal(4);

            this.callbackDataView.Table.Columns.Add(new DataColumn("DisplayType", typeof(string)));
            this.callbackDataView.Table.Columns["DisplayType"].SetOrdinal(5);

            this.callbackDataView.Table.Columns.Add(new DataColumn("DisplayReason", typeof(string)));
            this.callbackDataView.Table.Columns["DisplayReason"].SetOrdinal(6);

            this.callbackTranslationEnumDataView = new DataView();
            // Clone copies the schema without rows. Only rows added after the ListChanged
            // subscription reach the grid.
            this.callbackTranslationEnumDataView.Table = this.callbackDataView.Table.Clone();

            this.callbackDataView.ListChanged += this.OnCallbackDataViewChanged;

            return this.callbackTranslationEnumDataView;
        }

        private void CallbackGlobalState_Connected(object sender, EventArgs e)
        {
            SignalRConnected();
        }

        private void CallbackGlobalState_Disconnected(object sender, EventArgs e)
        {
            SignalRDisconnected();
        }

        /// <summary>
        /// Runs once: it removes itself, evaluates alarms, and then re-evaluates on every later row
        /// change of the table.
        /// </summary>
        private void OnLoadingComplete(object sender, EventArgs e)
        {
            this.CallbackGlobalState.LoadingComplete -= this.OnLoadingComplete;
            this.EvaluateAlarmItems();
            this.CallbackGlobalState.DSCallbackData.tblAction_VWM_CallbackRequest.RowChanged += this.tblAction_VWM_CallbackRequest_RowChanged;
        }

        private void TotalCallbackPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each counter label re-reads its count from the state when the state reports a
            // change.
            this.tssTotal.Text = string.Format(CallbackProperties.Resources.TotalCallbacks, this.CallbackGlobalState.TotalCallbackRequestCount);
        }

        private void RequeuedCallbackCountPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.tssRequeued.Text = string.Format(CallbackProperties.Resources.RequeuedTotal, this.CallbackGlobalState.CallbackRequeueCount);
        }

        private void RejectedCallbackCountPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.tssRejected.Text = string.Format(CallbackProperties.Resources.RejectTotal, this.CallbackGlobalState.RejectedCallbackCount);
        }

        private void tblAction_VWM_CallbackRequest_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            this.EvaluateAlarmItems();
        }

        private void RecordedFile_MouseEnter(object sender, EventArgs e)
        {
            DataCell cell = (DataCell)sender;
            // DBNull.ToString() returns an empty string, so empty and null file names keep the
            // default cursor.
            if (!string.IsNullOrEmpty(cell.Value.ToString()))
            {
                callbackGridControl.Cursor = Cursors.Hand;
            }
        }

        private void RecordedFile_MouseLeave(object sender, EventArgs e)
        {
            callbackGridControl.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Plays the row's recorded message in a modal AudioForm. It acts only when the cell uses
        /// the LinkLabel viewer and holds a name.
        /// </summary>
        private static void RecordedFile_Click(object sender, EventArgs e)
        {
            DataCell cell = (DataCell)sender;
            if (cell.CellViewerManager.TemplateControl.GetType() == typeof(LinkLabel) && !string.IsNullOrEmpty(cell.Value.ToString()))
            {
                // The language is parsed by name from the row's LanguageType cell.
                object languageType = cell.ParentRow.Cells["LanguageType"].Value;

                PromptRecording recording = PromptRecording.New();
                recording.Extension = "wav";
                try
                {
                    recording.Language = (Languages)Enum.Parse(typeof(Languages), languageType.ToString());
                }
                catch
                {
                    Logger.Log(Level.Alert, "Could not convert languageType {0}, defaulting to English_US", languageType);
                    recording.Language = Languages.English_UnitedStates;
                }
                recording.PromptType = global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.CallRecording;
                recording.Name = cell.Value.ToString();
                List<IAudioFile> filesToPlay = new List<IAudioFile>();
                filesToPlay.Add(recording);
                using (AudioForm form = new AudioForm(filesToPlay))
                {
                    form.ShowDialog();
                }
            }
        }

        private void CallbackStatState_RefreshComplete(object sender, EventArgs e)
        {
            this.UseWaitCursor = false;
        }

        private void CallbackStatState_RefreshStarted(object sender, EventArgs e)
        {
            // The wait cursor stays until RefreshComplete resets it.
            this.UseWaitCursor = true;
        }

        /// <summary>
        /// Opens the filter dialog over the visible, titled columns. A present footer row means a
        /// filter is active, so the dialog starts with the current settings. On OK the filter is
        /// reapplied or cleared, and the choice is stored in the state and marked dirty.
        /// </summary>
        private void FilterItem_Click(object sender, EventArgs e)
        {
            List<jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable> variables = new List<jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable>();
            foreach (var column in this.callbackGridControl.Columns.Cast<Column>().Where(column => ((GridElement)column).Visible && !column.Title.Equals(string.Empty)))
            {
                // Display columns are offered as their enum type. DateTime columns are compared on
                // their time of day, and all others on their data type.
                if (mColNameToEnumMap.ContainsKey(column.FieldName))
                {
                    variables.Add(new ShellReusable.FilterPerformanceVariable(column.Title, column.FieldName, this.mColNameToEnumMap[column.FieldName]));
                }
                else
                {
                    if (column.DataType == typeof(DateTime))
                    {
                        variables.Add(new ShellReusable.FilterPerformanceVariable(column.Title, column.FieldName, typeof(DateTime), ShellReusable.FilterPerformanceVariable.eDateTimePortion.TimeOfDay));
                    }
                    else
                    {
                        variables.Add(new ShellReusable.FilterPerformanceVariable(column.Title, column.FieldName, column.DataType));
                    }
                }
            }

            DataFilteringDialog dialog = new DataFilteringDialog(variables);
            dialog.PerformFiltering = this.callbackGridControl.FixedFooterRows.Count > 0;
            if (dialog.PerformFiltering)
            {
                dialog.PerformanceVariable = this.mFilterPerformanceVariable;
                dialog.ValueComparer = this.m_comparer;
                if (this.mFilterPerformanceVariable.VariableType == typeof(int) || this.mFilterPerformanceVariable.VariableType == typeof(float))
                {
                    // Numeric filter values are stored as decimal, so they unbox directly here.
                    dialog.NumericValue = (decimal)this.m_compareValue;
                }
                else if (this.mFilterPerformanceVariable.VariableType == typeof(TimeSpan))
                {
                    dialog.TimeValue = (TimeSpan)this.m_compareValue;
                }
                else if (this.mFilterPerformanceVariable.VariableType == typeof(DateTime))
                {
                    dialog.DateTimeValue = (DateTime)this.m_compareValue;
                }
                else if (this.mFilterPerformanceVariable.VariableType == typeof(string))
                {
                    dialog.TextValue = (string)this.m_compareValue;
                }
                else if (this.mFilterPerformanceVariable.VariableType.IsSubclassOf(typeof(Enum)))
                {
                    dialog.SelectedValue = Enum.ToObject(mFilterPerformanceVariable.VariableType, m_compareValue);
                }
            }

            if (DialogResult.OK == dialog.ShowDialog())
            {
                // All rows are shown and the footer cleared before any new filter is applied.
                this.callbackGridControl.BeginInit();
                foreach (Xceed.Grid.DataRow row in this.callbackGridControl.DataRows)
                {
                    ((GridElement)row).Visible = true;
                }

                this.callbackGridControl.FixedFooterRows.Clear();
                if (dialog.PerformFiltering)
                {
                    this.mFilterPerformanceVariable = dialog.PerformanceVariable;
                    this.m_comparer = dialog.ValueComparer;
                    if (this.mFilterPerformanceVariable.VariableType == typeof(int) || this.mFilterPerformanceVariable.VariableType == typeof(float))
                    {
                        this.m_compareValue = dialog.NumericValue;
                    }
                    else if (this.mFilterPerformanceVariable.VariableType == typeof(TimeSpan))
                    {
                        this.m_compareValue = dialog.TimeValue;
                    }
                    else if (this.mFilterPerformanceVariable.VariableType == typeof(DateTime))
                    {
                        this.m_compareValue = dialog.DateTimeValue;
                    }
                    else if (this.mFilterPerformanceVariable.VariableType == typeof(string))
                    {
                        this.m_compareValue = dialog.TextValue;
                    }
                    else if (this.mFilterPerformanceVariable.VariableType.IsSubclassOf(typeof(Enum)))
                    {
                        this.m_compareValue = dialog.SelectedValue;
                    }
                    this.refilterRows();
                    this.CallbackGlobalState.Comparer = this.m_comparer;
                    this.CallbackGlobalState.CompareValue = this.m_compareValue;
                    this.CallbackGlobalState.FilterPerformanceVariable = this.mFilterPerformanceVariable;
                    this.CallbackGlobalState.MakeStateDirty();
                }
                else
                {
                    // Choosing no filter clears only the saved compare value, so a reload starts
                    // without a filter.
                    this.CallbackGlobalState.CompareValue = null;
                    this.CallbackGlobalState.MakeStateDirty();
                }
                this.callbackGridControl.EndInit();
            }
            dialog.Dispose();
        }


        /// <summary>
        /// True only when the pointer is over a data cell and the state reports the callback
        /// service as running.
        /// </summary>
        private bool IsCallbackRequestRunning()
        {
            VisualGridElement element = this.callbackGridControl.GetVisualGridElementAtPoint(this.callbackGridControl.PointToClient(Cursor.Position));
            return (element is DataCell) && this.CallbackGlobalState.IsCallbackServiceRunning();
        }

        /// <summary>
        /// After a Yes confirmation, every selected row is set to Rejected with reason
        /// Completed_Rejected_Agent.
        /// </summary>
        private void mnuItemReject_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(CallbackProperties.Resources.CallbackGlobalReject,
                CallbackProperties.Resources.CallbackGlobalReject_Title,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.UpdateSelectedCallback(CallbackRequestStatus.Rejected, CallbackRequestReason.Completed_Rejected_Agent);
            }
        }

        private void mnuItemRequeue_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(CallbackProperties.Resources.CallbackGlobalRequeue,
                CallbackProperties.Resources.CallbackGlobalRequeue_Title,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Requeue sets both the status and the reason to Requeued.
                this.UpdateSelectedCallback(CallbackRequestStatus.Requeued, CallbackRequestReason.Requeued);
            }
        }

        private void mnuItemDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(CallbackProperties.Resources.CallbackGlobalDelete,
                CallbackProperties.Resources.CallbackGlobalDelete_Title,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
               // Delete is sent as a rejection with reason RequestDeleted. No row is removed here;
               // the change reaches the grid through the state.
               this.UpdateSelectedCallback(CallbackRequestStatus.Rejected, CallbackRequestReason.RequestDeleted);
            }
        }

        private bool IsCallbackRequestInProgress()
        {
            // True when the row under the pointer is InProgress and the callback service is
            // running.
            return GetCallbackRequestState(s => s == CallbackRequestStatus.InProgress) && IsCallbackRequestRunning();
        }

        private bool HasHPiQMaturedIntoCallbackRequest()
        {
            VisualGridElement element = this.callbackGridControl.GetVisualGridElementAtPoint(this.callbackGridControl.PointToClient(Cursor.Position));
            if (element is DataCell)
            {
                // Reads Type from the source table at the grid row's Index, the same positional
                // lookup used for Priority.
                string type = this.callbackDataView.Table.Rows[((Xceed.Grid.DataRow)((DataCell)element).ParentRow).Index]["Type"].ToString();
                CallbackType lType = (CallbackType)Enum.Parse(typeof(CallbackType), type);
                return lType == CallbackType.Holdpositioninqueue;
            }
            return false;
        }

        /// <summary>
        /// Converts a row value into the form alarm conditions compare. Null values become null.
        /// String fields named by the alarm helper become a StringLikeMatcher, and the four enum
        /// columns are parsed to their enum types. The string check comes first, so a field it
        /// claims is never parsed as an enum.
        /// </summary>
        private object PropertyValue(string aPropertyName, System.Data.DataRow aDataRow)
        {
            if (aDataRow[aPropertyName] == DBNull.Value)
            {
                return null;
            }
            else if (this.mAlarmHelper.IsStringField(aPropertyName))
            {
                return new StringLikeMatcher((string)aDataRow[aPropertyName]);
            }
            else if (aPropertyName == "Type")
            {
                return Enum.Parse(typeof(CallbackType), aDataRow[aPropertyName].ToString());
            }
            else if (aPropertyName == "Status")
            {
                return Enum.Parse(typeof(CallbackRequestStatus), aDataRow[aPropertyName].ToString());
            }
            else if (aPropertyName == "Priority")
            {
                return Enum.Parse(typeof(CallbackRequestPriority), aDataRow[aPropertyName].ToString());
            }
            else if (aPropertyName == "Reason")
            {
                return Enum.Parse(typeof(CallbackRequestReason), aDataRow[aPropertyName].ToString());
            }

            return aDataRow[aPropertyName];
        }

        /// <summary>
        /// Attached to LoadingProfileStarted, and re-evaluates alarms when it fires.
        /// </summary>
        private void CCCObjectModel_LoadedProfile(object sender, EventArgs e)
        {
            this.EvaluateAlarmItems();
        }

        private void EvaluateAlarmItems()
        {
            if (this.mAlarmHelper != null)
            {
                this.mAlarmHelper.EvaluateAlarmItems();
            }
        }

        private void SizeGridToFrameItem_Click(object sender, EventArgs e)
        {
            jaltaRen.WinForms.CustomControls.GridColResizer.FitColsToGrid(callbackGridControl);
            // Marks the state dirty so the new column widths are saved.
            this.CallbackGlobalState.MakeStateDirty();
        }

        private void OnMouse_Down(object sender, MouseEventArgs e)
        {
            // A press is not recorded while the cursor shows No, so no drag can start from it.
            if (Cursor != Cursors.No)
                this.m_mouseLocation = new Point(e.X, e.Y);
        }

        private void OnMouse_Up(object sender, MouseEventArgs e)
        {
            this.m_mouseLocation = Point.Empty;
        }

        private void OnMouse_Move(object sender, MouseEventArgs e)
        {
            // Point.Empty means no press is pending.
            if (this.m_mouseLocation != Point.Empty)
            {
                // A drag starts after moving more than 3 pixels on either axis. For example, a
                // press at (10,10) and a move to (14,10) gives 4, which starts one.
                if ((Math.Abs(this.m_mouseLocation.X - e.X) > 3) || (Math.Abs(this.m_mouseLocation.Y - e.Y) > 3))
                {
                    DataObject oddw = new DataObject(this.createDataObject());
                    // DoDragDrop blocks until the drop ends. Clearing the press point afterwards
                    // allows only one drag per press.
                    this.callbackGridControl.DoDragDrop(oddw, DragDropEffects.Move);
                    this.m_mouseLocation = Point.Empty;
                    this.imageListDrag.StartDrag(0);
                }
            }
        }

        private void OnDrag_Over(object sender, DragEventArgs e)
        {
            this.BringToFront();
            // Only drags carrying data in Serializable format, as createDataObject builds, get the
            // Move effect.
            if (e.Data.GetDataPresent(DataFormats.Serializable))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void OnMouse_Leave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private DataObject createDataObject()
        {
            DataObject lDataObject = new DataObject();
            Row lRow = null;
            // lRow ends as the last entry of SelectedRows, or stays null when nothing is selected.
            for (int lIndex = 0; lIndex < this.callbackGridControl.SelectedRows.Count; lIndex++)
            {
                lRow = this.callbackGridControl.SelectedRows[lIndex];
            }
            lDataObject.SetData(DataFormats.Serializable, lRow);
            return lDataObject;
        }

        /// <summary>
        /// Records a column's width, visibility, sticky flag, sort and position in the state.
        /// States are keyed first by grid name and then by field name, and the state is marked
        /// dirty. Calls are ignored while Initialize runs.
        /// </summary>
        private void column_PropertyChanged(object sender)
        {
            if (m_bIsInitializing != true)
            {
                Column lColumn = (Column)sender;

                if (this.CallbackGlobalState.GridColumnStates == null)
                {
                    this.CallbackGlobalState.GridColumnStates = new Dictionary<string, Hashtable>();
                }

                if (!this.CallbackGlobalState.GridColumnStates.ContainsKey(((GridElement)lColumn).GridControl.Name))
                {
                    this.CallbackGlobalState.GridColumnStates[((GridElement)lColumn).GridControl.Name] = new Hashtable();
                }
                Hashtable lColumnStates = this.CallbackGlobalState.GridColumnStates[((GridElement)lColumn).GridControl.Name];

                // A column is sticky when its field name is in m_fixedColumns.
                bool lSticky = m_fixedColumns.Any(lColumn1 => lColumn1 != null && lColumn1.Equals(lColumn.FieldName));

                if (lColumnStates.ContainsKey(lColumn.FieldName))
                {
                    ColumnStateInfo lColumnStateInfo = (ColumnStateInfo)lColumnStates[lColumn.FieldName];
                    lColumnStateInfo.ColumnWidth = lColumn.Width;
                    lColumnStateInfo.IsVisible = lColumn.Visible;
                    lColumnStateInfo.IsSticky = lSticky;
                    lColumnStateInfo.ColumnSort = lColumn.SortDirection;
                    // Positions are made independent of the sticky block. For example, with the
                    // first visible column at 2 and one sticky column, index 2 becomes 0, index 1
                    // becomes 2, and index 5 stays 5.
                    if (((GridElement)lColumn).GridControl.FirstVisibleColumn != null)
                    {
                        Int32 firstVisibleColumnsIndex = ((GridElement)lColumn).GridControl.FirstVisibleColumn.VisibleIndex;
                        if (lColumn.VisibleIndex >= firstVisibleColumnsIndex && lColumn.VisibleIndex < (firstVisibleColumnsIndex + m_fixedColumns.Length))
                        {
                            lColumnStateInfo.ColumnIndex = lColumn.VisibleIndex - firstVisibleColumnsIndex;
                        }
                        else if (lColumn.VisibleIndex < firstVisibleColumnsIndex)
                        {
                            lColumnStateInfo.ColumnIndex = lColumn.VisibleIndex + m_fixedColumns.Length;
                        }
                        else if (lColumn.VisibleIndex >= (firstVisibleColumnsIndex + m_fixedColumns.Length))
                        {
                            lColumnStateInfo.ColumnIndex = lColumn.VisibleIndex;
                        }
                    }
                    else
                    {
                        lColumnStateInfo.ColumnIndex = lColumn.VisibleIndex;
                    }
                    lColumnStates[lColumn.FieldName] = lColumnStateInfo;
                }
                else
                {
                    // New entries store VisibleIndex as it is. After Initialize clears
                    // GridColumnStates, every column takes this path.
                    ColumnStateInfo lColumnStateInfo = new ColumnStateInfo(
                                lColumn.Width,
                                lColumn.Visible,
                                lColumn.VisibleIndex,
                                lSticky,
                                lColumn.SortDirection);
                    lColumnStates[lColumn.FieldName] = lColumnStateInfo;
                }
                this.CallbackGlobalState.MakeStateDirty();
            }
        }

        private void CallbackStatState_ServerTimeElapsed(object sender, MediaTimeChangedEventArgs e)
        {
            // Repaints the grid on each server time tick so time-based cells stay current.
            this.callbackGridControl.Refresh();
        }

        private void CallbackStatState_StateChanged(object sender, StateChangedEventArgs e)
        {
            // State changes can arrive off the UI thread, so the settings are reapplied through
            // CccObjectModel.Invoke.
            CccObjectModel.Invoke((MethodInvoker)this.loadMonitorPropertiesFromState);
        }

        private void UpdateSelectedCallback(CallbackRequestStatus status, CallbackRequestReason reason)
        {
            // Passing null for the priority keeps each row's current priority.
            UpdateSelectedCallback(status, reason, null);
        }

        private void UpdateSelectedCallback(CallbackRequestPriority priority)
        {
            // Passing null for the status and reason keeps each row's current values.
            UpdateSelectedCallback(null, null, priority);
        }

        /// <summary>
        /// Sends one update per selected row and awaits them all together. A null argument is
        /// replaced by the row's current value, read from the source table at the grid row's Index.
        /// If any update affects other than exactly one row, one error message is shown; a faulted
        /// update makes the await throw instead.
        /// </summary>
        private async void UpdateSelectedCallback(CallbackRequestStatus? status, CallbackRequestReason? reason, CallbackRequestPriority? priority)
        {
            List<Task<int>> tasks = new List<Task<int>>();
            foreach (Xceed.Grid.DataRow row in this.callbackGridControl.SelectedRows)
            {
                CallbackRequestStatus updateStatus = status != null ? status.Value : (CallbackRequestStatus)Enum.Parse(typeof(CallbackRequestStatus), this.callbackDataView.Table.Rows[row.Index]["Status"].ToString());
                CallbackRequestReason updateReason = reason != null ? reason.Value : (CallbackRequestReason)Enum.Parse(typeof(CallbackRequestReason), this.callbackDataView.Table.Rows[row.Index]["Reason"].ToString());
                CallbackRequestPriority updatePriority = priority != null ? priority.Value : (CallbackRequestPriority)Enum.Parse(typeof(CallbackRequestPriority), this.callbackDataView.Table.Rows[row.Index]["Priority"].ToString());

                tasks.Add(this.CallbackGlobalState.UpdateCallback((Guid)((CellRow)row).Cells[cPkey].Value, updateStatus, updateReason, updatePriority, Authentication.Instance.CurrentIdentity.Name));
                
            }

            int[] rowCounts = await Task.WhenAll(tasks);
            // For example, results [1, 0, 1] show one message, and the break prevents a second.
            foreach (int rowCount in rowCounts)
            {
                if (rowCount != 1)
                {
                    System.Windows.MessageBox.Show(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.FailedUpdateCallback_Text, jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.FailedUpdateCallback_Caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    break;
                }
            }
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Builds a read-only grid with multi-row selection, a group-by header and a column-manager
        /// header, and a status strip with the total, requeued and rejected labels. SetChildIndex
        /// fixes the docking order of the grid, strip and info control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(Monitor_CallbackGlobal));
            this.callbackGridControl = new Xceed.Grid.GridControl();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.mGroupByRow = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.celltblCallbackData = new Xceed.Grid.DataCell();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tssTotal = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssRequeued = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssRejected = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.callbackGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // infoDisplayControl
            //
            resources.ApplyResources(this.infoDisplayControl, "infoDisplayControl");
            //
            // callbackGridControl
            //
            this.callbackGridControl.DataRowTemplate = this.dataRowTemplate1;
            resources.ApplyResources(this.callbackGridControl, "callbackGridControl");
            this.callbackGridControl.FixedHeaderRows.Add(this.mGroupByRow);
            this.callbackGridControl.FixedHeaderRows.Add(this.columnManagerRow1);
            this.callbackGridControl.InactiveSelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.callbackGridControl.Name = "callbackGridControl";
            this.callbackGridControl.ReadOnly = true;
            this.callbackGridControl.SelectionBackColor = System.Drawing.Color.Transparent;
            this.callbackGridControl.SelectionForeColor = System.Drawing.Color.Transparent;
            this.callbackGridControl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.callbackGridControl.DataRowTemplate.CanBeSelected = true;
            this.mGroupByRow.NoGroupText = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.NoGroupText;
            this.columnManagerRow1.AllowColumnReorder = true;
            this.columnManagerRow1.AllowSort = true;
            //
            // iconImageList
            //
            this.iconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconImageList.ImageStream")));
            this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconImageList.Images.SetKeyName(0, "CallbackRequest32x32.png");
            this.iconImageList.Images.SetKeyName(1, "callbackPlan16x16.png");
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tssTotal, this.tssRequeued, this.tssRejected });
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            //
            // tssTotal
            //
            this.tssTotal.Name = "tssTotal";
            resources.ApplyResources(this.tssTotal, "tssTotal");
            //
            // tssRequeued
            //
            this.tssRequeued.Name = "tssRequeued";
            resources.ApplyResources(this.tssRequeued, "tssRequeued");
            //
            // tssRejected
            //
            this.tssRejected.Name = "tssRejected";
            resources.ApplyResources(this.tssRejected, "tssRejected");
            //
            // Monitor_CallbackGlobal
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.callbackGridControl);
            this.Controls.Add(this.statusStrip);
            this.Name = "Monitor_CallbackGlobal";
            this.Controls.SetChildIndex(this.infoDisplayControl, 0);
            this.Controls.SetChildIndex(this.statusStrip, 0);
            this.Controls.SetChildIndex(this.callbackGridControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.callbackGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code

        #region Private Members

        /// <summary>
        /// Signature of the EnumWindows callback; under Win32 rules, returning true continues the
        /// enumeration.
        /// </summary>
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentProcessId();

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        /// <summary>
        /// Starts empty so that column_PropertyChanged can use Any and Length before any saved
        /// sticky columns are loaded.
        /// </summary>
        public string[] m_fixedColumns = new string[0];
        /// <summary>
        /// Marks the Display columns as enum-valued. The filter dialog offers them as enums and
        /// refilterRows compares their raw values.
        /// </summary>
        private readonly Dictionary<string, Type> mColNameToEnumMap = new Dictionary<string, Type>
        {
            {"DisplayStatus", typeof(CallbackRequestStatus)},
            {"DisplayPriority", typeof(CallbackRequestPriority)},
            {"DisplayType", typeof(CallbackType)},
            {"DisplayReason", typeof(CallbackRequestReason)},
        };

        /// <summary>
        /// Maps each Display column to the raw column refilterRows reads for enum comparisons.
        /// </summary>
        private readonly Dictionary<string, string> mColDisplayNameToNameMap = new Dictionary<string, string>
        {
            {"DisplayStatus", "Status"},
            {"DisplayPriority", "Priority"},
            {"DisplayType", "Type"},
            {"DisplayReason", "Reason"},
        };

        /// <summary>
        /// Hidden in Initialize and handed to the properties dialog.
        /// </summary>
        private readonly IList<string> mHiddenColumns = new List<string>
        {
             "Priority", "Status", "Pkey", "FKVariable", "FKExtension", "FKAgent", "FKComputer", "FKQueueDestination", 
             "FKAreaCityCode", "FKCountryCode", "Type", "Reason", "FKRegionCode", "LanguageType"
        };

        private GridExtender m_extender;
        /// <summary>
        /// Holds the press point of a possible drag, and Point.Empty when no press is pending.
        /// </summary>
        private Point m_mouseLocation = Point.Empty;
        private jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable mFilterPerformanceVariable;
        protected CallbackAlarmHelper mAlarmHelper;
        private CompareOperationType m_comparer;
        /// <summary>
        /// Null means no filter; otherwise a decimal, TimeSpan, DateTime, string or enum value,
        /// depending on the filter variable's type.
        /// </summary>
        private object m_compareValue;
        private StyleSheet m_gridStyle;
        private readonly ImageListDrag imageListDrag;
        /// <summary>
        /// Set only for the duration of the main block in Initialize.
        /// </summary>
        private bool m_bIsInitializing = false;
        /// <summary>
        /// Filtered view over the state's table. It drives OnCallbackDataViewChanged and is read by
        /// index for the row commands.
        /// </summary>
        private DataView callbackDataView;
        /// <summary>
        /// View over a cloned table that holds the localized Display values and is the grid's
        /// DataSource.
        /// </summary>
        private DataView callbackTranslationEnumDataView;

        /// <summary>
        /// Assigned once in the constructor and passed to every alarm.
        /// </summary>
        private readonly GetPropertyValueDelegate m_getPropertyValueDelegate;

        private System.ComponentModel.IContainer components;

        #endregion Private Members

        #region Windows Form Designer generated code
        private Xceed.Grid.GridControl callbackGridControl;
        private Xceed.Grid.DataCell celltblCallbackData;
        private ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private ImageList iconImageList;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel tssTotal;
        private ToolStripStatusLabel tssRequeued;
        private ToolStripStatusLabel tssRejected;
        private GroupByRow mGroupByRow;

        #endregion

    }
}
