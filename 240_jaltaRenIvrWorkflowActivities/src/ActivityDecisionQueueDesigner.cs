/*
 * Designer for the queue decision shape: it applies the condition theme and queue icon, and turns
 * a ConditionQueue into a new ActivityBranchQueue child. When a branch is requested,
 * OnCreateNewBranch seeds a ConditionQueue named after the decision and subscribes AddBranchQueue
 * to a broker channel only for the length of one broker call. It then sends the condition out
 * through a second broker event and builds a branch from whatever condition is left in the event
 * data. AddBranchQueue builds the same kind of branch from an event payload but inserts it
 * straight into this designer. Both paths label the branch with the condition name, falling back
 * to the expression text.
 */
namespace jaltaRen.Ivr.Workflow.Activities
{
    #region Imports

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing.Design;
    using System.Linq;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Design;

    using jaltaRen.Framework.Common.EventBroker;
    using jaltaRen.Ivr.Workflow.Activities.Branch;
    using jaltaRen.Ivr.Workflow.Activities.Conditions;
    using jaltaRen.Ivr.Workflow.Activities.Designers;
    using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
    using jaltaRen.Ivr.Workflow.Telephony.Utils;

    #endregion

    /// <summary>
    /// Designer for Queue Decision Activity
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivityDecisionQueueDesigner : ActivityDecisionDesigner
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
            this.SetImage(Properties.Resource.queues32x32);
        }


        /// <summary>
        /// Allow the branch to be expanded and collapsed
        /// </summary>
        public override bool CanExpandCollapse
        {
            get
            {
                // Always true, so the decision shape can be collapsed whatever branches it holds.
                return true;
            }
        }

        /// <summary>
        /// Adds no rule of its own; insertion is allowed exactly when the base decision designer
        /// allows it.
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
            // Returns true for every selection without consulting the base designer, so any branch
            // can be removed.
            return true;
        }

        /// <summary>
        /// Moving follows the base designer's rules unchanged.
        /// </summary>
        public override bool CanMoveActivities(HitTestInfo moveLocation, ReadOnlyCollection<Activity> activitiesToMove)
        {
            return base.CanMoveActivities(moveLocation, activitiesToMove);
        }

        /// <summary>
        /// Branch an existing branch, set activity to insert and notify
        /// </summary>
        /// <returns></returns>
        protected override CompositeActivity OnCreateNewBranch()
        {
            // setup new queue conditions
            GlobalEventEventArgs eventArgs = new GlobalEventEventArgs();

            // The condition starts with an empty collection and a new expression and takes the
            // decision's name, so a decision named "Q1" yields a branch labelled "Q1" unless the
            // name is changed during the broker call.
            ConditionQueue condition = new ConditionQueue(new jaltaRen.Configuration.BusinessObjects.QueueConditionCollection(), new QueueExpression());
            condition.ConditionName = Activity.Name;
            eventArgs.Data = condition;
            string queueEventName = "event://Activities/AddActivityBranchQueue";
            // Subscribing just before Execute and unsubscribing right after means AddBranchQueue
            // only reacts to AddActivityBranchQueue events raised while this broker call is
            // running.
            EventBroker.Subscribe(queueEventName, new GlobalEventHandler(this.AddBranchQueue));
            EventBroker.Execute("event://EventBrokerTests/QueueConditions", null, eventArgs);
            EventBroker.Unsubscribe(queueEventName, new GlobalEventHandler(this.AddBranchQueue));
            // If the event data comes back null, no branch is built and null is returned to the
            // caller.
            if (eventArgs.Data != null)
            {
                // create a queue activity here
                ActivityBranchQueue branch = new ActivityBranchQueue();
                // The payload is read back as a ConditionQueue; it may be the seeded object,
                // edited, or another instance placed in Data.
                ConditionQueue cq = eventArgs.Data as ConditionQueue;
                branch.Condition = cq;
                branch.IsReportable = cq.IsReportable;
                // A null or empty ConditionName falls back to the expression's ToString text for
                // the label.
                if (string.IsNullOrEmpty(cq.ConditionName))
                {
                    branch.FriendlyName = (branch.Condition as ConditionQueue).Expression.ToString();
                }
                else
                {
                    branch.FriendlyName = cq.ConditionName;
                }

                // The branch is only returned here; it is left to the caller to add it.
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
            // Runs after the base verbs are built, so this.Verbs already holds them when the
            // helper is given the queue-specific label.
            ActivityDesignerHelper.SetVerbType(this.Verbs, Properties.Resource.Text_AddQueueCondition, ActivityDesignerHelper.AddBranch_Verb);
        }

        /// <summary>
        /// Filter properties for this designer
        /// </summary>
        /// <param name="properties"></param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // Each pair links a raw property category name to its localized label; only these
            // three categories are listed.
            ActivityDesignerHelper.TranslateAndSortCategories(properties, 
                new List<KeyValuePair<string, string>>()
                {
                    { new KeyValuePair<string, string>("Activity",Properties.Resource.CategoryQueuryCondition) },
                    { new KeyValuePair<string, string>("Reporting",Properties.Resource.CategoryReporting) },
                    { new KeyValuePair<string, string>("Auditing",Properties.Resource.CategoryAuditing) }
                });
        }

        /// <summary>
        /// Add a queue branch event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AddBranchQueue(object sender, GlobalEventEventArgs e)
        {
            // Any other payload type is ignored, so the handler does nothing unless Data is a
            // ConditionQueue.
            if (e.Data is ConditionQueue)
            {
                ConditionQueue condition = e.Data as ConditionQueue;

                // create a queue activity here
                ActivityBranchQueue branch = new ActivityBranchQueue();
                branch.Condition = condition;
                // The same rules as OnCreateNewBranch apply: the reporting flag comes from the
                // condition, and the label comes from ConditionName or else the expression text.
                branch.IsReportable = condition.IsReportable;
                if (string.IsNullOrEmpty(condition.ConditionName))
                {
                    branch.FriendlyName = (branch.Condition as ConditionQueue).Expression.ToString();
                }
                else
                {
                    branch.FriendlyName = condition.ConditionName;
                }

                List<Activity> list = new List<Activity>();
                list.Add(branch);

                // add new branch here
                HitTestInfo hitTest = new HitTestInfo(this, HitTestLocations.Designer);
                // The hit test targets the decision designer itself. The single-item list is
                // inserted, then Invalidate repaints the shape and EnsureVisible scrolls it into
                // view.
                this.InsertActivities(hitTest, new ReadOnlyCollection<Activity>(list));
                Invalidate();
                EnsureVisible();
            }
        }

        #endregion
    }
}
