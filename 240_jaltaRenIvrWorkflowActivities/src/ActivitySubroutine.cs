/*
 * Runs a chosen subroutine as a child workflow of the current call and resumes the parent when
 * that child ends. PerformTask resolves the Subroutine object from SubroutineID, or from a call
 * variable keyed by that ID. It then fetches a cached workflow instance, pushes the child ID on
 * the port, starts the child through RunChildWorkflowService and registers the device to it.
 * ProcessTaskEvent handles the child's completion or termination and uses m_subroutineInstanceId,
 * which PerformTask set, to clean the child up. It then hands the device back to the parent. The
 * designer, theme, toolbox item and validator classes support placing, assigning and checking the
 * activity at design time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Workflow.Activities;


using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Drawing2D;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using jaltaRen.Workflow.Caching;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Activity that starts a subroutine workflow and waits for its completion or termination event
    /// before it succeeds.
    /// </summary>
    [WorkflowSupported(WorkflowType.Voice, WorkflowType.Outbound, WorkflowType.Management)]
    [ToolboxBitmap(typeof(ActivitySubroutine), "Resources.subroutines32x32.png")]
    [ActivityToolboxName("ActivitySubroutine")]
    [ToolboxItem(typeof(ActivityInvokeWorkflowToolboxItem))]
    [Designer(typeof(ActivityInvokeWorkflowDesigner))]
    [ActivityValidator(typeof(ActivitySubroutineValidator))]
    public class ActivitySubroutine : ActivityAsyncTelephony
    {
        #region Member Variables

        /// <summary>
        /// Holds either a subroutine ID or a call-variable ID whose Data holds a subroutine ID.
        /// GetSubroutineName and LoadSubroutineFromVariable both try it in the second role when the
        /// first finds nothing.
        /// </summary>
        private Guid m_subroutineId = Guid.Empty;

        /// <summary>
        /// The resolved business object is not kept with the activity's serialized state.
        /// PerformTask reloads it on every run, and ProcessTaskEvent sets it back to null once the
        /// child ends.
        /// </summary>
        [NonSerialized]
        private Subroutine m_subroutine;

        private string m_subroutineName = string.Empty;

        /// <summary>
        /// Set in ExecuteSubroutine to the started child's instance ID, and read later in
        /// ProcessTaskEvent to clean that child up.
        /// </summary>
        private Guid m_subroutineInstanceId = Guid.Empty;

        /// <summary>
        /// Passed along with the goto target when the child terminates with the goto-callflow
        /// message.
        /// </summary>
        private bool m_resetRepeatCount;

        /// <summary>
        /// Name of the activity to jump to when the child terminates with the goto-callflow
        /// message; reads inside this class use the field directly, without the validation the
        /// property getter does.
        /// </summary>
        private string m_activityName = string.Empty;

        #endregion

        #region Public Properties

        [Browsable(false)]
        public Guid SubroutineID
        {                     
            get
            {
                return m_subroutineId;
            }
            set
            {
                Set<Guid>(ref m_subroutineId, value, "SubroutineID");
            }
        }

        [GlobalizedProperty("SubroutineName", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource", Description = "Desc_Subroutine")]
        [Category("Activity")]
        public string SubroutineName
        {
            get 
            { 
                // The name is derived from SubroutineID on every read, not taken from
                // m_subroutineName; it is empty when the ID matches neither a subroutine nor a
                // call variable.
                return GetSubroutineName(this.SubroutineID); 
            }
            set
            {
                Set<string>(ref m_subroutineName, value, "SubroutineName");
                // Assigning a name also makes it the activity's FriendlyName.
                this.FriendlyName = m_subroutineName;
            }
        }

        [Browsable(true)]
        [GlobalizedProperty("ResetRepeatCount", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource", Description = "Desc_ResetRepeatCountSub")]
        [Category("Goto")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool ResetRepeatCount
        {
            get { return m_resetRepeatCount; }
            set { Set<bool>(ref m_resetRepeatCount, value, "ResetRepeatCount"); }
        }

        /// <summary>
        /// Null until LoadSubroutineBusinessObject or LoadSubroutineFromVariable finds a match, and
        /// null again after the child workflow ends.
        /// </summary>
        private Subroutine Subroutine
        {
            get { return m_subroutine; }
            set { m_subroutine = value; }
        }

        [TypeConverter(typeof(ActivityNameConverter))]
        [Category("Goto")]
        [Browsable(true)]
        [GlobalizedProperty("ActivityName", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource", Description = "Desc_SubroutineGotoActivityName")]
        public string ActivityName
        {
            get
            {
                // Reading this property can change it: the goto list for this activity is
                // refreshed first, and a stored name that is not in the list is reset to empty.
                // For example, a stored "Menu1" with available goto activities {"Main", "Exit"}
                // reads back as "".
                ActivityHelper.SetAvailableGotoActivities(this);
                List<string> availableGotoActivities = ActivityHelper.GetAvailableGotoActivities().ToList();
                if ((ActivityHelper.GetAvailableGotoActivities().Length == 0) || 
                    (!availableGotoActivities.Contains(m_activityName)))
                    Set<string>(ref m_activityName, string.Empty, "ActivityName");

                return m_activityName;
            }
            set
            {
                Set<string>(ref m_activityName, value, "ActivityName");
            }
        }

        #endregion

        #region Constructors

        public ActivitySubroutine()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Tries the subroutine table first and the call-variable table second. The second lookup
        /// runs whenever the first gives no entity or an entity with an empty name, so an ID
        /// belonging to a call variable returns that variable's name.
        /// </summary>
        internal string GetSubroutineName(Guid m_workflowID)
        {
            string itemName = String.Empty;

            IWorkflowEntity workflowEntity = LookUpManager.SubroutineAll[m_workflowID];
            if (workflowEntity != null)
            {
                itemName = workflowEntity.Name;
            }

            if (itemName == String.Empty)
            {
                CallVariable callVariable = LookUpManager.CallVariableAll[m_workflowID];
                if (callVariable != null)
                {
                    itemName = callVariable.Name;
                }
            }

            return itemName;
        }

        protected override void Initialize(IServiceProvider provider)
        {
            base.Initialize(provider);
            // The handler is built from the provider cast to ActivityExecutionContext, so a
            // provider of any other type gives the handler null.
            Handler = new jaltaRen.Workflow.Telephony.Activities.HandlerActivityAsyncTelephony(provider as ActivityExecutionContext);
        }

        /// <summary>
        /// Returns true only after the child workflow has been started. Every failed check returns
        /// false, and any exception is logged with the call record and also yields false.
        /// </summary>
        public override bool PerformTask(ActivityExecutionContext executionContext)
        {
            bool retVal = base.PerformTask(executionContext);
            try
            {
                // If no subroutine has this ID, the Subroutine property keeps whatever it already
                // held.
                LoadSubroutineBusinessObject();

                // When the ID did not resolve directly, it is retried as a call-variable ID. If
                // that also fails, the alarm helper is called with its missing flag set to true
                // and the task fails.
                if (!ValidateActivityProperties())
                {
                    if ( !LoadSubroutineFromVariable(executionContext) )
                    {
                        ActivityHelper.SendVwmMissingCallflowDeviceAlarm((Subroutine == null ? string.Empty : this.SubroutineID.ToString()), ActivityHelper.GetWorkflowName(this), Subroutine == null);
                        return false;
                    }
                }

                // Reaching here means Subroutine is non-null, so the helper receives the
                // SubroutineID string and a missing flag of false.
                ActivityHelper.SendVwmMissingCallflowDeviceAlarm((Subroutine == null ? string.Empty : this.SubroutineID.ToString()), ActivityHelper.GetWorkflowName(this), Subroutine == null);
                
                WorkflowInstanceProvider wfProvider = CacheHelper.GetInstanceProvider(executionContext);
                RunChildWorkflowService runWfService = executionContext.GetService<RunChildWorkflowService>();

                // Both the instance provider and the child-run service must be present before
                // anything is started.
                if (!ValidateWfRuntime(ref wfProvider, ref runWfService))
                    return false;

                IWorkflowCacheConsumer cacheConsumer = Port as IWorkflowCacheConsumer;
                // The port must also act as the cache consumer used to build the instance
                // parameters.
                if (!ValidateCacheConsumer(ref cacheConsumer))
                    return false;

                // Blocks the executing thread for 250 ms before the instance is fetched, so every
                // subroutine start pays this delay.
                System.Threading.Thread.Sleep(250);
                WorkflowInstance subRoutineInstance = GetSubroutineInstance(wfProvider, cacheConsumer);
                
                if (!ValidateInstance(ref subRoutineInstance))
                    return false;

                // From here on, the task's result is whatever ExecuteSubroutine reports.
                retVal = ExecuteSubroutine(runWfService, subRoutineInstance);
            }
            catch (Exception ex)
            {
                retVal = false;
                VwmLogWrapper.Log(ex, TelephonyActivityHelper.GetCallRecord(executionContext));
            }

            return retVal;
        }

        /// <summary>
        /// Builds the instance parameters, logs them at Warn level, then fetches the instance
        /// synchronously. The alarm helper gets the subroutine name and whether the fetch returned
        /// null; the null itself is passed on for ValidateInstance to reject.
        /// </summary>
        private WorkflowInstance GetSubroutineInstance(WorkflowInstanceProvider wfProvider, IWorkflowCacheConsumer cacheConsumer)
        {
            WorkflowInstanceParametersEntity wfInstanceParams = SetupWfInstanceParameters(cacheConsumer);
            Logger.Log(Level.Warn, Port.LoggingToken, string.Format("{0} - Executing Subroutine Workflow [{1}][{2}]", this, Subroutine.Name, wfInstanceParams));
            WorkflowInstance subRoutineInstance = wfProvider.FetchWorkflowInstanceSync(wfInstanceParams);

            ActivityHelper.SendVwmMissingCallflowDeviceAlarm(Subroutine.Name, ActivityHelper.GetWorkflowName(this), subRoutineInstance == null);
            return subRoutineInstance;
        }

        /// <summary>
        /// The order of steps matters. The child ID is stored and pushed on the port, then the
        /// child is run with this workflow's instance ID, message queue and subroutine name, and
        /// only then is the device registered to the child. The device stays with the child until
        /// ProcessTaskEvent registers the parent again.
        /// </summary>
        private bool ExecuteSubroutine(RunChildWorkflowService runWfService, WorkflowInstance subRoutineInstance)
        {
            bool retVal = false;
            try
            {
                Logger.Log(Level.Debug, Port.LoggingToken, string.Format("{0} - Subroutine Workflow [ID:{1}]", this, subRoutineInstance.InstanceId));
                m_subroutineInstanceId = subRoutineInstance.InstanceId;

                if (Port is jaltaRen.Ivr.Workflow.Telephony.WFPortBase)
                    ((jaltaRen.Ivr.Workflow.Telephony.WFPortBase)(Port)).PushInstance(m_subroutineInstanceId);

                ActivityBranchBase currentBranch = ActivityHelper.GetParent<ActivityBranchBase>(this);
                runWfService.RunWorkflow(m_subroutineInstanceId, this.WorkflowInstanceId, MessageQueueName, Subroutine.Name);
                TelephonyServiceManagerSingleton.Instance.RegisterWorkflow(this.DeviceID, m_subroutineInstanceId);
                retVal = true;
            }
            catch (System.Exception t)
            {
                Logger.Log(t);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Fails only on a null instance; the ref argument is never reassigned.
        /// </summary>
        private bool ValidateInstance(ref WorkflowInstance subRoutineInstance)
        {
            bool retVal = true;
            if (subRoutineInstance == null)
            {
                Logger.Log(Level.Warn, Port.LoggingToken, string.Format("{0} - Could not find workflow instance.", this));
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The parameter dictionary carries a single "Port" entry, alongside the cache consumer and
        /// the loaded Subroutine.
        /// </summary>
        private WorkflowInstanceParametersEntity SetupWfInstanceParameters(IWorkflowCacheConsumer cacheConsumer)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["Port"] = Port;

            WorkflowInstanceParametersEntity wfInstanceParams = new WorkflowInstanceParametersEntity(param, cacheConsumer, Subroutine);
            return wfInstanceParams;
        }

        /// <summary>
        /// Fails when the port does not implement IWorkflowCacheConsumer; the logged ID is the raw
        /// SubroutineID.
        /// </summary>
        private bool ValidateCacheConsumer(ref IWorkflowCacheConsumer cacheConsumer)
        {
            bool retVal = true;
            if (cacheConsumer == null)
            {
                Logger.Log(Level.Error, Port.LoggingToken, string.Format("{0} - Could not cast Port as IWorkflowCacheConsumer [{1}]", this, m_subroutineId));
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Valid only when an object is loaded and its ID is not Guid.Empty. When Subroutine is
        /// null, the log shows "true" for IsEmpty; otherwise it shows the loaded ID.
        /// </summary>
        private bool ValidateActivityProperties()
        {
            bool retVal = true;

            if ((this.Subroutine == null) ||
                (this.Subroutine.ID == Guid.Empty))
            {
                Logger.Log(Level.Warn, Port.LoggingToken, string.Format("{0} - Subroutine is not properly associated IsNull: {1}, IsEmpty {2}.", this, Subroutine == null, Subroutine != null ? Subroutine.ID.ToString() : "true"));
                retVal = false;
            }
            
            return retVal;
        }

        /// <summary>
        /// Fails if either service is missing, and the log records which one was null.
        /// </summary>
        private bool ValidateWfRuntime(ref WorkflowInstanceProvider wfProvider, ref RunChildWorkflowService runWfService)
        {
            bool retVal = true;
            if ((wfProvider == null) || (runWfService == null))
            {
                Logger.Log(Level.Warn, Port.LoggingToken, string.Format("{0} - Could not find Runtime Services [InstanceProvider IsNull: {1}, RunWfService IsNull {2}]", this, wfProvider == null, runWfService == null));
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// A lookup that finds nothing leaves the current Subroutine in place and raises no error.
        /// </summary>
        private void LoadSubroutineBusinessObject()
        {
            Subroutine subroutine = Subroutine.GetByID(this.SubroutineID);
            if (subroutine != null)
                this.Subroutine = subroutine;
        }

        /// <summary>
        /// Reads the call record's variable keyed by SubroutineID and casts its Data to Guid, so
        /// Data of any other type throws; PerformTask's catch then turns that into a false result.
        /// The return value always comes from ValidateActivityProperties. So when the variable or
        /// the subroutine is missing, the still-invalid state gives false.
        /// </summary>
        private bool LoadSubroutineFromVariable(ActivityExecutionContext context)
        {
            CallRecord callRecord = TelephonyActivityHelper.GetCallRecord(context);
            ICallVariable callVariable = callRecord.GetVariable(this.SubroutineID);
            if (callVariable != null && callVariable.Data != null)
            {
                Subroutine subroutine = Subroutine.GetByID((Guid)callVariable.Data);
                if (subroutine != null)
                    this.Subroutine = subroutine;
            }
            else
            {
                Logger.Log(Level.Error, Port.LoggingToken, string.Format("{0} - Could not find  Variable for SubroutineID [{1}", this, this.SubroutineID));
            }
            return ValidateActivityProperties();
        }

        /// <summary>
        /// Runs the base handling first and acts further only on the child's completion or
        /// termination events; any other response returns the base result unchanged. An exception
        /// is logged, and the method returns whatever result had been assigned before it.
        /// </summary>
        public override ActivityExecutionResult ProcessTaskEvent(object response, ActivityExecutionContext context)
        {
            ActivityExecutionResult retVal = ActivityExecutionResult.None;
            try
            {
                retVal = base.ProcessTaskEvent(response, context);

                if (response is WorkflowCompletedEventArgs || response is WorkflowTerminatedEventArgs)
                {
                    RunChildWorkflowService runWfService = context.GetService<RunChildWorkflowService>();
                    // Teardown order: clean up the child instance, clear the port's instance, drop
                    // Subroutine so the next run reloads it, and register the device back to this
                    // workflow instance.
                    runWfService.CleanupWorkflow(m_subroutineInstanceId, false);

                    WFPortBase port = TelephonyActivityHelper.GetPort<WFPortBase>(context);
                    port.ClearInstance();

                    Subroutine = null;
                    TelephonyServiceManagerSingleton.Instance.RegisterWorkflow(this.DeviceID, this.WorkflowInstanceId);

                    // Either way the child ended, the activity counts as succeeded; the branch
                    // below only chooses what runs next.
                    retVal = ActivityExecutionResult.Succeeded;

                    // A termination whose exception message equals the goto-callflow constant sets
                    // up a jump to m_activityName, honouring ResetRepeatCount.
                    if (response is WorkflowTerminatedEventArgs && (response as WorkflowTerminatedEventArgs).Exception.Message == ActivityHelper.GotoCallflowInSubroutineConstant)
                    {
                        ActivityHelper.SetGotoActivityWithResetRepeatCountOption(context.Activity, m_activityName, this.ResetRepeatCount);
                    }
                    else
                    {
                        // In every other case, an enclosing branch has its re-execute state
                        // cleared, so the branch continues normally after the subroutine.
                        if (context.Activity.Parent is Ivr.Workflow.Activities.Branch.ActivityBranchBase)
                        {
                            (context.Activity.Parent as Ivr.Workflow.Activities.Branch.ActivityBranchBase).ReExecuteActivity = null;
                            (context.Activity.Parent as Ivr.Workflow.Activities.Branch.ActivityBranchBase).ReExecuteParent = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(ex, TelephonyActivityHelper.GetCallRecord(context));
            }
            return retVal;
        }

        public override void CompleteTask(ActivityExecutionContext context, WorkflowQueue queue)
        {
            base.CompleteTask(context, queue);
        }

        #endregion
    }

    #region ActivitySubroutineDesigner

    /// <summary>
    /// Designer for ActivitySubroutine. It sets the icon, hides Timeout, localizes the property
    /// categories, and adds verbs to open or assign the subroutine.
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityInvokeWorkflowDesignerTheme))]
    public class ActivityInvokeWorkflowDesigner : ActivityBaseDesigner, ISupportedPropertyPage
    {
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            this.SetImage(Ivr.Workflow.Activities.Properties.Resource.subroutines16x16);
        }

        /// <summary>
        /// Timeout is hidden here; the toolbox item creates the activity with Timeout 0. The
        /// "Activity" and "Goto" keys match the Category attributes on ActivitySubroutine and are
        /// mapped to localized names and sorted together with "Auditing".
        /// </summary>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            string[] hiddenProperties = new [] {
                "Timeout",
            };

            ActivityDesignerHelper.HidePropertiesInDesigner(hiddenProperties, properties, GetType());

            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Activity", Ivr.Workflow.Activities.Properties.Resource.CategorySubroutine),
                new KeyValuePair<string,string>("Goto", Ivr.Workflow.Activities.Properties.Resource.CategoryGoto),
                new KeyValuePair<string,string>("Auditing", Ivr.Workflow.Activities.Properties.Resource.CategoryAuditing)
            };

            ActivityDesignerHelper.TranslateAndSortCategories(properties, list);
        }

        #region Methods

        /// <summary>
        /// The base "&amp;Add Branch" verb is hidden. The open verb is visible only when an ID is
        /// assigned and it is not Subroutine.DefaultManagementSubroutineId. The assign verb is
        /// always added.
        /// </summary>
        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();
            ActivityDesignerHelper.HideVerb(Verbs, "&Add Branch");

            ActivityDesignerVerb verb = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Ivr.Workflow.Activities.Properties.Resource.Text_OpenSubroutine , new EventHandler(OnOpenSubroutine));
            verb.Properties[ActivityHelper.IMAGE_KEY] = Ivr.Workflow.Activities.Properties.Resource.subroutines16x16; 

            Verbs.Add(verb);
            ActivitySubroutine activity = this.Activity as ActivitySubroutine;
            verb.Visible = (activity.SubroutineID != Guid.Empty) && (activity.SubroutineID != Subroutine.DefaultManagementSubroutineId);

            ActivityDesignerVerb verbAssign = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Ivr.Workflow.Activities.Properties.Resource.Text_AssignSubroutine, new EventHandler(OnAssignSubroutine));
            Verbs.Add(verbAssign);
        }

        /// <summary>
        /// Raises a global event carrying the SubroutineID; whatever subscribes to the event does
        /// the opening.
        /// </summary>
        protected void OnOpenSubroutine(object sender, System.EventArgs e)
        {
            ActivitySubroutine activity = this.Activity as ActivitySubroutine;
            jaltaRen.Framework.Common.EventBroker.EventBroker.Execute("event://EventBrokerTests/OpenSubroutine", sender, new jaltaRen.Framework.Common.EventBroker.GlobalEventEventArgs(activity.SubroutineID));
        }

        protected void OnAssignSubroutine(object sender, System.EventArgs e)
        {
            ShowPropertyPage(String.Empty, String.Empty, Point.Empty);
        }

        /// <summary>
        /// The three parameters are ignored. Data starts as the current SubroutineID and is raised
        /// with the select event. Afterwards, Data is read as the chosen entity, and its ID and
        /// then its Name are written through property descriptors. Setting the name also updates
        /// FriendlyName.
        /// </summary>
        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {
            jaltaRen.Framework.Common.EventBroker.GlobalEventEventArgs args = new jaltaRen.Framework.Common.EventBroker.GlobalEventEventArgs();
            args.Data = (this.Activity as ActivitySubroutine).SubroutineID;
            jaltaRen.Framework.Common.EventBroker.EventBroker.Execute("event://EventBrokerTests/SelectSubroutine", null, args);
            if (args.Data != null)
            {
                (this.Activity as ActivitySubroutine).PropertyDescriptorCollection["SubroutineID"].SetValue(this.Activity, (args.Data as IEntity).ID);
                (this.Activity as ActivitySubroutine).PropertyDescriptorCollection["SubroutineName"].SetValue(this.Activity, (args.Data as IEntity).Name);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Always false for this designer.
        /// </summary>
        public bool CanShowEditSubMenu
        {
            get
            {
                return false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Blue border at alpha 64 and a forward-diagonal gradient between two light colours, both at
    /// alpha 128.
    /// </summary>
    public class ActivityInvokeWorkflowDesignerTheme : Themes.ActivityBaseDesignerTheme
    {
        public ActivityInvokeWorkflowDesignerTheme(WorkflowTheme theme)
            : base(theme)
        {
            this.BorderColor = Color.FromArgb(64, Color.Blue);
            this.BackgroundStyle = LinearGradientMode.ForwardDiagonal;
            this.BackColorStart = Color.FromArgb(128, 204, 255, 243);
            this.BackColorEnd = Color.FromArgb(128, 229, 255, 249);
        }
    }

    /// <summary>
    /// Serializable toolbox item. The private constructor restores its state through Deserialize
    /// when it is read back.
    /// </summary>
    [Serializable]
    public class ActivityInvokeWorkflowToolboxItem : ActivityToolboxItem
    {
        public ActivityInvokeWorkflowToolboxItem(Type type) : base(type)
        {
        }

        private ActivityInvokeWorkflowToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            Deserialize(si, context);
        }

        /// <summary>
        /// Creates one unassigned activity with timeout 0. Because SubroutineID starts as
        /// Guid.Empty, the validator reports it until a subroutine is assigned.
        /// </summary>
        protected override IComponent[] CreateComponentsCore(IDesignerHost host)
        {
            ActivitySubroutine subroutine = new ActivitySubroutine() { FriendlyName = Ivr.Workflow.Activities.Properties.Resource.NotAssigned, Description = Ivr.Workflow.Activities.Properties.Resource.SubroutineDescription, Timeout = 0 };
            return new IComponent[] { subroutine };
        }
    }

    #endregion

    #region ActivitySubroutineValidator

    /// <summary>
    /// Checks only activities that already have a parent. An empty SubroutineID reports "not
    /// assigned", while a found subroutine with EnableValidationRule false reports "not enabled".
    /// An ID matching no subroutine, such as a call-variable ID, adds no error. Both errors use
    /// number 100, are not warnings, and name the property "WorkflowID".
    /// </summary>
    public class ActivitySubroutineValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection retVal = base.Validate(manager, obj);
            ActivitySubroutine routine = obj as ActivitySubroutine;
            if (routine != null && routine.Parent != null)
            {
                Subroutine subroutine = Subroutine.GetByID(routine.SubroutineID);
                if (routine.SubroutineID == Guid.Empty)
                {
                    ValidationError error = new ValidationError(Ivr.Workflow.Activities.Properties.Resource.SubroutineNotAssigned, 100, false, "WorkflowID");
                    retVal.Add(error);
                }
                else if (subroutine != null && !subroutine.EnableValidationRule)
                {
                    ValidationError error = new ValidationError(Ivr.Workflow.Activities.Properties.Resource.SubroutineNotEnabledForValidation, 100, false, "WorkflowID");
                    retVal.Add(error);
                }
            }
            return retVal;
        }
    }
    #endregion
}
