/*
 * Defines a branch whose condition compares call variables, together with its designer. The branch
 * exposes the condition's expression as a read-only Expression property, and its Validate result
 * is added by ActivityBranchVariableCompareValidator. The designer edits the condition by passing
 * it to the VariableCompare broker event. It then writes the returned condition, its IsReportable
 * flag and a label back onto the branch. It also hides internal properties and the PropertyChanged
 * event from the grid, shows a tooltip on hover, and routes the IsReportable and MaskBranchResult
 * menu choices to a shared helper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;
using System.Workflow.ComponentModel.Design;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using System.Collections;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Ivr.Workflow.Activities.Properties;


namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// The validator runs this type's Validate, and the designer supplies the edit verb,
    /// double-click editing and the tooltip.
    /// </summary>
    [ActivityValidator(typeof(ActivityBranchVariableCompareValidator))]
    [Designer(typeof(ActivityBranchVariableCompareDesigner))]
    public class ActivityBranchVariableCompare : ActivityBranchTelephony
    {
        #region Properties

        /// <summary>
        /// Gets the expression string for a condition to be evaluated by the branch.
        /// </summary>        
        [Browsable(true), Category("Condition")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [GlobalizedProperty("Expression", Description = "Desc_Expression", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        public string Expression
        {
            get
            {
                // Empty when the condition is not a ConditionVariableCompare (still unset).
                ConditionVariableCompare condition = base.Condition as ConditionVariableCompare;
                if (condition == null)
                {
                    return string.Empty;
                }
                // Uses the ToString of the condition's Expression, so the grid shows whatever form
                // that type renders.
                return condition.Expression.ToString();
            }
        }

        #endregion


        #region Constructor

        public ActivityBranchVariableCompare()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called by ActivityBranchVariableCompareValidator, which appends the returned list to the
        /// base validation errors.
        /// </summary>
        public List<ValidationError> Validate()
        {
            List<ValidationError> errors = new List<ValidationError>();

            ConditionVariableCompare condition = (ConditionVariableCompare)base.Condition;

            if (condition == null)
            {
                return errors;
            }

            return errors;
        }

        #endregion
    }

    public class ActivityBranchVariableCompareDesigner : ActivityBranchBaseDesigner, ISupportedPropertyPage
    {
        public ActivityBranchVariableCompareDesigner()
        {
        }

        /// <summary>
        /// Adds the edit-condition verb to the Edit group after the base verbs.
        /// </summary>
        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            this.Verbs.Add(new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_EditVariableCompareCondition, new EventHandler(this.OnEditVariableCompareCondition)));
        }

        /// <summary>
        /// Displays the property page for the specified value type.
        /// </summary>
        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {
            // Any page type other than the two boolean flags opens the condition editor. The flags
            // go to the context-menu helper as bool values with a localized label, so type
            // "IsReportable" is shown with the IsReportable text.
            if ((type != "IsReportable") && (type != "MaskBranchResult"))
            {
                EditVariableCompareCondition();
            }
            else
            {
                string valueName = string.Empty;
                if (type == "IsReportable")
                {
                    valueName = Ivr.Workflow.Properties.Resources.Text_IsReportable;
                }
                else if (type == "MaskBranchResult")
                {
                    valueName = Ivr.Workflow.Properties.Resources.Text_MaskBranchResult;
                }

                ActivityDesignerHelper.SelectValueFromContextMenuBranchActivity<ActivityBranchVariableCompare>(valueName, value, type, typeof(bool), this.Activity as ActivityBranchVariableCompare, this.Verbs);
            }
        }

        protected override void PreFilterEvents(IDictionary events)
        {
            base.PreFilterEvents(events);

            string[] eventsToExclude = { "PropertyChanged" };

            ActivityDesignerHelper.HideEventsInDesigner(eventsToExclude, events, this.GetType());
        }

        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // Internal properties, Condition included, are hidden; the condition is changed
            // through the editor and appears in the grid only as the read-only Expression.
            string[] propertiesToExclude = { "ID", "Type", "Description", "BaseActivityType", "Condition", "Groupings" };

            ActivityDesignerHelper.HidePropertiesInDesigner(propertiesToExclude, properties, this.GetType());

            List<KeyValuePair<string, string>> categoryReplacements = new List<KeyValuePair<string, string>>();
            categoryReplacements.Add(new KeyValuePair<string, string>("Activity", Resource.CategoryScheduleBranch));
            categoryReplacements.Add(new KeyValuePair<string, string>("Condition", Resource.CategoryConditions));
            categoryReplacements.Add(new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing));

            ActivityDesignerHelper.TranslateAndSortCategories(properties, categoryReplacements);
        }

        /// <summary>
        /// Double-click opens the same editor as the verb.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            OnEditVariableCompareCondition(this, e);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            ActivityBranchVariableCompare compareVariableCondition = this.Activity as ActivityBranchVariableCompare;

            // Only a branch whose condition is already a ConditionVariableCompare gets a tooltip.
            // Its title is the parent's description, and its text falls back to the branch
            // description when FriendlyName is empty.
            if (compareVariableCondition.Condition is ConditionVariableCompare)
            {
                string title = this.Activity.Parent.Description;

                string tipText = GenerateToolTip();
                if (string.IsNullOrEmpty(tipText))
                {
                    tipText = this.Activity.Description;
                }

                base.ShowInfoTip(title, tipText);
            }
        }

        /// <summary>
        /// The tip text is the branch's FriendlyName, which EditVariableCompareCondition sets to
        /// the condition's name or its text.
        /// </summary>
        protected override string GenerateToolTip()
        {
            ActivityBranchVariableCompare compareVariableCondition = this.Activity as ActivityBranchVariableCompare;

            return compareVariableCondition.FriendlyName;
        }


        /// <summary>
        /// Launches the Edit Expression dialog box.
        /// </summary>
        protected void EditVariableCompareCondition()
        {
            // With any other activity type or condition type, nothing happens.
            if ((this.Activity != null) && (this.Activity is ActivityBranchVariableCompare))
            {
                ActivityBranchVariableCompare compareVariableCondition = (ActivityBranchVariableCompare)this.Activity;

                if ((compareVariableCondition != null) && (compareVariableCondition.Condition is ConditionVariableCompare))
                {
                    ConditionVariableCompare condition = (ConditionVariableCompare)compareVariableCondition.Condition;
                    // IsReportable is copied onto the condition before editing so the editor shows
                    // the branch's current flag; it is copied back afterwards.
                    condition.IsReportable = compareVariableCondition.IsReportable;

                    GlobalEventEventArgs eventArgs = new GlobalEventEventArgs();

                    string conditionDescription = compareVariableCondition.PropertyDescriptorCollection["FriendlyName"].GetValue((object)compareVariableCondition) as string;

                    eventArgs.Data = condition;

                    // Handlers receive the branch's condition object itself, and a null Data
                    // afterwards leaves the branch unchanged.
                    EventBroker.Execute("event://EventBrokerTests/VariableCompare", null, eventArgs);

                    if (eventArgs.Data != null)
                    {
                        // The returned object replaces the branch's condition and may be a
                        // different instance from the one passed in.
                        condition = eventArgs.Data as ConditionVariableCompare;
                        compareVariableCondition.Condition = condition;
                        compareVariableCondition.IsReportable = condition.IsReportable;

                        // Need to update the label to reflect the changed condition.
                        if (String.IsNullOrEmpty(condition.ConditionName))
                        {
                            compareVariableCondition.PropertyDescriptorCollection["FriendlyName"].SetValue(compareVariableCondition, condition.ToString());
                        }
                        else
                        {
                            compareVariableCondition.PropertyDescriptorCollection["FriendlyName"].SetValue(compareVariableCondition, condition.ConditionName);
                        }
                        compareVariableCondition.PropertyDescriptorCollection["Condition"].SetValue(compareVariableCondition, condition);
                    }
                }
            }
        }

        /// <summary>
        /// Verb handler that forwards to EditVariableCompareCondition, as double-click does.
        /// </summary>
        protected void OnEditVariableCompareCondition(Object sender, EventArgs e)
        {
            EditVariableCompareCondition();
        }

        public override bool CanMoveActivities(HitTestInfo moveLocation, System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToMove)
        {
            return base.CanMoveActivities(moveLocation, activitiesToMove);
        }

        /// <summary>
        /// This branch offers no edit submenu.
        /// </summary>
        public bool CanShowEditSubMenu
        {
            get { return false; }
        }
    }
}
