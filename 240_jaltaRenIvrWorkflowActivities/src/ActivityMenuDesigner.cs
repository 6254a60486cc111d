/*
 * Provides the workflow designer for the menu activity: it sets the menu icon and gives branch
 * gotos a default target, builds new branches from a digit-pattern dialog, opens a prompt picker
 * for the instruction prompt, and trims the property grid. When the designer is initialized, every
 * goto inside the menu's branches that has an empty target name is pointed at the menu itself.
 * When a new branch is requested, a pattern dialog is shown, and the entered patterns become a
 * reportable branch whose condition is a digit pattern. The two pre-filter overrides run before
 * the grid shows events and properties; they hide internal entries and replace the raw category
 * names with resource text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using PatternForm = YourSiteExplorer.Dialogs.Ivr.PatternForm;
using PatternContainer = YourSiteExplorer.Dialogs.Ivr.PatternContainer;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [ActivityDesignerTheme(typeof (CompositeActivityUserTheme))]
    public class ActivityMenuDesigner : ActivityDecisionMenuDesigner
    {
        /// <summary>
        /// Base initialization runs first so that Activity is bound before the loops below read it.
        /// </summary>
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            SetImage(Resource.menu_32x32);

            // Each child of the menu is treated as a branch, and only the branch's direct children
            // are inspected.
            foreach (Activity activitymenu in (Activity as ActivityMenu).Activities)
            {
                foreach (Activity activity1 in (activitymenu as ActivityBranchBase).Activities)
                {
                    // Only a target name equal to the empty string is filled in with the menu's
                    // name; a goto that already names a target keeps it.
                    if (activity1 is ActivityGoto && (activity1 as ActivityGoto).ActivityName == string.Empty)
                    {
                        (activity1 as ActivityGoto).ActivityName = Activity.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Passes straight through to the base designer, so move rules are those of
        /// ActivityDecisionMenuDesigner.
        /// </summary>
        public override bool CanMoveActivities(HitTestInfo moveLocation, ReadOnlyCollection<Activity> activitiesToMove)
        {
            return base.CanMoveActivities(moveLocation, activitiesToMove);
        }

        /// <summary>
        /// Returns null, so that no branch is created, when the activity is not an ActivityMenu or
        /// the dialog is not confirmed with OK.
        /// </summary>
        protected override CompositeActivity OnCreateNewBranch()
        {
            CompositeActivity compositeActivity = null;
            if (Activity is ActivityMenu)
            {
                ActivityMenu menu = (ActivityMenu) Activity;

                using (PatternForm form1 = new PatternForm(menu.FriendlyName, Resource.ActivityMenu, this, Activity,
                    true, true, true, true)
                                               {
                                                   ShowSearchBox = false
                                               })
                {
                    // The dialog's owner is the parent form of the parent view's form, or no owner
                    // when the view or its form is missing.
                    if (form1.ShowDialog(ParentView != null && ParentView.ParentForm != null ? ParentView.ParentForm.ParentForm : null) == DialogResult.OK)
                    {
                        // The confirmed dialog leaves a PatternContainer in its Tag, and its
                        // items, reporting flag and masking flag are copied onto the new branch.
                        var activity = new ActivityBranchPatternsReportable(
                            Resource.ActivityMenu, Resource.ActivityMenu, Resource.BranchConditionDescription);
                        var dtmfPattern = new ConditionDigitPattern((form1.Tag as PatternContainer).Items);
                        activity.Condition = dtmfPattern;
                        activity.IsReportable = (form1.Tag as PatternContainer).IsReportable;
                        activity.MaskBranchResult = (form1.Tag as PatternContainer).MaskBranchResult;
                        compositeActivity = activity;
                    }
                }
            }
            return compositeActivity;
        }

        /// <summary>
        /// Starts with the General prompt type and passes it by reference, so the picker can change
        /// it. The menu is updated only when something was picked and type is exactly
        /// "InstructionPromptRefID"; any other type value does nothing. The reference is written
        /// through the property descriptor, then the name and the chosen prompt type are set.
        /// </summary>
        public void ShowPropertyPage(string value, string type)
        {
            var type1 = PromptTypes.General;
            IEntity returnValue = ActivityDesignerHelper.LaunchPromptOption(value, ref type1);
            if (returnValue != null && type == "InstructionPromptRefID")
            {
                (Activity as ActivityMenu).PropertyDescriptorCollection["InstructionPromptRefID"].SetValue(
                    Activity, returnValue);
                (Activity as ActivityMenu).InstructionPromptName = returnValue.Name;
                (Activity as ActivityMenu).PromptType = type1;
            }
        }

        /// <summary>
        /// This is called before any activity events are shown
        /// </summary>
        /// <param name="events"></param>
        protected override void PreFilterEvents(IDictionary events)
        {
            // The base filter runs first, and then PropertyChanged is removed from the events the
            // user sees.
            base.PreFilterEvents(events);
            //Hide Designer events from the user
            string[] names = new string[] {
                "PropertyChanged",
            };
            ActivityDesignerHelper.HideEventsInDesigner(names, events, GetType());

        }

        /// <summary>
        /// This is called before any properties are shown
        /// </summary>
        /// <param name="properties"></param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            // The base filter runs first so that the inherited properties exist before four of
            // them are hidden.
            base.PreFilterProperties(properties);

            //Hide Designer properties from the user
            string[] names = new string[] {
                "ID",
                "Description",
                "Type",
                "Condition",
            };
            ActivityDesignerHelper.HidePropertiesInDesigner(names, properties, GetType());

            // Each pair maps an internal category name to its resource text, which the helper uses
            // to relabel and sort the categories.
            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Activity", Resource.CategoryMenu),
                new KeyValuePair<string, string>("Prompts", Resource.CategoryPrompt),
                new KeyValuePair<string, string>("Options", Resource.CategoryOptions),
                new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing)
            });

        }
    }
}
