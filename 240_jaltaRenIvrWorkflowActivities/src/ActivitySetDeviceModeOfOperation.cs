/*
 * Changes the mode of operation (a PortState) of telephony devices while a call runs. The device
 * number is read from a call variable and resolved to a hunt group, a port extension, or the
 * members of an extension group. The new state is then applied to every device found. The toolbox
 * item creates the activity with a fixed success branch and failure branch. The designer keeps a
 * checked "select mode" submenu in step with the ModeOfOperation property, and the validator
 * requires an input variable to be set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Decisions.Branch;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Collections.ObjectModel;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using System.Workflow.ComponentModel.Design;
using System.ComponentModel.Design;

using PortState = Elderix.Routing.Workflow.Common.Telephony.PortState;
namespace jaltaRen.Ivr.Workflow.Activities
{
    [ToolboxBitmap(typeof(ActivitySetDeviceModeOfOperation), "Resources.setDeviceModeOfOperation32x32.png")]
    [ActivityToolboxName("ActivitySetDeviceModeOfOperation")]
    [Designer(typeof(ActivitySetDeviceModeOfOperationDesigner))]
    [ActivityValidator(typeof(ActivitySetDeviceModeOfOperationValidator))]
    [WorkflowSupportedAttribute(WorkflowType.Call)]
    [ToolboxItem(typeof(ActivitySetDeviceModeOfOperationToolboxItem))]
    public class ActivitySetDeviceModeOfOperation : ActivityDecisionReturnCode
    {
        #region Member Variables
        /// <summary>
        /// Holds the devices resolved by the most recent Execute. Each run replaces the list, so
        /// Devices only reflects the last call handled.
        /// </summary>
        private List<IModeOfOperation> mDevices;
        /// <summary>
        /// Name of the call variable whose data is taken as the device number at run time. The
        /// designer sets it together with mInputVariableRefId.
        /// </summary>
        private string mInputVariable = string.Empty;
        /// <summary>
        /// ID of the call variable entity picked in the designer. It is passed to the selection
        /// event so the current choice can be shown.
        /// </summary>
        private Guid mInputVariableRefId = Guid.Empty;
        private PortState mModeOfOperation;
        /// <summary>
        /// Chooses the lookup strategy in getModeOfOperationDevice. Unknown tries every kind of
        /// device in turn.
        /// </summary>
        private eSetDeviceModeOfOperationType mDeviceType;
        #endregion Member Variables

        #region Constructor
        public ActivitySetDeviceModeOfOperation()
        {        
            mDevices = new List<IModeOfOperation>();
        }
        #endregion Constructor

        #region Properties

        #region InputVariableRefId + InputVariable
        [Browsable(false)]
        public Guid InputVariableRefId
        {
            get { return mInputVariableRefId; }
            set { Set(ref mInputVariableRefId, value, "InputVariableRefId"); }
        }

        [Browsable(true)]
        [GlobalizedProperty("InputVariable", Name = "Text_InputVariable", Description = "Desc_InputVariable", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        [Category("Activity")]
        public string InputVariable
        {
            get { return mInputVariable; }
            set { Set(ref mInputVariable, value, "InputVariable"); }
        }
        #endregion InputVariableRefId + InputVariable

        #region DeviceType
        [Category("Activity")]
        [Browsable(true)]
        [GlobalizedProperty("DeviceType", Description = "Desc_DeviceType", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        public eSetDeviceModeOfOperationType DeviceType
        {
            get { return mDeviceType; }
            set { Set(ref mDeviceType, value, "DeviceType"); }
        }
        #endregion DeviceType

        #region ModeOfOperation
        [GlobalizedProperty("ModeOfOperation", Description = "Desc_ModeOfOperation", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        [Browsable(true)]
        [Category("Activity")]
        public PortState ModeOfOperation
        {
            get { return mModeOfOperation; }
            set { Set(ref mModeOfOperation, value, "ModeOfOperation"); }
        }

        #endregion ModeOfOperation
        #region Devices
        [Browsable(false)]
        public List<IModeOfOperation> Devices
        {
            get { return mDevices; }
        }
        #endregion Devices

        #endregion

        #region Overrides
        /// <summary>
        /// Any exception while resolving or updating devices is logged against the call record and
        /// swallowed. Control then always falls through to base.Execute, so the success or failure
        /// branch is chosen by the base class and its conditions, not by this try block.
        /// </summary>
        protected override System.Workflow.ComponentModel.ActivityExecutionStatus Execute(System.Workflow.ComponentModel.ActivityExecutionContext executionContext)
        {
            Logger.Log(Level.Debug, Port.LoggingToken, string.Format("{0} - Executing...", this));
            try
            {
                // Replaces the device list from the previous run. An unreadable variable yields an
                // empty number, which is still used for matching.
                mDevices = getModeOfOperationDevice(getDeviceDNFromInputVariable());

                Logger.Log(Level.Info, TelephonyActivityHelper.GetLoggingToken(executionContext),
                    string.Format("{0} - Found {1} Device(s) to Alter Mode Of Operation to {2}.", this, mDevices.Count, ModeOfOperation));

                // Applies the configured state to every resolved device in one call. An empty list
                // still reaches this call.
                TelephonyActivityHelper.UpdatePortState(executionContext, mDevices, ModeOfOperation);
            }
            catch (Exception exc)
            {
                VwmLogWrapper.Log(exc, TelephonyActivityHelper.GetCallRecord(executionContext));
            }

            return base.Execute(executionContext);
        }
        #endregion Overrides

        #region Methods
        /// <summary>
        /// Resolves the number to devices according to DeviceType. For Unknown, a single hunt group
        /// wins over a single extension, and only if neither matches are extension group members
        /// used. HuntGroup and Extension search only their own kind. Any other type value returns
        /// an empty list. For example, with Unknown and digits "2001" that match no hunt group
        /// Reporting and no extension Dialable, the result is the members of the first extension
        /// group reporting as "2001".
        /// </summary>
        private List<IModeOfOperation> getModeOfOperationDevice(string userDigits)
        {
            List<IModeOfOperation> devices = new List<IModeOfOperation>();

            if (mDeviceType == eSetDeviceModeOfOperationType.Unknown)
            {
                //Attempt to get a Hunt Group
                IModeOfOperation device = getHuntGroup(userDigits);


                //Attempt to get an Extension
                if (device == null)
                {
                    device = getExtension(userDigits);
                }

                if (device != null)
                {
                    devices.Add(device);
                }
                else
                {
                    // Here the fresh list is replaced by the group members. If no group matches,
                    // the result is still an empty list, never null.
                    devices = getExtensionGroupDevices(userDigits);
                }
            }
            else if(mDeviceType == eSetDeviceModeOfOperationType.HuntGroup)
            {
                IModeOfOperation device = getHuntGroup(userDigits);
                if (device != null)
                {
                    devices.Add(device);
                }
            }
            else if (mDeviceType == eSetDeviceModeOfOperationType.Extension)
            {
                IModeOfOperation device = getExtension(userDigits);
                if (device != null)
                {
                    devices.Add(device);
                }
            }

            return devices;
        }


        /// <summary>
        /// Matches the number against each hunt group's Reporting value and returns the first
        /// match. A failed load is logged and treated as no match (null), so the Unknown path can
        /// go on to extensions.
        /// </summary>
        private IModeOfOperation getHuntGroup(string number)
        {
            try
            {
                HuntGroupCollection huntGroups = HuntGroupCollection.GetAll();

                return huntGroups.FindAll(p => number == p.Reporting).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// Loads only extensions flagged as ports, keeps those whose Dialable equals the number,
        /// and passes them through SetPortCallflowToDbValue before taking the first. On an
        /// exception the result stays null, because device is never assigned.
        /// </summary>
        private IModeOfOperation getExtension(string number)
        {
            IModeOfOperation device = null;
            List<Extension> extensions;
            try
            {
                //LookUp Extension
                ExtensionCollection extColl = new ExtensionCollection().WhereIsPort().Load();
                extensions = extColl.FindAll(p => number == p.Dialable);
                return TelephonyActivityHelper.SetPortCallflowToDbValue(extensions).FirstOrDefault();

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return device;
        }

        /// <summary>
        /// Unlike the two lookups above, this one has no try/catch, so a failure here propagates to
        /// the catch in Execute. Only the first group with a matching Reporting value is used, even
        /// if several match.
        /// </summary>
        private List<IModeOfOperation> getExtensionGroupDevices(string number)
        {
            List<IModeOfOperation> devices = new List<IModeOfOperation>();

            //Lookup ExtensionGroups
            List<ExtensionGroup> extGroups = ExtensionGroupCollection.GetAll().FindAll(p => number == p.Reporting);

            //Get the first one.
            ExtensionGroup extGroup1 = extGroups.FirstOrDefault();
            if (extGroup1 != null)
            {
                //Load the members.
                extGroup1.LoadMembers();
                //Cast as IModeOfOperation

                devices.AddRange(extGroup1.Members.FindAll(ext => ext.IsVWMExtensionType()).OfType<IModeOfOperation>());
            }


            return devices;
        }

        /// <summary>
        /// Returns the text of the input variable's data. When the port, call record or variable is
        /// missing, it logs at Info level and returns an empty string rather than throwing.
        /// </summary>
        private string getDeviceDNFromInputVariable()
        {
            string devicenumber = string.Empty;
            //Get the DialedNumber
            if (Port != null && Port.CallRecord != null)
            {
                CallVariable callVar = Port.CallRecord.GetVariable(mInputVariable) as CallVariable;
                if (callVar != null)
                {
                    devicenumber = callVar.Data.ToString();
                }
                else
                {
                    Logger.Log(Level.Info, Port.LoggingToken, string.Format("{0} - Failure, cannot get call variable {1}", this, mInputVariable));
                }
            }
            else
            {
                Logger.Log(Level.Info, Port.LoggingToken, string.Format("{0} - Failure, cannot find port or its callrecord.", this));
            }
            return devicenumber;
        }
        #endregion Methods
    }

    [Serializable]
    public class ActivitySetDeviceModeOfOperationToolboxItem : ActivityToolboxItem
    {
        #region Constructor
        /// <summary>
        /// Used when the activity type is registered in the toolbox.
        /// </summary>
        public ActivitySetDeviceModeOfOperationToolboxItem(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Deserialization constructor required because the item is [Serializable]; it restores
        /// state through the base Deserialize.
        /// </summary>
        private ActivitySetDeviceModeOfOperationToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            this.Deserialize(si, context);
        }
        #endregion Constructor

      
        /// <summary>
        /// Builds a new activity already holding its two fixed branches. The success branch is
        /// guarded by ConditionSetDeviceModeOfOperation, and the failure branch derives from the
        /// fault branch base. The designer below forbids adding or removing branches, so this
        /// layout is the only one a dropped activity can have.
        /// </summary>
        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            return new IComponent[]
            {
                new ActivitySetDeviceModeOfOperation()
                {  
                    #region Decisions - Composite
                    FriendlyName = Resource.ActivitySetDeviceModeOfOperation,
                    Description = Resource.EmergencyDescription,

                    #region Branches
                    Activities =
                    {
                        new ActivityBranchNormal(Resource.nameSuccess, Resource.nameSuccess, Resource.SuccessDescription)
                        {                                      
                            Condition = new ConditionSetDeviceModeOfOperation()
                        },
                        new ActivityBranchFaultBase(Resource.Failure, Resource.Failure, Resource.FailureDescription)
                    }
                     #endregion Branches

                    #endregion Decisions - Composite
                }
            };
 }
    }

    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivitySetDeviceModeOfOperationDesigner : ActivityDecisionDesigner, ISupportedPropertyPage
    {
        /// <summary>
        /// Cached reference to the "select mode" verb, looked up again on each mode change in
        /// ShowPropertyPage.
        /// </summary>
        private ActivityDesignerVerb mSelectModeOfOperationVerb;

        /// <summary>
        /// Detaches the handler attached in Initialize so the activity no longer calls back into a
        /// disposed designer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ((this.Activity as IActivityBase) as INotifyPropertyChanged).PropertyChanged -= ActivitySetDeviceModeOfOperationDesigner_PropertyChanged;
            base.Dispose(disposing);
        }


        /// <summary>
        /// Subscribes to the activity's property changes, then fires the handler once by hand so
        /// the submenu checkmark matches the stored ModeOfOperation from the start.
        /// </summary>
        protected override void Initialize(System.Workflow.ComponentModel.Activity activity)
        {
            base.Initialize(activity);
            this.SetImage(Resource.setDeviceModeOfOperation32x32);

            (((IActivityBase)activity) as INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ActivitySetDeviceModeOfOperationDesigner_PropertyChanged);

            ActivitySetDeviceModeOfOperationDesigner_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ModeOfOperation"));
        }

        /// <summary>
        /// Reacts only to ModeOfOperation changes. It passes the current enum name as the value so
        /// ShowPropertyPage can check the matching submenu entry.
        /// </summary>
        void ActivitySetDeviceModeOfOperationDesigner_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ModeOfOperation")
            {
                this.ShowPropertyPage(((this.Activity as ActivitySetDeviceModeOfOperation).ModeOfOperation).ToString(),
                    e.PropertyName,
                    new System.Drawing.Point(0, 0));
            }
        }

        public override bool CanExpandCollapse
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Together with CanRemoveActivities, OnCreateNewBranch and the hidden "&amp;Add Branch"
        /// verb, this keeps the branch set created by the toolbox item unchanged.
        /// </summary>
        public override bool CanInsertActivities(HitTestInfo insertLocation, ReadOnlyCollection<Activity> activitiesToInsert)
        {
            return false;
        }

        public override bool CanRemoveActivities(ReadOnlyCollection<Activity> activitiesToRemove)
        {
            return false;
        }

        protected override System.Workflow.ComponentModel.CompositeActivity OnCreateNewBranch()
        {
            return null;
        }

        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            //Not Allowed. You will get a branch error if you add them.
        }


        /// <summary>
        /// Adds a View verb with one submenu entry per PortState name, keyed by that name.
        /// ShowPropertyPage relies on these keys equalling Enum names when it looks up
        /// Properties[value] and calls Enum.Parse.
        /// </summary>
        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();
            ActivityDesignerHelper.HideVerb(this.Verbs, "&Add Branch");
            ActivityDesignerVerb lModeOfOperationVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.View, Resource.Text_SelectModeOfOperation, OnSelectModeOfOperationClick);
            List<string> lModes = Enum.GetNames(typeof(PortState)).ToList();
            lModes.ForEach(aMode =>
            {
                lModeOfOperationVerb.Properties[aMode] = new SubMenuVerb(aMode.ToString(), this, "ModeOfOperation", aMode);
            });
            //Add  to designer                
            this.Verbs.Add(lModeOfOperationVerb);
        }

        protected void OnSelectModeOfOperationClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps the property grid categories to localized titles, with the "Activity" category
        /// shown under this activity's own heading.
        /// </summary>
        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);
            ActivityDesignerHelper.TranslateAndSortCategories(
                properties,
                new List<KeyValuePair<string, string>>()
                {                    
                    new KeyValuePair<string, string>("Activity", Resource.CategorySetDeviceModeOfOperation),                    
                    new KeyValuePair<string, string>("Reporting", Resource.CategoryReporting),
                    new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing)
                }
                );
            
        }

       
        /// <summary>
        /// Shows the property page.
        /// </summary>
        /// <param name="value">The value that was clicked.</param>
        /// <param name="type">The type that was clicked.</param>
        /// <param name="pageLocation">The page location.</param>
        public override void ShowPropertyPage(string value, string type, System.Drawing.Point pageLocation)
        {
            // Raises a broker event asking for a call variable, seeded with the current reference
            // ID. If a selection comes back in Data, both the ID and the name are written through
            // property descriptors. If nothing is chosen, the existing values are left alone.
            if (type == "InputVariable")
            {
                GlobalEventEventArgs evtArgs = new GlobalEventEventArgs((this.Activity as ActivitySetDeviceModeOfOperation).InputVariableRefId);
                EventBroker.Execute("event://EventBrokerTests/SelectCallVariable", null, evtArgs);
                if (evtArgs.Data != null)
                {
                    (this.Activity as ActivitySetDeviceModeOfOperation).PropertyDescriptorCollection["InputVariableRefId"].SetValue(this.Activity, (evtArgs.Data as IEntity).ID);
                    (this.Activity as ActivitySetDeviceModeOfOperation).PropertyDescriptorCollection["InputVariable"].SetValue(this.Activity, (evtArgs.Data as IEntity).Name);
                }
            }
            else if (type == "ModeOfOperation")
            {
                // Finds the submenu verb by its localized text, so the lookup depends on the same
                // resource string used in CreateActivityVerbs.
                mSelectModeOfOperationVerb = null;

                foreach (ActivityDesignerVerb verb in this.Verbs)
                {
                    if (verb.Text == Resource.Text_SelectModeOfOperation)
                    {
                        mSelectModeOfOperationVerb = verb; break;
                    }
                }

                if (mSelectModeOfOperationVerb != null)
                {
                    // Clears every checkmark first, so that only the entry for the new value ends
                    // up checked.
                    foreach (var key in mSelectModeOfOperationVerb.Properties.Keys)
                    {
                        SubMenuVerb aVerb = mSelectModeOfOperationVerb.Properties[key] as SubMenuVerb;
                        if (aVerb != null)
                        {
                            aVerb.CheckedItem = false;
                        }
                    }

                    (mSelectModeOfOperationVerb.Properties[value] as SubMenuVerb).CheckedItem = true;

                    // The selected entry's text becomes the FriendlyName, and the enum value
                    // parsed from the key is stored back into ModeOfOperation through the property
                    // descriptor.
                    if ((this.Activity as ActivitySetDeviceModeOfOperation).PropertyDescriptorCollection != null)
                    {
                        //Update the Activity's friendlyname for reporting/debugging purposes        
                        (this.Activity as ActivitySetDeviceModeOfOperation).PropertyDescriptorCollection["FriendlyName"].SetValue((this.Activity as ActivitySetDeviceModeOfOperation), (mSelectModeOfOperationVerb.Properties[value] as SubMenuVerb).Text);

                        (this.Activity as ActivitySetDeviceModeOfOperation).PropertyDescriptorCollection[type].SetValue((this.Activity as ActivitySetDeviceModeOfOperation), Enum.Parse(typeof(PortState), value));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs at design and compile time, in addition to the base activity validation.
    /// </summary>
    public class ActivitySetDeviceModeOfOperationValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection errors = base.Validate(manager, obj);
            var theActivity = obj as ActivitySetDeviceModeOfOperation;

            // Checks are skipped for an activity without a parent, so only an activity placed
            // inside a workflow is reported.
            if (theActivity != null && theActivity.Parent != null)
            {
                // A null, empty or whitespace-only name is rejected. The error has number 100, is
                // not a warning, and is attached to the InputVariable property.
                if (string.IsNullOrEmpty(theActivity.InputVariable) || string.IsNullOrWhiteSpace(theActivity.InputVariable))
                {
                    ValidationError error = new ValidationError(Resource.ErrorNoInputVariableProgrammed, 100, false, "InputVariable");
                    errors.Add(error);
                }
            }
            return errors;
        }
    }
}
