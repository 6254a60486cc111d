/*
 * Designer for the schedule decision shape: it applies the condition theme and schedule icon, and
 * turns a ConditionSchedule into a new ActivityBranchSchedule child. OnCreateNewBranch subscribes
 * AddBranchSchedule to a broker channel, sends a ConditionSchedule named after the decision
 * through a second broker event, then unsubscribes. It builds and returns a branch from whatever
 * condition remains in the event data. AddBranchSchedule builds a branch from an event payload and
 * inserts it directly into this designer. In both paths the branch label is the condition name, or
 * the generated expression string when the name is empty.
 */
namespace jaltaRen.Ivr.Workflow.Activities
{
    #region Imports

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Design;
    using System.Workflow.Runtime;

    using jaltaRen.Framework.Common.EventBroker;
    using jaltaRen.Interfaces.Activities;
    using jaltaRen.Ivr.Workflow.Activities.Branch;
    using jaltaRen.Ivr.Workflow.Activities.Conditions;
    using jaltaRen.Ivr.Workflow.Activities.Designers;
    using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;

    #endregion

    /// <summary>
    /// Designer for Schedule Decision Activity
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivityDecisionScheduleDesigner : ActivityDecisionDesigner
    {
        #region Fields


        #endregion

        #region Methods

        /// <summary>
        /// Initialize the activity
        /// </summary>
        /// <param name="activity">Current activity</param>
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            // The schedule icon is set only after the base initialization has run.
            this.SetImage(Properties.Resource.schedule32x32);
        }

        /// <summary>
        /// Allow the branch to be expanded and collapsed
        /// </summary>
        public override bool CanExpandCollapse
        {
            get
            {
                // Always true, so the schedule shape can be collapsed regardless of its branch
                // count.
                return true;
            }
        }

        /// <summary>
        /// Insertion follows the base decision designer's rules unchanged.
        /// </summary>
        public override bool CanInsertActivities(HitTestInfo insertLocation, ReadOnlyCollection<Activity> activitiesToInsert)
        {
            return base.CanInsertActivities(insertLocation, activitiesToInsert);
        }

        /// <summary>
        /// Override's specific verify method used for removal of activities from composite designer
        /// </summary>
        /// <param name="activitiesToRemove"></param>
        /// <returns></returns>
        public override bool CanRemoveActivities(ReadOnlyCollection<Activity> activitiesToRemove)
        {
            // Accepts every removal without the base designer's checks, so any branch can be
            // deleted.
            return true;
        }

        /// <summary>
        /// Branch an existing branch, set activity to insert and notify
        /// </summary>
        /// <returns></returns>
        protected override CompositeActivity OnCreateNewBranch()
        {
            string eventName = "event://Activities/AddActivityBranchSchedule";
            // The subscription is made before the event args are built and removed right after
            // Execute, so AddBranchSchedule only receives AddActivityBranchSchedule events raised
            // during that broker call.
            EventBroker.Subscribe(eventName, new GlobalEventHandler(this.AddBranchSchedule));

            GlobalEventEventArgs eventArgs = new GlobalEventEventArgs();
            // The activity is cast to IActivityBase to read its Name, which seeds the condition; a
            // decision named "S1" gives a branch labelled "S1" unless the name is changed during
            // the call.
            ConditionSchedule condition = new ConditionSchedule((this.Activity as IActivityBase).Name);
            eventArgs.Data = condition;
            // The condition travels in eventArgs.Data, and the result is read back from the same
            // object.
            EventBroker.Execute("event://EventBrokerTests/ScheduleConditions", null, eventArgs);
            EventBroker.Unsubscribe(eventName, new GlobalEventHandler(this.AddBranchSchedule));

            // A null Data after the call means no branch is created, and null is returned.
            if (eventArgs.Data != null)
            {
                // create a schedule activity here
                ConditionSchedule cs = eventArgs.Data as ConditionSchedule;
                ActivityBranchSchedule branch = new ActivityBranchSchedule();
                branch.Condition = cs;
                branch.IsReportable = cs.IsReportable;
                // A null or empty ConditionName makes the label fall back to
                // CreateExpressionString.
                if (string.IsNullOrEmpty(cs.ConditionName))
                {
                    branch.FriendlyName = (branch.Condition as ConditionSchedule).CreateExpressionString();
                }
                else
                {
                    branch.FriendlyName = cs.ConditionName;
                }

                // The branch is only returned here; adding it is left to the caller.
                return branch;
            }

            return null;
        }

        /// <summary>
        /// Set the additional task/drop down menu actions for this activity
        /// </summary>
        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();
            // Runs after the base verbs exist, so the helper receives a populated verb list along
            // with the schedule-specific label.
            ActivityDesignerHelper.SetVerbType(this.Verbs, Properties.Resource.Text_AddScheduleCondition, ActivityDesignerHelper.AddBranch_Verb);
        }

        /// <summary>
        /// Filter properties for this designer
        /// </summary>
        /// <param name="properties"></param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // hide the description in the designer
            string[] propertyNames = { "Description" };
            // Description is hidden from the property grid for this designer, after the base
            // filtering has run.
            ActivityDesignerHelper.HidePropertiesInDesigner(propertyNames, properties, this.GetType());

            // Four raw categories are linked to localized labels; this adds Conditions, which the
            // queue designer does not list.
            ActivityDesignerHelper.TranslateAndSortCategories(properties,
                new List<KeyValuePair<string, string>>()
                {
                    { new KeyValuePair<string, string>("Activity",Properties.Resource.CategoryScheduling) },
                    { new KeyValuePair<string, string>("Conditions",Properties.Resource.CategoryConditions) },
                    { new KeyValuePair<string, string>("Reporting",Properties.Resource.CategoryReporting) },
                    { new KeyValuePair<string, string>("Auditing",Properties.Resource.CategoryAuditing) }
                });
        }

        /// <summary>
        /// Add a schedule branch event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AddBranchSchedule(object sender, GlobalEventEventArgs e)
        {
            // Payloads other than ConditionSchedule are ignored.
            if (e.Data is ConditionSchedule)
            {
                ConditionSchedule condition = e.Data as ConditionSchedule;

                // create a schedule activity here
                ActivityBranchSchedule branch = new ActivityBranchSchedule();
                // Unlike OnCreateNewBranch, IsReportable is not copied from the condition here, so
                // the branch keeps whatever value it was constructed with.
                branch.Condition = condition;
                if (string.IsNullOrEmpty(condition.ConditionName))
                {
                    branch.FriendlyName = (branch.Condition as ConditionSchedule).CreateExpressionString();
                }
                else
                {
                    branch.FriendlyName = condition.ConditionName;
                }

                List<Activity> list = new List<Activity>();
                list.Add(branch);

                // add new branch here
                HitTestInfo hitTest = new HitTestInfo(this, HitTestLocations.Designer);
                // The branch is inserted at the designer itself, after which Invalidate repaints
                // the shape and EnsureVisible brings it into view.
                this.InsertActivities(hitTest, new ReadOnlyCollection<Activity>(list));
                Invalidate();
                EnsureVisible();
            }
        }

        #endregion
    }
}
