/*
 * Runs a configured external process from an IVR workflow without blocking the workflow thread,
 * then routes the call by the outcome. Execute resets the return code, registers the timeout, and
 * hands StartProcess to a thread-pool worker. The worker derives Success or Failure from the
 * process result unless a timeout has already set the code, then wakes the workflow instance by
 * enqueueing an item when it is idle. The toolbox item builds the activity with Success, Timeout
 * and Failure branches keyed on those return codes. The designer adds menu verbs and forms for
 * choosing and editing the process and the waiting prompt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms.Design;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using Syncfusion.Windows.Forms.Grid;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Workflow.Caching;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;


namespace jaltaRen.Ivr.Workflow.Activities {
    /// <summary>
    /// Decision activity whose return code, set either by the background process worker or by
    /// HandleTimeout, selects one of its child branches.
    /// </summary>
    [ActivityValidator(typeof(ActivityExecuteValidator))]
    [Designer(typeof(ActivityExecuteDesigner))]
    [ActivityToolboxName(@"ActivityExecute")]
    [ToolboxItem(typeof(ActivityExecuteToolboxItem))]
    [System.Drawing.ToolboxBitmapAttribute(typeof(ActivityExecute), @"Resources.execute32x32.png")]
    [WorkflowSupportedAttribute(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.CASE,
        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.LANGUAGE_SELECT,
        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.STANDARD,
        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.INDICATOR)]
    public class ActivityExecute
        : ActivityDecisionAsyncReturnCode, IAlarmPlay, ITimeoutTrackable {

        #region Private Members

        /// <summary>
        /// Defaults to true, but the WaitForCompletion setter forces it to false whenever waiting
        /// is turned off.
        /// </summary>
        private bool m_cutOffPromptOnExecutionComplete = true;
        /// <summary>
        /// Turning this off also clears the cut-off flag and the waiting prompt; turning it back on
        /// does not restore either.
        /// </summary>
        private bool m_waitForCompletion = true;
        /// <summary>
        /// Never null after construction, because the constructor assigns a plain ExecuteProcess
        /// that the designer later replaces.
        /// </summary>
        private ExecuteProcess m_process;
        private Guid m_waitingForExecutionPromptRefID;

        /// <summary>
        /// Written under lock in HandleTimeout and reset in Execute; GetIsTimeout reads it without
        /// taking the lock.
        /// </summary>
        private bool m_isTimedout;

        #endregion

        #region PublicProperties

        /// <summary>
        /// Get/Sets process to be performed
        /// </summary>
        [
        Browsable(true),
        Category("Activity"),
        GlobalizedProperty(typeof(Properties.Resource),
            Description = "Desc_Process"),
        System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)
        ]
        public ExecuteProcess Process {
            get { return m_process; }
            set { Set(ref m_process, value, "Process"); }
        }

        /// <summary>
        /// Waiting Prompt Ref ID
        /// </summary>
        [
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        GlobalizedProperty(typeof(Properties.Resource),
            Name = "Text_PromptWaitingForExecution",
            Description = "Desc_PromptWaitingForExecution"),
        Category("Prompts")
        ]
        public Guid WaitingForExecutionPromptRefID {
            get { return m_waitingForExecutionPromptRefID; }
            set { Set(ref m_waitingForExecutionPromptRefID, value, "WaitingForExecutionPromptRefID"); }
        }

        /// <summary>
        /// Whether to wait for completeion
        /// </summary>
        [Browsable(true),
        Category("Prompts"),
        GlobalizedProperty(typeof(Properties.Resource),
            Name = "Text_WaitForCompletion",
            Description = "Desc_WaitForCompletion")
        ]
        public bool WaitForCompletion {
            get {
                return m_waitForCompletion;
            }
            set {
                Set(ref m_waitForCompletion, value, "WaitForCompletion");
                // Example: setting WaitForCompletion to false leaves
                // CutOffPromptOnExecutionComplete false and WaitingForExecutionPromptRefID equal
                // to Guid.Empty, so both prompt settings are dropped together.
                if (!value) {
                    CutOffPromptOnExecutionComplete = false;
                    WaitingForExecutionPromptRefID = Guid.Empty;
                }
            }
        }


        /// <summary>
        /// If we should cut off waiting for execution prompt once execution is done
        /// </summary>
        [Browsable(true),
        Category("Prompts"),
        GlobalizedProperty(typeof(Properties.Resource),
            Name = "Text_CutOffPromptOnExecutionComplete",
            Description = "Desc_CutOffPromptOnExecutionComplete"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public bool CutOffPromptOnExecutionComplete {
            get {
                return m_cutOffPromptOnExecutionComplete;
            }
            set { Set(ref m_cutOffPromptOnExecutionComplete, value, "CutOffPromptOnExecutionComplete"); }
        }

        #endregion

        #region Browsable False Properties

        /// <summary>
        /// The execution result to be
        /// </summary>
        [Browsable(false)]
        public ExecutionResult Result { get; set; }

        [Browsable(false)]
        public string WaitingForExecutionPromptName { get; set; }

        [Browsable(false)]
        public PromptTypes PromptType { get; set; }

        [Browsable(false)]
        public Dictionary<Guid, string> PromptMapping {
            get {
                // Builds a new one-entry dictionary on every read; when no prompt is chosen, the
                // key is Guid.Empty and the name may be null.
                Dictionary<Guid, string> rval = new Dictionary<Guid, string>();
                rval.Add(WaitingForExecutionPromptRefID, WaitingForExecutionPromptName);
                return rval;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Construtor
        /// </summary>
        public ActivityExecute()
            : base() {
            // Gives the designer a non-null Process to inspect before any process type has been
            // chosen.
            m_process = new ExecuteProcess();
        }

        #endregion

        #region Initialization method

        protected override void Initialize(System.IServiceProvider provider) {
            base.Initialize(provider);
            ActivityExecutionContext context = provider as ActivityExecutionContext;
            StateMachineCacheService stateMachineCacheService = context.GetService<StateMachineCacheService>();

            // The telephony handler, which is built around the cached Execute state machine, is
            // installed only when the cache service is available; otherwise the handler from the
            // base initialisation stays in place.
            if (stateMachineCacheService != null) {
                ActivityStateMachineExecute stateMachine = stateMachineCacheService.GetStateMachine<ActivityStateMachineExecute>(context);
                Handler = new jaltaRen.Workflow.Telephony.Activities.HandlerActivityAsyncStateTelephony(context, stateMachine);
            }

            base.Initialize(provider);
        }

        #endregion

        public override ActivityExecutionResult HandleTimeout(ActivityExecutionContext context) {
            // Shares this lock with the worker in Execute, so a timeout and a finishing process
            // cannot both assign ReturnCode; whichever takes the lock first decides the branch.
            lock (this) {
                this.ReturnCode = eActivityReturns.Timeout;
                this.m_isTimedout = true;
            }
            return base.HandleTimeout(context);
        }

        /// <summary>
        /// Gets whether the activity has timed out
        /// </summary>
        public bool GetIsTimeout() {
            return this.m_isTimedout;
        }

        #region Executation

        /// <summary>
        /// Abstarct class implementations
        /// </summary>
        /// <returns></returns>
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext) {
            // Resetting to NotSet matters because the worker only writes a result code while the
            // code is still NotSet; a code left over from an earlier run would block it.
            this.ReturnCode = eActivityReturns.NotSet;
            this.m_isTimedout = false;
            TimeoutHelper.RegisterActivityForTimeout(this, executionContext);
            ActivityExecutionStatus status = base.Execute(executionContext);

            // The instance id is read here, on the workflow thread, so the thread-pool worker can
            // find the instance again later without an execution context.
            Guid instanceId = (ActivityHelper.RootActivity(executionContext.Activity) as Telephony.TelephonyWorkflowBase).WorkflowInstanceBaseId;
            StateMachineCacheService stateMachineCacheService = executionContext.GetService<StateMachineCacheService>();
            // Without the state machine cache service no process is started, and only the status
            // from the base Execute is returned.
            if (stateMachineCacheService != null) {
                ActivityStateMachineExecute stateMachine = stateMachineCacheService.GetStateMachine<ActivityStateMachineExecute>(executionContext);
                // Marks the shared state machine before the worker is queued, so the start is
                // recorded even if the worker has not yet run.
                stateMachine.ProcessStarted = true;
                // The logging token and call record are taken from the execution context now
                // because the worker runs outside it.
                Framework.Common.Logging.Token token = ActivityHelper.GetLoggingToken(executionContext);
                CallRecord callRecord = TelephonyActivityHelper.GetCallRecord(executionContext);
                // The worker runs the process, flags completion on the state machine, sets the
                // return code, and then notifies the workflow, in that order, so the code is final
                // before the workflow resumes.
                System.Threading.ThreadPool.QueueUserWorkItem((o) => {
                    this.StartProcess(token, callRecord);
                    stateMachine.ProcessCompleted = true;
                    // Decision rule when no timeout has happened: a null Result gives Failure, a
                    // Result with errors gives Failure, and any other Result gives Success. If
                    // HandleTimeout already set Timeout, the code is left unchanged.
                    lock (this) if (this.ReturnCode == eActivityReturns.NotSet) {
                        if (this.Result != null) {
                            if (this.Result.HasErrors)
                                this.ReturnCode = eActivityReturns.Failure;
                            else
                                this.ReturnCode = eActivityReturns.Success;
                        } else
                            this.ReturnCode = eActivityReturns.Failure;
                    }
                    // The workflow is woken by an item enqueued on the "Activity Message Queue"
                    // once it is idle; if the instance can no longer be found, nothing is
                    // enqueued.
                    WorkflowInstance instance = jaltaRen.Workflow.Telephony.RuntimeServices.TelephonyServiceWorkflowInstanceManager.Instance.GetWorkflowInstance(WorkflowRuntimeSingleton.Runtime, instanceId);
                    if (instance != null)
                        instance.EnqueueItemOnIdle("Activity Message Queue", new ExecutionProcessWaitingEventArgs(), null, null);
                });
            }

            // The status comes from the base Execute, not from the process, because the process
            // result arrives later through the worker.
            return status;
        }

        /// <summary>
        /// Runs synchronously on the calling thread; Execute calls it from the thread-pool worker
        /// and reads Result once it returns.
        /// </summary>
        public void StartProcess(Token token, CallRecord callRecord) {
            Logger.Log(Level.INFORMATION, TelephonyActivityHelper.GetLoggingToken(Port.DeviceID),
                String.Format("{0} <{1}> - Start Executing Process [{2}].", this.ToString(), Process.GetType().Name, Process.DisplayCommandString));
            // The call record is attached to the process before Execute so the process can use
            // call data while it runs.
            Process.CallRecord = callRecord;
            // WaitForCompletion and this activity are passed to the process, and the returned
            // ExecutionResult is kept in Result for the return-code decision.
            Result = Process.Execute(false, WaitForCompletion, token, this);
            if (Result.HasErrors) {
                Logger.Log(Level.WARNING, TelephonyActivityHelper.GetLoggingToken(Port.DeviceID),
                     String.Format("{0} <{1}> - Executing Process Completed with Errors [{2}].", this.ToString(), Process.GetType().Name, Process.DisplayCommandString));
                // Each error in the result is logged as its own warning after the summary line.
                Result.Errors.ForEach(err => Logger.Log(Level.WARNING, TelephonyActivityHelper.GetLoggingToken(Port.DeviceID),
                    String.Format("{0} <{1}>   - Exception: {2}", this.ToString(), Process.GetType().Name, err.Message)));
            } else
                Logger.Log(Level.INFORMATION, TelephonyActivityHelper.GetLoggingToken(Port.DeviceID),
                    String.Format("{0} <{1}> - Executing Process Completed [{2}].", this.ToString(), Process.GetType().Name, Process.DisplayCommandString));
        }

        #endregion

    }

    /// <summary>
    /// ToolboxItem for the Execute Activity
    /// </summary>
    [Serializable]
    public class ActivityExecuteToolboxItem
        : ActivityToolboxItem {

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="type"></param>
        public ActivityExecuteToolboxItem(Type type)
            : base(type) { }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        private ActivityExecuteToolboxItem(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base() { Deserialize(info, context); }

        /// <summary>
        /// Override CreateComponent Method
        /// </summary>
        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost) {
            // Gives a newly dropped activity its localized name, description and a default Timeout
            // value of 20000.
            ActivityExecute ae = new ActivityExecute {
                FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameExecute,
                Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ExecuteDescription,
                Timeout = 20000
            };

            // Success
            ActivityBranchSuccessBase branchSuccess = new ActivityBranchSuccessBase(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameSuccess,
                jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameSuccess,
                jaltaRen.Ivr.Workflow.Activities.Properties.Resource.SuccessDescription) {
                    ID = Guid.NewGuid(),
                    Condition = new ConditionActivityReturnCode(new List<eActivityReturns> { eActivityReturns.Success })
                };
            // Each branch's condition lists the return codes that select it; UnKnown goes to the
            // Failure branch together with Failure.
            ae.Activities.Add(branchSuccess);

            // Timeout
            ActivityBranchTimeoutBase branchTimeout = new ActivityBranchTimeoutBase {
                ID = Guid.NewGuid(),
                Condition = new ConditionActivityReturnCode(new List<eActivityReturns> { eActivityReturns.Timeout }),
            };
            ae.Activities.Add(branchTimeout);

            // Failure
            ActivityBranchFaultBase branchWrongChoice = new ActivityBranchFaultBase(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Failure,
                jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Failure,
                jaltaRen.Ivr.Workflow.Activities.Properties.Resource.FailureDescription) {
                    ID = Guid.NewGuid(),
                    Condition = new ConditionActivityReturnCode(new List<eActivityReturns> {
                        eActivityReturns.Failure,
                        eActivityReturns.UnKnown
                    })
                };
            ae.Activities.Add(branchWrongChoice);

            // The activity is returned as the only component, with its three branches already
            // attached as children.
            return new IComponent[1] { ae };
        }
    }

    /// <summary>
    /// Designer for the Execute activity; it replaces the generic add-branch verb with process and
    /// prompt verbs and opens the editing forms.
    /// </summary>
    [ActivityDesignerTheme(typeof(CompositeDesignerTheme))]
    public class ActivityExecuteDesigner : ActivityDecisionDesigner {

        #region MemberVariables

        /// <summary>
        /// Kept as a field so ShouldEditMenuBeVisible can show or hide it each time the verbs are
        /// read.
        /// </summary>
        ActivityDesignerVerb processEdit;

        #endregion

        #region Initialize Methods

        protected override void Initialize(Activity activity) {
            base.Initialize(activity);
            SetImage(Properties.Resource.execute32x32);
        }

        #endregion

        #region Menu Methods

        public override void CreateActivityVerbs() {
            base.CreateActivityVerbs();

            // Remove the Add Branch
            var conditionVerb = Verbs.OfType<ActivityDesignerVerb>().DefaultIfEmpty(null)
                .SingleOrDefault(v => v.Properties["Text"].ToString().Equals(ActivityDesignerHelper.AddBranch_Verb));
            // The three branches are fixed by the toolbox item, so the inherited add-branch verb
            // is taken off the menu.
            if (conditionVerb != null) Verbs.Remove(conditionVerb);


            // Add the menu
            // wait for process to complete
            ActivityDesignerVerb prompts = new ActivityDesignerVerb(this, DesignerVerbGroup.View, Properties.Resource.Text_PromptWaitingForExecution, ShowProcessSetupForm);
            // In each submenu entry, the third and fourth strings are the ones ShowPropertyPage
            // later compares against its type and value arguments to decide what to open.
            prompts.Properties["WaitingPrompt1"] = new SubMenuVerb(Properties.Resource.Text_QuickAddPrompts, this, "WaitingForExecutionPromptRefID", "QuickAdd");
            prompts.Properties["WaitingPrompt2"] = new SubMenuVerb(Properties.Resource.Text_AddNewPrompts, this, "WaitingForExecutionPromptRefID", "AddNew");
            prompts.Properties["WaitingPrompt3"] = new SubMenuVerb(Properties.Resource.Text_ExistingPrompts, this, "WaitingForExecutionPromptRefID", "ExistingPrompt");
            prompts.Properties["WaitingPrompt4"] = new SubMenuVerb(Properties.Resource.Text_AddVariableToPrompt, this, "WaitingForExecutionPromptRefID", "AddVariableToPrompt");
            prompts.Properties["WaitingPrompt5"] = new SubMenuVerb(Properties.Resource.Text_ClearPrompts, this, "WaitingForExecutionPromptRefID", "ClearPrompt");
            prompts.Properties[ActivityHelper.IMAGE_KEY] = Properties.Resource.playMessage32x32;

            // Opens the current process for editing; its visibility depends on the process having
            // a Target.
            processEdit = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Properties.Resource.Text_EditProcess, OnEditProcess);
            processEdit.Properties[ActivityHelper.IMAGE_KEY] = Properties.Resource.execute32x32;

            ActivityDesignerVerb editProcess = new ActivityDesignerVerb(this, DesignerVerbGroup.View, Properties.Resource.Text_NewProcess, ShowProcessSetupForm);
            // Each entry carries the value that ShowPropertyPage maps to a new process of the
            // matching kind.
            editProcess.Properties["EditProcess1"] = new SubMenuVerb(Properties.Resource.Executable, this, "Process", "AddProcess_Executable");
            editProcess.Properties["EditProcess2"] = new SubMenuVerb(Properties.Resource.PowerShellScript, this, "Process", "AddProcess_PowerShell");
            editProcess.Properties["EditProcess4"] = new SubMenuVerb(Properties.Resource.WebService, this, "Process", "AddProcess_WebService");
            editProcess.Properties["EditProcess5"] = new SubMenuVerb(Properties.Resource.CrmService, this, "Process", "AddProcess_CrmService");
            editProcess.Properties[ActivityHelper.IMAGE_KEY] = Properties.Resource.execute32x32;

            // The verbs are added after the inherited ones, in the order edit, new process, then
            // waiting prompt.
            Verbs.Add(processEdit);
            Verbs.Add(editProcess);
            Verbs.Add(prompts);
        }

        protected override void PreFilterProperties(System.Collections.IDictionary properties) {
            base.PreFilterProperties(properties);
            // Replaces the raw category names used in the property attributes with localized
            // display names and sorts them.
            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>> {
                new KeyValuePair<string, string> ("Activity", Properties.Resource.CategoryDBQuery), 
				new KeyValuePair<string, string> ("Prompts", Properties.Resource.CategoryConnSettings), 
				new KeyValuePair<string, string> ("Reporting", Properties.Resource.CategoryReporting), 
                new KeyValuePair<string, string> ("Misc", Properties.Resource.CategoryMisc),
                new KeyValuePair<string, string> ("Auditing", Properties.Resource.CategoryAuditing)
            });
        }

        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e) {
            // Double-clicking does the same as the edit verb, including the error box when there
            // is nothing to edit.
            OnEditProcess(this, new System.EventArgs());
        }

        private void OnEditProcess(object sender, System.EventArgs e) {
            var activity = Activity as ActivityExecute;
            // Editing is allowed only when a process with a Target exists. The form gets a clone,
            // so cancelling leaves the activity unchanged, and OK stores the edited process
            // through the property descriptor, the same path the property grid uses.
            if (activity.Process != null && activity.Process.Target != null) {
                ProcessSetupForm processSetupForm = new ProcessSetupForm(
                                (Activity as ActivityExecute).Process.Clone(),
                                (Activity as ActivityExecute).FriendlyName
                            );
                if (processSetupForm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    (Activity as ActivityExecute).PropertyDescriptorCollection["Process"].SetValue(Activity, processSetupForm.Process);
                }
            }
            else {
                System.Windows.Forms.MessageBox.Show(Properties.Resource.NoEditExecute_Description,
                    Properties.Resource.NoEditExecute_Title,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void ShowProcessSetupForm(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Returns false when the verb has not been created yet or there is no process. Otherwise
        /// the verb's visibility is set to whether the process has a Target, and that same value is
        /// returned.
        /// </summary>
        private bool ShouldEditMenuBeVisible() {
            bool visible = false;
            if (processEdit != null && (Activity as ActivityExecute).Process != null) {
                visible = ((Activity as ActivityExecute).Process.Target == null) ? false : true;
                processEdit.Visible = visible;
            }
            return visible;
        }

        /// <summary>
        /// Every read of Verbs refreshes the edit verb's visibility first, so the menu reflects the
        /// current process.
        /// </summary>
        protected override ActivityDesignerVerbCollection Verbs {
            get {
                ShouldEditMenuBeVisible();
                return base.Verbs;
            }
        }

        public override void ShowPropertyPage(string value, string type, System.Drawing.Point point) {
            // The prompt dialog receives currentType by reference, starting at Unknown. A null
            // result, such as a cancelled dialog, leaves the stored prompt id, name and type
            // unchanged.
            if (type == "WaitingForExecutionPromptRefID") {
                PromptTypes currentType = PromptTypes.Unknown;
                IEntity result = ActivityDesignerHelper.LaunchPromptOption(value, ref currentType);
                if (result != null) {
                    (Activity as ActivityExecute).PropertyDescriptorCollection["WaitingForExecutionPromptRefID"].SetValue(Activity, result.ID);
                    (Activity as ActivityExecute).WaitingForExecutionPromptName = result.Name;
                    (Activity as ActivityExecute).PromptType = currentType;
                }
            } else if (type == "Process") {
                ProcessSetupForm processSetupForm;
                // The value picks which process kind a new process is created as; any other value
                // edits a clone of the existing process.
                if (value == "AddProcess_Executable")
                    processSetupForm = new ProcessSetupForm(
                        new ExecuteProcessExecutable(),
                        (Activity as ActivityExecute).FriendlyName
                    );
                else if (value == "AddProcess_PowerShell")
                    processSetupForm = new ProcessSetupForm(
                        new ExecuteProcessPowerShell(),
                        (Activity as ActivityExecute).FriendlyName
                    );
                else if (value == "AddProcess_WebService")
                    processSetupForm = new ProcessSetupForm(
                        new ExecuteProcessWebService(),
                        (Activity as ActivityExecute).FriendlyName
                    );
                else if (value == "AddProcess_CrmService")
                    processSetupForm = new ProcessSetupForm(
                        new ExecuteProcessCrm(),
                        (Activity as ActivityExecute).FriendlyName
                    );
                else
                    processSetupForm = new ProcessSetupForm(
                        (Activity as ActivityExecute).Process.Clone(),
                        (Activity as ActivityExecute).FriendlyName
                    );

                // Only OK replaces the Process property; a new process that is cancelled is
                // discarded.
                if (processSetupForm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    (Activity as ActivityExecute).PropertyDescriptorCollection["Process"].SetValue(Activity, processSetupForm.Process);
                }
            }
        }

        /// <summary>
        /// The edit submenu shows under the same condition as the edit verb, and checking it also
        /// updates that verb's visibility.
        /// </summary>
        public override bool CanShowEditSubMenu {
            get {
                return ShouldEditMenuBeVisible();   
            }
        }

        #endregion
    }

}
