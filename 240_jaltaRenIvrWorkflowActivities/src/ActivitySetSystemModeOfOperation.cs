/*
 * Switches the whole system's mode of operation from a workflow. On execution it loads every port
 * extension and every hunt group and passes them, with the chosen PortState, to
 * TelephonyActivityHelper.UpdatePortState. ReturnCode stays DefaultReturned on success and becomes
 * Error when anything throws, and base.Execute runs only after that choice is made. The toolbox
 * item builds the activity with a fixed normal branch and fault branch. The designer locks that
 * layout, offers a verb with one submenu entry per PortState name, and keeps the checked entry,
 * FriendlyName and ModeOfOperation in step through ShowPropertyPage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Csla;
using System.Workflow.ComponentModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Decisions.Branch;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using System.Drawing.Design;
using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Ivr.Common;

using PortState = Elderix.Routing.Workflow.Common.Telephony.PortState;
namespace jaltaRen.Ivr.Workflow.Activities
{
    [WorkflowSupported(WorkflowType.Ivr)]
    [ToolboxItem(typeof(ActivitySetSystemModeOfOperationToolboxItem))]
    [Designer(typeof(ActivitySetSystemModeOfOperationDesigner))]
    [ActivityToolboxName("ActivitySetSystemModeOfOperation")]
    [ToolboxBitmap(typeof(ActivitySetSystemModeOfOperation), "Resources.setSystemModeOfOperation32x32.png")]
    public class ActivitySetSystemModeOfOperation : ActivityDecisionReturnCode
    {
        /// <summary>
        /// Until set, this holds PortState's zero value, the default for any enum field.
        /// </summary>
        PortState mModeOfOperation;

        public ActivitySetSystemModeOfOperation()
        {
        }

        [Browsable(true)]
        [Category("Activity")]
        [GlobalizedPropertyAttribute("ModeOfOperation", Description = "Desc_ModeOfOperation", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        public PortState ModeOfOperation
        {
            get { return mModeOfOperation; }
            set { Set(ref mModeOfOperation, value, "ModeOfOperation"); }
        }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Reset on every run; only the catch below moves it to Error.
            ReturnCode = eActivityReturns.DefaultReturned;

            Logger.Log(Level.Info, Port.LoggingToken, string.Format("{0} - Executing...", this));

            try
            {
                Logger.Log(Level.Info, Port.LoggingToken, string.Format("{0} - Attempting to change system mode of operation to [{1}]...", this, ModeOfOperation.ToString()));

                // WhereIsPort narrows the collection to port extensions before Load reads them.
                List<Extension> extensions = new ExtensionCollection().WhereIsPort().Load().ToList();
                HuntGroupCollection hunts = HuntGroupCollection.GetAll();

                List<IModeOfOperation> entities = new List<IModeOfOperation>();
                // Ports pass through SetPortCallflowToDbValue first. Its results and the hunt
                // groups are merged as IModeOfOperation, so one UpdatePortState call changes both
                // kinds of entity.
                entities.AddRange(TelephonyActivityHelper.SetPortCallflowToDbValue(extensions));
                entities.AddRange(hunts.ToList());
                TelephonyActivityHelper.UpdatePortState(executionContext, entities, ModeOfOperation);                  

                Logger.Log(Level.Info, Port.LoggingToken, string.Format("{0} - Successfully changed system mode of operation to [{1}].", this, ModeOfOperation.ToString()));
            }
            catch (Exception ex)
            {
                ReturnCode = eActivityReturns.Error;
                VwmLogWrapper.Log(Level.Error, Port.LoggingToken, string.Format("{0} - Error attempting to change system mode of operation to [{1}]. {2}", this, ModeOfOperation.ToString(), ex), TelephonyActivityHelper.GetCallRecord(executionContext));
            }

            // Called last, so the base decision logic runs with the ReturnCode set above.
            return base.Execute(executionContext);
        }
    }

    [Serializable]
    public class ActivitySetSystemModeOfOperationToolboxItem : ActivityToolboxItem
    {
        public ActivitySetSystemModeOfOperationToolboxItem(Type type)
            : base(type)
        {
        }

        private ActivitySetSystemModeOfOperationToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            ActivitySetSystemModeOfOperation setSystemModeOfOperation = new ActivitySetSystemModeOfOperation() { FriendlyName = Resource.nameSystemModeOfOperation, Description = Resource.SystemModeOfOperationDescription };
            // The branch layout is fixed here: a normal branch carrying
            // ConditionSetSystemModeOfOperation, followed by a fault branch. The designer forbids
            // adding or removing branches afterwards.
            ActivityBranchNormal normal = new ActivityBranchNormal(Resource.nameNormal, Resource.nameNormal, Resource.SuccessDescription) { Condition = new ConditionSetSystemModeOfOperation() };
            setSystemModeOfOperation.Activities.Add(normal);
            setSystemModeOfOperation.Activities.Add(new ActivityBranchFaultBase());

            return new IComponent[] { setSystemModeOfOperation };
        }
    }

    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivitySetSystemModeOfOperationDesigner : ActivityDecisionDesigner, Interfaces.ISupportedPropertyPage
    {
        ActivityDesignerVerb mSelectModeOfOperationVerb;

        /// <summary>
        /// Removes the PropertyChanged handler that Initialize attached, so the activity no longer
        /// calls into a disposed designer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ((INotifyPropertyChanged)(Activity as jaltaRen.Interfaces.Activities.IActivityBase)).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ActivitySystemModeOfOperationDesigner_PropertyChanged);

            base.Dispose(disposing);
        }

        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);

            SetImage(Resource.setSystemModeOfOperation32x32);

            ((INotifyPropertyChanged)(activity as jaltaRen.Interfaces.Activities.IActivityBase)).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ActivitySystemModeOfOperationDesigner_PropertyChanged);
            // Runs the handler once by hand so the checkmark and FriendlyName match the stored
            // mode as soon as the designer opens, not only after the first change.
            ActivitySystemModeOfOperationDesigner_PropertyChanged(this, new PropertyChangedEventArgs("ModeOfOperation"));
        }

        private void ActivitySystemModeOfOperationDesigner_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //if the property changed is the one we care about then change the edit box
            if (e.PropertyName == "ModeOfOperation")
            {
                // Passes the enum member's name as the value; ShowPropertyPage uses it as the key
                // into the verb's submenu entries.
                ShowPropertyPage(((Activity as ActivitySetSystemModeOfOperation).ModeOfOperation).ToString(), e.PropertyName, new System.Drawing.Point(0, 0));
            }
        }

        public override bool CanExpandCollapse
        {
            get { return true; }
        }

        public override bool CanInsertActivities(HitTestInfo insertLocation, ReadOnlyCollection<Activity> activitiesToInsert)
        {
            //restrict all drag/drop operations in the designer
            return false;
        }

        public override bool CanRemoveActivities(ReadOnlyCollection<Activity> activitiesToRemove)
        {
            //restrict all drag/drop removal operations in the designer
            return false;
        }    

        /// <summary>
        /// Returning null means the designer offers no new branch to add.
        /// </summary>
        protected override CompositeActivity OnCreateNewBranch()
        {
            return null;
        }

        /// <summary>
        /// Left empty so a double-click does nothing, in place of the base designer's behaviour.
        /// </summary>
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            //hide the add branch designer verb
            ActivityDesignerHelper.HideVerb(Verbs, "&Add Branch");                                   

            mSelectModeOfOperationVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.View, Resource.Text_SelectModeOfOperation, OnSelectModeOfOperationClick);

            // Creates one SubMenuVerb per PortState name, keyed by that same name.
            // ShowPropertyPage relies on those keys when it looks entries up by
            // ModeOfOperation.ToString().
            List<string> modes = Enum.GetNames(typeof(PortState)).ToList();
            modes.ForEach(aMode =>
            {
                mSelectModeOfOperationVerb.Properties[aMode] = new SubMenuVerb(aMode.ToString(), this, "ModeOfOperation", aMode);
            });

            Verbs.Add(mSelectModeOfOperationVerb);                   
        }

        protected void OnSelectModeOfOperationClick(object sender, EventArgs e)
        {
        }

        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);

            //group properties in the property browser
            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>>() 
            {
                new KeyValuePair<string, string>("Activity", Resource.CategoryModeOfOperation),
                new KeyValuePair<string, string>("Reporting", Resource.CategoryReporting),
                new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing)
            });
        }

        /// <summary>
        /// Refreshes the mode selection. It finds the select verb, clears every checkmark, then
        /// checks the entry for value. Through property descriptors it sets FriendlyName to that
        /// entry's text and ModeOfOperation to value parsed as a PortState. value must be a
        /// PortState member name: for any other key the submenu lookup gives null and the call
        /// throws. Any type other than "ModeOfOperation" is ignored.
        /// </summary>
        public override void ShowPropertyPage(string value, string type, System.Drawing.Point pageLocation)
        { 
            if (type == "ModeOfOperation")
            { 

                ActivityDesignerVerb verb = null;
                // Finds the verb by its resource text; it is the verb added in
                // CreateActivityVerbs.
                foreach (ActivityDesignerVerb v in Verbs)
                {
                    if (v.Text == Resource.Text_SelectModeOfOperation)
                    {
                        verb = v;
                        break;
                    }
                }

                if (verb != null)
                {
                    // Every entry is unchecked first so that only the selected mode ends up
                    // checked.
                    foreach (var key in verb.Properties.Keys)
                    {
                        SubMenuVerb menu = verb.Properties[key] as SubMenuVerb;
                        if (menu != null)
                        {
                            menu.CheckedItem = false;
                        }
                    }

                    (verb.Properties[value] as SubMenuVerb).CheckedItem = true;

                    // With no descriptor collection, only the checkmarks change and neither the
                    // name nor the mode is written.
                    if ((Activity as ActivitySetSystemModeOfOperation).PropertyDescriptorCollection != null)
                    {
                        (Activity as ActivitySetSystemModeOfOperation).PropertyDescriptorCollection["FriendlyName"].SetValue(Activity as ActivitySetSystemModeOfOperation, (mSelectModeOfOperationVerb.Properties[value] as SubMenuVerb).Text);
                        (Activity as ActivitySetSystemModeOfOperation).PropertyDescriptorCollection[type].SetValue(Activity as ActivitySetSystemModeOfOperation, Enum.Parse(typeof(PortState), value));
                    }
                }
            }

        }

        protected override string GenerateToolTip()
        {
            string formattedHint = base.GenerateToolTip();

            ActivitySetSystemModeOfOperation paris = Activity as ActivitySetSystemModeOfOperation;

            if (paris != null)
            {
                // Adds the mode name and this designer's own ToString text, on a new line, after
                // the base tooltip.
                formattedHint += paris.ModeOfOperation + "\r\n" + ToString();
            }

            return formattedHint;
        }
    }
}
