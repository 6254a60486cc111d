/*
 * Runs a modal editor for one process object (web service, CRM, PowerShell or executable). The
 * form binds its controls straight to that object and shows only the rows that suit its concrete
 * type. A SetupState value moves through picking a target, scanning, editing inputs, running a
 * test and mapping outputs, and each change re-applies which panels and buttons are enabled. The
 * web-service scan and the test run each run on a background worker, and their completion handlers
 * set the next state. Property changes raised by the bound process object feed back into the form
 * through m_process_PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Workflow;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Ivr.Workflow.Activities.Properties;

using Microsoft.Crm.Services.Utility;

namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    public partial class ProcessSetupForm : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Items for the web-method combo box: display name paired with the method object. It is
        /// filled after a successful SOAP scan, or when a persisted invoker is reloaded.
        /// </summary>
        private BindingList<KeyValuePair<string, SerializableMethod>> d_WebMethods = new BindingList<KeyValuePair<string, SerializableMethod>>();
        /// <summary>
        /// Items for the web-service-type combo box, which is bound through SelectedValue to the
        /// process's WebServiceType.
        /// </summary>
        private BindingList<KeyValuePair<string, WebServiceType>> d_WebServiceTypes = new BindingList<KeyValuePair<string, WebServiceType>>
        {
            new KeyValuePair<string, WebServiceType>("REST", WebServiceType.REST),
            new KeyValuePair<string, WebServiceType>("SOAP", WebServiceType.SOAP),
        };
        /// <summary>
        /// Items for the CRM version combo box; the chosen value is pushed to MSCRMVersion as soon
        /// as it changes.
        /// </summary>
        private BindingList<KeyValuePair<string, MSCRMVersion>> d_CRMVersions = new BindingList<KeyValuePair<string, MSCRMVersion>>
        {
            new KeyValuePair<string, MSCRMVersion>("Crm2007", MSCRMVersion.Crm2007),
            new KeyValuePair<string, MSCRMVersion>("Crm2011", MSCRMVersion.Crm2011),
            new KeyValuePair<string, MSCRMVersion>("CrmOnline", MSCRMVersion.CrmOnline),
        };


        /// <summary>
        /// Stage of the setup dialog; ApplyStateFormSettings turns each stage into enabled and
        /// visible controls.
        /// </summary>
        protected enum SetupState
        {
            SettingTargetProcess = 0,
            ScanningTargetProcess = 1,
            SettingInputParameters = 2,
            RunningTestExecution = 3,
            SettingOutputMappings = 4,
        }
        /// <summary>
        /// Execute button text and image, keyed by whether a test run is in progress: false gives
        /// the execute/play pair, true the stop pair.
        /// </summary>
        private static Dictionary<bool,Tuple<string, Image>> d_ExecuteButtonStates = new Dictionary<bool,Tuple<string, Image>>
        {
            { false, new Tuple<string, Image>(MyResource.Execute, MyResource.media_play_green) },
            { true, new Tuple<string, Image>(MyResource.Stop, MyResource.media_stop_red) }
        };
        /// <summary>
        /// Scan button text and image, keyed by whether a scan is in progress, the same way as the
        /// execute button.
        /// </summary>
        private static Dictionary<bool, Tuple<string, Image>> d_ScanButtonStates = new Dictionary<bool, Tuple<string, Image>>
        {
            { false, new Tuple<string, Image>(MyResource.Scan, MyResource.media_play_green) },
            { true, new Tuple<string, Image>(MyResource.Stop, MyResource.media_stop_red) }
        };
        private SetupState m_state = SetupState.SettingTargetProcess;
        /// <summary>
        /// Assigning the current value does nothing, so code that needs the controls refreshed
        /// without a state change calls ApplyStateFormSettings itself.
        /// </summary>
        protected SetupState State 
        {
            get
            {
                return m_state;
            }
            set
            {
                if (m_state != value)
                {
                    m_state = value;
                    ApplyStateFormSettings(value);
                }
            }
        }

        private ExecuteProcess m_process;
        /// <summary>
        /// Returns the same object passed to the constructor, so edits made in the dialog are
        /// visible to the caller through it.
        /// </summary>
        public ExecuteProcess Process { get { return m_process; } }

        public ProcessSetupForm()
            : this(new ExecuteProcess())
        {

        }
        /// <summary>
        /// InitializeComponent must run first because every later step touches designer-created
        /// controls.
        /// </summary>
        public ProcessSetupForm(ExecuteProcess processObj)
        {
            InitializeComponent();

            m_process = processObj;
            // Persisted design-time data is loaded before data sources are built, so a saved
            // target, invoker and web method are there to be reloaded into the combo boxes.
            m_process.LoadPersistedDataForDesignTime();
            // Subscribed before the bindings are made, so changes pushed by the combo boxes
            // already reach the form's handler.
            m_process.PropertyChanged += new PropertyChangedEventHandler(m_process_PropertyChanged);
            // Clears the designer's placeholder description; the three-argument constructor then
            // sets a real one.
            khgProcessSettings.ValuesPrimary.Description = "";
            InitializeDataSources();
            ApplyProcessTypeFormSettings(m_process.GetType());
            ApplyStateFormSettings(State);
        }
        public ProcessSetupForm(ExecuteProcess processObj, string description)
            : this(processObj)
        {
            khgProcessSettings.ValuesPrimary.Description = description;
        }

        private void InitializeDataSources()
        {
            // Commits each finished cell edit into the bound InputParameters list right away,
            // instead of waiting for the row to change.
            gdbgParameters.CurrentCellEditingComplete += new EventHandler(gdbgParameters_CurrentCellEditingComplete);

            // Both dictionaries are keyed by display name and sort by it. A duplicate display name
            // among the call variables throws from Add.
            SortedDictionary<string, string> known_vars = new SortedDictionary<string, string>();
            SortedDictionary<string, string> custom_vars = new SortedDictionary<string, string>();
            foreach(CallVariable var in LookUpManager.CallVariableAll)
            {
                known_vars.Add(var.DisplayName, var.ID.ToString());

                // The mapping column only offers writable variables, plus the one named
                // <<LastQueryResult>> even though it is read-only.
                if (!var.IsReadOnly || var.Name == "<<LastQueryResult>>")
                    custom_vars.Add(var.DisplayName, var.ID.ToString());
            }
            
            bsCallVariableSource.DataSource = known_vars;
            bsCallVariableCustomOnly.DataSource = custom_vars;

            // Output names come from the outputs the process expects before any test run; a
            // successful run replaces them with the outputs it actually returned.
            bsOutputSource.DataSource = GenerateKnownOutputs();
            

           
            // m_process has already been dereferenced in the constructor, so when that constructor
            // is used only the non-null branch is reached.
            if (m_process != null)
            {
                if (m_process is ExecuteProcessWebService)
                {
                    cmbWebMethod.DisplayMember = "Key";
                    cmbWebMethod.ValueMember = "Value";
                    cmbWebMethod.DataSource = d_WebMethods;

                    cmbWebServiceType.DisplayMember = "Key";
                    cmbWebServiceType.ValueMember = "Value";
                    cmbWebServiceType.DataSource = d_WebServiceTypes;

                    // Reload the list of web methods from the persisted invoker and
                    // swap the matching entry for the persisted method object so the
                    // combo-box can select it.
                    if ((m_process as ExecuteProcessWebService).Target != null &&
                        (m_process as ExecuteProcessWebService).WebMethod != null &&
                        (m_process as ExecuteProcessWebService).WebServiceInvoker_SOAP != null)
                    {
                        List<KeyValuePair<string, SerializableMethod>> targetedList = (m_process as ExecuteProcessWebService).WebServiceInvoker_SOAP.GetAvailableWebMethods();
                        targetedList.ForEach((kvp) => { d_WebMethods.Add(kvp); });
                        if (d_WebMethods.Any((kvp) => { return kvp.Value.Signature == (m_process as ExecuteProcessWebService).WebMethod.Signature; }))
                        {
                            KeyValuePair<string, SerializableMethod> found = d_WebMethods.First((kvp) => { return kvp.Value.Signature == (m_process as ExecuteProcessWebService).WebMethod.Signature; });
                            KeyValuePair<string, SerializableMethod> newFirst = new KeyValuePair<string, SerializableMethod>(found.Key, (m_process as ExecuteProcessWebService).WebMethod);
                            // The replacement is appended, so the matching entry ends up last in
                            // the list.
                            d_WebMethods.Remove(found);
                            d_WebMethods.Add(newFirst);
                        }
                    }
                }
                else if (m_process is ExecuteProcessCrm)
                {
                    new CrmHelper();
                    // Entity names come from the CRM helper's static list.
                    cmbEntityName.DataSource = CrmHelper.GetEntityNames(); ;

                    cmbCRM_Version.DisplayMember = "Key";
                    cmbCRM_Version.ValueMember = "Value";
                    cmbCRM_Version.DataSource = d_CRMVersions;
                }
                else if (m_process is ExecuteProcessExecutable)
                {
                    
                    // The executable type reuses the entity combo box as a separator picker,
                    // showing Value and storing Key.
                    cmbEntityName.DisplayMember = "Value";
                    cmbEntityName.ValueMember = "Key";
                    cmbEntityName.DataSource = ExecuteProcessExecutable.SupportedSeparators;
                }

                BindFormTo(m_process);
                // Set last, after binding, so ApplyStateFormSettings reads the fully bound
                // process. Inputs and outputs start out editable.
                State = SetupState.SettingOutputMappings;
            }
            else
                State = SetupState.SettingTargetProcess;
        }
        

        private void gdbgParameters_CurrentCellEditingComplete(object sender, EventArgs e)
        {
            // Without this, an edited cell value stays in the grid and is not written to the
            // parameter object.
            gdbgParameters.CommitChanges();
        }

        private void m_process_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "WebMethod")
            {
                // A new web method replaces every input parameter with the ones generated from its
                // signature, so hand edits to earlier parameters are lost.
                System.Collections.Generic.List<ExecutionInputParameter> params_auto = (this.Process as ExecuteProcessWebService).AutoGenerateInputParameters();
                this.Process.InputParameters.Clear();
                foreach (ExecutionInputParameter param in params_auto)
                {
                    this.Process.InputParameters.Add(param);
                }
                if(State != SetupState.SettingInputParameters)
                    State = SetupState.SettingInputParameters;
            }
            else if (e.PropertyName == "WebServiceType")
            {
                // REST has no scan step, so it goes straight to input editing. SOAP goes back to
                // needing a scan of the target.
                if ((this.Process as ExecuteProcessWebService).WebServiceType == WebServiceType.REST)
                {
                    State = SetupState.SettingInputParameters;
                }
                else
                {
                    State = SetupState.SettingTargetProcess;
                }
                // Type and version switches change which rows apply, so visibility is rebuilt
                // before the state refresh below.
                ApplyProcessTypeFormSettings(this.Process.GetType());
            }
            else if(e.PropertyName == "MSCRMVersion")
            {
                ApplyProcessTypeFormSettings(this.Process.GetType());
            }
            // Runs for every property change, even when State did not change, so the OK and
            // Execute buttons follow Process.IsValid.
            ApplyStateFormSettings(State);
        }

        /// <summary>
        /// One button both starts and stops the scan, depending on whether a scan is already
        /// running.
        /// </summary>
        private void kbtnWebService_Click(object sender, EventArgs e)
        {
            if (State != SetupState.ScanningTargetProcess)
            {
                if ((m_process as ExecuteProcessWebService).WebServiceType == WebServiceType.SOAP)
                {
                    Uri targetUri = null;
                    if (Uri.TryCreate(txtWebServiceURI.Text, UriKind.RelativeOrAbsolute, out targetUri))
                    {
                        State = SetupState.ScanningTargetProcess;
                        ApplyStateFormSettings(State);
                        // The worker receives the raw text; DoWork builds the Uri itself, and a
                        // failure there becomes an error result.
                        bwWebServiceScanner.RunWorkerAsync(txtWebServiceURI.Text);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resource.InvalidURIFormat_Text, Properties.Resource.InvalidURIFormat_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if ((m_process as ExecuteProcessWebService).WebServiceType == WebServiceType.REST)
                {

                }
            }
            else
            {
                // CancelAsync sets CancellationPending, which the refresh below reads to disable
                // the scan button until the worker reports that it was cancelled.
                bwWebServiceScanner.CancelAsync();
                ApplyStateFormSettings(State);
            }
        }

        private void SetProcess(object sender, EventArgs args)
        {
            // The check compares exact types, so the web-service process never takes this path and
            // gets its target from the scan instead.
            if (m_process.GetType() != typeof(ExecuteProcessWebService))
            {
                m_process.TrySetProcessTarget();
                if (m_process.Target != null)
                {
                    // Offered only once a target is set. Generated parameters are appended to the
                    // existing list rather than replacing it.
                    bsParameterSource.DataSource = this.m_process.GetAvailableInputParameters();
                    List<ExecutionInputParameter> params_auto = m_process.AutoGenerateInputParameters();
                    foreach (ExecutionInputParameter temp in params_auto)
                    {
                        this.Process.InputParameters.Add(temp);
                    }
                    if (State != SetupState.SettingInputParameters)
                        State = SetupState.SettingInputParameters;
                }
            }
        }
        /// <summary>
        /// Add and Remove share this handler and are told apart by the sender.
        /// </summary>
        private void AddDelete_Parameter(object sender, EventArgs args)
        {
            if (sender == tsbInputAdd)
            {
                this.m_process.InputParameters.Add(new ExecutionInputParameter());
            }
            else if (sender == tsbInputDelete)
            {
                // The whole selected rows are collected before the selection is cleared, because
                // clearing would empty the grid's own selection list.
                GridRangeInfoList temp_rangeList = this.gdbgParameters.Selections.GetSelectedRows(true, false);
                this.gdbgParameters.Selections.Clear();
                // The count is fixed at the start while the list shrinks, so the loop runs once
                // per original range.
                for (int j = 0, count = temp_rangeList.Count; j < count; j++)
                {
                    GridRangeInfo gridRange = temp_rangeList[0];

                    int temp_top = gridRange.Bottom;
                    // Picks the range lowest in the grid, so removing it leaves the positions of
                    // the rows above unchanged for later iterations.
                    for (int k = 1; k < temp_rangeList.Count; k++)
                    {
                        if (temp_rangeList[k].Bottom > temp_top)
                        {
                            gridRange = temp_rangeList[k];
                            temp_top = gridRange.Bottom;
                        }
                    }
                    temp_rangeList.Remove(gridRange);
                    // Grid row numbers are one higher than record positions; for example, grid
                    // rows 3 to 4 remove records 2 to 3.
                    this.gdbgParameters.Binder.RemoveRecords(gridRange.Top - 1, gridRange.Bottom - 1);
                }
            }
        }
        /// <summary>
        /// Toggles between starting a test run and asking the running one to stop.
        /// </summary>
        private void RunTest_Click(object sender, EventArgs args)
        {
            if (State != SetupState.RunningTestExecution)
            {
                // Design-time data is saved first; the process object itself is then handed to the
                // worker as its argument.
                m_process.Persist_DesignTime();
                State = SetupState.RunningTestExecution;
                bwRunTest.RunWorkerAsync(m_process);
            }
            else
            {
                bwRunTest.CancelAsync();
                // With CancellationPending now true, this refresh disables Execute until the
                // completion handler resets the state.
                ApplyStateFormSettings(State);
            }
        }

        /// <summary>
        /// Exact type matches decide the layout; a type that matches no branch keeps the visibility
        /// it already had.
        /// </summary>
        private void ApplyProcessTypeFormSettings(Type processType)
        {
            if (processType == typeof(ExecuteProcessWebService))
            {
                this.tlpProcessTarget.Visible = false;
                this.tlpWebServiceURI.Visible = true;
                this.tlpWebServiceType.Visible = true;
                switch ((this.Process as ExecuteProcessWebService).WebServiceType)
                {
                    case WebServiceType.REST:
                        this.tlpWebServiceMethod.Visible = false;
                        this.tlp_Password.Visible = true;
                        this.tlp_Username.Visible = true;
                        this.kbtnWebService.Visible = false;
                        this.tsxInput.Visible = true;
                        // REST parameters are typed in by hand, so the name column is editable and
                        // the add/remove toolbar is shown.
                        this.gbcParam.ReadOnly = false;
                        break;
                    case WebServiceType.SOAP:
                        this.tlpWebServiceMethod.Visible = true;
                        this.tlp_Password.Visible = false;
                        this.tlp_Username.Visible = false;
                        this.kbtnWebService.Visible = true;
                        this.tsxInput.Visible = false;
                        // SOAP parameters come from the web method's signature, so their names are
                        // locked and the toolbar is hidden.
                        this.gbcParam.ReadOnly = true;
                        break;
                    default:
                        break;
                }
                this.tlpCRM_Domain.Visible = false;
                this.tlpCRM_EntityName.Visible = false;
                this.tlpCRM_OrgName.Visible = false;
                this.tlpCRM_URI.Visible = false;
                this.tlpCRM_Version.Visible = false;
            }
            else if (processType == typeof(ExecuteProcessPowerShell))
            {
                this.tlpProcessTarget.Visible = true;
                this.tlpWebServiceURI.Visible = false;
                this.tlp_Password.Visible = false;
                this.tlp_Username.Visible = false;
                this.tlpWebServiceMethod.Visible = false;
                this.tlpWebServiceType.Visible = false;
                this.tlpCRM_Domain.Visible = false;
                this.tlpCRM_EntityName.Visible = false;
                this.tlpCRM_OrgName.Visible = false;
                this.tlpCRM_URI.Visible = false;
                this.tlpCRM_Version.Visible = false;
                this.tsxInput.Visible = true;
                this.gbcParam.ReadOnly = false;
            }
            else if (processType == typeof(ExecuteProcessCrm))
            {
                this.tlpCRM_URI.Visible = true;
                this.tlpCRM_Version.Visible = true;
                this.tlpCRM_Domain.Visible = true;
                this.tlpCRM_EntityName.Visible = true;
                // Crm2011 shows the domain but not the organization, CrmOnline hides both, and
                // Crm2007 adds the organization to the rows already shown above.
                switch ((this.Process as ExecuteProcessCrm).MSCRMVersion)
                {
                    case MSCRMVersion.Crm2011:
                        this.tlpCRM_OrgName.Visible = false;
                        this.tlpCRM_Domain.Visible = true;
                        break;
                    case MSCRMVersion.CrmOnline:
                        this.tlpCRM_OrgName.Visible = false;
                        this.tlpCRM_Domain.Visible = false;
                        break;
                    case MSCRMVersion.Crm2007:
                        this.tlpCRM_OrgName.Visible = true;
                        break;
                }
                this.tlpProcessTarget.Visible = false;
                this.tlpWebServiceURI.Visible = false;
                this.tlp_Password.Visible = true;
                this.tlp_Username.Visible = true;
                this.tlpWebServiceMethod.Visible = false;
                this.tlpWebServiceType.Visible = false;
                this.tsxInput.Visible = true;
                this.gbcParam.ReadOnly = false;
            }
            else if (processType == typeof(ExecuteProcessExecutable))
            {
                this.tlpProcessTarget.Visible = true;
                this.tlpWebServiceURI.Visible = false;
                this.tlp_Password.Visible = false;
                this.tlp_Username.Visible = false;
                this.tlpWebServiceMethod.Visible = false;
                this.tlpWebServiceType.Visible = false;
                this.tlpCRM_Domain.Visible = false;
                this.tlpCRM_OrgName.Visible = false;
                this.tlpCRM_URI.Visible = false;
                this.tlpCRM_Version.Visible = false;
                this.tsxInput.Visible = true;
                this.gbcParam.ReadOnly = false;
                // The entity row is relabelled and reused as the separator selector for
                // executables.
                this.klblCRM_Entity.Text = "Separator";
                this.tlpCRM_EntityName.Visible = true;
            }

        }
        /// <summary>
        /// Rebuilds every enabled and visible flag from the state and the process's validity, so it
        /// can be called repeatedly with no harm.
        /// </summary>
        private void ApplyStateFormSettings(SetupState formState)
        {
            kbtnOK.Enabled = Process.IsValid;
            kbtnExecute.Enabled = !(this.bwRunTest.CancellationPending) && Process.IsValid;
            // The bool key selects the stop text and image while a test runs, and the execute ones
            // otherwise.
            kbtnExecute.Values.Image = d_ExecuteButtonStates[formState == SetupState.RunningTestExecution].Item2;
            kbtnExecute.Values.Text = d_ExecuteButtonStates[formState == SetupState.RunningTestExecution].Item1;

            khgProcessSettings.Enabled = !(formState == SetupState.RunningTestExecution);
            // Inputs stay editable once output mapping is reached, but outputs open only in that
            // last stage.
            kpnlInput.Enabled = formState == SetupState.SettingInputParameters || formState == SetupState.SettingOutputMappings;
            kpnlOutput.Enabled = formState == SetupState.SettingOutputMappings;

            tlpLoading.Visible = (formState == SetupState.ScanningTargetProcess);
            this.pbaExecuting.Visible = (formState == SetupState.RunningTestExecution);
            if (this.Process.GetType() == typeof(ExecuteProcessWebService))
            {
                Uri dumpy;
                // Scanning needs the current target to parse as an absolute URI. A missing target
                // is tested as the empty string, which fails, so the button stays disabled.
                kbtnWebService.Enabled = !(this.bwWebServiceScanner.CancellationPending) && Uri.TryCreate((Process.Target != null ? Process.Target.ToString() : string.Empty), UriKind.Absolute, out dumpy);
                kbtnWebService.Values.Image = d_ScanButtonStates[formState == SetupState.ScanningTargetProcess].Item2;
                kbtnWebService.Values.Text = d_ScanButtonStates[formState == SetupState.ScanningTargetProcess].Item1;
                switch ((this.Process as ExecuteProcessWebService).WebServiceType)
                {
                    case WebServiceType.REST:
                        break;
                    case WebServiceType.SOAP:
                        // The SOAP method row appears only for a valid process in the input,
                        // output or test-run stages, that is, after a scan has succeeded.
                        tlpWebServiceMethod.Visible = (Process.IsValid && (formState == SetupState.SettingInputParameters || formState == SetupState.SettingOutputMappings || formState == SetupState.RunningTestExecution));
                        break;
                    default:
                        break;
                }
            }
            else if (this.Process.GetType() == typeof(ExecuteProcessCrm))
            {
                switch ((this.Process as ExecuteProcessCrm).MSCRMVersion)
                {
                    case MSCRMVersion.Crm2011:
                    case MSCRMVersion.CrmOnline:
                        this.pnlCRM2011_ServerType.Visible = true;
                        break;
                    default:
                        this.pnlCRM2011_ServerType.Visible = false;
                        break;
                }
            }

        }
        private void BindFormTo(ExecuteProcess target)
        {
            // Existing bindings are cleared first; adding a second binding for the same property
            // would throw.
            this.DataBindings.Clear();
            txtTarget.DataBindings.Clear();
            txtCommandSummary.DataBindings.Clear();
            txtCRMURI.DataBindings.Clear();
            txtCRM_Org.DataBindings.Clear();
            txtCRM_Domain.DataBindings.Clear();
            txt_Password.DataBindings.Clear();
            txt_Username.DataBindings.Clear();
            txtWebServiceURI.DataBindings.Clear();
            cmbEntityName.DataBindings.Clear();
            cmbCRM_Version.DataBindings.Clear();
            cmbWebServiceType.DataBindings.Clear();
            cmbWebMethod.DataBindings.Clear();

            this.DataBindings.Add("Text", target, "DescriptionLong");

            txtTarget.DataBindings.Add("Text", target, "TargetAsString");
            txtCommandSummary.DataBindings.Add("Text", target, "DisplayCommandString");

            // The grids are bound to the process's own lists, so adding to or removing from those
            // lists updates the grids directly.
            this.gdbgParameters.DataSource = target.InputParameters;
            this.gdbgOutputSettings.DataSource = target.OutputMappings;
            if (this.m_process.GetType() == typeof(ExecuteProcessCrm))
            {
                txtCRMURI.DataBindings.Add("Text", m_process, "URI");
                txtCRM_Org.DataBindings.Add("Text", m_process, "OrganizationName");
                txtCRM_Domain.DataBindings.Add("Text", m_process, "DomainName");
                txt_Password.DataBindings.Add("Text", m_process, "Password");
                txt_Username.DataBindings.Add("Text", m_process, "Username");
                cmbEntityName.DataBindings.Add("SelectedItem", (this.m_process as ExecuteProcessCrm), "EntityName");

                // OnPropertyChanged pushes the choice at once, which raises the process's
                // PropertyChanged and relays out the CRM rows.
                cmbCRM_Version.DataBindings.Add("SelectedValue", (this.m_process as ExecuteProcessCrm), "MSCRMVersion", false, DataSourceUpdateMode.OnPropertyChanged);
            }
            else if (this.m_process.GetType() == typeof(ExecuteProcessWebService))
            {
                // The web-service combo boxes and URI box write through on every change, so
                // picking a type or method triggers the regeneration logic in
                // m_process_PropertyChanged.
                cmbWebServiceType.DataBindings.Add("SelectedValue", m_process, "WebServiceType", false, DataSourceUpdateMode.OnPropertyChanged);
                txtWebServiceURI.DataBindings.Add("Text", (this.m_process as ExecuteProcessWebService), "Target", false, DataSourceUpdateMode.OnPropertyChanged);
                txt_Password.DataBindings.Add("Text", (this.m_process as ExecuteProcessWebService), "Password");
                txt_Username.DataBindings.Add("Text", (this.m_process as ExecuteProcessWebService), "Username");
                cmbWebMethod.DataBindings.Add("SelectedValue", (this.m_process as ExecuteProcessWebService), "WebMethod", false, DataSourceUpdateMode.OnPropertyChanged);
            }
            
            
            if (m_process.GetType() == typeof(ExecuteProcessExecutable))
            {
                if (m_process.GetType() != typeof(ExecuteProcessPowerShell))
                {
                    cmbEntityName.DataBindings.Add("SelectedValue", (this.m_process as ExecuteProcessExecutable), "Separator", false, DataSourceUpdateMode.OnPropertyChanged);
                }
            }

        }
        /// <summary>
        /// Builds the dropdown items for the output column: a human-readable description as the key
        /// and the output ID as the value.
        /// </summary>
        private List<KeyValuePair<string,string>> GenerateKnownOutputs()
        {
            List<ExecutionOutput> outputs = m_process.AutoGenerateExpectedOutputs();
            List<KeyValuePair<string, string>> sourceList = new List<KeyValuePair<string, string>>();
            foreach (ExecutionOutput output in outputs)
            {
                sourceList.Add(new KeyValuePair<string, string>(m_process.GetOutputDescription(output), output.ID));
            }
            return sourceList;
        }
        /// <summary>
        /// Same pairing, but built from the outputs a test run actually produced.
        /// </summary>
        private List<KeyValuePair<string, string>> GenerateKnownOutputs(ExecutionResult result)
        {
            List<ExecutionOutput> outputs = result.Results;
            List<KeyValuePair<string, string>> sourceList = new List<KeyValuePair<string, string>>();
            foreach (ExecutionOutput output in outputs)
            {
                sourceList.Add(new KeyValuePair<string, string>(m_process.GetOutputDescription(output), output.ID));
            }
            return sourceList;
        }
        
        /// <summary>
        /// An inner worker builds the SOAP invoker while this thread polls for cancellation, so
        /// Stop can end the scan without waiting for the network call.
        /// </summary>
        private void bwWebServiceScanner_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                bool workDone = false;
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += (sen, args) =>
                {
                    try
                    {
                        args.Result = new WebServiceSOAP(new Uri(e.Argument as string));
                    }
                    catch (Exception ex)
                    {
                        args.Result = ex;
                    }
                };
                worker.RunWorkerCompleted += (sen, args) =>
                {
                    if (args.Result is WebServiceSOAP)
                    {
                        // An invoker with no web methods is turned into an error, so the
                        // completion handler only sees invokers that have methods.
                        if ((args.Result as WebServiceSOAP).WebMethods.Length == 0)
                            e.Result = new ArgumentNullException("No Web Services found at the given URI");
                        else
                            e.Result = args.Result;
                    }
                    else
                    {
                        e.Result = new ArgumentNullException("Unable to Access Web Services from the given URI");
                    }
                    workDone = true;
                };
                worker.RunWorkerAsync();
                // Waits for both the inner worker to finish and its completion callback to set the
                // result, since IsBusy can clear before the callback runs.
                while (worker.IsBusy || !workDone)
                {
                    if ((sender as BackgroundWorker).CancellationPending)
                    {
                        // A cancelled scan returns no result, and the inner worker's result is
                        // dropped.
                        e.Result = null;
                        e.Cancel = true;
                        return;
                    }
                }
                worker.Dispose();
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }
        /// <summary>
        /// Runs on the UI thread and moves the dialog to the next stage depending on how the scan
        /// ended.
        /// </summary>
        private void bwWebServiceScanner_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                State = SetupState.SettingTargetProcess;
                ApplyStateFormSettings(State);
                return;
            }
            if (e.Result is WebServiceSOAP)
            {
                // Target is set from the text that was scanned before the method list is rebuilt.
                m_process.Target = txtWebServiceURI.Text;
                State = SetupState.SettingInputParameters;
                (m_process as ExecuteProcessWebService).WebServiceInvoker_SOAP = e.Result as WebServiceSOAP;
                // The list is rebuilt from the new invoker, and its first method becomes the
                // selection.
                d_WebMethods.Clear();
                (m_process as ExecuteProcessWebService).WebServiceInvoker_SOAP.GetAvailableWebMethods().ForEach((kvp) => { d_WebMethods.Add(kvp); });
                (m_process as ExecuteProcessWebService).WebMethod = d_WebMethods.First().Value;
            }
            else
            {
                State = SetupState.SettingTargetProcess;
                // Any result other than an invoker, including the wrapped exceptions, ends up here
                // with one generic lookup error.
                MessageBox.Show(Properties.Resource.WebServiceLookup_Text, Properties.Resource.WebServiceLookup_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ApplyStateFormSettings(State);
        }

        /// <summary>
        /// Follows the same polling pattern as the scanner. Every failure is wrapped as an
        /// ExecutionResult whose outcome is IVR_CompletedExecutionInternalError, so the completion
        /// handler gets a result unless the run was cancelled.
        /// </summary>
        private void bwRunTest_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                bool workDone = false;
                jaltaRen.Framework.Common.Logging.Token loggingToken = new jaltaRen.Framework.Common.Logging.Token(this.GetType());
                ExecuteProcess toTest = (ExecuteProcess)e.Argument;
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += (sen, args) =>
                {
                    try
                    {
                        args.Result = toTest.Execute(true, true, loggingToken, null);
                    }
                    catch (Exception ex)
                    {
                        args.Result = new ExecutionResult(
                                                            e.Argument as ExecuteProcess, 
                                                            new List<ExecutionOutput>(), 
                                                            new List<Exception>() { ex },
                                                            (r) => { return eActivityReturns.IVR_CompletedExecutionInternalError; } );
                    }
                };
                worker.RunWorkerCompleted += (sen, args) =>
                {
                    try
                    {
                        e.Result = args.Result as ExecutionResult;
                    }
                    catch (Exception ex)
                    {
                        e.Result = new ExecutionResult(
                                                        e.Argument as ExecuteProcess,
                                                        new List<ExecutionOutput>(),
                                                        new List<Exception>() { ex },
                                                        (r) => { return eActivityReturns.IVR_CompletedExecutionInternalError; }
                                                        );
                    }
                    workDone = true;
                };

                worker.RunWorkerAsync();
                while (worker.IsBusy || !workDone)
                {
                    if ((sender as BackgroundWorker).CancellationPending)
                    {
                        e.Result = null;
                        e.Cancel = true;
                        return;
                    }
                }
                worker.Dispose();
            }
            catch (Exception ex)
            {
                e.Result = new ExecutionResult(
                                                e.Argument as ExecuteProcess,
                                                new List<ExecutionOutput>(),
                                                new List<Exception>() { ex },
                                                (r) =>  { return eActivityReturns.IVR_CompletedExecutionInternalError; });
            }
        }
        private void bwRunTest_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // After a cancel, the dialog returns to output mapping if mappings already exist,
                // and otherwise to input editing.
                State = (m_process.OutputMappings != null && m_process.OutputMappings.Count > 0) ? SetupState.SettingOutputMappings : SetupState.SettingInputParameters;
                ApplyStateFormSettings(State);
            }
            else
            {
                ExecutionResult result = (e.Result as ExecutionResult);
                if (!result.HasErrors)
                {
                    State = SetupState.SettingOutputMappings;
                    // The output dropdown now lists what this run actually returned.
                    bsOutputSource.DataSource = GenerateKnownOutputs(result);

                    if(jaltaRen.Ivr.Workflow.Activities.Controls.ProcessTestResultForm.ShowResultDialog(ref result, this.m_process) == DialogResult.OK)
                    {
                        // Accepting the result dialog replaces all existing mappings with ones
                        // generated from this result.
                        m_process.OutputMappings.Clear();
                        List<ExecutionOutputMapping> maps = m_process.AutoGenerateOutputMappings(result);
                        foreach (ExecutionOutputMapping map in maps)
                        {
                            // Every occurrence of the return-object ID joined to the separator is
                            // removed from the output ID, so mappings refer to the shorter name.
                            map.Output = map.Output.Replace(ExecuteProcessWebService.OutID_ReturnObject + ExecuteProcessWebService.OutID_Separator, "");
                            m_process.OutputMappings.Add(map);
                        }
                    }
                }
                else
                {
                    // The dialog still shows the errors, then the form goes back to input editing.
                    jaltaRen.Ivr.Workflow.Activities.Controls.ProcessTestResultForm.ShowResultDialog(ref result, this.m_process);
                    State = SetupState.SettingInputParameters;
                }
                ApplyStateFormSettings(State);
            }
        }
        
        private void kbtnOK_Click(object sender, EventArgs e)
        {
            // OK can only be clicked while Process.IsValid is true. Its DialogResult closes the
            // form with OK after this save runs.
            m_process.Persist();
        }
    }
}
