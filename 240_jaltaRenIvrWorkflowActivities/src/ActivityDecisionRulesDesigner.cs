/*
 * Designer for the rules-based decision activity. Its shape cannot be changed by moving, inserting
 * or adding branches, and its only edit path is ConfigureRules, reached from a verb or the
 * property-page hook. ConfigureRules resolves the activity's RuleIds against the rule lookup,
 * drops and reports IDs that fail, and sends the resulting rules through the event broker to a
 * selector. It then writes FriendlyName, RulesName and RuleIds back from the answer.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime.DebugEngine;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Properties;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivityDecisionRulesDesigner : ActivityDecisionDesigner, ISupportedPropertyPage
    {
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            SetImage(Resource.rules32x32);
        }

        public override bool CanMoveActivities(HitTestInfo moveLocation, System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToMove)
        {
            return false;
        }

        public override bool CanInsertActivities(HitTestInfo insertLocation, System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToInsert)
        {
            return false;
        }

        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            // The base verb for adding branches is hidden by its menu text, and OnCreateNewBranch
            // below returns null, so no branch is created from this designer.
            ActivityDesignerHelper.HideVerb(Verbs, "&Add Branch");

            Verbs.Add(new ActivityDesignerVerb(this,
                                               DesignerVerbGroup.Edit,
                                               Resource.Text_ConfigureRules,
                                               OnConfigureRules));
        }

        protected void OnConfigureRules(object sender, System.EventArgs e)
        {
            ConfigureRules();
        }

        private void ConfigureRules()
        {
            var globalEvent = new GlobalEventEventArgs();
            var ruleData = new RulePropertyData();

            //initialize the rules ODS
            ruleData.Rules = new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.RulesCollection();

            //setup the initial set of rules selected
            var invalidRuleIds = new List<System.Guid>();
            var activity = (ActivityDecisionRules)Activity;
            // A lookup that throws NullReferenceException is logged and its ID recorded instead of
            // aborting; other exception types propagate.
            foreach (var ruleId in activity.RuleIds)
            {
                try
                {
                    ruleData.Rules.Add(jaltaRen.Configuration.BusinessObjects.LookUpManager.RulesAll[ruleId]);
                }
                catch(System.NullReferenceException exception)
                {
                    Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, "Error: LookUpManager returned a NULL object for Rule Guid = {0}: {1}", ruleId.ToString(), exception.Message);
                    invalidRuleIds.Add(ruleId);
                }
            }
            // When any ID failed, RuleIds is rewritten without it and the rule list is rebuilt
            // from the remaining IDs, so the selector and the activity agree before the message is
            // shown. Example: IDs A, B and C, with B failing, leave RuleIds as A, C.
            if(invalidRuleIds.Count > 0)
            {
                List<System.Guid> validRuleIds;
                validRuleIds = System.Linq.Enumerable.ToList(activity.RuleIds);
                foreach(var ruleId in invalidRuleIds)
                {
                    validRuleIds.Remove(ruleId);
                }
                activity.RuleIds = validRuleIds.ToArray();
                ruleData.Rules.Clear();
                foreach (var ruleId in activity.RuleIds)
                {
                    ruleData.Rules.Add(jaltaRen.Configuration.BusinessObjects.LookUpManager.RulesAll[ruleId]);
                }
                System.Windows.Forms.MessageBox.Show(Resource.NULLRuleRemovedNotification,
                                                     Resource.ErrorNULLRuleReferences,
                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Error);
            }
            // The selector receives the current FriendlyName as the rule-set name, plus the root
            // workflow's type.
            ruleData.Rules.Name = ((ActivityDecisionRules)Activity).FriendlyName;
            // Assumes the root activity is a TelephonyWorkflowBase; any other root gives a
            // NullReferenceException here.
            ruleData.WorkflowType = (Ivr.Workflow.ActivityHelper.RootActivity(Activity) as Telephony.TelephonyWorkflowBase).Type;

            // set the data for the event
            globalEvent.Data = ruleData;

            // get rules name
            EventBroker.Execute("event://EventBrokerTests/SelectRules", null, globalEvent);

            // update the rules
            if (globalEvent.Data != null)
            {
                // A handler returning null Data skips every update. Otherwise the returned
                // Rules.Name becomes the activity's FriendlyName.
                ruleData = globalEvent.Data as RulePropertyData;

                // update the rule name
                ((ActivityDecisionRules)Activity).PropertyDescriptorCollection["FriendlyName"].SetValue(Activity, ruleData.Rules.Name);

                string name;

                // update the rule name
                name = string.Empty;
                // RulesName summarizes the selection. Two or more rules give the first two names
                // and an ellipsis: Gold, Silver and Bronze become "Gold,Silver,...", and two rules
                // also get the ellipsis. One rule gives its name, and none gives an empty string.
                if (ruleData.Rules.Count > 1)
                {
                    name = string.Format("{0},{1},...", ruleData.Rules[0].Name, ruleData.Rules[1].Name);
                }
                else if (ruleData.Rules.Count == 1)
                {
                    name = ruleData.Rules[0].Name;
                }

                ((ActivityDecisionRules)Activity).PropertyDescriptorCollection["RulesName"].SetValue(Activity,
                                                                                                        name);

                // update the rule ids
                var ids = new List<System.Guid>();
                // RuleIds is replaced by the returned rules' IDs, in their listed order.
                foreach (Rules rules in ruleData.Rules)
                {
                    ids.Add(rules.ID);
                }

                ((ActivityDecisionRules) Activity).PropertyDescriptorCollection["RuleIds"].SetValue(Activity,
                                                                                                    ids.ToArray());
            }
        }

        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // Only Timeout is hidden from the grid; the remaining categories are mapped to
            // resource strings.
            string[] propertyNames = { "Timeout" };
            ActivityDesignerHelper.HidePropertiesInDesigner(propertyNames, properties, GetType());

            var categories = new List<KeyValuePair<string, string>>
                                 {
                                     new KeyValuePair<string, string>("Activity", Resource.CategoryRules),
                                     new KeyValuePair<string, string>("Reporting", Resource.CategoryReporting),
                                     new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing)
                                 };
            ActivityDesignerHelper.TranslateAndSortCategories(properties, categories);
        }

        protected override CompositeActivity OnCreateNewBranch()
        {
            // Returning null means no new branch is created.
            return null;
        }

        /// <summary>
        /// The empty override replaces the base double-click handling, so a double-click does
        /// nothing; rules are edited through the verb or the property page.
        /// </summary>
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an ISupportedPropertyPage
        /// reference. Its arguments are ignored and it always opens the rule selector.
        /// </summary>
        void ISupportedPropertyPage.ShowPropertyPage(string value, string type, System.Drawing.Point pageLocation)
        {
            ConfigureRules();
        }
    }
}
