/*
 * Edits one process-execution object (web service, CRM, executable or PowerShell), showing rows by
 * the object's concrete type and enabling panels by a five-step setup state. The constructor loads
 * the object's design-time data, subscribes to its PropertyChanged, fills the lookup lists, binds
 * controls to it and picks the opening state. From then on, ApplyProcessTypeFormSettings decides
 * which rows are visible, while the State property and ApplyStateFormSettings decide which panels
 * and buttons can be used. Scanning a SOAP endpoint and running a test each go through a
 * BackgroundWorker whose DoWork starts a second worker and polls it, so both can be cancelled from
 * the UI. Their completion handlers, on the UI thread, move State forward or back, and edits from
 * bound controls come back through m_process_PropertyChanged. OK calls Persist on the object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Execution;
using Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Microsoft.Crm.Services.Utility;
using ComponentFactory.Krypton.Toolkit;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using ProcessTestResultForm = jaltaRen.Ivr.Workflow.Activities.Controls.ProcessTestResultForm;


namespace YourSiteExplorer.Dialogs.Ivr
{
	/// <summary>
	/// Dialog built on a Syncfusion Office2007 form that keeps one process object for its whole
	/// life and exposes it through Process.
	/// </summary>
	public class ProcessSetupForm : Syncfusion.Windows.Forms.Office2007Form
	{

		#region Consts & Enums

		/// <summary>
		/// Maps the "test running" flag to the execute button's caption and image. False gives the
		/// Execute text with the play image, true gives Stop with the stop image.
		/// ApplyStateFormSettings indexes it with formState == RunningTestExecution.
		/// </summary>
		private static Dictionary<bool, Tuple<String, Image>> d_ExecuteButtonStates = new Dictionary<bool, Tuple<String, Image>>()
		{
			{  false, new Tuple<string,Image>(Properties.Resources.Execute, Properties.Resources.media_play_green) },
			{  true,  new Tuple<string,Image>(Properties.Resources.Stop   , Properties.Resources.media_stop_red ) }
		};
		/// <summary>
		/// The same lookup for the scan button, indexed with formState == ScanningTargetProcess, so
		/// one button both starts and cancels a scan.
		/// </summary>
		private static Dictionary<bool, Tuple<String, Image>> d_ScanButtonStates = new Dictionary<bool, Tuple<String, Image>>()
		{
			{  false, new Tuple<string,Image>(Properties.Resources.Scan, Properties.Resources.media_play_green) },
			{  true,  new Tuple<string,Image>(Properties.Resources.Stop, Properties.Resources.media_stop_red ) }
		};
		/// <summary>
		/// Setup steps with explicit values; m_state starts at the default 0, SettingTargetProcess,
		/// before any assignment.
		/// </summary>
		protected enum SetupState
		{ 
			SettingTargetProcess = 0,
			/// <summary>
			/// Shows the loading row; kbtnWebService_Click treats a click in this state as a cancel
			/// request.
			/// </summary>
			ScanningTargetProcess = 1,
			SettingInputParameters = 2,
			/// <summary>
			/// Locks the settings header group and shows the progress bar; RunTest_Click treats a
			/// click in this state as a cancel request.
			/// </summary>
			RunningTestExecution = 3,
			/// <summary>
			/// The only step in which the output panel is enabled; the input panel is enabled here
			/// as well.
			/// </summary>
			SettingOutputMappings = 4
		}

		#endregion Consts & Enums

		#region Fields
		/// <summary>
		/// The process being edited, assigned only in the constructor; its runtime type selects the
		/// layout branches.
		/// </summary>
		Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess          m_process;
		/// <summary>
		/// Backing field for State; write through State so the form refreshes, or call
		/// ApplyStateFormSettings after changing it.
		/// </summary>
		ProcessSetupForm.SetupState                             m_state;

		/// <summary>
		/// Holds the object's UseRestQueryString value from before a REST test. RunTest_Click
		/// forces the flag to true and the completion handler switches it during the retry, so the
		/// finishing paths copy this value back.
		/// </summary>
		bool mInitial_UseRestQueryString = false;
		#endregion



		#region Data Bind Prep
		/// <summary>
		/// Items for the SOAP method combo, with the display text as Key and the SerializableMethod
		/// as Value. Filled from the invoker in InitializeDataSources and refilled after each
		/// successful scan.
		/// </summary>
		BindingList<KeyValuePair<String, SerializableMethod>> d_WebMethods
			= new BindingList<KeyValuePair<string, SerializableMethod>>();
		/// <summary>
		/// Fixed choices for the service-type combo. Its SelectedValue is bound to WebServiceType
		/// with OnPropertyChanged, so the object gets the new type as soon as the user picks one.
		/// </summary>
		BindingList<KeyValuePair<String, WebServiceType>> d_WebServiceTypes
			= new BindingList<KeyValuePair<string, WebServiceType>>
			{
				new KeyValuePair<string, WebServiceType>("REST", WebServiceType.Rest),
				new KeyValuePair<string, WebServiceType>("SOAP", WebServiceType.Soap)
			};
		/// <summary>
		/// Choices for the HTTP verb combo, which is bound to HttpAction and shown only for REST.
		/// </summary>
		BindingList<KeyValuePair<String, HttpActionType>> d_HttpAction
			= new BindingList<KeyValuePair<string, HttpActionType>>
			{
				new KeyValuePair<string, HttpActionType>("GET", HttpActionType.Get),
				new KeyValuePair<string, HttpActionType>("POST", HttpActionType.Post),
				new KeyValuePair<string, HttpActionType>("PUT", HttpActionType.Put),
			};
		/// <summary>
		/// CRM version choices; both listed values make ApplyStateFormSettings show the server-type
		/// panel.
		/// </summary>
		BindingList<KeyValuePair<String, MSCRMVersion>> d_CRMVersions
			= new BindingList<KeyValuePair<string, MSCRMVersion>>
			{
				new KeyValuePair<string, MSCRMVersion>("Crm2011/Crm2013", MSCRMVersion.Crm2011),
				new KeyValuePair<string, MSCRMVersion>("CrmOnline", MSCRMVersion.CrmOnline)
			};
		/// <summary>
		/// CRM operation choices with resource captions. Any operation other than Read colours the
		/// execute button red, and InsertUpdate makes sure a "name" input exists.
		/// </summary>
		BindingList<KeyValuePair<String, CRMOperation>> d_CRMOperations
			= new BindingList<KeyValuePair<string, CRMOperation>>
			{
				new KeyValuePair<string, CRMOperation>(Properties.Resources.CRMOperationRead, CRMOperation.Read),
				new KeyValuePair<string, CRMOperation>(Properties.Resources.CRMOperationInsertUpdate, CRMOperation.InsertUpdate),
				new KeyValuePair<string, CRMOperation>(Properties.Resources.CRMOperationDelete, CRMOperation.Delete)
			};
		/// <summary>
		/// Entity names made by casting each integer from 0 through 139 to the SDK EntityName enum
		/// and calling ToString. A value with no named member comes out as its digits, so an
		/// unnamed 139 would give "139". The combo binds SelectedItem to EntityName, so the object
		/// receives these strings.
		/// </summary>
		List<String> d_CrmEntityNames = Enumerable.Range(0, 140)
			.Select((int value) => ((Microsoft.Crm.SdkTypeProxy.EntityName)value).ToString())
			.ToList();
		#endregion



		/// <summary>
		/// The same object as m_process; most of the layout code reads it through this property.
		/// </summary>
		public IExecuteProcess Process { get { return m_process; } }
		/// <summary>
		/// Setting a new value stores it and reapplies the state layout. Setting the current value
		/// does nothing, which is why several handlers call ApplyStateFormSettings themselves after
		/// assigning State.
		/// </summary>
		protected SetupState State
		{
			get { return m_state; }
			set
			{
				if (m_state != value)
				{
					m_state = value;
					ApplyStateFormSettings(value);
				}
			}
		}

		/// <summary>
		/// Edits a new ExecuteProcess through the main constructor.
		/// </summary>
		public ProcessSetupForm()
			: this(new ExecuteProcess())
		{ }
		/// <summary>
		/// The order matters. InitializeComponent must create the controls before the handler, data
		/// sources and bindings touch them, and the persisted design-time data is loaded before the
		/// bindings read it. InitializeDataSources already sets State, so the last call refreshes
		/// once more after ApplyProcessTypeFormSettings has changed visibility.
		/// </summary>
		public ProcessSetupForm(IExecuteProcess processObj)
		{
			InitializeComponent();
			
			m_process = processObj;
			m_process.LoadPersistedDataForDesignTime();
			// Subscribed before binding, so edits made through bound controls already reach
			// m_process_PropertyChanged.
			m_process.PropertyChanged += new PropertyChangedEventHandler(m_process_PropertyChanged);

			// Blanks the designer's header description; the two-argument constructor writes its
			// own text there afterwards.
			khgProcessSettings.ValuesPrimary.Description = "";

			InitializeDataSources();

			ApplyProcessTypeFormSettings(m_process.GetType());
			ApplyStateFormSettings(State);
		}
		/// <summary>
		/// Runs the main constructor, then shows description in the settings header.
		/// </summary>
		public ProcessSetupForm(IExecuteProcess processObj, String description)
			: this(processObj)
		{
			khgProcessSettings.ValuesPrimary.Description = description;
		}

		#region Data Source Initialization
		/// <summary>
		/// Fills every list the grids and combos draw from, binds the controls to the process and
		/// picks the opening state. The combos get DisplayMember, ValueMember and DataSource before
		/// BindFormTo, because a SelectedValue binding resolves through ValueMember.
		/// </summary>
		void InitializeDataSources()
		{
            // Grid Specific Binding Logic
            {
                // A cell edit is committed as soon as it completes, so the bound lists hold the
                // new value before anything else reads them, such as a test run.
                this.gdbgParameters.CurrentCellEditingComplete += gdbgParameters_CurrentCellEditingComplete;
				this.gdbgHeaders.CurrentCellEditingComplete += gdbgHeaders_CurrentCellEditingComplete;
            }

            {
                // Two lists of display name paired with ID: every call variable for the value
                // column, and a subset for the output mapping column.
                List<KeyValuePair<string, string>> callVariableNameDecoder = new List<KeyValuePair<string, string>>();
                List<KeyValuePair<string, string>> callVariableNameDecoderCustomONLY = new List<KeyValuePair<string, string>>();
                // insert required information for lookup table
                foreach (CallVariable cv in LookUpManager.CallVariableAll)
                {
                    callVariableNameDecoder.Add(new KeyValuePair<string, string>(cv.DisplayName, cv.ID.ToString()));
                    // Read-only variables are left out of the mapping choices, except the one
                    // named <<LastQueryResult>>, which stays available as a mapping target.
                    if (!cv.IsReadOnly ||(cv.Name=="<<LastQueryResult>>")) // exclude read only variables
                    {
                        callVariableNameDecoderCustomONLY.Add(new KeyValuePair<string, string>(cv.DisplayName, cv.ID.ToString()));
                    }
                }
                this.bsCallVariableSource.DataSource = callVariableNameDecoder;
                this.bsCallVariableCustomOnly.DataSource = callVariableNameDecoderCustomONLY;
            }
            {
                // Output choices taken from the process's expected outputs; a successful test run
                // replaces them with its real outputs.
                this.bsOutputSource.DataSource = GenerateKnownOutputs();
            }


            // A supplied process gets its combos set up by kind, is bound, and starts in the final
            // step.
            if (m_process != null)
            {
                if (m_process is ExecuteProcessWebService)
                {
                    this.cmbWebMethod.DisplayMember = "Key";
                    this.cmbWebMethod.ValueMember = "Value";
                    this.cmbWebMethod.DataSource = d_WebMethods;
					this.cmbWebServiceType.DisplayMember = "Key";
					this.cmbWebServiceType.ValueMember = "Value";
					this.cmbWebServiceType.DataSource = d_WebServiceTypes;
					this.cmb_HttpAction.DisplayMember = "Key";
					this.cmb_HttpAction.ValueMember = "Value";
					this.cmb_HttpAction.DataSource = d_HttpAction;
					// The method list is rebuilt from the invoker only when a target, a chosen
					// method and a SOAP invoker all exist; otherwise it stays empty until a scan.
					if ((m_process as ExecuteProcessWebService).Target != null
						&& (m_process as ExecuteProcessWebService).WebMethod != null
						&& (m_process as ExecuteProcessWebService).WebServiceInvokerSoap != null)
					{
						(m_process as ExecuteProcessWebService).WebServiceInvokerSoap
							.GetAvailableWebMethods()
							.ForEach((KeyValuePair<String, SerializableMethod> kvp) =>
							{
								d_WebMethods.Add(kvp);
							});
						// The entry whose signature matches the saved method is swapped for a pair
						// holding the process's own WebMethod object, so the SelectedValue binding
						// added in BindFormTo can match it. The swapped pair moves to the end of
						// the list.
						if (d_WebMethods.Any((KeyValuePair<String, SerializableMethod> kvp)
								=> kvp.Value.Signature
										== (m_process as ExecuteProcessWebService).WebMethod.Signature))
						{
							var pair = d_WebMethods.First((KeyValuePair<String, SerializableMethod> kvp)
								=> kvp.Value.Signature
										== (m_process as ExecuteProcessWebService).WebMethod.Signature);
							var newPair = new KeyValuePair<String, SerializableMethod>
									(pair.Key, (m_process as ExecuteProcessWebService).WebMethod);
							d_WebMethods.Remove(pair);
							d_WebMethods.Add(newPair);
						}
					}
                }
                else if (m_process is ExecuteProcessCrm)
                {
                    // CRM uses the entity-name list along with the version and operation lists.
                    this.cmbEntityName.DisplayMember = "Key";
                    this.cmbEntityName.ValueMember = "Value";
                    this.cmbEntityName.DataSource = d_CrmEntityNames;
                    this.cmbCRM_Version.DisplayMember = "Key";
                    this.cmbCRM_Version.ValueMember = "Value";
                    this.cmbCRM_Version.DataSource = d_CRMVersions;
                    this.cmbCRM_Operation.DisplayMember = "Key";
                    this.cmbCRM_Operation.ValueMember = "Value";
                    this.cmbCRM_Operation.DataSource = d_CRMOperations;
                }else if (m_process is ExecuteProcessExecutable)
                {
                    // Executables reuse the entity-name combo for SupportedSeparators, with Key
                    // and Value swapped; BindFormTo binds its SelectedValue to Separator.
                    this.cmbEntityName.DisplayMember = "Value";
                    this.cmbEntityName.ValueMember = "Key";
                    this.cmbEntityName.DataSource = ExecuteProcessExecutable.SupportedSeparators;
                }

                BindFormTo(m_process);
                // A supplied process starts in the last step, where both the input and output
                // panels are enabled.
                State = SetupState.SettingOutputMappings;
            }
            else
            {
                State = SetupState.SettingTargetProcess;
            }
        }

        void gdbgParameters_CurrentCellEditingComplete(object sender, EventArgs e)
        {
            this.gdbgParameters.CommitChanges();
        }
		void gdbgHeaders_CurrentCellEditingComplete(object sender, EventArgs e)
		{
			this.gdbgHeaders.CommitChanges();
		}
	  #endregion
         

		/// <summary>
		/// Reacts to changes the process reports, often made through bound controls. A new
		/// WebMethod replaces the input parameters with ones generated for it and clears the
		/// headers. A new WebServiceType moves to input entry for REST, or back to target selection
		/// for SOAP, which needs a scan first. A type change or a CRM version change also reapplies
		/// row visibility.
		/// </summary>
		void m_process_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "WebMethod")
			{
				// The parameters are generated before both lists are cleared, so the grids end up
				// with only the new method's parameters and no headers.
				var parameters = (m_process as ExecuteProcessWebService).AutoGenerateInputParameters();

				this.m_process.InputParameters.Clear();
				this.m_process.Headers.Clear();
				foreach (var parameter in parameters)
				{
					this.m_process.InputParameters.Add(parameter);
				}

				// The check avoids a second refresh when the form is already in input entry; the
				// final call below refreshes anyway.
				if (State != SetupState.SettingInputParameters)
				{
					State = SetupState.SettingInputParameters;
				}
			}
			else if (e.PropertyName == "WebServiceType")
			{
				if ((Process as ExecuteProcessWebService).WebServiceType == WebServiceType.Rest)
				{
					State = SetupState.SettingInputParameters;
				}
				else
				{
					State = SetupState.SettingTargetProcess;
				}
				ApplyProcessTypeFormSettings(Process.GetType());
			}
			else if(e.PropertyName == "MSCRMVersion")
			{
				ApplyProcessTypeFormSettings(Process.GetType());
			}
			// Runs on every change, because the State setter skips the refresh when the state is
			// unchanged, while IsValid may still have changed.
			ApplyStateFormSettings(State);
		}


		/// <summary>
		/// One button both scans and cancels. Outside the scanning state, a SOAP service with a URI
		/// that parses enters ScanningTargetProcess and passes the raw text to the scanner worker.
		/// A URI that does not parse shows an error and leaves the state as it was, and REST does
		/// nothing here. During a scan, a click requests cancellation and refreshes, which disables
		/// the button while CancellationPending is true.
		/// </summary>
		void kbtnWebService_Click(object sender, EventArgs e)
		{
			if (State != SetupState.ScanningTargetProcess)
			{
				if ((m_process as ExecuteProcessWebService).WebServiceType == WebServiceType.Soap)
				{
					Uri uri;
					// RelativeOrAbsolute accepts relative forms too, while ApplyStateFormSettings
					// enables this button only when Target parses as absolute.
					if (Uri.TryCreate(txtWebServiceURI.Text, System.UriKind.RelativeOrAbsolute, out uri))
					{
						State = SetupState.ScanningTargetProcess;
						ApplyStateFormSettings(State);
						bwWebServiceScanner.RunWorkerAsync(txtWebServiceURI.Text);
					}
					else
					{// Invalid Target
						MessageBox.Show(Properties.Resources.InvalidURIFormat_Text
							, Properties.Resources.InvalidURIFormat_Caption
							, MessageBoxButtons.OK
							, MessageBoxIcon.Error);
					}
				}
			}
			else
			{
				this.bwWebServiceScanner.CancelAsync();
				ApplyStateFormSettings(State);
			}
		}

        #region Data Interactions
        /// <summary>
        /// Get-target handler for every process type except exactly ExecuteProcessWebService. If
        /// TrySetProcessTarget leaves a Target, the parameter column's choices come from
        /// GetAvailableInputParameters. The generated parameters are then appended to whatever
        /// InputParameters already holds, and with no Target nothing changes.
        /// </summary>
        private void SetProcess(object sender, EventArgs args)
        {
            if (m_process.GetType() != typeof(ExecuteProcessWebService))
            {
                m_process.TrySetProcessTarget();
                if (m_process.Target != null)
                {
                    this.bsParameterSource.DataSource = m_process.GetAvailableInputParameters();
                    var parameters = m_process.AutoGenerateInputParameters();

                    foreach (var parameter in parameters)
                    {
                        m_process.InputParameters.Add(parameter);
                    }
                    if (State != SetupState.SettingInputParameters)
                    {
                        State = SetupState.SettingInputParameters;
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the four toolbar buttons, which it tells apart by sender. Add appends an empty
        /// entry to InputParameters or Headers, and Delete works on the selected row ranges of the
        /// matching grid.
        /// </summary>
        void AddDelete_Parameter(object sender, EventArgs args)
        {
            if (sender == this.tsbInputAdd)
            {
                this.m_process.InputParameters.Add(new ExecutionInputParameter());
            }
			else if (sender == this.tsbHeaderAdd)
			{
				this.m_process.Headers.Add(new ExecutionInputParameter());
			}
			else if (sender == this.tsbInputDelete || sender == this.tsbHeaderDelete)
            {
				Syncfusion.Windows.Forms.Grid.GridRangeInfoList selectedRows = null;
				if (sender == this.tsbInputDelete)
				{
					selectedRows = this.gdbgParameters.Selections.GetSelectedRows(true, false);
					// The selection is captured and then cleared before any records are removed.
					this.gdbgParameters.Selections.Clear();
				}
				else if (sender == this.tsbHeaderDelete)
				{
					selectedRows = this.gdbgHeaders.Selections.GetSelectedRows(true, false);
					this.gdbgHeaders.Selections.Clear();
				}
                int count = selectedRows.Count;
                // Removes the ranges bottom-most first, so each removal leaves the rows of the
                // ranges still waiting unchanged. Grid rows sit one above record indexes, hence
                // the -1. For example, ranges of rows 5 and rows 2–3 remove record 4 first, then
                // records 1–2. With nothing selected, count is 0 and nothing is removed.
                for (int i = 0; i < count; i++)
                {
					// Scans the remaining ranges for the one with the greatest Bottom.
					Syncfusion.Windows.Forms.Grid.GridRangeInfo rangeInfo = selectedRows[0];
					var bottom = rangeInfo.Bottom;
					for (int j = 1; j < selectedRows.Count; j++)
					{
						if (selectedRows[j].Bottom > bottom)
						{
							rangeInfo = selectedRows[j];
							bottom = rangeInfo.Bottom;
						}
					}

					selectedRows.Remove(rangeInfo);
					if (sender == this.tsbInputDelete)
					{
						this.gdbgParameters.Binder.RemoveRecords(rangeInfo.Top - 1, rangeInfo.Bottom - 1);
					}
					else if (sender == this.tsbHeaderDelete)
					{
						this.gdbgHeaders.Binder.RemoveRecords(rangeInfo.Top - 1, rangeInfo.Bottom - 1);
					}
                }
            }
        }

        /// <summary>
        /// Starts a test or cancels the running one. Starting persists the design-time data first
        /// and switches to RunningTestExecution. For REST it also records the current query-string
        /// flag and forces it to true, so the first attempt uses the query string and the
        /// completion handler can retry without it.
        /// </summary>
        void RunTest_Click(object sender, EventArgs args)
        {
            if (State != SetupState.RunningTestExecution)
            {
                // Save Current Design-Time State
                m_process.Persist_DesignTime();

                State = SetupState.RunningTestExecution;

				if (m_process is ExecuteProcessWebService 
					&& (m_process as ExecuteProcessWebService).WebServiceType == WebServiceType.Rest)
				{
					mInitial_UseRestQueryString = (m_process as ExecuteProcessWebService).UseRestQueryString;
					(m_process as ExecuteProcessWebService).UseRestQueryString = true;
				}

				// The worker receives the process itself; bwRunTest_DoWork casts it to
				// ExecuteProcess.
				this.bwRunTest.RunWorkerAsync(m_process);
            }
            else
            {
                this.bwRunTest.CancelAsync();
                // Refreshes so the execute button is disabled while CancellationPending is set.
                ApplyStateFormSettings(State);
            }
        }
        #endregion

        #region Form Settings
        /// <summary>
        /// Sets row visibility for the process's exact runtime type; a type that matches none of
        /// the four branches leaves visibility as it was. For web services, SOAP shows the method
        /// row and the scan button and makes the parameter column read-only, while REST shows the
        /// HTTP verb, credentials and input toolbar instead.
        /// </summary>
        private void ApplyProcessTypeFormSettings(System.Type processType)
		{
			if (processType == typeof(ExecuteProcessWebService))
			{
				// Hide/Show Data-Bound Sections
				this.tlpProcessTarget.Visible = false;
				this.tlpWebServiceURI.Visible = true;
				this.tlpWebServiceType.Visible = true;


				// Hide/Show State-Bound Sections
				WebServiceType webServiceType = (Process as ExecuteProcessWebService).WebServiceType;
				switch (webServiceType)
				{
					case WebServiceType.Soap:
						this.tlpWebServiceMethod.Visible = true;
						this.tlp_HttpAction.Visible = false;
						this.tlp_Password.Visible = false;
						this.tlp_Username.Visible = false;
						this.kbtnWebService.Visible = true;
						this.tsxInput.Visible = false;
						this.gbcParam.ReadOnly = true;
						break;
					case WebServiceType.Rest:
						this.tlpWebServiceMethod.Visible = false;
						this.tlp_HttpAction.Visible = true;
						this.tlp_Password.Visible = true;
						this.tlp_Username.Visible = true;
						this.kbtnWebService.Visible = false;
						this.tsxInput.Visible = true;
						this.gbcParam.ReadOnly = false;
						break;
				}

				// Ensure Adjustable Options Are Hidden
				this.tlpCRM_Domain.Visible = false;
				this.tlpCRM_Operation.Visible = false;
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
				this.tlp_HttpAction.Visible = false;
				this.tlpCRM_Domain.Visible = false;
				this.tlpCRM_Operation.Visible = false;
				this.tlpCRM_EntityName.Visible = false;
				this.tlpCRM_OrgName.Visible = false;
				this.tlpCRM_URI.Visible = false;
				this.tlpCRM_Version.Visible = false;
				this.tsxInput.Visible = true;
				this.gbcParam.ReadOnly = false;
			}
			else if (processType == typeof(ExecuteProcessCrm))
			{
				// For CRM the version decides the domain row: shown for Crm2011, hidden for
				// CrmOnline. The organization row is hidden in both cases.
				this.tlpCRM_URI.Visible = true;
				this.tlpCRM_Operation.Visible = true;
				this.tlpCRM_Version.Visible = true;
				this.tlpCRM_Domain.Visible = true;
				this.tlpCRM_EntityName.Visible = true;
				switch ((m_process as ExecuteProcessCrm).MSCRMVersion)
                {
					case MSCRMVersion.Crm2011:
						this.tlpCRM_OrgName.Visible = false;
						this.tlpCRM_Domain.Visible = true;
						break;
					case MSCRMVersion.CrmOnline:
						this.tlpCRM_OrgName.Visible = false;
						this.tlpCRM_Domain.Visible = false;
						break;
                }
				this.tlpProcessTarget.Visible = false;
				this.tlpWebServiceURI.Visible = false;
				this.tlp_Password.Visible = true;
				this.tlp_Username.Visible = true;
				this.tlpWebServiceMethod.Visible = false;
				this.tlpWebServiceType.Visible = false;
				this.tlp_HttpAction.Visible = false;
				this.tsxInput.Visible = true;
				this.gbcParam.ReadOnly = false;
			}
			else if(processType == typeof(ExecuteProcessExecutable))
            {
				this.tlpProcessTarget.Visible = true;
				this.tlpWebServiceURI.Visible = false;
				this.tlp_Password.Visible = false;
				this.tlp_Username.Visible = false;
				this.tlpWebServiceMethod.Visible = false;
				this.tlpWebServiceType.Visible = false;
				this.tlp_HttpAction.Visible = false;
				this.tlpCRM_Domain.Visible = false;
				this.tlpCRM_Operation.Visible = false;
				this.tlpCRM_OrgName.Visible = false;
				this.tlpCRM_URI.Visible = false;
				this.tlpCRM_Version.Visible = false;
				this.tsxInput.Visible = true;
				this.gbcParam.ReadOnly = false;

				// Executables reuse the CRM entity row as the separator picker, relabelled in
				// code.
				this.klblCRM_Entity.Text = "Separator";
				this.tlpCRM_EntityName.Visible = true;
			}
		}

        /// <summary>
        /// Enables and styles controls from formState and the process's IsValid. OK and execute
        /// need a valid process, and execute also stays off while a test cancel is pending. Input
        /// is editable in the input and output steps, output only in the output step, and the
        /// settings group is locked during a test.
        /// </summary>
        private void ApplyStateFormSettings(SetupState formState)
        {
            // Disable Submit Buttons if Invalid And Updating State
            this.kbtnOK.Enabled = Process.IsValid;
            this.kbtnExecute.Enabled = !this.bwRunTest.CancellationPending && Process.IsValid;

            this.kbtnExecute.Values.Image = d_ExecuteButtonStates[formState == SetupState.RunningTestExecution].Item2;
            this.kbtnExecute.Values.Text = d_ExecuteButtonStates[formState == SetupState.RunningTestExecution].Item1;

            // Disable header group when testing
            this.khgProcessSettings.Enabled = !(formState == SetupState.RunningTestExecution);

            // Disable Transformation-Required Settings
            this.kpnlInput.Enabled = (formState == SetupState.SettingInputParameters || formState == SetupState.SettingOutputMappings);
            this.kpnlOutput.Enabled = (formState == SetupState.SettingOutputMappings);

			// Show/Hide Loading Settings
			this.tlpLoading.Visible = (formState == SetupState.ScanningTargetProcess);

			// Show/Hide Progress 
			this.pbaExecuting.Visible = (formState == SetupState.RunningTestExecution);

			
			// The scan button needs an absolute URI in Target and no pending scan cancel. For
			// SOAP, the method row appears only once the process is valid and past the scanning
			// step.
			if (Process.GetType() == typeof(ExecuteProcessWebService))
			{
				Uri uri;
				this.kbtnWebService.Enabled = !this.bwWebServiceScanner.CancellationPending
					&& Uri.TryCreate((Process.Target ?? string.Empty).ToString(), UriKind.Absolute, out uri);
				this.kbtnWebService.Values.Image
					= d_ScanButtonStates[formState == SetupState.ScanningTargetProcess].Item2;
				this.kbtnWebService.Values.Text
					= d_ScanButtonStates[formState == SetupState.ScanningTargetProcess].Item1;
				switch((Process as ExecuteProcessWebService).WebServiceType)
				{
					case WebServiceType.Rest:
						break;
					case WebServiceType.Soap:
						this.tlpWebServiceMethod.Visible
							= Process.IsValid
								&& (formState == SetupState.SettingInputParameters
									|| formState == SetupState.SettingOutputMappings
									|| formState == SetupState.RunningTestExecution);
						break;
				}
			}
			else if(Process.GetType() == typeof(ExecuteProcessCrm))
			{
				this.kbtnExecute.ForeColor = 
					(Process as ExecuteProcessCrm).CRMOperation == CRMOperation.Read ? Color.Black : Color.Red;
				// Logic Added in case user selects 'Insert' option
				if ((Process as ExecuteProcessCrm).CRMOperation == CRMOperation.InsertUpdate)
				{
					// For InsertUpdate a parameter named "name" is made sure to exist; the Any
					// check stops repeated refreshes from adding duplicates.
					if (!Process.InputParameters.Any((ExecutionInputParameter ip) => ip.Parameter == "name"))
					{
						Process.InputParameters.Add(new ExecutionInputParameter("name"));
					}
				}
				// End Logic Added in case user selects 'Insert' option
                switch ((Process as ExecuteProcessCrm).MSCRMVersion)
                {
					case MSCRMVersion.Crm2011:
					case MSCRMVersion.CrmOnline:
						// Both listed versions show the server-type panel; any other value hides
						// it.
						this.pnlCRM2011_ServerType.Visible = true;
						break;
					default:
						this.pnlCRM2011_ServerType.Visible = false;
						break;
                }
			}

			// The headers panel is editable only for a REST web service.
			if(Process.GetType() == typeof(ExecuteProcessWebService) 
				&& (Process as ExecuteProcessWebService).WebServiceType == WebServiceType.Rest)
			{
				this.kpnlHeaders.Enabled = true;
			}
			else
			{
				this.kpnlHeaders.Enabled = false;
			}
        }
        #endregion

        #region Form Controls
        /// <summary>
        /// First clears every binding this method may add, because WinForms throws when a second
        /// binding targets the same control property; this lets the method run more than once. The
        /// three grids take the object's lists directly as their DataSource. SelectedValue and some
        /// Text bindings use OnPropertyChanged, so the object is updated on each change instead of
        /// when focus leaves the control.
        /// </summary>
        private void BindFormTo(IExecuteProcess target)
        {
            this.DataBindings.Clear();
            this.txtTarget.DataBindings.Clear();
            this.txtCommandSummary.DataBindings.Clear();
			this.txtCRMURI.DataBindings.Clear();
			this.txtCRM_Org.DataBindings.Clear();
			this.txtCRM_Domain.DataBindings.Clear();
			this.txt_Password.DataBindings.Clear();
			this.txt_Username.DataBindings.Clear();
			this.txtWebServiceURI.DataBindings.Clear();
			this.cmbEntityName.DataBindings.Clear();
			this.cmbCRM_Version.DataBindings.Clear();
			this.cmbCRM_Operation.DataBindings.Clear();
			this.cmb_HttpAction.DataBindings.Clear();
			this.cmbWebServiceType.DataBindings.Clear();
			this.cmbWebMethod.DataBindings.Clear();

			// The form's own caption shows DescriptionLong.
			this.DataBindings.Add("Text", target, "DescriptionLong");
            this.txtTarget.DataBindings.Add("Text", target, "TargetAsString");
            this.txtCommandSummary.DataBindings.Add("Text", target, "DisplayCommandString");
            this.gdbgParameters.DataSource = target.InputParameters;
			this.gdbgHeaders.DataSource = target.Headers;
            this.gdbgOutputSettings.DataSource = target.OutputMappings;
			if (m_process.GetType() == typeof(ExecuteProcessCrm))
			{
				this.txtCRMURI.DataBindings.Add("Text", m_process, "URI");
				this.txtCRM_Org.DataBindings.Add("Text", m_process, "OrganizationName");
				this.txtCRM_Domain.DataBindings.Add("Text", m_process, "DomainName");
                this.txt_Password.DataBindings.Add("Text", m_process, "Password");
                this.txt_Username.DataBindings.Add("Text", m_process, "Username");
				this.cmbEntityName.DataBindings.Add("SelectedItem", (m_process as ExecuteProcessCrm), "EntityName");
				this.cmbCRM_Version.DataBindings.Add("SelectedValue", (m_process as ExecuteProcessCrm), 
					"MSCRMVersion", false, DataSourceUpdateMode.OnPropertyChanged);
				this.cmbCRM_Operation.DataBindings.Add("SelectedValue", (m_process as ExecuteProcessCrm),
					"CRMOperation", false, DataSourceUpdateMode.OnPropertyChanged);
			}
			else if (m_process.GetType() == typeof(ExecuteProcessWebService))
			{
				this.cmbWebServiceType.DataBindings.Add("SelectedValue", m_process,
					"WebServiceType", false, DataSourceUpdateMode.OnPropertyChanged);
				this.txtWebServiceURI.DataBindings.Add("Text", (m_process as ExecuteProcessWebService),
					"Target", false, DataSourceUpdateMode.OnPropertyChanged);
				this.txt_Password.DataBindings.Add("Text", (m_process as ExecuteProcessWebService), "Password");
				this.txt_Username.DataBindings.Add("Text", (m_process as ExecuteProcessWebService), "Username");
				this.cmbWebMethod.DataBindings.Add("SelectedValue", (m_process as ExecuteProcessWebService),
					"WebMethod", false, DataSourceUpdateMode.OnPropertyChanged);
				this.cmb_HttpAction.DataBindings.Add("SelectedValue", (m_process as ExecuteProcessWebService),
					"HttpAction", false, DataSourceUpdateMode.OnPropertyChanged);
			}

			#region Skip - PDB
			// Binds the separator combo's SelectedValue for executables.
			if (m_process.GetType() == typeof(ExecuteProcessExecutable) && m_process.GetType() != typeof(ExecuteProcessPowerShell))
			{
				this.cmbEntityName.DataBindings.Add("SelectedValue", (m_process as ExecuteProcessExecutable), 
					"Separator", false, DataSourceUpdateMode.OnPropertyChanged);
			}
			#endregion
		}

		#endregion
		#region Internal Logic
		/// <summary>
		/// Builds description-and-ID pairs for the output column, whose DisplayMember is Key and
		/// ValueMember is Value. Users see descriptions while the mapping stores IDs. This overload
		/// uses the expected outputs known before any test.
		/// </summary>
		private List<KeyValuePair<String, String>> GenerateKnownOutputs()
		{
			var outputs = m_process.AutoGenerateExpectedOutputs();
			var availableOutputs = new List<KeyValuePair<String, String>>();
			foreach (var output in outputs)
			{
				availableOutputs.Add(new KeyValuePair<String, String>(m_process.GetOutputDescription(output), output.ID));
			}
			return availableOutputs;
		}
		/// <summary>
		/// Builds the same pairs from a test result's actual outputs.
		/// </summary>
		private List<KeyValuePair<String, String>> GenerateKnownOutputs(ExecutionResult result)
		{ 
			var outputs = result.Results;
			var availableOutputs = new List<KeyValuePair<String, String>>();
			foreach (var output in outputs)
			{
				availableOutputs.Add(new KeyValuePair<String, String>(m_process.GetOutputDescription(output), output.ID));
			}
			return availableOutputs;
		}

		#endregion
		#region Background Workers

		/// <summary>
		/// Runs on a worker thread and starts a second worker, which builds a WebServiceSoap from
		/// the URI text and stores either the proxy or the thrown exception. This method then loops
		/// without sleeping until that worker finishes or this one is asked to cancel. On cancel it
		/// returns at once with Cancel set and no result, leaving the inner worker running.
		/// Failures travel as exception objects in Result, so the completion handler tests the
		/// result's type.
		/// </summary>
		private void bwWebServiceScanner_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				bool workDone = false;
				BackgroundWorker bw = new BackgroundWorker();
				bw.DoWork += new DoWorkEventHandler(
					(object sen, DoWorkEventArgs args) =>
					{
						try
						{
							args.Result = new WebServiceSoap(new Uri(e.Argument as string), true);
						}
						catch (Exception ex)
						{
							args.Result = ex;
						}
					}
				);
				bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
					(object sen, RunWorkerCompletedEventArgs args) =>
					{
						if (args.Result is WebServiceSoap)
						{
							// A proxy with zero web methods counts as a failure, so a successful
							// result always reports at least one method in WebMethods.
							if ((args.Result as WebServiceSoap).WebMethods.Length == 0)
							{
								e.Result = new ArgumentNullException("No Web Services found at the given URI");
							}
							else
							{
								e.Result = args.Result;
							}
						}
						else
						{
							e.Result = new ArgumentNullException("Unable to Access Web Services from the given URI");
						}
						workDone = true;
					}
				);
				bw.RunWorkerAsync();
				// The loop waits until the inner worker is no longer busy and its completion
				// callback has also set workDone.
				while (bw.IsBusy || !workDone)
				{
					if ((sender as BackgroundWorker).CancellationPending)
					{
						e.Result = null;
						e.Cancel = true;
						return;
					}
				}
				bw.Dispose();
			}
			catch (Exception ex)
			{
				e.Result = ex;
			}
		}
		/// <summary>
		/// Runs on the UI thread. A cancel returns to target selection. A WebServiceSoap result
		/// stores the URI as Target, moves to input entry, installs the invoker, refills the method
		/// list and selects its first method. Any other result returns to target selection and
		/// shows an error box.
		/// </summary>
		private void bwWebServiceScanner_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				State = SetupState.SettingTargetProcess;
				ApplyStateFormSettings(State);
				return;
			}
			if (e.Result is WebServiceSoap)
			{
				m_process.Target = this.txtWebServiceURI.Text;
				State = SetupState.SettingInputParameters;
				(m_process as ExecuteProcessWebService).WebServiceInvokerSoap = e.Result as WebServiceSoap;
				d_WebMethods.Clear();
				(m_process as ExecuteProcessWebService).WebServiceInvokerSoap
					.GetAvailableWebMethods()
					.ForEach((KeyValuePair<String, SerializableMethod> kvp) =>
					{
						d_WebMethods.Add(kvp);
					});
				(m_process as ExecuteProcessWebService).WebMethod = d_WebMethods.First().Value;
			}
			else
			{ // Rollback State
				State = SetupState.SettingTargetProcess;
				MessageBox.Show(Properties.Resources.WebServiceLookup_Text
					, Properties.Resources.WebServiceLookup_Caption
					, MessageBoxButtons.OK
					, MessageBoxIcon.Error);
			}
			ApplyStateFormSettings(State);
		}

		/// <summary>
		/// Uses the same two-worker pattern as the scanner, running Execute on the process from
		/// e.Argument with a new logging Token. An exception from Execute, from the result cast or
		/// from the outer setup becomes an ExecutionResult with no outputs and that exception in
		/// its error list. Errors therefore reach the completion handler as results, not as thrown
		/// exceptions.
		/// </summary>
		private void bwRunTest_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				bool workDone = false;
				Token loggingToken = new Token(GetType());
				var toTest = (ExecuteProcess)e.Argument;

				BackgroundWorker bw = new BackgroundWorker();
				bw.DoWork += new DoWorkEventHandler(
					(object sen, DoWorkEventArgs args) =>
					{
						try
						{
							args.Result = toTest.Execute(
								true,
								true,
								loggingToken,
								(ExecuteActivity)null,
								(IMediaRecord)null);
						}
						catch (Exception ex)
						{
							args.Result = new ExecutionResult(e.Argument as ExecuteProcess, new List<ExecutionOutput>(), new List<Exception>() { ex });
						}
					}
				);
				bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
					(object sen, RunWorkerCompletedEventArgs args) =>
					{
						try
						{
							e.Result = args.Result as ExecutionResult;
						}
						catch (Exception ex)
						{
							e.Result = new ExecutionResult(e.Argument as ExecuteProcess, new List<ExecutionOutput>(), new List<Exception>() { ex });
						}
						workDone = true;
					}
				);
				bw.RunWorkerAsync();
				// Polls until both the inner worker has stopped and its callback has run, checking
				// for cancellation on each pass.
				while (bw.IsBusy || !workDone)
				{
					if ((sender as BackgroundWorker).CancellationPending)
					{
						e.Result = null;
						e.Cancel = true;
						return;
					}
				}
				bw.Dispose();
			}
			catch (Exception ex)
			{
				e.Result = new ExecutionResult(e.Argument as ExecuteProcess, new List<ExecutionOutput>(), new List<Exception>() { ex });
			}
		}
		/// <summary>
		/// Finishes a test run on the UI thread. A cancel restores the query-string flag and
		/// returns to output mapping, or to input entry when OutputMappings is null. Success moves
		/// to output mapping and offers the real outputs. A REST error triggers one retry without
		/// the query string, and any other error shows the result dialog and returns to input
		/// entry.
		/// </summary>
		private void bwRunTest_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				if (m_process is ExecuteProcessWebService)
				{
					(m_process as ExecuteProcessWebService).UseRestQueryString = this.mInitial_UseRestQueryString;
				}
				State = m_process.OutputMappings == null
					? SetupState.SettingInputParameters
					: SetupState.SettingOutputMappings;
				ApplyStateFormSettings(State);
				return;
			}
			var result = (e.Result as ExecutionResult);
			// State and output choices are set before the dialog opens. result is passed by ref,
			// so whatever the dialog leaves in it is used to generate the mappings.
			if (!(e.Result as ExecutionResult).HasErrors)
			{
				// State for Logic Called Later [BEGIN]
				State = SetupState.SettingOutputMappings;
                this.bsOutputSource.DataSource = GenerateKnownOutputs(result);
				// State for Logic Called Later [END]
				if (ProcessTestResultForm.ShowResultDialog(ref result, m_process) == DialogResult.OK)
				{
					if (MessageBox.Show(
							Properties.Resources.ResetOutputMappings_Description
							, Properties.Resources.ResetOutputMappings_Title
							, MessageBoxButtons.YesNo
							, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        // Answering Yes replaces all existing mappings with ones generated from
                        // the result.
                        m_process.OutputMappings.Clear();

                        var maps = m_process.AutoGenerateOutputMappings(result);
                        foreach (var map in maps)
                        {
                            // Removes every occurrence of OutIdReturnObject followed by "|" from
                            // each generated output ID. Writing the constant as P, an ID "P|total"
                            // is stored as "total", and IDs without it are unchanged.
                            map.Output = map.Output.Replace(ExecuteProcessWebService.OutIdReturnObject + "|", "");
                            m_process.OutputMappings.Add(map);
                        }
                    }
				}
			}
			else if ((e.Result as ExecutionResult).HasErrors
				&& (m_process is ExecuteProcessWebService)
				&& (m_process as ExecuteProcessWebService).WebServiceType == WebServiceType.Rest)
			{
				// The first REST attempt ran with the query string forced on, so turning it off
				// and restarting the same worker retries once. RunWorkerAsync is allowed here
				// because the worker is no longer busy when RunWorkerCompleted runs. State stays
				// RunningTestExecution, and the refresh below is skipped by the return.
				if ((m_process as ExecuteProcessWebService).UseRestQueryString)
				{// COMMAND CONSTRUCTION ATTEMPT FAILURE
					(m_process as ExecuteProcessWebService).UseRestQueryString = false;
					this.bwRunTest.RunWorkerAsync(m_process);
					return;
				}
				else
				{// FINAL FAILURE (NO VALUE RETURNED FROM BOTH GET/POST ATTEMPTS)
					// Both attempts failed. The command string is read with the flag off and then
					// on for the error text, and the flag saved before the test is written back.
					String getMessage = m_process.DisplayCommandString;
					(m_process as ExecuteProcessWebService).UseRestQueryString = true;
					String postMessage = m_process.DisplayCommandString;
					(m_process as ExecuteProcessWebService).UseRestQueryString = false;
					(m_process as ExecuteProcessWebService).UseRestQueryString = this.mInitial_UseRestQueryString;
					State = SetupState.SettingInputParameters;
					MessageBox.Show(String.Format(Properties.Resources.ErrorLoadingREST_Description
													, postMessage
													, getMessage)
							, Properties.Resources.ErrorLoadingREST_Title
							, MessageBoxButtons.OK
							, MessageBoxIcon.Error);
				}
			}
			else
			{
				// Shows the result dialog, including its errors, then restores the flag and
				// returns to input entry.
				ProcessTestResultForm.ShowResultDialog(ref result, m_process);
				if (m_process is ExecuteProcessWebService)
				{
					(m_process as ExecuteProcessWebService).UseRestQueryString = this.mInitial_UseRestQueryString;
				}
				State = SetupState.SettingInputParameters;
			}
			ApplyStateFormSettings(State);
			// Rebinding the summary box makes it read DisplayCommandString again, and that value
			// depends on the query-string flag.
			this.txtCommandSummary.DataBindings.Clear();
			this.txtCommandSummary.DataBindings.Add("Text", m_process, "DisplayCommandString");
		}
		#endregion


        #region MainAction
        /// <summary>
        /// Saves the object. The button's DialogResult of OK, set in InitializeComponent, then
        /// closes the form when it is shown modally.
        /// </summary>
        private void kbtnOK_Click(object sender, EventArgs e)
        {
            m_process.Persist();
        }
        #endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Owns the binding sources and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tlpIOSettings;
		private System.Windows.Forms.TableLayoutPanel tlpMain;
		private System.Windows.Forms.TableLayoutPanel tlpInstFormButtons;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnOK;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnCancel;
		private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid gdbgParameters;
		private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid gdbgHeaders;
		/// <summary>
		/// InitializeComponent adds these same three column objects to both gdbgParameters and
		/// gdbgHeaders, so a setting such as gbcParam.ReadOnly applies to both grids.
		/// </summary>
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn gbcParam;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn gbcValue;
		private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid gdbgOutputSettings;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn gbcOutParam;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn gbcMapping;
		/// <summary>
		/// Choices for the value column, covering every call variable.
		/// </summary>
		private System.Windows.Forms.BindingSource bsCallVariableSource;
		/// <summary>
		/// Choices for the parameter column; SetProcess fills it from the process.
		/// </summary>
		private System.Windows.Forms.BindingSource bsParameterSource;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader khInputParameters;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader khHeaders;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader khOuputMappings;
		private Syncfusion.Windows.Forms.Tools.ToolStripEx tsxInput;
		private Syncfusion.Windows.Forms.Tools.ToolStripEx tsxHeader;
		private System.Windows.Forms.ToolStripButton tsbInputAdd;
		private System.Windows.Forms.ToolStripButton tsbInputDelete;
		private System.Windows.Forms.ToolStripButton tsbHeaderAdd;
		private System.Windows.Forms.ToolStripButton tsbHeaderDelete;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblWebMethod;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kpnlInput;
		private System.Windows.Forms.TableLayoutPanel tlpInputParams;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kpnlHeaders;
		private System.Windows.Forms.TableLayoutPanel tlpHeaderParams;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kpnlOutput;
		private System.Windows.Forms.TableLayoutPanel tlpOutputMappings;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kpnlCommandPreview;
		private System.Windows.Forms.TableLayoutPanel tlpTesting;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn gbcTestValue;
		/// <summary>
		/// Runs the test execution and supports cancellation; its handlers are bwRunTest_DoWork and
		/// bwRunTest_RunWorkerCompleted.
		/// </summary>
		private System.ComponentModel.BackgroundWorker bwRunTest;
		private System.Windows.Forms.BindingSource bsOutputSource;
		private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup khgProcessSettings;
		private System.Windows.Forms.TextBox txtTarget;
		private System.Windows.Forms.TableLayoutPanel tlpProcessTarget;
		private System.Windows.Forms.ComboBox cmbWebMethod;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblSettingsLoading;
		/// <summary>
		/// Runs the SOAP endpoint scan and supports cancellation.
		/// </summary>
		private System.ComponentModel.BackgroundWorker bwWebServiceScanner;
		private System.Windows.Forms.TextBox txtWebServiceURI;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnWebService;
		private System.Windows.Forms.TableLayoutPanel tlpWebServiceMethod;
		private System.Windows.Forms.TableLayoutPanel tlpWebServiceURI;
		private System.Windows.Forms.TableLayoutPanel tlpLoading;
		private Syncfusion.Windows.Forms.Tools.ProgressBarAdv pbaExecuting;
		private System.Windows.Forms.TextBox txtCommandSummary;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnExecute;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kpnlMainBackground;
		private Syncfusion.Windows.Forms.Tools.ProgressBarAdv pbaScanning;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblURL;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblPath;
		private System.Windows.Forms.TableLayoutPanel tlpCRM_EntityName;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblCRM_Entity;
		private System.Windows.Forms.ComboBox cmbEntityName;
		private System.Windows.Forms.TableLayoutPanel tlpCRM_OrgName;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblCRM_Org;
		private System.Windows.Forms.TextBox txtCRM_Org;
		private System.Windows.Forms.TableLayoutPanel tlpCRM_URI;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblCRM_URI;
		private System.Windows.Forms.TextBox txtCRMURI;
		private System.Windows.Forms.TableLayoutPanel tlp_Password;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klbl_Password;
		private System.Windows.Forms.TextBox txt_Password;
		private System.Windows.Forms.TableLayoutPanel tlp_Username;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klbl_Username;
		private System.Windows.Forms.TextBox txt_Username;
		private System.Windows.Forms.TableLayoutPanel tlpCRM_Domain;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblCRM_Domain;
		private System.Windows.Forms.TextBox txtCRM_Domain;
		private System.Windows.Forms.TableLayoutPanel tlpCRM_Version;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblCRM_Version;
		private System.Windows.Forms.Panel pnlCRM_Version;
		private System.Windows.Forms.Panel pnlCRM2011_ServerType;
		private System.Windows.Forms.ComboBox cmbCRM_Version;
		private System.Windows.Forms.TableLayoutPanel tlpWebServiceType;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblWebServiceType;
		private System.Windows.Forms.ComboBox cmbWebServiceType;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnGetTarget;
		/// <summary>
		/// Choices for the output mapping column, excluding read-only variables.
		/// </summary>
		private System.Windows.Forms.BindingSource bsCallVariableCustomOnly;
		private System.Windows.Forms.TableLayoutPanel tlp_HttpAction;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblHttpAction;
		private System.Windows.Forms.ComboBox cmb_HttpAction;
		private System.Windows.Forms.TableLayoutPanel tlpCRM_Operation;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel klblCRM_Operation;
		private System.Windows.Forms.ComboBox cmbCRM_Operation;

		/// <summary>
		/// Disposes the component container before the base form when called from Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout that creates the controls, applies resources and sizes, and wires the
		/// scan, get-target, toolbar, execute and OK clicks plus both workers' events; the
		/// constructor calls it first.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessSetupForm));
			Syncfusion.Windows.Forms.Grid.GridStyleInfo gridStyleInfo1 = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();
			Syncfusion.Windows.Forms.Grid.GridStyleInfo gridStyleInfo2 = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();
			this.khgProcessSettings = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
			this.tlpCRM_EntityName = new System.Windows.Forms.TableLayoutPanel();
			this.klblCRM_Entity = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cmbEntityName = new System.Windows.Forms.ComboBox();
			this.tlpCRM_Operation = new System.Windows.Forms.TableLayoutPanel();
			this.klblCRM_Operation = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cmbCRM_Operation = new System.Windows.Forms.ComboBox();
			this.tlp_Password = new System.Windows.Forms.TableLayoutPanel();
			this.klbl_Password = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.txt_Password = new System.Windows.Forms.TextBox();
			this.tlp_Username = new System.Windows.Forms.TableLayoutPanel();
			this.klbl_Username = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.txt_Username = new System.Windows.Forms.TextBox();
			this.tlpCRM_Domain = new System.Windows.Forms.TableLayoutPanel();
			this.klblCRM_Domain = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.txtCRM_Domain = new System.Windows.Forms.TextBox();
			this.tlpCRM_OrgName = new System.Windows.Forms.TableLayoutPanel();
			this.klblCRM_Org = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.txtCRM_Org = new System.Windows.Forms.TextBox();
			this.tlpCRM_Version = new System.Windows.Forms.TableLayoutPanel();
			this.klblCRM_Version = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.pnlCRM_Version = new System.Windows.Forms.Panel();
			this.cmbCRM_Version = new System.Windows.Forms.ComboBox();
			this.pnlCRM2011_ServerType = new System.Windows.Forms.Panel();
			this.tlpCRM_URI = new System.Windows.Forms.TableLayoutPanel();
			this.klblCRM_URI = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.txtCRMURI = new System.Windows.Forms.TextBox();
			this.tlpLoading = new System.Windows.Forms.TableLayoutPanel();
			this.pbaScanning = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
			this.klblSettingsLoading = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.tlpWebServiceMethod = new System.Windows.Forms.TableLayoutPanel();
			this.klblWebMethod = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cmbWebMethod = new System.Windows.Forms.ComboBox();
			this.tlpWebServiceType = new System.Windows.Forms.TableLayoutPanel();
			this.klblWebServiceType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cmbWebServiceType = new System.Windows.Forms.ComboBox();
			this.tlpWebServiceURI = new System.Windows.Forms.TableLayoutPanel();
			this.kbtnWebService = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.txtWebServiceURI = new System.Windows.Forms.TextBox();
			this.klblURL = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.tlpProcessTarget = new System.Windows.Forms.TableLayoutPanel();
			this.kbtnGetTarget = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.txtTarget = new System.Windows.Forms.TextBox();
			this.klblPath = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.bsParameterSource = new System.Windows.Forms.BindingSource(this.components);
			this.tlpIOSettings = new System.Windows.Forms.TableLayoutPanel();
			this.kpnlInput = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.tlpInputParams = new System.Windows.Forms.TableLayoutPanel();
			this.kpnlHeaders = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.tlpHeaderParams = new System.Windows.Forms.TableLayoutPanel();
			this.gdbgParameters = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			this.gdbgHeaders = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			this.gbcParam = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.gbcValue = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.bsCallVariableSource = new System.Windows.Forms.BindingSource(this.components);
			this.gbcTestValue = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.tsxInput = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
			this.tsxHeader = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
			this.tsbInputAdd = new System.Windows.Forms.ToolStripButton();
			this.tsbInputDelete = new System.Windows.Forms.ToolStripButton();
			this.tsbHeaderAdd = new System.Windows.Forms.ToolStripButton();
			this.tsbHeaderDelete = new System.Windows.Forms.ToolStripButton();
			this.khInputParameters = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.khHeaders = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.kpnlOutput = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.tlpOutputMappings = new System.Windows.Forms.TableLayoutPanel();
			this.gdbgOutputSettings = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			this.gbcOutParam = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.bsOutputSource = new System.Windows.Forms.BindingSource(this.components);
			this.gbcMapping = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.bsCallVariableCustomOnly = new System.Windows.Forms.BindingSource(this.components);
			this.khOuputMappings = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.kpnlCommandPreview = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.tlpTesting = new System.Windows.Forms.TableLayoutPanel();
			this.pbaExecuting = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
			this.kbtnExecute = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.txtCommandSummary = new System.Windows.Forms.TextBox();
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.tlpInstFormButtons = new System.Windows.Forms.TableLayoutPanel();
			this.kbtnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kbtnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.bwRunTest = new System.ComponentModel.BackgroundWorker();
			this.bwWebServiceScanner = new System.ComponentModel.BackgroundWorker();
			this.kpnlMainBackground = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.tlp_HttpAction = new System.Windows.Forms.TableLayoutPanel();
			this.klblHttpAction = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cmb_HttpAction = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.khgProcessSettings)).BeginInit();
			this.khgProcessSettings.Panel.SuspendLayout();
			this.tlpCRM_EntityName.SuspendLayout();
			this.tlpCRM_Operation.SuspendLayout();
			this.tlp_Password.SuspendLayout();
			this.tlp_Username.SuspendLayout();
			this.tlpCRM_Domain.SuspendLayout();
			this.tlpCRM_OrgName.SuspendLayout();
			this.tlpCRM_Version.SuspendLayout();
			this.pnlCRM_Version.SuspendLayout();
			this.tlpCRM_URI.SuspendLayout();
			this.tlpLoading.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbaScanning)).BeginInit();
			this.tlpWebServiceMethod.SuspendLayout();
			this.tlpWebServiceType.SuspendLayout();
			this.tlpWebServiceURI.SuspendLayout();
			this.tlpProcessTarget.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsParameterSource)).BeginInit();
			this.tlpIOSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kpnlInput)).BeginInit();
			this.kpnlInput.SuspendLayout();
			this.tlpInputParams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kpnlHeaders)).BeginInit();
			this.kpnlHeaders.SuspendLayout();
			this.tlpHeaderParams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdbgParameters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gdbgHeaders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsCallVariableSource)).BeginInit();
			this.tsxInput.SuspendLayout();
			this.tsxHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kpnlOutput)).BeginInit();
			this.kpnlOutput.SuspendLayout();
			this.tlpOutputMappings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdbgOutputSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsOutputSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsCallVariableCustomOnly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kpnlCommandPreview)).BeginInit();
			this.kpnlCommandPreview.SuspendLayout();
			this.tlpTesting.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbaExecuting)).BeginInit();
			this.tlpMain.SuspendLayout();
			this.tlpInstFormButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kpnlMainBackground)).BeginInit();
			this.kpnlMainBackground.SuspendLayout();
			this.SuspendLayout();
			// 
			// khgProcessSettings
			// 
			resources.ApplyResources(this.khgProcessSettings, "khgProcessSettings");
			this.khgProcessSettings.Panel.Controls.Add(this.tlpCRM_EntityName);
			this.khgProcessSettings.Panel.Controls.Add(this.tlp_Password);
			this.khgProcessSettings.Panel.Controls.Add(this.tlp_Username);
			this.khgProcessSettings.Panel.Controls.Add(this.tlpCRM_Operation);
			this.khgProcessSettings.Panel.Controls.Add(this.tlpCRM_Domain);
			this.khgProcessSettings.Panel.Controls.Add(this.tlpCRM_OrgName);
			this.khgProcessSettings.Panel.Controls.Add(this.tlpCRM_Version);
			this.khgProcessSettings.Panel.Controls.Add(this.tlpCRM_URI);
			this.khgProcessSettings.Panel.Controls.Add(this.tlpLoading);
			this.khgProcessSettings.Panel.Controls.Add(this.tlpWebServiceMethod);
			this.khgProcessSettings.Panel.Controls.Add(this.tlpWebServiceType);
			this.khgProcessSettings.Panel.Controls.Add(this.tlp_HttpAction);
			this.khgProcessSettings.Panel.Controls.Add(this.tlpWebServiceURI);
			this.khgProcessSettings.Panel.Controls.Add(this.tlpProcessTarget);
			this.khgProcessSettings.HeaderVisibleSecondary = false;
			this.khgProcessSettings.Name = "khgProcessSettings";
			this.khgProcessSettings.ValuesPrimary.Description = resources.GetString("khgProcessSettings.ValuesPrimary.Description");
			this.khgProcessSettings.ValuesPrimary.Heading = resources.GetString("khgProcessSettings.ValuesPrimary.Heading");
			this.khgProcessSettings.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("khgProcessSettings.ValuesPrimary.Image")));
			this.khgProcessSettings.ValuesPrimary.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("khgProcessSettings.ValuesPrimary.ImageTransparentColor")));
			this.khgProcessSettings.ValuesSecondary.Heading = resources.GetString("khgProcessSettings.ValuesSecondary.Heading");
			this.khgProcessSettings.ValuesSecondary.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("khgProcessSettings.ValuesSecondary.ImageTransparentColor")));
			// 
			// tlpCRM_EntityName
			// 
			resources.ApplyResources(this.tlpCRM_EntityName, "tlpCRM_EntityName");
			this.tlpCRM_EntityName.BackColor = System.Drawing.Color.Transparent;
			this.tlpCRM_EntityName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpCRM_EntityName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCRM_EntityName.Controls.Add(this.klblCRM_Entity, 0, 0);
			this.tlpCRM_EntityName.Controls.Add(this.cmbEntityName, 1, 0);
			this.tlpCRM_EntityName.Name = "tlpCRM_EntityName";
			this.tlpCRM_EntityName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCRM_EntityName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			// 
			// klblCRM_Entity
			// 
			resources.ApplyResources(this.klblCRM_Entity, "klblCRM_Entity");
			this.klblCRM_Entity.Name = "klblCRM_Entity";
			this.klblCRM_Entity.Values.ExtraText = resources.GetString("klblCRM_Entity.Values.ExtraText");
			this.klblCRM_Entity.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klblCRM_Entity.Values.ImageTransparentColor")));
			this.klblCRM_Entity.Values.Text = resources.GetString("klblCRM_Entity.Values.Text");
			// 
			// cmbEntityName
			// 
			resources.ApplyResources(this.cmbEntityName, "cmbEntityName");
			this.cmbEntityName.DisplayMember = "Value";
			this.cmbEntityName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEntityName.FormattingEnabled = true;
			this.cmbEntityName.Name = "cmbEntityName";
			this.cmbEntityName.ValueMember = "Key";
			// 
			// tlpCRM_Operation
			// 
			resources.ApplyResources(this.tlpCRM_Operation, "tlpCRM_Operation");
			this.tlpCRM_Operation.BackColor = System.Drawing.Color.Transparent;
			this.tlpCRM_Operation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpCRM_Operation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCRM_Operation.Controls.Add(this.klblCRM_Operation, 0, 0);
			this.tlpCRM_Operation.Controls.Add(this.cmbCRM_Operation, 1, 0);
			this.tlpCRM_Operation.Name = "tlpCRM_Operation";
			this.tlpCRM_Operation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCRM_Operation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			// 
			// klblCRM_Operation
			// 
			resources.ApplyResources(this.klblCRM_Operation, "klblCRM_Operation");
			this.klblCRM_Operation.Name = "klblCRM_Operation";
			this.klblCRM_Operation.Values.ExtraText = resources.GetString("klblCRM_Operation.Values.ExtraText");
			this.klblCRM_Operation.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klblCRM_Operation.Values.ImageTransparentColor")));
			this.klblCRM_Operation.Values.Text = resources.GetString("klblCRM_Operation.Values.Text");
			// 
			// cmbCRM_Operation
			// 
			resources.ApplyResources(this.cmbCRM_Operation, "cmbCRM_Operation");
			this.cmbCRM_Operation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCRM_Operation.FormattingEnabled = true;
			this.cmbCRM_Operation.Name = "cmbCRM_Operation";
			// 
			// tlp_Password
			// 
			resources.ApplyResources(this.tlp_Password, "tlp_Password");
			this.tlp_Password.BackColor = System.Drawing.Color.Transparent;
			this.tlp_Password.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlp_Password.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_Password.Controls.Add(this.klbl_Password, 0, 0);
			this.tlp_Password.Controls.Add(this.txt_Password, 1, 0);
			this.tlp_Password.Name = "tlp_Password";
			this.tlp_Password.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_Password.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			// 
			// klbl_Password
			// 
			resources.ApplyResources(this.klbl_Password, "klbl_Password");
			this.klbl_Password.Name = "klbl_Password";
			this.klbl_Password.Values.ExtraText = resources.GetString("klbl_Password.Values.ExtraText");
			this.klbl_Password.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klbl_Password.Values.ImageTransparentColor")));
			this.klbl_Password.Values.Text = resources.GetString("klbl_Password.Values.Text");
			// 
			// txt_Password
			// 
			resources.ApplyResources(this.txt_Password, "txt_Password");
			this.txt_Password.Name = "txt_Password";
			// 
			// tlp_Username
			// 
			resources.ApplyResources(this.tlp_Username, "tlp_Username");
			this.tlp_Username.BackColor = System.Drawing.Color.Transparent;
			this.tlp_Username.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlp_Username.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_Username.Controls.Add(this.klbl_Username, 0, 0);
			this.tlp_Username.Controls.Add(this.txt_Username, 1, 0);
			this.tlp_Username.Name = "tlp_Username";
			this.tlp_Username.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_Username.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			// 
			// klbl_Username
			// 
			resources.ApplyResources(this.klbl_Username, "klbl_Username");
			this.klbl_Username.Name = "klbl_Username";
			this.klbl_Username.Values.ExtraText = resources.GetString("klbl_Username.Values.ExtraText");
			this.klbl_Username.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klbl_Username.Values.ImageTransparentColor")));
			this.klbl_Username.Values.Text = resources.GetString("klbl_Username.Values.Text");
			// 
			// txt_Username
			// 
			resources.ApplyResources(this.txt_Username, "txt_Username");
			this.txt_Username.Name = "txt_Username";
			// 
			// tlpCRM_Domain
			// 
			resources.ApplyResources(this.tlpCRM_Domain, "tlpCRM_Domain");
			this.tlpCRM_Domain.BackColor = System.Drawing.Color.Transparent;
			this.tlpCRM_Domain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpCRM_Domain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCRM_Domain.Controls.Add(this.klblCRM_Domain, 0, 0);
			this.tlpCRM_Domain.Controls.Add(this.txtCRM_Domain, 1, 0);
			this.tlpCRM_Domain.Name = "tlpCRM_Domain";
			this.tlpCRM_Domain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCRM_Domain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			// 
			// klblCRM_Domain
			// 
			resources.ApplyResources(this.klblCRM_Domain, "klblCRM_Domain");
			this.klblCRM_Domain.Name = "klblCRM_Domain";
			this.klblCRM_Domain.Values.ExtraText = resources.GetString("klblCRM_Domain.Values.ExtraText");
			this.klblCRM_Domain.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klblCRM_Domain.Values.ImageTransparentColor")));
			this.klblCRM_Domain.Values.Text = resources.GetString("klblCRM_Domain.Values.Text");
			// 
			// txtCRM_Domain
			// 
			resources.ApplyResources(this.txtCRM_Domain, "txtCRM_Domain");
			this.txtCRM_Domain.Name = "txtCRM_Domain";
			// 
			// tlpCRM_OrgName
			// 
			resources.ApplyResources(this.tlpCRM_OrgName, "tlpCRM_OrgName");
			this.tlpCRM_OrgName.BackColor = System.Drawing.Color.Transparent;
			this.tlpCRM_OrgName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpCRM_OrgName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCRM_OrgName.Controls.Add(this.klblCRM_Org, 0, 0);
			this.tlpCRM_OrgName.Controls.Add(this.txtCRM_Org, 1, 0);
			this.tlpCRM_OrgName.Name = "tlpCRM_OrgName";
			this.tlpCRM_OrgName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// 
			// klblCRM_Org
			// 
			resources.ApplyResources(this.klblCRM_Org, "klblCRM_Org");
			this.klblCRM_Org.Name = "klblCRM_Org";
			this.klblCRM_Org.Values.ExtraText = resources.GetString("klblCRM_Org.Values.ExtraText");
			this.klblCRM_Org.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klblCRM_Org.Values.ImageTransparentColor")));
			this.klblCRM_Org.Values.Text = resources.GetString("klblCRM_Org.Values.Text");
			// 
			// txtCRM_Org
			// 
			resources.ApplyResources(this.txtCRM_Org, "txtCRM_Org");
			this.txtCRM_Org.Name = "txtCRM_Org";
			// 
			// tlpCRM_Version
			// 
			resources.ApplyResources(this.tlpCRM_Version, "tlpCRM_Version");
			this.tlpCRM_Version.BackColor = System.Drawing.Color.Transparent;
			this.tlpCRM_Version.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpCRM_Version.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCRM_Version.Controls.Add(this.klblCRM_Version, 0, 0);
			this.tlpCRM_Version.Controls.Add(this.pnlCRM_Version, 1, 0);
			this.tlpCRM_Version.Name = "tlpCRM_Version";
			this.tlpCRM_Version.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCRM_Version.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			// 
			// klblCRM_Version
			// 
			resources.ApplyResources(this.klblCRM_Version, "klblCRM_Version");
			this.klblCRM_Version.Name = "klblCRM_Version";
			this.klblCRM_Version.Values.ExtraText = resources.GetString("klblCRM_Version.Values.ExtraText");
			this.klblCRM_Version.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klblCRM_Version.Values.ImageTransparentColor")));
			this.klblCRM_Version.Values.Text = resources.GetString("klblCRM_Version.Values.Text");
			// 
			// pnlCRM_Version
			// 
			resources.ApplyResources(this.pnlCRM_Version, "pnlCRM_Version");
			this.pnlCRM_Version.Controls.Add(this.cmbCRM_Version);
			this.pnlCRM_Version.Controls.Add(this.pnlCRM2011_ServerType);
			this.pnlCRM_Version.Name = "pnlCRM_Version";
			// 
			// cmbCRM_Version
			// 
			resources.ApplyResources(this.cmbCRM_Version, "cmbCRM_Version");
			this.cmbCRM_Version.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCRM_Version.FormattingEnabled = true;
			this.cmbCRM_Version.Name = "cmbCRM_Version";
			// 
			// pnlCRM2011_ServerType
			// 
			resources.ApplyResources(this.pnlCRM2011_ServerType, "pnlCRM2011_ServerType");
			this.pnlCRM2011_ServerType.Name = "pnlCRM2011_ServerType";
			// 
			// tlpCRM_URI
			// 
			resources.ApplyResources(this.tlpCRM_URI, "tlpCRM_URI");
			this.tlpCRM_URI.BackColor = System.Drawing.Color.Transparent;
			this.tlpCRM_URI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpCRM_URI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCRM_URI.Controls.Add(this.klblCRM_URI, 0, 0);
			this.tlpCRM_URI.Controls.Add(this.txtCRMURI, 1, 0);
			this.tlpCRM_URI.Name = "tlpCRM_URI";
			this.tlpCRM_URI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// 
			// klblCRM_URI
			// 
			resources.ApplyResources(this.klblCRM_URI, "klblCRM_URI");
			this.klblCRM_URI.Name = "klblCRM_URI";
			this.klblCRM_URI.Values.ExtraText = resources.GetString("klblCRM_URI.Values.ExtraText");
			this.klblCRM_URI.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klblCRM_URI.Values.ImageTransparentColor")));
			this.klblCRM_URI.Values.Text = resources.GetString("klblCRM_URI.Values.Text");
			// 
			// txtCRMURI
			// 
			resources.ApplyResources(this.txtCRMURI, "txtCRMURI");
			this.txtCRMURI.Name = "txtCRMURI";
			// 
			// tlpLoading
			// 
			resources.ApplyResources(this.tlpLoading, "tlpLoading");
			this.tlpLoading.BackColor = System.Drawing.Color.Transparent;
			this.tlpLoading.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpLoading.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpLoading.Controls.Add(this.pbaScanning, 0, 0);
			this.tlpLoading.Controls.Add(this.klblSettingsLoading, 0, 0);
			this.tlpLoading.Name = "tlpLoading";
			this.tlpLoading.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// 
			// pbaScanning
			// 
			resources.ApplyResources(this.pbaScanning, "pbaScanning");
			this.pbaScanning.BackColor = System.Drawing.Color.White;
			this.pbaScanning.BackGradientEndColor = System.Drawing.Color.White;
			this.pbaScanning.BackGradientStartColor = System.Drawing.Color.LightGray;
			this.pbaScanning.BackMultipleColors = new System.Drawing.Color[0];
			this.pbaScanning.BackSegments = false;
			this.pbaScanning.BackTubeEndColor = System.Drawing.Color.White;
			this.pbaScanning.BackTubeStartColor = System.Drawing.Color.LightGray;
			this.pbaScanning.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.pbaScanning.BorderColor = System.Drawing.Color.Black;
			this.pbaScanning.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pbaScanning.CustomText = null;
			this.pbaScanning.CustomWaitingRender = false;
			this.pbaScanning.FontColor = System.Drawing.Color.White;
			this.pbaScanning.ForegroundImage = null;
			this.pbaScanning.GradientEndColor = System.Drawing.Color.Green;
			this.pbaScanning.GradientStartColor = System.Drawing.Color.White;
			this.pbaScanning.MultipleColors = new System.Drawing.Color[0];
			this.pbaScanning.Name = "pbaScanning";
			this.pbaScanning.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.WaitingGradient;
			this.pbaScanning.SegmentWidth = 12;
			this.pbaScanning.TextVisible = false;
			this.pbaScanning.ThemesEnabled = false;
			this.pbaScanning.TubeEndColor = System.Drawing.Color.Black;
			this.pbaScanning.TubeStartColor = System.Drawing.Color.Red;
			this.pbaScanning.WaitingGradientEnabled = true;
			this.pbaScanning.WaitingGradientInterval = 20;
			this.pbaScanning.WaitingGradientWidth = 600;
			// 
			// klblSettingsLoading
			// 
			resources.ApplyResources(this.klblSettingsLoading, "klblSettingsLoading");
			this.klblSettingsLoading.Name = "klblSettingsLoading";
			this.klblSettingsLoading.Values.ExtraText = resources.GetString("klblSettingsLoading.Values.ExtraText");
			this.klblSettingsLoading.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klblSettingsLoading.Values.ImageTransparentColor")));
			this.klblSettingsLoading.Values.Text = resources.GetString("klblSettingsLoading.Values.Text");
			// 
			// tlpWebServiceMethod
			// 
			resources.ApplyResources(this.tlpWebServiceMethod, "tlpWebServiceMethod");
			this.tlpWebServiceMethod.BackColor = System.Drawing.Color.Transparent;
			this.tlpWebServiceMethod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpWebServiceMethod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpWebServiceMethod.Controls.Add(this.klblWebMethod, 0, 0);
			this.tlpWebServiceMethod.Controls.Add(this.cmbWebMethod, 1, 0);
			this.tlpWebServiceMethod.Name = "tlpWebServiceMethod";
			this.tlpWebServiceMethod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// 
			// klblWebMethod
			// 
			resources.ApplyResources(this.klblWebMethod, "klblWebMethod");
			this.klblWebMethod.Name = "klblWebMethod";
			this.klblWebMethod.Values.ExtraText = resources.GetString("klblWebMethod.Values.ExtraText");
			this.klblWebMethod.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klblWebMethod.Values.ImageTransparentColor")));
			this.klblWebMethod.Values.Text = resources.GetString("klblWebMethod.Values.Text");
			// 
			// cmbWebMethod
			// 
			resources.ApplyResources(this.cmbWebMethod, "cmbWebMethod");
			this.cmbWebMethod.DisplayMember = "Value";
			this.cmbWebMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWebMethod.FormattingEnabled = true;
			this.cmbWebMethod.Name = "cmbWebMethod";
			this.cmbWebMethod.ValueMember = "Key";
			// 
			// tlpWebServiceType
			// 
			resources.ApplyResources(this.tlpWebServiceType, "tlpWebServiceType");
			this.tlpWebServiceType.BackColor = System.Drawing.Color.Transparent;
			this.tlpWebServiceType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpWebServiceType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpWebServiceType.Controls.Add(this.klblWebServiceType, 0, 0);
			this.tlpWebServiceType.Controls.Add(this.cmbWebServiceType, 1, 0);
			this.tlpWebServiceType.Name = "tlpWebServiceType";
			this.tlpWebServiceType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// 
			// klblWebServiceType
			// 
			resources.ApplyResources(this.klblWebServiceType, "klblWebServiceType");
			this.klblWebServiceType.Name = "klblWebServiceType";
			this.klblWebServiceType.Values.ExtraText = resources.GetString("klblWebServiceType.Values.ExtraText");
			this.klblWebServiceType.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klblWebServiceType.Values.ImageTransparentColor")));
			this.klblWebServiceType.Values.Text = resources.GetString("klblWebServiceType.Values.Text");
			// 
			// cmbWebServiceType
			// 
			resources.ApplyResources(this.cmbWebServiceType, "cmbWebServiceType");
			this.cmbWebServiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWebServiceType.FormattingEnabled = true;
			this.cmbWebServiceType.Name = "cmbWebServiceType";
			// 
			// tlpWebServiceURI
			// 
			resources.ApplyResources(this.tlpWebServiceURI, "tlpWebServiceURI");
			this.tlpWebServiceURI.BackColor = System.Drawing.Color.Transparent;
			this.tlpWebServiceURI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpWebServiceURI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpWebServiceURI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tlpWebServiceURI.Controls.Add(this.kbtnWebService, 2, 0);
			this.tlpWebServiceURI.Controls.Add(this.txtWebServiceURI, 1, 0);
			this.tlpWebServiceURI.Controls.Add(this.klblURL, 0, 0);
			this.tlpWebServiceURI.Name = "tlpWebServiceURI";
			this.tlpWebServiceURI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpWebServiceURI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			// 
			// kbtnWebService
			// 
			resources.ApplyResources(this.kbtnWebService, "kbtnWebService");
			this.kbtnWebService.Name = "kbtnWebService";
			this.kbtnWebService.Values.ExtraText = resources.GetString("kbtnWebService.Values.ExtraText");
			this.kbtnWebService.Values.Image = Properties.Resources.media_play_green;
			this.kbtnWebService.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kbtnWebService.Values.ImageTransparentColor")));
			this.kbtnWebService.Values.Text = resources.GetString("kbtnWebService.Values.Text");
			this.kbtnWebService.Click += new System.EventHandler(this.kbtnWebService_Click);
			// 
			// txtWebServiceURI
			// 
			resources.ApplyResources(this.txtWebServiceURI, "txtWebServiceURI");
			this.txtWebServiceURI.Name = "txtWebServiceURI";
			// 
			// klblURL
			// 
			resources.ApplyResources(this.klblURL, "klblURL");
			this.klblURL.Name = "klblURL";
			this.klblURL.Values.ExtraText = resources.GetString("klblURL.Values.ExtraText");
			this.klblURL.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klblURL.Values.ImageTransparentColor")));
			this.klblURL.Values.Text = resources.GetString("klblURL.Values.Text");
			// 
			// tlpProcessTarget
			// 
			resources.ApplyResources(this.tlpProcessTarget, "tlpProcessTarget");
			this.tlpProcessTarget.BackColor = System.Drawing.Color.Transparent;
			this.tlpProcessTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpProcessTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpProcessTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tlpProcessTarget.Controls.Add(this.kbtnGetTarget, 2, 0);
			this.tlpProcessTarget.Controls.Add(this.txtTarget, 1, 0);
			this.tlpProcessTarget.Controls.Add(this.klblPath, 0, 0);
			this.tlpProcessTarget.Name = "tlpProcessTarget";
			this.tlpProcessTarget.RowStyles.Add(new System.Windows.Forms.RowStyle());
			// 
			// kbtnGetTarget
			// 
			resources.ApplyResources(this.kbtnGetTarget, "kbtnGetTarget");
			this.kbtnGetTarget.Name = "kbtnGetTarget";
			this.kbtnGetTarget.Values.ExtraText = resources.GetString("kbtnGetTarget.Values.ExtraText");
			this.kbtnGetTarget.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kbtnGetTarget.Values.ImageTransparentColor")));
			this.kbtnGetTarget.Values.Text = resources.GetString("kbtnGetTarget.Values.Text");
			this.kbtnGetTarget.Click += new System.EventHandler(this.SetProcess);
			// 
			// txtTarget
			// 
			resources.ApplyResources(this.txtTarget, "txtTarget");
			this.txtTarget.Name = "txtTarget";
			this.txtTarget.ReadOnly = true;
			// 
			// klblPath
			// 
			resources.ApplyResources(this.klblPath, "klblPath");
			this.klblPath.Name = "klblPath";
			this.klblPath.Values.ExtraText = resources.GetString("klblPath.Values.ExtraText");
			this.klblPath.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("klblPath.Values.ImageTransparentColor")));
			this.klblPath.Values.Text = resources.GetString("klblPath.Values.Text");
			// 
			// tlpIOSettings
			// 
			resources.ApplyResources(this.tlpIOSettings, "tlpIOSettings");
			this.tlpIOSettings.BackColor = System.Drawing.Color.Transparent;
			this.tlpIOSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpIOSettings.Controls.Add(this.kpnlHeaders, 0, 0);
			this.tlpIOSettings.Controls.Add(this.kpnlInput, 0, 1);
			this.tlpIOSettings.Controls.Add(this.kpnlOutput, 0, 3);
			this.tlpIOSettings.Controls.Add(this.kpnlCommandPreview, 0, 2);
			this.tlpIOSettings.Name = "tlpIOSettings";
			this.tlpIOSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.tlpIOSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.tlpIOSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpIOSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
			// 
			// kpnlInput
			// 
			resources.ApplyResources(this.kpnlInput, "kpnlInput");
			this.kpnlInput.Controls.Add(this.tlpInputParams);
			this.kpnlInput.Name = "kpnlInput";
			// 
			// tlpInputParams
			// 
			resources.ApplyResources(this.tlpInputParams, "tlpInputParams");
			this.tlpInputParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpInputParams.Controls.Add(this.gdbgParameters, 0, 2);
			this.tlpInputParams.Controls.Add(this.tsxInput, 0, 1);
			this.tlpInputParams.Controls.Add(this.khInputParameters, 0, 0);
			this.tlpInputParams.Name = "tlpInputParams";
			this.tlpInputParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tlpInputParams.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpInputParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// 
			// kpnlHeaders
			// 
			resources.ApplyResources(this.kpnlHeaders, "kpnlInput");
			this.kpnlHeaders.Controls.Add(this.tlpHeaderParams);
			this.kpnlHeaders.Name = "kpnlHeaders";
			// 
			// tlpHeaderParams
			// 
			resources.ApplyResources(this.tlpHeaderParams, "tlpInputParams");
			this.tlpHeaderParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpHeaderParams.Controls.Add(this.gdbgHeaders, 0, 2);
			this.tlpHeaderParams.Controls.Add(this.tsxHeader, 0, 1);
			this.tlpHeaderParams.Controls.Add(this.khHeaders, 0, 0);
			this.tlpHeaderParams.Name = "tlpHeaderParams";
			this.tlpHeaderParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tlpHeaderParams.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpHeaderParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// 
			// gdbgParameters
			// 
			resources.ApplyResources(this.gdbgParameters, "gdbgParameters");
			this.gdbgParameters.AllowDragSelectedCols = true;
			this.gdbgParameters.AllowResizeToFit = false;
			this.gdbgParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gdbgParameters.DataMember = "";
			this.gdbgParameters.DefaultColWidth = 200;
			this.gdbgParameters.EnableAddNew = false;
			this.gdbgParameters.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
				this.gbcParam,
				this.gbcValue,
				this.gbcTestValue});
			this.gdbgParameters.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Blue;
			this.gdbgParameters.Name = "gdbgParameters";
			this.gdbgParameters.OptimizeInsertRemoveCells = true;
			this.gdbgParameters.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
			this.gdbgParameters.ShowDisabledGridAsGray = true;
			this.gdbgParameters.SmartSizeBox = false;
			this.gdbgParameters.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
			gridStyleInfo1.Font.Bold = false;
			gridStyleInfo1.Font.Facename = "Microsoft Sans Serif";
			gridStyleInfo1.Font.Italic = false;
			gridStyleInfo1.Font.Size = 8.25F;
			gridStyleInfo1.Font.Strikeout = false;
			gridStyleInfo1.Font.Underline = false;
			this.gdbgParameters.TableStyle = gridStyleInfo1;
			this.gdbgParameters.ThemesEnabled = true;
			this.gdbgParameters.TransparentBackground = true;
			this.gdbgParameters.UseListChangedEvent = true;
			this.gdbgParameters.UseRightToLeftCompatibleTextBox = true;
			// 
			// gdbgHeaders
			// 
			resources.ApplyResources(this.gdbgHeaders, "gdbgParameters");
			this.gdbgHeaders.AllowDragSelectedCols = true;
			this.gdbgHeaders.AllowResizeToFit = false;
			this.gdbgHeaders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gdbgHeaders.DataMember = "";
			this.gdbgHeaders.DefaultColWidth = 200;
			this.gdbgHeaders.EnableAddNew = false;
			this.gdbgHeaders.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
				this.gbcParam,
				this.gbcValue,
				this.gbcTestValue});
			this.gdbgHeaders.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Blue;
			this.gdbgHeaders.Name = "gdbgHeaders";
			this.gdbgHeaders.OptimizeInsertRemoveCells = true;
			this.gdbgHeaders.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
			this.gdbgHeaders.ShowDisabledGridAsGray = true;
			this.gdbgHeaders.SmartSizeBox = false;
			this.gdbgHeaders.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
			gridStyleInfo1.Font.Bold = false;
			gridStyleInfo1.Font.Facename = "Microsoft Sans Serif";
			gridStyleInfo1.Font.Italic = false;
			gridStyleInfo1.Font.Size = 8.25F;
			gridStyleInfo1.Font.Strikeout = false;
			gridStyleInfo1.Font.Underline = false;
			this.gdbgHeaders.TableStyle = gridStyleInfo1;
			this.gdbgHeaders.ThemesEnabled = true;
			this.gdbgHeaders.TransparentBackground = true;
			this.gdbgHeaders.UseListChangedEvent = true;
			this.gdbgHeaders.UseRightToLeftCompatibleTextBox = true;
			// 
			// gbcParam
			// 
			resources.ApplyResources(this.gbcParam, "gbcParam");
			this.gbcParam.MappingName = "Parameter";
			this.gbcParam.StyleInfo.AllowEnter = false;
			this.gbcParam.StyleInfo.CellType = "ComboBox";
			this.gbcParam.StyleInfo.CellValueType = typeof(string);
			this.gbcParam.StyleInfo.DataSource = this.bsParameterSource;
			this.gbcParam.StyleInfo.DisplayMember = "";
			this.gbcParam.StyleInfo.ValueMember = "";
			// 
			// gbcValue
			// 
			resources.ApplyResources(this.gbcValue, "gbcValue");
			this.gbcValue.MappingName = "Value";
			this.gbcValue.StyleInfo.AllowEnter = false;
			this.gbcValue.StyleInfo.CellType = "ComboBox";
			this.gbcValue.StyleInfo.CellValueType = typeof(string);
			this.gbcValue.StyleInfo.DataSource = this.bsCallVariableSource;
			this.gbcValue.StyleInfo.DisplayMember = "Key";
			this.gbcValue.StyleInfo.ValueMember = "Value";
			// 
			// gbcTestValue
			// 
			resources.ApplyResources(this.gbcTestValue, "gbcTestValue");
			this.gbcTestValue.MappingName = "TestValue";
			this.gbcTestValue.StyleInfo.CellValueType = typeof(string);
			// 
			// tsxInput
			// 
			resources.ApplyResources(this.tsxInput, "tsxInput");
			this.tsxInput.ForeColor = System.Drawing.Color.MidnightBlue;
			this.tsxInput.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsxInput.Image = null;
			this.tsxInput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsbInputAdd,
				this.tsbInputDelete});
			this.tsxInput.Name = "tsxInput";
			this.tsxInput.Office12Mode = false;
			// 
			// tsbInputAdd
			// 
			resources.ApplyResources(this.tsbInputAdd, "tsbInputAdd");
			this.tsbInputAdd.Name = "tsbInputAdd";
			this.tsbInputAdd.Click += new System.EventHandler(this.AddDelete_Parameter);
			// 
			// tsbInputDelete
			// 
			resources.ApplyResources(this.tsbInputDelete, "tsbInputDelete");
			this.tsbInputDelete.Name = "tsbInputDelete";
			this.tsbInputDelete.Click += new System.EventHandler(this.AddDelete_Parameter);
			// 
			// khInputParameters
			// 
			resources.ApplyResources(this.khInputParameters, "khInputParameters");
			this.khInputParameters.Name = "khInputParameters";
			this.khInputParameters.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.khInputParameters.Values.Description = resources.GetString("khInputParameters.Values.Description");
			this.khInputParameters.Values.Heading = resources.GetString("khInputParameters.Values.Heading");
			this.khInputParameters.Values.Image = ((System.Drawing.Image)(resources.GetObject("khInputParameters.Values.Image")));
			this.khInputParameters.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("khInputParameters.Values.ImageTransparentColor")));
			// 
			// tsxHeader
			// 
			resources.ApplyResources(this.tsxHeader, "tsxInput");
			this.tsxHeader.ForeColor = System.Drawing.Color.MidnightBlue;
			this.tsxHeader.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsxHeader.Image = null;
			this.tsxHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsbHeaderAdd,
				this.tsbHeaderDelete});
			this.tsxHeader.Name = "tsxHeader";
			this.tsxHeader.Office12Mode = false;
			// 
			// tsbHeaderAdd
			// 
			resources.ApplyResources(this.tsbHeaderAdd, "tsbInputAdd");
			this.tsbHeaderAdd.Name = "tsbHeaderAdd";
			this.tsbHeaderAdd.Click += new System.EventHandler(this.AddDelete_Parameter);
			// 
			// tsbHeaderDelete
			// 
			resources.ApplyResources(this.tsbHeaderDelete, "tsbInputDelete");
			this.tsbHeaderDelete.Name = "tsbHeaderDelete";
			this.tsbHeaderDelete.Click += new System.EventHandler(this.AddDelete_Parameter);
			// 
			// khHeaders
			// 
			resources.ApplyResources(this.khHeaders, "khHeaders");
			this.khHeaders.Name = "khHeaders";
			this.khHeaders.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.khHeaders.Values.Description = resources.GetString("khHeaders.Values.Description");
			this.khHeaders.Values.Heading = resources.GetString("khHeaders.Values.Heading");
			this.khHeaders.Values.Image = ((System.Drawing.Image)(resources.GetObject("khHeaders.Values.Image")));
			this.khHeaders.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("khHeaders.Values.ImageTransparentColor")));
			// 
			// kpnlOutput
			// 
			resources.ApplyResources(this.kpnlOutput, "kpnlOutput");
			this.kpnlOutput.Controls.Add(this.tlpOutputMappings);
			this.kpnlOutput.Name = "kpnlOutput";
			// 
			// tlpOutputMappings
			// 
			resources.ApplyResources(this.tlpOutputMappings, "tlpOutputMappings");
			this.tlpOutputMappings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpOutputMappings.Controls.Add(this.gdbgOutputSettings, 0, 2);
			this.tlpOutputMappings.Controls.Add(this.khOuputMappings, 0, 0);
			this.tlpOutputMappings.Name = "tlpOutputMappings";
			this.tlpOutputMappings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tlpOutputMappings.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpOutputMappings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// 
			// gdbgOutputSettings
			// 
			resources.ApplyResources(this.gdbgOutputSettings, "gdbgOutputSettings");
			this.gdbgOutputSettings.AllowDragSelectedCols = true;
			this.gdbgOutputSettings.AllowResizeToFit = false;
			this.gdbgOutputSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gdbgOutputSettings.DefaultColWidth = 300;
			this.gdbgOutputSettings.EnableAddNew = false;
			this.gdbgOutputSettings.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
				this.gbcOutParam,
				this.gbcMapping});
			this.gdbgOutputSettings.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Blue;
			this.gdbgOutputSettings.Name = "gdbgOutputSettings";
			this.gdbgOutputSettings.OptimizeInsertRemoveCells = true;
			this.gdbgOutputSettings.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
			this.gdbgOutputSettings.ShowDisabledGridAsGray = true;
			this.gdbgOutputSettings.SmartSizeBox = false;
			this.gdbgOutputSettings.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
			gridStyleInfo2.Font.Bold = false;
			gridStyleInfo2.Font.Facename = "Microsoft Sans Serif";
			gridStyleInfo2.Font.Italic = false;
			gridStyleInfo2.Font.Size = 8.25F;
			gridStyleInfo2.Font.Strikeout = false;
			gridStyleInfo2.Font.Underline = false;
			this.gdbgOutputSettings.TableStyle = gridStyleInfo2;
			this.gdbgOutputSettings.ThemesEnabled = true;
			this.gdbgOutputSettings.TransparentBackground = true;
			this.gdbgOutputSettings.UseListChangedEvent = true;
			this.gdbgOutputSettings.UseRightToLeftCompatibleTextBox = true;
			// 
			// gbcOutParam
			// 
			resources.ApplyResources(this.gbcOutParam, "gbcOutParam");
			this.gbcOutParam.MappingName = "Output";
			this.gbcOutParam.ReadOnly = true;
			this.gbcOutParam.StyleInfo.AllowEnter = true;
			this.gbcOutParam.StyleInfo.CellType = "Static";
			this.gbcOutParam.StyleInfo.CellValueType = typeof(string);
			this.gbcOutParam.StyleInfo.DataSource = this.bsOutputSource;
			this.gbcOutParam.StyleInfo.DisplayMember = "Key";
			this.gbcOutParam.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.gbcOutParam.StyleInfo.ValueMember = "Value";
			// 
			// gbcMapping
			// 
			resources.ApplyResources(this.gbcMapping, "gbcMapping");
			this.gbcMapping.MappingName = "Mapping";
			this.gbcMapping.StyleInfo.AllowEnter = true;
			this.gbcMapping.StyleInfo.CellType = "ComboBox";
			this.gbcMapping.StyleInfo.CellValueType = typeof(string);
			this.gbcMapping.StyleInfo.DataSource = this.bsCallVariableCustomOnly;
			this.gbcMapping.StyleInfo.DisplayMember = "Key";
			this.gbcMapping.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.gbcMapping.StyleInfo.ValueMember = "Value";
			// 
			// khOuputMappings
			// 
			resources.ApplyResources(this.khOuputMappings, "khOuputMappings");
			this.khOuputMappings.Name = "khOuputMappings";
			this.khOuputMappings.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.khOuputMappings.Values.Description = resources.GetString("khOuputMappings.Values.Description");
			this.khOuputMappings.Values.Heading = resources.GetString("khOuputMappings.Values.Heading");
			this.khOuputMappings.Values.Image = ((System.Drawing.Image)(resources.GetObject("khOuputMappings.Values.Image")));
			this.khOuputMappings.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("khOuputMappings.Values.ImageTransparentColor")));
			// 
			// kpnlCommandPreview
			// 
			resources.ApplyResources(this.kpnlCommandPreview, "kpnlCommandPreview");
			this.kpnlCommandPreview.Controls.Add(this.tlpTesting);
			this.kpnlCommandPreview.Name = "kpnlCommandPreview";
			// 
			// tlpTesting
			// 
			resources.ApplyResources(this.tlpTesting, "tlpTesting");
			this.tlpTesting.BackColor = System.Drawing.Color.Transparent;
			this.tlpTesting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTesting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
			this.tlpTesting.Controls.Add(this.pbaExecuting, 0, 1);
			this.tlpTesting.Controls.Add(this.kbtnExecute, 1, 1);
			this.tlpTesting.Controls.Add(this.txtCommandSummary, 0, 0);
			this.tlpTesting.Name = "tlpTesting";
			this.tlpTesting.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpTesting.RowStyles.Add(new System.Windows.Forms.RowStyle());
			// 
			// pbaExecuting
			// 
			resources.ApplyResources(this.pbaExecuting, "pbaExecuting");
			this.pbaExecuting.BackColor = System.Drawing.Color.White;
			this.pbaExecuting.BackGradientEndColor = System.Drawing.Color.White;
			this.pbaExecuting.BackGradientStartColor = System.Drawing.Color.LightGray;
			this.pbaExecuting.BackMultipleColors = new System.Drawing.Color[0];
			this.pbaExecuting.BackSegments = false;
			this.pbaExecuting.BackTubeEndColor = System.Drawing.Color.White;
			this.pbaExecuting.BackTubeStartColor = System.Drawing.Color.LightGray;
			this.pbaExecuting.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.pbaExecuting.BorderColor = System.Drawing.Color.Black;
			this.pbaExecuting.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pbaExecuting.CustomText = null;
			this.pbaExecuting.CustomWaitingRender = false;
			this.pbaExecuting.FontColor = System.Drawing.Color.White;
			this.pbaExecuting.ForegroundImage = null;
			this.pbaExecuting.GradientEndColor = System.Drawing.Color.Green;
			this.pbaExecuting.GradientStartColor = System.Drawing.Color.White;
			this.pbaExecuting.MultipleColors = new System.Drawing.Color[0];
			this.pbaExecuting.Name = "pbaExecuting";
			this.pbaExecuting.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.WaitingGradient;
			this.pbaExecuting.SegmentWidth = 12;
			this.pbaExecuting.TextVisible = false;
			this.pbaExecuting.ThemesEnabled = false;
			this.pbaExecuting.TubeEndColor = System.Drawing.Color.Black;
			this.pbaExecuting.TubeStartColor = System.Drawing.Color.Red;
			this.pbaExecuting.WaitingGradientEnabled = true;
			this.pbaExecuting.WaitingGradientInterval = 20;
			this.pbaExecuting.WaitingGradientWidth = 600;
			// 
			// kbtnExecute
			// 
			resources.ApplyResources(this.kbtnExecute, "kbtnExecute");
			this.kbtnExecute.Name = "kbtnExecute";
			this.kbtnExecute.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.kbtnExecute.Values.ExtraText = resources.GetString("kbtnExecute.Values.ExtraText");
			this.kbtnExecute.Values.Image = Properties.Resources.media_play_green;
			this.kbtnExecute.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kbtnExecute.Values.ImageTransparentColor")));
			this.kbtnExecute.Values.Text = resources.GetString("kbtnExecute.Values.Text");
			this.kbtnExecute.Click += new System.EventHandler(this.RunTest_Click);
			// 
			// txtCommandSummary
			// 
			resources.ApplyResources(this.txtCommandSummary, "txtCommandSummary");
			this.tlpTesting.SetColumnSpan(this.txtCommandSummary, 2);
			this.txtCommandSummary.Name = "txtCommandSummary";
			this.txtCommandSummary.ReadOnly = true;
			// 
			// tlpMain
			// 
			resources.ApplyResources(this.tlpMain, "tlpMain");
			this.tlpMain.BackColor = System.Drawing.Color.Transparent;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.Controls.Add(this.khgProcessSettings, 0, 0);
			this.tlpMain.Controls.Add(this.tlpIOSettings, 0, 1);
			this.tlpMain.Controls.Add(this.tlpInstFormButtons, 0, 3);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			// 
			// tlpInstFormButtons
			// 
			resources.ApplyResources(this.tlpInstFormButtons, "tlpInstFormButtons");
			this.tlpInstFormButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpInstFormButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlpInstFormButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlpInstFormButtons.Controls.Add(this.kbtnCancel, 2, 0);
			this.tlpInstFormButtons.Controls.Add(this.kbtnOK, 1, 0);
			this.tlpInstFormButtons.Name = "tlpInstFormButtons";
			this.tlpInstFormButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// 
			// kbtnCancel
			// 
			resources.ApplyResources(this.kbtnCancel, "kbtnCancel");
			this.kbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.kbtnCancel.Name = "kbtnCancel";
			this.kbtnCancel.Values.ExtraText = resources.GetString("kbtnCancel.Values.ExtraText");
			this.kbtnCancel.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kbtnCancel.Values.ImageTransparentColor")));
			this.kbtnCancel.Values.Text = resources.GetString("kbtnCancel.Values.Text");
			// 
			// kbtnOK
			// 
			resources.ApplyResources(this.kbtnOK, "kbtnOK");
			this.kbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.kbtnOK.Name = "kbtnOK";
			this.kbtnOK.Values.ExtraText = resources.GetString("kbtnOK.Values.ExtraText");
			this.kbtnOK.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kbtnOK.Values.ImageTransparentColor")));
			this.kbtnOK.Values.Text = resources.GetString("kbtnOK.Values.Text");
			this.kbtnOK.Click += new System.EventHandler(this.kbtnOK_Click);
			// 
			// bwRunTest
			// 
			this.bwRunTest.WorkerSupportsCancellation = true;
			this.bwRunTest.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRunTest_DoWork);
			this.bwRunTest.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRunTest_RunWorkerCompleted);
			// 
			// bwWebServiceScanner
			// 
			this.bwWebServiceScanner.WorkerSupportsCancellation = true;
			this.bwWebServiceScanner.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwWebServiceScanner_DoWork);
			this.bwWebServiceScanner.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWebServiceScanner_RunWorkerCompleted);
			// 
			// kpnlMainBackground
			// 
			resources.ApplyResources(this.kpnlMainBackground, "kpnlMainBackground");
			this.kpnlMainBackground.Controls.Add(this.tlpMain);
			this.kpnlMainBackground.Name = "kpnlMainBackground";
			// 
			// tlp_HttpAction
			// 
			resources.ApplyResources(this.tlp_HttpAction, "tlp_HttpAction");
			this.tlp_HttpAction.Name = "tlp_HttpAction";
			resources.ApplyResources(this.klblHttpAction, "klblHttpAction");
			this.klblHttpAction.Name = "klblHttpAction";
			resources.ApplyResources(this.cmb_HttpAction, "cmb_HttpAction");
			this.cmb_HttpAction.Name = "cmb_HttpAction";
			this.tlp_HttpAction.AutoSize = true;
			this.tlp_HttpAction.BackColor = System.Drawing.Color.Transparent;
			this.tlp_HttpAction.ColumnCount = 2;
			this.tlp_HttpAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlp_HttpAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_HttpAction.Controls.Add(this.klblHttpAction, 0, 0);
			this.tlp_HttpAction.Controls.Add(this.cmb_HttpAction, 1, 0);
			this.tlp_HttpAction.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlp_HttpAction.Location = new System.Drawing.Point(0, 62);
			this.tlp_HttpAction.Margin = new System.Windows.Forms.Padding(0);
			this.tlp_HttpAction.Name = "tlp_HttpAction";
			this.tlp_HttpAction.RowCount = 1;
			this.tlp_HttpAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_HttpAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tlp_HttpAction.Size = new System.Drawing.Size(782, 27);
			this.tlp_HttpAction.TabIndex = 15;
			// 
			// klblHttpAction
			// 
			this.klblHttpAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.klblHttpAction.Location = new System.Drawing.Point(3, 3);
			this.klblHttpAction.Name = "klblHttpAction";
			this.klblHttpAction.Size = new System.Drawing.Size(214, 20);
			this.klblHttpAction.TabIndex = 0;
			this.klblHttpAction.Text = "Http Action";
			this.klblHttpAction.Values.ExtraText = Properties.Resources.Text_FormPromptlistEditor;
			this.klblHttpAction.Values.Image = null;
			this.klblHttpAction.Values.Text = "Http Action";
			// 
			// cmb_HttpAction
			// 
			this.cmb_HttpAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmb_HttpAction.DisplayMember = "Value";
			this.cmb_HttpAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_HttpAction.FormattingEnabled = true;
			this.cmb_HttpAction.Location = new System.Drawing.Point(223, 3);
			this.cmb_HttpAction.Name = "cmb_HttpAction";
			this.cmb_HttpAction.Size = new System.Drawing.Size(556, 21);
			this.cmb_HttpAction.TabIndex = 1;
			this.cmb_HttpAction.ValueMember = "Key";
			// 
			// ProcessSetupForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.kpnlMainBackground);
			this.Name = "ProcessSetupForm";
			this.ShowIcon = false;
			this.khgProcessSettings.Panel.ResumeLayout(false);
			this.khgProcessSettings.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.khgProcessSettings)).EndInit();
			this.tlpCRM_EntityName.ResumeLayout(false);
			this.tlpCRM_EntityName.PerformLayout();
			this.tlpCRM_Operation.ResumeLayout(false);
			this.tlpCRM_Operation.PerformLayout();
			this.tlp_Password.ResumeLayout(false);
			this.tlp_Password.PerformLayout();
			this.tlp_Username.ResumeLayout(false);
			this.tlp_Username.PerformLayout();
			this.tlpCRM_Domain.ResumeLayout(false);
			this.tlpCRM_Domain.PerformLayout();
			this.tlpCRM_OrgName.ResumeLayout(false);
			this.tlpCRM_OrgName.PerformLayout();
			this.tlpCRM_Version.ResumeLayout(false);
			this.tlpCRM_Version.PerformLayout();
			this.pnlCRM_Version.ResumeLayout(false);
			this.tlpCRM_URI.ResumeLayout(false);
			this.tlpCRM_URI.PerformLayout();
			this.tlpLoading.ResumeLayout(false);
			this.tlpLoading.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbaScanning)).EndInit();
			this.tlpWebServiceMethod.ResumeLayout(false);
			this.tlpWebServiceMethod.PerformLayout();
			this.tlpWebServiceType.ResumeLayout(false);
			this.tlpWebServiceType.PerformLayout();
			this.tlpWebServiceURI.ResumeLayout(false);
			this.tlpWebServiceURI.PerformLayout();
			this.tlpProcessTarget.ResumeLayout(false);
			this.tlpProcessTarget.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsParameterSource)).EndInit();
			this.tlpIOSettings.ResumeLayout(false);
			this.tlpIOSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kpnlInput)).EndInit();
			this.kpnlInput.ResumeLayout(false);
			this.tlpInputParams.ResumeLayout(false);
			this.tlpInputParams.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kpnlHeaders)).EndInit();
			this.kpnlHeaders.ResumeLayout(false);
			this.tlpHeaderParams.ResumeLayout(false);
			this.tlpHeaderParams.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdbgParameters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gdbgHeaders)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsCallVariableSource)).EndInit();
			this.tsxInput.ResumeLayout(false);
			this.tsxInput.PerformLayout();
			this.tsxHeader.ResumeLayout(false);
			this.tsxHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kpnlOutput)).EndInit();
			this.kpnlOutput.ResumeLayout(false);
			this.tlpOutputMappings.ResumeLayout(false);
			this.tlpOutputMappings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdbgOutputSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsOutputSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsCallVariableCustomOnly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.kpnlCommandPreview)).EndInit();
			this.kpnlCommandPreview.ResumeLayout(false);
			this.kpnlCommandPreview.PerformLayout();
			this.tlpTesting.ResumeLayout(false);
			this.tlpTesting.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbaExecuting)).EndInit();
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();
			this.tlpInstFormButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kpnlMainBackground)).EndInit();
			this.kpnlMainBackground.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
    }
}
