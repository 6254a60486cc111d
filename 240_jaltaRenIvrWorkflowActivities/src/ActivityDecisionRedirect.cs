/*
 * Implements the redirect decision element of the IVR workflow. At run time Execute copies the
 * call record's redirection value into Pattern and then hands over to the digit-pattern base
 * class. The toolbox item builds each new element with one no-match branch. The designer adds
 * pattern branches through a pattern dialog, exports or imports redirect conditions as CSV, and
 * hides Pattern and Description from the property grid. ActivityDecisionRedirectValidator, named
 * in the attribute, reports an element that still holds just one child.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Drawing;

using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

using System.Windows.Forms.Design;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using PatternForm = YourSiteExplorer.Dialogs.Ivr.PatternForm;
using PatternContainer = YourSiteExplorer.Dialogs.Ivr.PatternContainer;
namespace jaltaRen.Ivr.Workflow.Activities
{
   /// <summary>
   /// Activity that provides redirect pattern matching
   /// </summary>
   [ToolboxItemAttribute(typeof(ActivityDecisionRedirectToolboxItem))]
   [ActivityValidatorAttribute(typeof(ActivityDecisionRedirectValidator))]
   [ToolboxBitmapAttribute(typeof(ActivityDecisionRedirect), "Resources.redirect.png")]
   [ActivityToolboxName("ActivityDecisionRedirect")]
   [Designer(typeof(ActivityDecisionRedirectDesigner))]
   [WorkflowSupported(new WorkflowType[] { WorkflowType.Primary, WorkflowType.OutOfHours })]
   public class ActivityDecisionRedirect : ActivityDecisionDigitPattern
   {
      public ActivityDecisionRedirect()
         : base()
      {

      }

      protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
      {
         // Pattern must be filled before base.Execute runs, so the base matching works on the
         // current call's redirection rather than on any design-time value.
         this.Pattern = this.Port.CallRecord.Redirection;

         return base.Execute(executionContext);
      }
   }

   /// <summary>
   /// ToolboxItem that we override to pass the correct type to the designer
   /// </summary>
   [Serializable()]
   public class ActivityDecisionRedirectToolboxItem : ActivityToolboxItem
   {
      public ActivityDecisionRedirectToolboxItem(Type type)
         : base(type)
      {
      }
      /// <summary>
      /// Deserialization constructor: the toolbox item is serializable, and this restores its state
      /// from the serialized data through Deserialize.
      /// </summary>
      private ActivityDecisionRedirectToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
         : base()
      {
         Deserialize(si, context);
      }
      protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
      {
         //https://support.microsoft.com/en-us/kb/913549
         ActivityDecisionRedirect telephonDecisionTest = new ActivityDecisionRedirect()
         {
            FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameRedirect,
            Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.RedirectDescription
         };

         // Each new element starts with this single no-match fault branch, so its child count
         // stays at 1 until a pattern branch is added, which is the state
         // ActivityDecisionRedirectValidator reports as not configured.
         telephonDecisionTest.Activities.Add(new ActivityBranchFaultBase(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NoMatch, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NoMatch, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NoMatchDescription));

         return new IComponent[] { telephonDecisionTest };
      }
   }

   /// <summary>
   /// Designer for our activity
   /// </summary>
   /// <remarks>Overrides OnCreateNewBranch() to display new dialog</remarks>
   [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
   public class ActivityDecisionRedirectDesigner : ActivityDecisionDigitPatternDesigner
   {
      #region Activity Designer Initialize

      /// <summary>
      /// We add our own image meaning we need to override this function
      /// </summary>
      protected override void Initialize(Activity activity)
      {
         // Base initialization runs first, so the redirect image set next is the one that is kept.
         base.Initialize(activity);

         base.SetImage(Properties.Resource.redirect32x32);
      }

      /// <summary>
      /// We need to override this so the activity can be expanded / collapsed
      /// </summary>
      public override bool CanExpandCollapse
      {
         get { return true; }
      }

      /// <summary>
      /// Allow branches to be moved
      /// </summary>
      public override bool CanMoveActivities(HitTestInfo moveLocation, ReadOnlyCollection<Activity> activitiesToMove)
      {
         return base.CanMoveActivities(moveLocation, activitiesToMove);
      }

      /// <summary>
      /// Allow branches to be inserted
      /// </summary>
      public override bool CanInsertActivities(HitTestInfo insertLocation, ReadOnlyCollection<Activity> activitiesToInsert)
      {
         return base.CanInsertActivities(insertLocation, activitiesToInsert);
      }

      /// <summary>
      /// Allow branches to be removed
      /// </summary>
      public override bool CanRemoveActivities(ReadOnlyCollection<Activity> activitiesToRemove)
      {
         // Unlike the move and insert checks, removal does not consult the base class and is
         // allowed for any selection, the no-match branch included.
         return true;
      }
      #endregion

      /// <summary>
      /// This event is called when a new branch is created
      /// </summary>
      protected override CompositeActivity OnCreateNewBranch()
      {
         // Stays null unless the dialog is confirmed with OK, in which case no branch is returned.
         CompositeActivity activity = null;

         // The form's Tag is read inside the using block, before the form is disposed.
         using (PatternForm form = new PatternForm((Activity as IActivityBase).FriendlyName,
            Properties.Resource.Redirect,
            this, true, true, false, true))
         {
            if (form.ShowDialog() == DialogResult.OK)
            {
               // Add desription and condition info
               ActivityBranchPatterns newActivity = new ActivityBranchPatterns(Properties.Resource.Redirect,
                  Properties.Resource.Redirect,
                  string.Empty);

               newActivity.Description = newActivity.GetFriendlyName(form.Tag as string[]);
               newActivity.Description = Properties.Resource.BranchConditionDescription;
               // The dialog's result is read from Tag as a PatternContainer: its Items become the
               // branch's digit-pattern condition, and its IsReportable and MaskBranchResult flags
               // are copied onto the branch.
               newActivity.Condition = new ConditionDigitPattern((form.Tag as PatternContainer).Items);
               newActivity.IsReportable = (form.Tag as PatternContainer).IsReportable;
               newActivity.MaskBranchResult = (form.Tag as PatternContainer).MaskBranchResult;
               activity = newActivity;
            }
         }
         return activity;
      }

      #region CreateVerbs
      /// <summary>
      /// Create verbs to export and import redirect conditions
      /// </summary>
      public override void CreateActivityVerbs()
      {
         // Base verbs are created first, then the two Edit-group verbs are appended, and
         // SetVerbType is given the add-condition text together with the AddBranch_Verb type.
         base.CreateActivityVerbs();

         //Export and Import options are for Redirect Patterns
         Verbs.Add(new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Properties.Resource.Text_ExportRedirectConditions, new System.EventHandler(OnExportPatterns)));
         Verbs.Add(new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Properties.Resource.Text_ImportRedirectConditions, new System.EventHandler(OnImportPatterns)));

         ActivityDesignerHelper.SetVerbType(Verbs, Properties.Resource.Text_AddRedirectCondition, ActivityDesignerHelper.AddBranch_Verb);
      }

      protected void OnImportPatterns(object sender, System.EventArgs e)
      {
         // Import builds the form with the same arguments as branch creation but calls
         // ImportFromFile instead of ShowDialog; the form is disposed afterwards.
         using (PatternForm form = new PatternForm(Properties.Resource.Redirect,
            Properties.Resource.Redirect, this, true, true, false, true))
         {
            form.ImportFromFile();
         }
      }

      protected void OnExportPatterns(object sender, System.EventArgs e)
      {
         ExportPatterns();
      }

      private void ExportPatterns()
      {
         using (SaveFileDialog fileDlg = new SaveFileDialog())
         {
            // The save dialog opens on the desktop, accepts a file that does not exist yet,
            // requires its folder to exist, and lists only .csv files.
            fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            fileDlg.CheckFileExists = false;
            fileDlg.CheckPathExists = true;
            fileDlg.Filter = "CSV Files (*.csv)|*.csv";

            fileDlg.Title = Properties.Resource.Text_ExportRedirectConditions;
            ActivityDecisionRedirect parent = Activity as ActivityDecisionRedirect;

            // Only pattern branches count, so an element with just the no-match branch seeded at
            // creation shows the warning instead of the save dialog.
            if (parent.Activities.OfType<ActivityBranchPatterns>().Any())
            {
               DialogResult ret = fileDlg.ShowDialog();
               if (ret == DialogResult.OK)
               {
                  // Each pattern branch is exported in child order by its own ExportPatterns call
                  // with the same chosen file name, while other children such as the no-match
                  // branch are skipped; for example, two pattern branches lead to two calls on one
                  // file.
                  foreach (Activity activity in parent.Activities)
                  {
                     if (activity is ActivityBranchPatterns)
                     {
                        // The branch's pattern array is copied into a new list for the helper.
                        string[] patterns = ((activity as ActivityBranchPatterns).Condition as ConditionDigitPattern).Patterns;

                        // Use a list to create the new string
                        List<string> listOfPatterns = new List<string>(patterns);

                        // Call the helper to save the file
                        jaltaRen.Workflow.Telephony.TelephonyActivityHelper.ExportPatterns(fileDlg.FileName, listOfPatterns);
                     }
                  }
               }
            }
            else
            {
               // Reached when no child is a pattern branch; the file dialog is then never shown.
               MessageBox.Show(Properties.Resource.NoItemsToExport_Description, Properties.Resource.NoItemsToExport_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
         }
      }

      #endregion

      protected override string GenerateToolTip()
      {
         // Generate tool tip
         String toolTip = base.GenerateToolTip();

         // The tooltip is the base text plus a CRLF when the activity's Description is non-null:
         // base text "X" with a description gives "X\r\n". Other activity types get the base text
         // unchanged.
         if (Activity is ActivityDecisionRedirect)
         {
            ActivityDecisionRedirect activity = ((Activity as ActivityDecisionRedirect));

            if (activity.Description != null)
            {
               toolTip += "\r\n";
            }
         }
         return toolTip;
      }

      /// <summary>
      /// Required by the base class but not required for custom implementations
      /// </summary>
      protected override void PreFilterEvents(System.Collections.IDictionary events)
      {
      }

      protected override void PreFilterProperties(System.Collections.IDictionary properties)
      {
         // The base fills the dictionary first, so the hiding and category steps below act on its
         // entries.
         base.PreFilterProperties(properties);

         //Hide certain prpoerties from the client.
         string[] propertiesToRemove = { "Pattern", "Description" };

         // Pattern and Description are removed from the property grid; a design-time Pattern would
         // not be kept anyway, because Execute replaces it with the call's redirection.
         ActivityDesignerHelper.HidePropertiesInDesigner(propertiesToRemove, properties, this.GetType());

         // Maps the Activity, Reporting and Auditing categories to resource display names, with
         // Activity shown as the redirect category, and passes them to the helper for sorting.
         ActivityDesignerHelper.TranslateAndSortCategories(properties,
            new List<KeyValuePair<string, string>>()  { 
            new KeyValuePair<string,string>("Activity", Properties.Resource.CategoryRedirect),
            new KeyValuePair<string,string>("Reporting", Properties.Resource.CategoryReporting) , 
            new KeyValuePair<string,string>("Auditing", Properties.Resource.CategoryAuditing) });
      }
   }
}
