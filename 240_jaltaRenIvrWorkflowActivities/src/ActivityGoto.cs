/*
 * Executes a telephony goto by handing a target activity name and a reset-repeat-count flag to
 * ActivityHelper, which redirects the call flow. The toolbox item creates the activity, the
 * designer builds a context-menu verb listing the available targets, and the validator reports an
 * error when no target is set. The ActivityName getter refreshes the helper's target list and
 * clears any stored name not in it, so stale targets read as empty everywhere. The designer
 * subscribes to the activity's PropertyChanged in Initialize and unsubscribes in Dispose, pushing
 * ActivityName changes back into the menu selection.
 */
using System;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using System.Drawing;
using System.Workflow.ComponentModel.Design;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler; // Using for attributes for Serializable. and ValidationError classes
using System.Collections.Generic;
using System.Runtime.Serialization;
using jaltaRen.Framework.Common;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Interfaces.Activities;
using System.Linq;


namespace jaltaRen.Ivr.Workflow.Activities
{
    [Serializable()]
    [Designer(typeof(ActivityGotoDesigner))]
    [System.ComponentModel.ToolboxItem(typeof(ActivityGotoToolboxItem))]
    [ActivityValidator(typeof(ActivityGotoValidator))] // Workflow is used to add properties in SAVE - Validate method inherits ActivityValidator
    [System.Drawing.ToolboxBitmap(typeof(ActivityGoto), "Resources.Goto32x32.png")] // TO SHOW ICON IN TOOLBOX
    [ActivityToolboxName("ActivityGoto")] // GIVES THE NAME OF THE ACTIVITY to display the toolbox.
    [WorkflowSupported(WorkflowType.TelephonyFaxAndAutoAttendant,WorkflowType.TelephonyPvml,WorkflowType.TelephonySip)]
    public class ActivityGoto : Telephony.ActivityTelephony
    {
        private bool m_resetRepeatCount;
        /// <summary>
        /// An empty name means no target is chosen; ActivityGotoValidator reports it and
        /// GenerateToolTip appends extra text for it.
        /// </summary>
        private string m_activityName = string.Empty;

        #region Constructors

        public ActivityGoto()
        {
        }
        #endregion

        [Category("Activity")]
        [GlobalizedProperty("ActivityName", Description = "Desc_GotoActivityName", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [TypeConverter(typeof(jaltaRen.Ivr.Workflow.ActivityNameConverter))]
        [Browsable(true)]
        public string ActivityName
        {
            get
            {
                // The list is rebuilt for this activity before it is read, so it matches the
                // current workflow.
                ActivityHelper.SetAvailableGotoActivities(this);
                var activities = ActivityHelper.GetAvailableGotoActivities().ToList();
                // If the list is empty or lacks the stored name, the name is reset through Set.
                // For example, with stored name "Menu1" and targets ["Intro", "Exit"], the getter
                // returns "". Any read of this property, including logging, tooltips and
                // validation, can therefore change the stored value.
                if (ActivityHelper.GetAvailableGotoActivities().Length == 0 || !activities.Contains(m_activityName))
                {
                    Set(ref m_activityName, string.Empty, "ActivityName");
                }
                return m_activityName;
            }
            set
            {
                // The setter does not check the name against the list; that check happens on the
                // next read.
                Set(ref m_activityName, value, "ActivityName");
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)] // http://msdn.microsoft.com/en-us/library/system.componentmodel.refreshpropertiesattribute.aspx
        [Browsable(true)]
        [GlobalizedProperty("ResetRepeatCount", Description = "Desc_ResetRepeatCount", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Category("Activity")]
        public bool ResetRepeatCount
        {
            get { return m_resetRepeatCount; }
            // Passed to ActivityHelper together with the target in Execute.
            set { Set(ref m_resetRepeatCount, value, "ResetRepeatCount"); }
        }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // The base status is returned unchanged once the redirect is set up.
            ActivityExecutionStatus returnVal = base.Execute(executionContext);


            // Reading ActivityName here refreshes the target list and may clear a stale name
            // before the checks below.
            Logger.Log(Level.Info, Port.LoggingToken, string.Format("{0} - Goto {1}", this, ActivityName));


            // Checking if it's a an attempt to go to parent callflow from a subroutine

            if (ActivityHelper.RootActivity(executionContext.Activity) as TelephonySubroutine != null)
            {
                // Only when the root activity is a TelephonySubroutine does naming the
                // parent-callflow target fail, by throwing with the helper's constant message.
                if (ActivityName == ActivityHelper.SubroutineGotoParentCallflow)
                {
                    throw new Exception(ActivityHelper.GotoCallflowInSubroutineConstant);
                }
            }

            try
            {
                // The field is used directly, so the property's refresh does not run a third time;
                // the reads above have already cleared a stale value.
                ActivityHelper.SetGotoActivityWithResetRepeatCountOption(executionContext.Activity, m_activityName, ResetRepeatCount);
            }
            catch (Exception exception)
            {
                // The error is logged with the call record, and a bare throw then keeps the
                // original stack trace.
                VwmLogWrapper.Log(exception, TelephonyActivityHelper.GetCallRecord(executionContext));
                throw;
            }

            return returnVal;
        }
    }

    // http://msdn.microsoft.com/en-us/library/ms233798.aspx
    // Enables users to use the Workflow designer.
    #region Workflow Toolbox Class
    [Serializable()]
    public class ActivityGotoToolboxItem : ActivityToolboxItem
    {
        public ActivityGotoToolboxItem(Type type)
            : base(type)
        {
        }
        /// <summary>
        /// Serialization constructor; Deserialize restores the item's state from the serialized
        /// data.
        /// </summary>
        private ActivityGotoToolboxItem(SerializationInfo si, StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override System.ComponentModel.IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            // The new activity gets a localized friendly name and description but no target, so
            // the validator flags it until one is picked.
            ActivityGoto createdActivity = new ActivityGoto() { FriendlyName = Activities.Properties.Resource.nameGoto, Description = Activities.Properties.Resource.GotoDescription };
            return new System.ComponentModel.IComponent[] { createdActivity };
        }
    }
    #endregion

    #region Workflow Designer Class
    /// <summary>
    /// This controls the appearance of the activity in the workflow design surface.
    /// </summary>
    /// <remarks>http://msdn.microsoft.com/en-us/library/ms171216.aspx</remarks>
    // http://msdn.microsoft.com/en-us/library/system.workflow.componentmodel.design.activitydesigntheme.activitydesignertheme.property.aspx
    [ActivityDesignerTheme(typeof(ActivityMediaTheme))]
    public class ActivityGotoDesigner : ActivityBaseDesigner, ISupportedPropertyPage
    {
        ActivityDesignerVerb m_gotoVerb;

        /// <summary>
        /// Created on first use and then reused, so the Verbs getter and CreateActivityVerbs fill
        /// the same verb object.
        /// </summary>
        private ActivityDesignerVerb GotoVerb
        {
            get
            {
                if (m_gotoVerb == null)
                {
                    m_gotoVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.View, Resource.Text_SelectGotoActivity, OnGeneralClick);
                }
                return m_gotoVerb;
            }
        }
        #region Overrides
        /// <summary>
        /// Gets the designer verbs, refreshing the list of available goto activities.
        /// </summary>
        protected override ActivityDesignerVerbCollection Verbs
        {                
            get
            {
               
                // Clearing drops targets that no longer exist. The "Text" entry removed by Clear
                // is then set again.
                GotoVerb.Properties.Clear();
                GotoVerb.Properties["Text"] = Resource.Text_SelectGotoActivity;

                ActivityHelper.SetAvailableGotoActivities((System.Workflow.ComponentModel.Activity)(Activity as ActivityGoto));
                var activities = ActivityHelper.GetAvailableGotoActivities().ToList();
                
                // Each target name becomes a key whose SubMenuVerb sets ActivityName to that name.
                activities.ForEach(c => GotoVerb.Properties[c] = new SubMenuVerb(c, this, "ActivityName", c));

                if (activities.Count == 0)
                {
                    // With no targets, a single "None" entry at key 0 sets ActivityName to the
                    // empty string.
                    GotoVerb.Properties[0] = new SubMenuVerb(Resource.None, this, "ActivityName", string.Empty);
                }

                // GotoVerb was added to the base collection by CreateActivityVerbs, so returning
                // base.Verbs includes the freshly filled menu.
                return base.Verbs;
            }
        }
        /// <summary>
        /// Cleans up any managed resources associated with the ActivityDesigner.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            ((IActivityBase)(Activity as ActivityGoto)).PropertyChanged -= ActivityGotoDesigner_PropertyChanged;
            // The handler added in Initialize has just been removed, so the activity stops calling
            // into this designer before it is disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the image of the activity translated to the current culture.
        /// </summary>
        /// <param name="activity">The activity.</param>
        protected override void Initialize(Activity activity)
        {
            // The handler is run once right after subscribing, so the displayed selection matches
            // ActivityName even before any change occurs.
            base.Initialize(activity);
            SetImage(Resource.Goto32x32);

            ((IActivityBase)(activity as ActivityGoto)).PropertyChanged += ActivityGotoDesigner_PropertyChanged;

            // Double-check the value because the gotoActivityName is not visible(clear, blank)
            // when cut and paste gotoActivity.
            ActivityGotoDesigner_PropertyChanged(this, new PropertyChangedEventArgs("ActivityName"));
        }

        void ActivityGotoDesigner_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActivityName")
            {
                // Passes the current target name, possibly just cleared by the getter, to
                // ShowPropertyPage so it is shown as selected.
                ShowPropertyPage((Activity as ActivityGoto).ActivityName.ToString(), e.PropertyName, new Point(0, 0));
            }
        }

        /// <summary>
        /// Executes the designer action.
        /// </summary>
        /// <param name="designerAction">The designer action.</param>
        protected override void OnExecuteDesignerAction(DesignerAction designerAction)
        {
            base.OnExecuteDesignerAction(designerAction);
        }

        /// <summary>
        /// Creates the activity verbs.
        /// </summary>
        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();
            // The inherited "&Add Branch" verb is hidden for this activity.
            Designers.ActivityDesignerHelper.HideVerb(Verbs, "&Add Branch");

            var activityName = (Activity as ActivityGoto).ActivityName;
            // Reading ActivityName on the previous line already ran SetAvailableGotoActivities, so
            // this list is current for this activity.
            var activities = ActivityHelper.GetAvailableGotoActivities().ToList();
            activities.ForEach(c => GotoVerb.Properties[c] = new SubMenuVerb(c, this, "ActivityName", c));

            if (activities.Count == 0)
                GotoVerb.Properties[0] = new SubMenuVerb(Resource.None, this, "ActivityName", string.Empty);

            // One of the two preceding branches always touches GotoVerb, so m_gotoVerb is non-null
            // here.
            base.Verbs.Add(m_gotoVerb);
        }

        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);
            // Renames the "Activity" and "Auditing" property categories to their localized texts.
            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>> 
            {
                new KeyValuePair<string, string>("Activity", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryGoto),
                new KeyValuePair<string,string>("Auditing", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryAuditing)
            });
        }

        /// <summary>
        /// Generate the tooltip
        /// </summary>
        /// <returns></returns>
        protected override string GenerateToolTip()
        {
            var description = base.GenerateToolTip();
            ActivityGoto act = Activity as ActivityGoto;
            // When no target is set, the designer's ToString is appended on a new line of the
            // tooltip.
            if (act != null && string.IsNullOrEmpty(act.ActivityName))
                description = description + "\r\n" + this.ToString();
            return description;               
        }

        #endregion

        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {
            // Reading Verbs here rebuilds the target submenu before the helper selects the given
            // value in it.
            ActivityDesignerHelper.SelectValueFromContextMenuSimpleActivity(Resource.Text_SelectGotoActivity, value, type, typeof(string), Activity as ActivityGoto, Verbs);
        }
        /// <summary>
        /// No edit submenu is offered for this designer.
        /// </summary>
        public bool CanShowEditSubMenu { get { return false; } }
    }
    #endregion

    // This class takes care for the desing time behaviour in the Visual Studio IDE when fixing errors
    public class ActivityGotoValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection errors = base.Validate(manager, obj);

            ActivityGoto activity = obj as ActivityGoto;

            if (activity != null && activity.Parent != null)
            {
                // Checked only when the activity has a parent. Because the getter clears names
                // that are no longer available, a deleted target produces the same error as an
                // unset one.
                if (string.IsNullOrEmpty(activity.ActivityName))
                {
                    ValidationError error = new ValidationError(Resource.ActivityGoToNoAssignment, 100, false, "WorkflowID");
                    errors.Add(error);
                }
            }
            return errors;
        }
    }
}
