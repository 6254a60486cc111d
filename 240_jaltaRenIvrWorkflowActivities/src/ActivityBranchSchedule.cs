using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Drawing.Design;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.EventBroker;

using jaltaRen.Interfaces.Activities;

using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;

using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;


namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Branch activity whose schedule condition determines whether the branch executes.
    /// </summary>
    /// <remarks>
    /// This activity's primary purpose is to provide a composite activity with a business rule
    /// binding that determines if a branch will execute or not.
    /// </remarks>
    [Designer(typeof(ActivityBranchScheduleDesigner))]
    [ActivityValidator(typeof(ActivityBranchScheduleValidator))]
    public class ActivityBranchSchedule : jaltaRen.Ivr.Workflow.Activities.Telephony.Branch.ActivityBranchTelephony  
    {
        
        
        #region -- IvrDesignerProperties

        /// <summary>
        /// A property that should not be visible to the designer.
        /// </summary>
        [Browsable(false)]
        public override bool IsWarnable
        {
            get { return true; }
        }

        #endregion

        #region  --  Constructor / Destructor

        /// <summary>
        /// Instantiates the activity
        /// </summary>
        public ActivityBranchSchedule()
            : this(string.Empty, string.Empty, string.Empty)
        {}

        /// <summary>
        /// Instantiates the activity passing in the required paramters
        /// </summary>
        /// <param name="type">The type of the activity</param>
        /// <param name="name">The name of the activity</param>
        /// <param name="description">The description of the activity</param>
        public ActivityBranchSchedule(string type, 
                                      string name,
                                      string description)
            : base(type,
                   name,
                   description)
        {}

        #endregion

        #region  --  Methods

        /// <summary>
        /// Provide validation checks for the designer
        /// </summary>
        /// <returns>
        /// A collection of activity errors
        /// </returns>
        public List< ValidationError > Validate()
        {
            // Errors collect here and are returned even when empty, so callers can always AddRange
            // the result without a null check.
            List<ValidationError> validationErrors = new List<ValidationError>();

            // Validate that the name is entered
            if (FriendlyName == string.Empty)
            {
                // Only an exactly empty FriendlyName is flagged; a null or whitespace-only name
                // passes this check, and the error is added as an error, not a warning.
                ValidationError error = new ValidationError(Resource.NameNotAssigned,100,false,"FriendlyName");
                validationErrors.Add(error);
            }

            // Returns an empty list when the name is set, so the validator adds nothing for a
            // named branch.
            return validationErrors;
        }

        #endregion        
    }

    /// <summary>
    /// A Composite Activity Designer class 
    /// </summary>
    public class ActivityBranchScheduleDesigner : ActivityBranchBaseDesigner, ISupportedPropertyPage
    {      
        #region Constructor/Destructor

        public ActivityBranchScheduleDesigner()
        {

        }
        #endregion

        #region -- Methods
        
        /// <summary>
        /// Override CreateActivityVerbs to add in the Edit Schedule verb.  Called when the designer is being initialized.
        /// </summary>
        public override void CreateActivityVerbs()
        {
            // Add the edit schedule verb
            base.CreateActivityVerbs();
            // The verb is added after the base verbs, so Edit Schedule appears after whatever the
            // base designer contributes in the Edit group.
            this.Verbs.Add(
                new ActivityDesignerVerb(
                    this,
                    DesignerVerbGroup.Edit,
                    Resource.Text_EditSchedule,
                    OnEditSchedule
                ));
        }    

        /// <summary>
        /// Provides an opportunity to customize the set
        /// of properties and events exposed by the class of base activity.
        /// </summary>
        /// <param name="properties"></param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            // We want to hide some properties from the user 
            string[] hideProperties = { "ID", "Description","Type"}; 
            // These properties are hidden before the categories are translated, so ID, Description
            // and Type never show under any translated category.
            ActivityDesignerHelper.HidePropertiesInDesigner( hideProperties, properties, GetType());

            // Translate and Sort categories
            ActivityDesignerHelper.TranslateAndSortCategories(  properties, 
                new List<KeyValuePair<string, string>>() 
                {
                    new KeyValuePair<string,string>("Activity", Resource.CategoryScheduleBranch),
                    new KeyValuePair<string,string>("Conditions",Resource.CategoryConditions), 
                    new KeyValuePair<string,string>("Auditing", Resource.CategoryAuditing) 
                });
        }

        /// <summary>
        /// An event that is raised when on mouse double click
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            // The base handler runs before the schedule editor opens, so any base double-click
            // behaviour happens first.
            base.OnMouseDoubleClick(e);

            // Call the DesignerAction
            this.OnEditSchedule(this, e);  

        }

        #endregion

        #region -- Custom activity methods
        /// <summary>
        /// Selects the schedule, and sets the default values.
        /// </summary>
        /// 
        protected void EditSchedule()
        {
            // The designer can be attached to an activity of another type; in that case nothing is
            // edited.
            if (Activity != null && Activity is ActivityBranchSchedule)
            {
                 ActivityBranchSchedule act = (ActivityBranchSchedule)Activity;
                 // A branch whose Condition is null or not a ConditionSchedule is left untouched
                 // and no editor is raised.
                 if (act != null && act.Condition is ConditionSchedule)
                 {
                    // Get the current schedule condition
                    ConditionSchedule schedCondition = (ConditionSchedule)(act.Condition);

                    // The condition's reporting flag is synced from the activity before cloning,
                    // so the editor starts from the branch's current IsReportable value.
                    schedCondition.IsReportable = (Activity as ActivityBranchSchedule).IsReportable;
                     
                    // Clone the current schedule condition, which is passed to the Designer
                    ConditionSchedule schedConditionWorking = schedCondition.Clone() as ConditionSchedule;

                    // Build the Global Evant args
                    GlobalEventEventArgs args = new GlobalEventEventArgs();
                    // The editor works on a clone; the original is kept to detect changes and
                    // stays unmodified if the editor returns nothing.
                    args.Data = schedConditionWorking;

                    // Exeucute the global event
                    EventBroker.Execute( "event://EventBrokerTests/ScheduleConditions", null, args);

                    // Get the inbound schedule rule from the event args
                    schedConditionWorking = args.Data as ConditionSchedule;

                    // See if there are any changes from the original schedule to the inbound schedule rule
                    if (schedConditionWorking != null && !schedCondition.Equals(schedConditionWorking))
                    {
                        // Set the activity name
                        if (string.IsNullOrEmpty(schedConditionWorking.ConditionName)) 
                        { 
                            // With no condition name, the branch is named after the expression
                            // text of the schedule, so the label follows the schedule itself.
                            act.PropertyDescriptorCollection["FriendlyName"].SetValue(act, schedConditionWorking.CreateExpressionString()); 
                        }
                        else
                        {
                            // Values are set through property descriptors instead of plain
                            // assignment, so the designer host sees the change.
                            act.PropertyDescriptorCollection["FriendlyName"].SetValue(act, schedConditionWorking.ConditionName);
                        }

                        // Set the activity condition with the inbound schedule rule
                        act.PropertyDescriptorCollection["Condition"].SetValue(act, schedConditionWorking);

                        // Set the reporting
                        act.IsReportable = schedConditionWorking.IsReportable;

                    }
                 }
            }
        }

        /// <summary>
        /// Selects the schedule, and sets the default values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnEditSchedule(object sender, EventArgs e)
        {
            // Both the verb and the double-click route here, so they share one edit path.
            EditSchedule();
        }

        #endregion

        #region ISupportedPropertyPage Members

        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {
            // Any property page type other than the two boolean flags opens the full schedule
            // editor and skips the context menu.
            if(type != "IsReportable" && type != "MaskBranchResult")
            {
                this.EditSchedule();
                return;
            }

            // Stays empty only if neither branch below matches, which the check above rules out.
            string prop = string.Empty;

            if(type == "IsReportable")
                prop = Ivr.Workflow.Properties.Resources.Text_IsReportable;
            else if(type == "MaskBranchResult")
                prop = Ivr.Workflow.Properties.Resources.Text_MaskBranchResult;

            // The two flags are offered as a bool choice list on the branch's context menu.
            ActivityDesignerHelper.SelectValueFromContextMenuBranchActivity<ActivityBranchSchedule>(prop, value, type, typeof(bool),
                this.Activity as ActivityBranchSchedule, Verbs);
      
        }

        public bool CanShowEditSubMenu
        {
            // No edit submenu is offered for this designer.
            get { return false; }
        }

        #endregion
    }

    /// <summary>
    /// Validation class for ActivityBranchSchedule
    /// </summary>
    public class ActivityBranchScheduleValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            // Base activity validation runs first; the branch's own errors are appended to that
            // collection.
            ValidationErrorCollection valErrors = base.Validate(manager, obj);

            ActivityBranchSchedule scheduleBranch = obj as ActivityBranchSchedule;
            // A branch with no parent, such as one still in the toolbox, is not checked for a
            // name.
            if (scheduleBranch != null && scheduleBranch.Parent != null)
            {
                // Appends the friendly-name check from the activity's own Validate.
                valErrors.AddRange(scheduleBranch.Validate());
            }

            return valErrors;
        }
    }   
}
