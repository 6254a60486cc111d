/*
 * Defines a decision activity with a fixed pair of branches, plus its toolbox item and designer.
 * The toolbox item builds the activity with a normal branch holding a ConditionModeOfOperation,
 * followed by a fault branch. The designer then keeps that layout as built: it refuses inserts,
 * moves, removals and new branches, and hides the add-branch verb. It also ignores double-clicks
 * and relabels the property categories.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;


using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel.Design;
using System.Windows.Forms;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Decisions.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;


namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Adds no behaviour to ActivityDecisionTelephony; the attributes bind it to its designer,
    /// toolbox item and bitmap, and limit it to CallCenter and QueueStatus workflows.
    /// </summary>
    [Designer(typeof(ActivityDecisionModeOfOperationDesigner))]
    [ToolboxItem(typeof(ActivityDecisionModeOfOperationToolboxItem))]
    [ToolboxBitmap(typeof(ActivityDecisionModeOfOperation), "Resources.emergency32x32.png")]
    [ActivityToolboxName("ActivityDecisionModeOfOperation")]
    [WorkflowSupported(WorkflowType.CallCenter, WorkflowType.QueueStatus)]
    public class ActivityDecisionModeOfOperation : ActivityDecisionTelephony
    {
        public ActivityDecisionModeOfOperation()
        {
        }
    }

    [Serializable]
    public class ActivityDecisionModeOfOperationToolboxItem : ActivityToolboxItem
    {
        public ActivityDecisionModeOfOperationToolboxItem(Type type) : base(type)
        {}

        /// <summary>
        /// Deserialization constructor for the [Serializable] toolbox item; Deserialize restores
        /// the item's state from the serialization info.
        /// </summary>
        private ActivityDecisionModeOfOperationToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            // The activity's friendly name and description come from resources, so they follow the
            // resource text rather than a fixed string.
            ActivityDecisionModeOfOperation decisionActivity = new ActivityDecisionModeOfOperation
            { FriendlyName = Resource.ActivityDecisionModeOfOperation, Description = Resource.EmergencyDescription };

            // Add normal branch
            ActivityBranchNormal normalBranch = new ActivityBranchNormal( Resource.nameNormal, Resource.nameNormal, Resource.NormalDescription);
            // Only the normal branch gets a condition here; the fault branch below is added
            // without one.
            normalBranch.Condition = new ConditionModeOfOperation();
            decisionActivity.Activities.Add(normalBranch);

            // Add Fault Branch
            ActivityBranchFaultBase faultBranch = new ActivityBranchFaultBase( Resource.nameEmergency, Resource.nameEmergency, Resource.EmergencyBranchDescription);
            // Order matters for layout: the normal branch is child 0 and the fault branch child 1.
            // The designer blocks later changes, so this pair is what the user gets.
            decisionActivity.Activities.Add(faultBranch);

            return new IComponent[] { decisionActivity };            
        }
    }

    /// <summary>
    /// Designer for the mode of operation decision 
    /// <remarks>This designer will display just two branches and has restricted drag and drop nad delete features.</remarks>
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivityDecisionModeOfOperationDesigner : ActivityDecisionDesigner 
    {
        #region Methods overriden in the Designer

        /// <summary>
        /// Initialize the base designer and set the image of the activity
        /// </summary>
        /// <param name="activity"></param>
        protected override void Initialize(Activity activity) 
        {
            base.Initialize(activity);
            // Runs after base initialization so the mode-of-operation image is the one that stays
            // set on the designer.
            this.SetImage(Resource.emergency32x32);
        }

        public override Boolean CanExpandCollapse
        {
            get { return true; }
        }

        /// <summary>
        /// Returning false here and in the two overrides below stops users from inserting, moving
        /// or deleting activities, which keeps the two branches from the toolbox item.
        /// </summary>
        public override bool CanInsertActivities(HitTestInfo insertLocation, System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToInsert)
        {
            return false;
        }

        public override bool CanMoveActivities(HitTestInfo moveLocation, System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToMove)
        {
            return false;
        }

        public override bool CanRemoveActivities(System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToRemove)
        {
            return false;
        }

        /// <summary>
        /// Returning null means the designer produces no new branch.
        /// </summary>
        protected override CompositeActivity OnCreateNewBranch()
        {
            return null;
        }

        /// <summary>
        /// Left empty without calling the base, so a double-click does nothing.
        /// </summary>
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// The base verbs are created first, then AddBranch is hidden so the menu matches
        /// OnCreateNewBranch returning null.
        /// </summary>
        public override void CreateActivityVerbs()
        {
            // Call the CreateActivityVerb of the base class
            base.CreateActivityVerbs();

            // Hide the AddBranch verb
            ActivityDesignerHelper.HideVerb(this.Verbs, ActivityDesignerHelper.AddBranch_Verb);
        }

        /// <summary>
        /// Filter Properties and Category naming
        /// </summary>
        /// <param name="properties"></param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            // Call the base PreFilterProperties
            base.PreFilterProperties(properties);

            // Runs after the base filtering and maps the Activity, Reporting and Auditing
            // categories to their resource names.
            ActivityDesignerHelper.TranslateAndSortCategories(properties,
            new List<KeyValuePair<string, string>>() 
                {
                    new KeyValuePair<string,string>("Activity", Resource.CategoryEmergency),
                    new KeyValuePair<string,string>("Reporting", Resource.CategoryReporting), 
                    new KeyValuePair<string,string>("Auditing", Resource.CategoryAuditing) 
                });
        }

        #endregion
    }
}
