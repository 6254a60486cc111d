using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using System.Windows.Forms;


using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.Interfaces.Activities;

using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;

using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using jaltaRen.Ivr.Workflow.Activities.Decisions.Branch;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;

using jaltaRen.Workflow.Telephony;
using PatternForm = YourSiteExplorer.Dialogs.Ivr.PatternForm;
using PatternContainer = YourSiteExplorer.Dialogs.Ivr.PatternContainer;
using ReportingLevel = YourSiteExplorer.Dialogs.Ivr.ReportingLevel;





namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Activity that matches the hunt group of the call against patterns and goes down the right branch if the match criteria is satisfied.
    /// </summary>
    /// <remarks>
    ///  Synonymous with Pattern Match
    /// </remarks>
    [ActivityValidator(typeof(ActivityDecisionHuntGroupValidator))]
    [ToolboxItem(typeof(ActivityDecisionHuntGroupToolboxItem))]
    [ActivityToolboxName("ActivityDecisionHuntGroup")]
    [Designer(typeof(ActivityDecisionHuntGroupDesigner))]
    [ToolboxBitmap(typeof(ActivityDecisionHuntGroup), "Resources.HuntGroup32x32.png")]
    [WorkflowSupported( WorkflowType.CallCenter, WorkflowType.Conference, WorkflowType.Ring)]
    public class ActivityDecisionHuntGroup : ActivityDecisionDigitPattern
    {
        /// <summary>
        /// Decision logic is inherited from the digit pattern decision; this type only changes the
        /// value being matched.
        /// </summary>
        public ActivityDecisionHuntGroup() : base()
        { }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Runs before the base Execute, so matching uses this call's hunt group and not a
            // pattern set in the designer; Port and CallRecord must not be null here.
            this.Pattern = this.Port.CallRecord.HuntGroup;
            return base.Execute(executionContext);
        }
    }

    /// <summary>
    /// Toolbox items are serialized by the designer, so this needs the private deserializing
    /// constructor.
    /// </summary>
    [Serializable]
    public class ActivityDecisionHuntGroupToolboxItem : ActivityToolboxItem
    {
        public ActivityDecisionHuntGroupToolboxItem(Type type) : base(type)
        { }

        private ActivityDecisionHuntGroupToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            ActivityDecisionHuntGroup decisionActivity = new ActivityDecisionHuntGroup { FriendlyName = Resource.nameHuntGroup, Description = Resource.HuntGroupDescription};

            // Starts with only the no-match fault branch; match branches are added later through
            // the designer.
            decisionActivity.Activities.Add(new ActivityBranchFaultBase(Resource.NoMatch, Resource.NoMatch, Resource.NoMatchDescription));

            return new IComponent[] { decisionActivity };
        }
    }

    /// <summary>
    /// Designer for the hunt group activity.
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivityDecisionHuntGroupDesigner : ActivityDecisionDigitPatternDesigner
    {
        #region Methods
        /// <summary>
        /// Override this event and associate an image with an activity.
        /// </summary>
        /// <param name="activity">Base activity</param>
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            this.SetImage(Resource.HuntGroup32x32);
        }

        /// <summary>
        /// Designer can expand/collapse.
        /// </summary>
        public override bool CanExpandCollapse
        {
            get { return true; }
        }

        public override bool CanMoveActivities(HitTestInfo moveLocation, System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToMove)
        {
            // Defers to the base rules for moving and inserting, unlike the mode-of-operation
            // designer.
            return base.CanMoveActivities(moveLocation, activitiesToMove);
        }

        public override bool CanInsertActivities(HitTestInfo insertLocation, System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToInsert)
        {
            return base.CanInsertActivities(insertLocation, activitiesToInsert);
        }

        public override bool CanRemoveActivities(System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToRemove)
        {
            // Removal is always allowed, the no-match branch included.
            return true;
        }

        /// <summary>
        /// Method to create a new branch for the hunt group activity
        /// </summary>
        /// <returns></returns>
        protected override CompositeActivity OnCreateNewBranch()
        {
            // Stays null when the dialog is cancelled, so no branch is added.
            CompositeActivity newBranch = null;

            // The form is disposed on leaving this block, so its Tag is read inside.
            using (PatternForm patternForm = new PatternForm(
                (this.Activity as IActivityBase).FriendlyName, Resource.HuntGroup, this, ReportingLevel.ShowAll, true, true, false, true))
            {
                // Show the pattern form
                if (patternForm.ShowDialog() == DialogResult.OK)
                {
                    // Create a new branch
                    ActivityBranchPatterns patternBranch = new ActivityBranchPatterns(Resource.HuntGroup, Resource.HuntGroup, string.Empty);

                    // Add the auto name and friendly name
                    patternBranch.FriendlyName = patternBranch.GetFriendlyName(new ConditionDigitPattern((patternForm.Tag as PatternContainer).Items).Patterns);
                    // Tag is read as a PatternContainer for both the name and the condition.
                    patternBranch.Description = Resource.BranchConditionDescription;

                    // Save the off the data
                    patternBranch.Condition = new ConditionDigitPattern((patternForm.Tag as PatternContainer).Items);
                    patternBranch.IsReportable = (patternForm.Tag as PatternContainer).IsReportable;
                    patternBranch.MaskBranchResult = (patternForm.Tag as PatternContainer).MaskBranchResult;

                    // Set the return value to the pattern branch
                    newBranch = patternBranch;
                }
            }

            // Directly return
            return newBranch;
        }

        /// <summary>
        /// Add the export and import verbs when the designer is created.
        /// </summary>
        public override void CreateActivityVerbs()
        {
            // Call the base class's implementation
            base.CreateActivityVerbs();

            this.Verbs.Add(
                new ActivityDesignerVerb(
                    this,
                    DesignerVerbGroup.Edit,
                    Resource.Text_ExportHuntGroupConditions,
                    new EventHandler(OnExportPatterns)
                ));

            this.Verbs.Add(
                new ActivityDesignerVerb(
                    this,
                    DesignerVerbGroup.Edit,
                    Resource.Text_ImportHuntGroupConditions,
                    new EventHandler(OnImportPatterns)
                ));


            // Relabels the base add-branch verb as the hunt group condition command.
            ActivityDesignerHelper.SetVerbType(this.Verbs, Resource.Text_AddHuntGroupCondition, ActivityDesignerHelper.AddBranch_Verb);
        }

        /// <summary>
        /// The event handler when the user clicks the import menu option.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnImportPatterns(Object sender, EventArgs e)
        {
            // This form is disposed after the import; ImportFromFile is given the designer to add
            // branches to it.
            using (PatternForm pf = new PatternForm(Resource.HuntGroup, Resource.HuntGroup, this, true, true, false, true))
            {
                pf.ImportFromFile();
            }
        }

        /// <summary>
        /// The event handler when the user clicks the export menu option.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnExportPatterns(Object sender, EventArgs e)
        {
            ExportPatterns();
        }

        /// <summary>
        /// Performs the exports pattern to a file.
        /// </summary>
        private void ExportPatterns()
        {
            using (SaveFileDialog saveFile = new SaveFileDialog())
            {
                // Set the save to settings
                saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveFile.CheckFileExists = false;
                saveFile.CheckPathExists = true;
                saveFile.Filter = "CSV Files (*.csv)|*.csv";
                saveFile.Title = Resource.Text_ExportHuntGroupConditions;

                // Get the parent activity
                ActivityDecisionHuntGroup parentActivity = this.Activity as ActivityDecisionHuntGroup;
                // parentActivity is null if the designer holds another activity type, and this
                // line would then throw.
                if (parentActivity.Activities.Count > 0)
                {
                    // Show the dialog
                    DialogResult result = saveFile.ShowDialog();
                    // A cancelled dialog writes nothing.
                    if (result == DialogResult.OK)
                    {
                        // Add each pattern into the list
                        foreach (Activity activ in parentActivity.Activities)
                        {
                            // Only pattern branches are exported; the no-match fault branch has no
                            // patterns and is skipped.
                            if (activ is ActivityBranchPatterns)
                            {
                                string[] patterns = ((ConditionDigitPattern)((ActivityBranchPatterns)activ).Condition).Patterns;
                                List<string> patternList = new List<string>(patterns);
                                // Each pattern branch is written to the same file name, so what a
                                // later branch leaves depends on how ExportPatterns treats an
                                // existing file.
                                TelephonyActivityHelper.ExportPatterns(saveFile.FileName, patternList);
                            }
                        }
                    }
                }
                else
                {
                    // Count includes the fault branch, so this warning shows only when the
                    // decision has no branches at all.
                    MessageBox.Show(Resource.NoItemsToExport_Description, Resource.NoItemsToExport_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        protected override string GenerateToolTip()
        {
            string Tooltip = base.GenerateToolTip();
            // A line break is added only when a Description is set.
            if (this.Activity is ActivityDecisionHuntGroup && (this.Activity as ActivityDecisionHuntGroup).Description != null)
            {
                Tooltip += "\r\n";
            }

            return Tooltip;
        }

        /// <summary>
        /// Customize the Pattern designer
        /// </summary>
        /// <param name="events"></param>
        protected override void PreFilterEvents(IDictionary events)
        {
        }

        /// <summary>
        /// Customize the Pattern designer
        /// </summary>
        /// <param name="properties"></param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            
            // Hide some properties
            string[] hideProperties = { 
                "Pattern", "Description"};
            // Pattern is hidden because it is set from the call's hunt group at run time, not in
            // the designer.
            ActivityDesignerHelper.HidePropertiesInDesigner(hideProperties, properties, GetType());

            ActivityDesignerHelper.TranslateAndSortCategories(properties,
            new List<KeyValuePair<string, string>>() 
                {
                    new KeyValuePair<string,string>("Activity", Resource.CategoryHuntGroup), 
                    new KeyValuePair<string,string>("Reporting", Resource.CategoryReporting), 
                    new KeyValuePair<string,string>("Auditing", Resource.CategoryAuditing) 
                });
        }

        #endregion
    }
}
