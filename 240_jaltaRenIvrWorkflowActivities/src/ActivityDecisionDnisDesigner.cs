using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Common;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Workflow.Telephony;
using PatternForm = YourSiteExplorer.Dialogs.Ivr.PatternForm;
using PatternContainer = YourSiteExplorer.Dialogs.Ivr.PatternContainer;
using ReportingLevel = YourSiteExplorer.Dialogs.Ivr.ReportingLevel;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Designer for the dialed-number decision step; branches are added through a pattern dialog
    /// and the step's patterns can be exported to or imported from CSV.
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivityDecisionDnisDesigner : ActivityDecisionDigitPatternDesigner
    {
        #region ActivityDesigner

        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            SetImage(Resource.dnis32x32);
        }

        public override bool CanExpandCollapse
        {
            get
            {
                return true;
            }
        }

        public override bool CanMoveActivities(HitTestInfo moveLocation, ReadOnlyCollection<Activity> activitiesToMove)
        {
            return base.CanMoveActivities(moveLocation, activitiesToMove);
        }

        public override bool CanInsertActivities(HitTestInfo insertLocation, ReadOnlyCollection<Activity> activitiesToInsert)
        {
            return base.CanInsertActivities(insertLocation, activitiesToInsert);
        }

        public override bool CanRemoveActivities(ReadOnlyCollection<Activity> activitiesToRemove)
        {
            return true;
        }

        /// <summary>
        /// Returns null when the dialog is cancelled, so no branch is added; on OK the dialog's Tag
        /// carries the entered patterns and reporting flags.
        /// </summary>
        protected override System.Workflow.ComponentModel.CompositeActivity OnCreateNewBranch()
        {
            CompositeActivity activity = null;
            using (PatternForm form = new PatternForm((Activity as jaltaRen.Interfaces.Activities.IActivityBase).FriendlyName, Resource.Dnis, this, ReportingLevel.ParentActivity, true, true, false, true))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ActivityBranchPatterns newActivity = new ActivityBranchPatterns(Resource.Dnis, Resource.Dnis, String.Empty);
                    // Tag is read as a PatternContainer; the friendly name is built from the
                    // patterns of the resulting condition.
                    newActivity.Condition = new ConditionDigitPattern((form.Tag as PatternContainer).Items);
                    newActivity.FriendlyName = newActivity.GetFriendlyName((newActivity.Condition as ConditionDigitPattern).Patterns);
                    newActivity.Description = Resource.BranchConditionDescription;
                    newActivity.IsReportable = (form.Tag as PatternContainer).IsReportable;
                    newActivity.MaskBranchResult = (form.Tag as PatternContainer).MaskBranchResult;
                    activity = newActivity;
                }
            }
            return activity;
        }

        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            Verbs.Add(new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_ExportDnisConditions, OnExportPatterns));
            Verbs.Add(new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_ImportDnisConditions, OnImportPatterns));
            // Replaces the text of the inherited add-branch verb with the dialed-number wording.
            ActivityDesignerHelper.SetVerbType(Verbs, Resource.Text_AddDnisCondition, ActivityDesignerHelper.AddBranch_Verb);
        }

        #endregion


        #region Import and Export Patterns

        /// <summary>
        /// The import dialog is disposed once the file import has run.
        /// </summary>
        protected void OnImportPatterns(object sender, EventArgs e)
        {
            using (PatternForm pf = new PatternForm(Resource.Dnis, Resource.Dnis, this, true, true, false, true))
            {
                pf.ImportFromFile();
            }
        }

        protected void OnExportPatterns(object sender, EventArgs e)
        {
            ExportPatterns();
        }

        /// <summary>
        /// Opens a save file dialog for exporting the patterns.
        /// Only exports patterns from ActivityBranchPatterns
        /// Only exports one set of patterns at a time. Multiple sets is not suppported right now!
        /// </summary>
        private void ExportPatterns()
        {
            // Create the save file dialog
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                sfd.CheckFileExists = false; // so they don't get the 'Does file exist warning'
                sfd.CheckPathExists = true; // check the file path exists though
                sfd.Filter = "CSV Files (*.csv)|*.csv";
                sfd.Title = Resource.Text_ExportDnisConditions;

                // don't open the save dialog if the there are no items to save
                ActivityDecisionDnis activityDnis = this.Activity as ActivityDecisionDnis;
                // Checks for at least one pattern branch; the no-match branch added by the toolbox
                // is not counted.
                if (HasPatternBranches(activityDnis))
                {
                    DialogResult result = sfd.ShowDialog();
                    // if the user clicked a file then we can save
                    if (result == DialogResult.OK)
                    {
                        // Each pattern branch writes to the same file name, so when several
                        // branches exist the later ones overwrite or append to what the earlier
                        // ones wrote, depending on the helper.
                        foreach (Activity act in activityDnis.Activities)
                        {
                            if (act is ActivityBranchPatterns)
                            {
                                // only export one set of patterns, because multiple sets is not supported right now!
                                string[] patterns = (((ActivityBranchPatterns)act).Condition as ConditionDigitPattern).Patterns;
                                List<string> prettyPatterns = new List<string>(patterns);
                                TelephonyActivityHelper.ExportPatterns(sfd.FileName, prettyPatterns);
                            }
                        }
                    }
                }
                else
                {
                    // show error message, no items to export
                    MessageBox.Show(Resource.NoItemsToExport_Description, Resource.NoItemsToExport_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        #endregion

        #region Helpers

        private static bool HasPatternBranches(ActivityDecisionDnis activityDnis)
        {
            foreach (Activity act in activityDnis.Activities)
            {
                if (act is ActivityBranchPatterns)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns ToolTipText for Quick Info
        /// </summary>
        protected override string GenerateToolTip()
        {
            string strToolTip = base.GenerateToolTip();

            // The base tooltip is already the description, so only a line break is appended when
            // a description exists.
            if (this.Activity is ActivityDecisionDnis && (this.Activity as ActivityDecisionDnis).Description != null)
            {

                strToolTip += Environment.NewLine;

            }

            return strToolTip;
        }

        #endregion

        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // Hides the raw pattern and description properties from the property grid; patterns
            // are edited through the branch dialog instead.
            string[] props = { "Pattern", "Description" };
            ActivityDesignerHelper.HidePropertiesInDesigner(props, properties, this.GetType());
            ActivityDesignerHelper.TranslateAndSortCategories(properties,
                new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("Activity", Resource.CategoryDNIS),
                    new KeyValuePair<string, string>("Reporting", Resource.CategoryReporting),
                    new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing)
                });
        }

        /// <summary>
        /// Left empty so no events are filtered out of the event list.
        /// </summary>
        protected override void PreFilterEvents(IDictionary events)
        {
        }
    }
}
