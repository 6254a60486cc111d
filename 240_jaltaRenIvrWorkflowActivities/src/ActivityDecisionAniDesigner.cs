/*
 * Designer for the ANI decision activity: it sets the icon, allows expand/collapse and removal of
 * any child, and builds new pattern branches from a PatternForm dialog. It adds Edit verbs to
 * export the pattern branches to a CSV file and to import them through the same dialog type. When
 * it prepares the property grid, it hides Pattern and Description and gives the categories
 * translated names. Branch creation and export both work only on ActivityBranchPatterns children,
 * so the no-match branch is ignored by both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Common;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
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
    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivityDecisionAniDesigner : ActivityDecisionDigitPatternDesigner
    {
        #region ActivityDesigner

        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            // The image is set after the base Initialize so it applies to the designer the base
            // has already set up.
            SetImage(Resource.ani32x32);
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
            // Always true, so any child can be removed, the no-match branch included.
            return true;
        }

        protected override System.Workflow.ComponentModel.CompositeActivity OnCreateNewBranch()
        {
            CompositeActivity activity = null;
            // The dialog opens with the activity's friendly name and the ANI label; after OK its
            // Tag is read as the PatternContainer holding the entered patterns and reporting
            // flags.
            using (PatternForm form = new PatternForm((Activity as jaltaRen.Interfaces.Activities.IActivityBase).FriendlyName, Resource.Ani, this, ReportingLevel.ParentActivity, true, true, false, true))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ActivityBranchPatterns newActivity = new ActivityBranchPatterns(Resource.Ani, Resource.Ani, String.Empty);
                    // The friendly name comes from the container's items, and the condition is
                    // then built from the same items, so name and condition match.
                    newActivity.FriendlyName = newActivity.GetFriendlyName((form.Tag as PatternContainer).Items.ToArray());
                    newActivity.Description = Resource.BranchConditionDescription;
                    newActivity.Condition = new ConditionDigitPattern((form.Tag as PatternContainer).Items);
                    newActivity.IsReportable = (form.Tag as PatternContainer).IsReportable;
                    newActivity.MaskBranchResult = (form.Tag as PatternContainer).MaskBranchResult;
                    activity = newActivity;
                }
            }
            // Null when the dialog was not confirmed with OK, so no branch is created in that
            // case.
            return activity;
        }

        public override void CreateActivityVerbs()
        {
            // The base verbs are created first, because the helper call below works on the Verbs
            // collection after they are in it.
            base.CreateActivityVerbs();

            // Both verbs go in the Edit group and point at the handlers in the import/export
            // region.
            Verbs.Add(new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_ExportAniConditions, OnExportPatterns));
            Verbs.Add(new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_ImportAniConditions, OnImportPatterns));
            // Passes the ANI add-condition text and the literal "&Add Branch" to the helper for
            // the existing verb list; the ampersand marks the keyboard accelerator in the menu
            // text.
            ActivityDesignerHelper.SetVerbType(Verbs, Resource.Text_AddAniCondition, "&Add Branch");
        }

        #endregion


        #region Import and Export Patterns

        protected void OnImportPatterns(object sender, EventArgs e)
        {
            // A dialog is built only to run its file import, with this designer passed in, and it
            // is disposed once ImportFromFile returns.
            using (PatternForm pf = new PatternForm(Resource.Ani, Resource.Ani, this, true, true, false, true))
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
                // The dialog opens on the Desktop and only offers .csv files.
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                sfd.CheckFileExists = false; // so they don't get the 'Does file exist warning'
                sfd.CheckPathExists = true; // check the file path exists though
                sfd.Filter = "CSV Files (*.csv)|*.csv";
                sfd.Title = Resource.Text_ExportAniConditions;

                // don't open the save dialog if the there are no items to save
                ActivityDecisionAni activtyANI = this.Activity as ActivityDecisionAni;
                // Only pattern branches count, so a step with just the no-match branch shows the
                // empty-export warning.
                if (activtyANI.Activities.OfType<ActivityBranchPatterns>().Any())
                {
                    // The save dialog is shown only when at least one pattern branch exists, so
                    // cancelling it or having nothing to export writes no file.
                    DialogResult result = sfd.ShowDialog();
                    // if the user clicked a file then we can save
                    if (result == DialogResult.OK)
                    {
                        // Each pattern branch in child order is passed to the helper with the same
                        // chosen file name; the no-match branch fails the type check and is
                        // skipped.
                        foreach (Activity act in activtyANI.Activities)
                        {
                            if (act is ActivityBranchPatterns)
                            {
                                // only export one set of patterns, because multiple sets is not supported right now!
                                string[] patterns = (((ActivityBranchPatterns)act).Condition as ConditionDigitPattern).Patterns;
                                // The helper takes a List, so the condition's pattern array is
                                // copied into one.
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

        /// <summary>
        /// Returns ToolTipText for Quick Info
        /// </summary>
        protected override string GenerateToolTip()
        {
            // The result is the base tooltip, with one trailing line break added when the activity
            // has a non-null Description.
            string strToolTip = base.GenerateToolTip();

            if (this.Activity is ActivityDecisionAni && (this.Activity as ActivityDecisionAni).Description != null)
            {

                strToolTip += Environment.NewLine;

            }

            return strToolTip;
        }
        #endregion
        /// <summary>
        /// Empty and without a base call, so the base event filtering is not applied to this
        /// designer.
        /// </summary>
        protected override void PreFilterEvents(IDictionary events)
        {
        }

        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // Pattern is hidden because Execute fills it from the call record; setting it at
            // design time would have no lasting effect.
            string[] props = { "Pattern", "Description" };

            ActivityDesignerHelper.HidePropertiesInDesigner(props, properties, this.GetType());
            // Each pair maps a raw category name to its resource label; for this activity the
            // "Activity" category is shown under the ANI label.
            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>>() 
                                {
                                    new KeyValuePair<string, string>("Activity", Resource.CategoryANI),
                                    new KeyValuePair<string, string>("Reporting", Resource.CategoryReporting),
                                    new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing)
                                });

        }
    }
}
