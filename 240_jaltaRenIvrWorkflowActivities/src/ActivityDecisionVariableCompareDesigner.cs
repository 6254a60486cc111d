using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using System.Workflow.ComponentModel;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Decision step that compares variables, reusing the digit-pattern decision designer and
    /// adding one branch per comparison.
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivityDecisionVariableCompareDesigner : ActivityDecisionDigitPatternDesigner
    {
        #region Overrides

        /// <summary>
        /// Sets the image of the activity translated to the current culture.
        /// </summary>
        /// <param name="activity">The activity.</param>
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            SetImage(Resource.VariableCompare32x32);
        }


        /// <summary>
        /// Gets whether the designer can be expanded and collapsed.
        /// </summary>
        public override bool CanExpandCollapse
        {
            get { return true; }
        }

        /// <summary>
        /// Determines whether activities can be relocated from one location to another.
        /// </summary>
        /// <param name="moveLocation"></param>
        /// <param name="activitiesToMove"></param>
        /// <returns>
        /// <b>true</b> if the activities in the activitiesToMove collection could be relocated from their current parent activity to the activity at the location specified by moveLocation.<br></br>
        /// <b>false</b> otherwise.
        /// </returns>
        public override bool CanMoveActivities(HitTestInfo moveLocation, ReadOnlyCollection<Activity> activitiesToMove)
        {
            return base.CanMoveActivities(moveLocation, activitiesToMove);
        }

        /// <summary>
        /// This is called to determine if the activities in the "activitiesToInsert" list can be added to the insertLocation.
        /// </summary>
        /// <param name="insertLocation"></param>
        /// <param name="activitiesToInsert"></param>
        /// <returns></returns>
        public override bool CanInsertActivities(HitTestInfo insertLocation, ReadOnlyCollection<Activity> activitiesToInsert)
        {
            return base.CanInsertActivities(insertLocation, activitiesToInsert);
        }

        /// <summary>
        /// Determines whether a collection of activities may be removed by being dragged from the WF Designer to the toolbox.
        /// </summary>
        /// <param name="activitiesToRemove"></param>
        /// <returns><b>true</b> if the activities in the activitiesToRemove collection may be removed. <b>false</b> otherwise.</returns>
        public override bool CanRemoveActivities(ReadOnlyCollection<Activity> activitiesToRemove)
        { 
            return true;
        }

        /// <summary>
        /// Called when a new branch is being requested.
        /// </summary>
        /// <returns>The new branch.</returns>
        protected override CompositeActivity OnCreateNewBranch()
        {
            var args = new GlobalEventEventArgs();
            var condition = new ConditionVariableCompare(new VariableCompareConditionCollection())
            {
                ConditionName = Activity.Name
            };
            args.Data = condition;

            var eventName = "event://Activities/AddActivityBranchVariableCompare";
            // The handler is subscribed only for the length of this call, so a branch is inserted
            // only for this designer and only while it is requesting one.
            EventBroker.Subscribe(eventName, new GlobalEventHandler(AddBranchVariableCompare));
            // Executing the event may already insert a branch through AddBranchVariableCompare;
            // args.Data is read afterwards to build the branch returned here as well.
            EventBroker.Execute("event://EventBrokerTests/VariableCompare", null, args);
            // A new delegate over the same instance method compares equal to the subscribed one,
            // so this removes the earlier subscription.
            EventBroker.Unsubscribe(eventName, new GlobalEventHandler(AddBranchVariableCompare));

            // Returning null when the event left no data means no branch is created.
            if (args.Data != null)
            {
                var branch = new ActivityBranchVariableCompare
                                 {
                                     Condition = args.Data as ConditionVariableCompare,
                                     IsReportable = (args.Data as ConditionVariableCompare).IsReportable
                                 };

                var variableCompareCondition = args.Data as ConditionVariableCompare;

                // With no condition name, the branch is labelled with the text of the comparison
                // expression instead.
                if (string.IsNullOrEmpty(variableCompareCondition.ConditionName))
                    branch.FriendlyName = (branch.Condition as ConditionVariableCompare).Expression.ToString();
                else
                    branch.FriendlyName = variableCompareCondition.ConditionName;

                return branch;
            }
            
            return null;
        }

        /// <summary>
        /// With this method, we are able to unsubscribe the Event using a method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AddBranchVariableCompare(object sender, GlobalEventEventArgs e)
        {
            // Any other payload on the event is ignored, so no branch is added for it.
            if (e.Data is ConditionVariableCompare)
            {
                var condition = (e.Data as ConditionVariableCompare);
                ActivityBranchVariableCompare branch = new ActivityBranchVariableCompare
                {
                    Condition = condition,
                    IsReportable = condition.IsReportable
                };

                if (string.IsNullOrEmpty(condition.ConditionName))
                    branch.FriendlyName = (branch.Condition as ConditionVariableCompare).Expression.ToString();
                else
                    branch.FriendlyName = condition.ConditionName;

                List<Activity> activities = new List<Activity>();
                activities.Add(branch);

                // Targeting the designer itself appends the branch to this decision rather than at
                // a drop point.
                HitTestInfo hitInfo = new HitTestInfo(this, HitTestLocations.Designer);

                // InsertActivity does not invalidate the designer //
               
                InsertActivities(hitInfo, new ReadOnlyCollection<Activity>(activities));

                // InsertActivities does not repaint, so the designer is invalidated and scrolled
                // into view explicitly.
                Invalidate();
                EnsureVisible();
            }
        }

        /// <summary>
        /// Creates the activity verbs.
        /// </summary>
        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();
            // Renames the inherited "&Add Branch" verb to the variable-compare wording; the label
            // must match the base verb text.
            Designers.ActivityDesignerHelper.SetVerbType(Verbs, Resource.Text_AddVariableCompareCondition, "&Add Branch");
        }

        /// <summary>
        /// Generate the tooltip
        /// </summary>
        /// <returns></returns>
        protected override string GenerateToolTip()
        {
            var description = base.GenerateToolTip();
            // The base tooltip is kept; a line break is added only when the activity has a
            // description.
            if (Activity is ActivityDecisionVariableCompare && ((ActivityDecisionVariableCompare)Activity).Description != null)
            {
                description = description + "\r\n";
            }
            return description;
        }

        /// <summary>
        /// Remove events from workflow toolbar properties.
        /// </summary>
        /// <param name="events"></param>
        protected override void PreFilterEvents(System.Collections.IDictionary events)
        {

        }

        /// <summary>
        /// Removes base class properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // Pattern and Description come from the digit-pattern base and are hidden because this
            // decision does not use them.
            string[] basePropertiesToHide = new string[]
                                                {
                                                    "Pattern",
                                                    "Description"
                                                };

            ActivityDesignerHelper.HidePropertiesInDesigner(basePropertiesToHide, properties, GetType());

           
            // Maps internal category keys to translated names; properties in other categories keep
            // their key.
            var categories = new List<KeyValuePair<string, string>>
                                    {
                                        new KeyValuePair<string, string>("Activity", Resource.CategoryVariableCompare),
                                        new KeyValuePair<string, string>("Reporting", Resource.CategoryReporting),
                                        new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing),
                                    };

            ActivityDesignerHelper.TranslateAndSortCategories(properties, categories);
        }
        #endregion

    }
}
