/*
 * Provides the workflow-designer behavior for ActivityBranchQueue. The edit verb, a double-click
 * and the property-page hook all lead to EditQueueCondition. That method sends the branch's
 * ConditionQueue through the event broker to an editor and writes the returned condition back. The
 * property grid is trimmed and its categories relabeled, and hovering shows a tip naming the
 * parent and the selected queue. State is shared only through the activity itself: Condition,
 * IsReportable and FriendlyName are read before editing and rewritten afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.CustomControls;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityBranchQueueDesigner : ActivityBranchBaseDesigner, ISupportedPropertyPage
    {
        public ActivityBranchQueueDesigner()
        {
            
        }

        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            // The verb's handler is OnEditQueueCondition, so choosing it from the context menu
            // opens the same editor as a double-click.
            Verbs.Add(new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_EditQueueCondition, OnEditQueueCondition));
        }

        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {
            // Only these two types are treated as Boolean toggles, each with its own localized
            // label, and they go through the helper's context-menu selection. Any other type,
            // including null, opens the full queue-condition editor.
            if(type == "IsReportable" || type == "MaskBranchResult")
            {
                string languageMask = string.Empty;
                if (type == "IsReportable")
                {
                    languageMask = Ivr.Workflow.Properties.Resources.Text_IsReportable;
                }
                else if (type == "MaskBranchResult")
                {
                    languageMask = Ivr.Workflow.Properties.Resources.Text_MaskBranchResult;
                }
                ActivityDesignerHelper.SelectValueFromContextMenuBranchActivity<ActivityBranchQueue>(languageMask, value, type, typeof(Boolean), Activity as ActivityBranchQueue, Verbs);
            }
            else
            {
                EditQueueCondition();
            }
        }

        /// <summary>
        /// Declared with new, so it hides the base member rather than overriding it. False is
        /// returned only when the property is reached through an ActivityBranchQueueDesigner
        /// reference.
        /// </summary>
        public new bool CanShowEditSubMenu
        {
            get { return false; }
        }

        protected override void PreFilterEvents(IDictionary events)
        {
            base.PreFilterEvents(events);
            string[] events2Hide = { "PropertyChanged" };
            ActivityDesignerHelper.HideEventsInDesigner(events2Hide, events, GetType());
        }

        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // These are hidden after base filtering, so Condition is not edited in the grid and
            // changes to it go through EditQueueCondition.
            string[] propertyNames = { "ID", "Type", "Description", "BaseActivityType", "Condition", "Groupings" };
            ActivityDesignerHelper.HidePropertiesInDesigner(propertyNames, properties, GetType());

            var categories = new List<KeyValuePair<string, string>>
                                 {
                                     new KeyValuePair<string, string>("Activity", Resource.CategoryScheduleBranch),
                                     new KeyValuePair<string, string>("Condition", Resource.CategoryConditions),
                                     new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing)
                                 };
            // Each pair maps a category name used in property attributes, such as Condition on
            // Expression, to a resource string.
            ActivityDesignerHelper.TranslateAndSortCategories(properties, categories);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            ActivityBranchQueue activity = Activity as ActivityBranchQueue;
            // Tips are shown only for a ConditionQueue, and no base call is made, so other
            // conditions show nothing. Example: a parent described as "Sales" with a queue named
            // "Support" gives the title "Sales (Support)"; an unknown ID gives "Sales ()".
            if (activity.Condition is ConditionQueue)
            {
                var condition = activity.Condition as ConditionQueue;
                var text = Activity.Parent.Description + " (" + GetName(condition.Expression.QueueID) + ")";

                var description = GenerateToolTip();
                if(string.IsNullOrEmpty(description))
                {
                    // An empty FriendlyName falls back to the activity's own Description.
                    description = Activity.Description;
                }
                ShowInfoTip(text, description);
            }
        }
        
        protected override string GenerateToolTip()
        {
            ActivityBranchQueue activity = Activity as ActivityBranchQueue;
            return activity.FriendlyName;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            EditQueueCondition();
        }

        protected void EditQueueCondition()
        {
            if (Activity != null && Activity is ActivityBranchQueue)
            {
                var activity = (ActivityBranchQueue)Activity;
                if (activity != null)
                {
                    if (activity.Condition is ConditionQueue)
                    {
                        var condition = (ConditionQueue)activity.Condition;
                        // The activity's flag is copied into the condition so the editor opens
                        // with the current value; it is read back from the returned condition
                        // after the edit.
                        condition.IsReportable = activity.IsReportable;


                        var globalEvent = new GlobalEventEventArgs();
                        activity.PropertyDescriptorCollection["FriendlyName"].GetValue(activity);
                        globalEvent.Data = condition;
                        // The handler receives the condition in Data and returns the edited result
                        // there. If Data comes back null, the activity is left unchanged.
                        EventBroker.Execute("event://EventBrokerTests/QueueConditions", null, globalEvent);

                        if (globalEvent.Data != null)
                        {
                            condition = globalEvent.Data as ConditionQueue;
                            activity.Condition = condition;
                            activity.IsReportable = condition.IsReportable;
                            // FriendlyName becomes the condition's ConditionName, or the
                            // condition's ToString() text when that name is null or empty.
                            if (string.IsNullOrEmpty(condition.ConditionName))
                            {
                                activity.PropertyDescriptorCollection["FriendlyName"].SetValue(activity, condition.ToString());
                            }
                            else
                            {
                                activity.PropertyDescriptorCollection["FriendlyName"].SetValue(activity, condition.ConditionName);
                            }
                            activity.PropertyDescriptorCollection["Condition"].SetValue(activity, condition);
                        }
                    }
                }
            }
        }

        protected void OnEditQueueCondition(object sender, EventArgs e)
        {
            EditQueueCondition();
        }

        public override bool CanMoveActivities(HitTestInfo moveLocation, System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToMove)
        {
            return base.CanMoveActivities(moveLocation, activitiesToMove);
        }


        /// <summary>
        /// Searches the queue list, then the queue-group list, and returns the first match's name,
        /// or an empty string. Call-variable entries, which Validate accepts, are not searched, so
        /// such an ID appears with an empty name.
        /// </summary>
        private static string GetName(Guid id)
        {
            LookupValue value = jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList<QueueCollection>().FindByID(id);
            if (value != null)
                return value.Name;

            value = jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList<QueueGroupCollection>().FindByID(id);
            if (value != null)
                return value.Name;

            return "";
        }
    }
}
