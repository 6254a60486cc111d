/*
 * Supplies the workflow designer with what it needs for a queue activity, whose outlets are
 * condition branches held in ChildBranches. One static editor, registered only under the
 * "AddCondition" key, lets the user define a new ConditionQueue in ConditionEditorDialog. It then
 * turns that condition into a branch through BranchQueueDefinition.Generate and appends the branch
 * to the model collection. The context menu's single Add entry uses that key. Create gives a new
 * activity only a NoMatch branch, so every condition branch comes from this editor.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Properties;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Workflow.Definitions.Branches;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    public sealed class QueueDefinition : ActivityDefinition<QueueActivity>
    {
        #region Private/Protected Members
        static string AddConditionKey = "AddCondition";
        /// <summary>
        /// Reflection handle for ChildBranches; it is declared before the editor and table that use
        /// it, because static fields initialize in textual order.
        /// </summary>
        static PropertyInfo ChildBranches = typeof(QueueActivity).GetProperty("ChildBranches");

        /// <summary>
        /// Adds one condition branch to the queue; mp is the ChildBranches model property, and its
        /// Parent is the queue activity.
        /// </summary>
        static PropertyConfiguration AddQueueCondition = new PropertyConfiguration(ChildBranches, AddConditionKey,
        (mp) =>
        {

            // A direct cast: a view of another type throws here, and only a null view skips the
            // whole editor.
            var queueDesign = (MiActivityDesigner)mp.Parent.View;
            Stack<Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable> nextChain = new Stack<Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable>();

            if (queueDesign != null)
            {
                // The new condition starts with an expression built from its own default state and
                // the default branch name.
                var newQueueCondition = new ConditionQueue();
                newQueueCondition.Expression = new QueueExpression(newQueueCondition.CreateQueueExpressionString());
                newQueueCondition.ConditionName = Resource.QueueBranch_DefaultText;
                // The dialog gets the editing context's theme and may rename the condition; its
                // AddValueGenerator builds branches through the same Generate call used below.
                using (var cdlg = new ConditionEditorDialog(mp.Parent.GetEditingContext()){ActiveTheme = mp.Parent.GetEditingContext().Items.GetValue<Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems.WorkflowTheme>(), Target = mp, Condition = newQueueCondition, AllowRename = true, AddValueGenerator = (cond) => { return YourSiteExplorer.Workflow.Definitions.Branches.BranchQueueDefinition.Generate(queueDesign, mp.Parent.GetCurrentValue() as QueueActivity, cond as ConditionQueue); } })
                {
                    var res = cdlg.ShowDialog();

                    // The WPF ShowDialog result is a nullable bool, so only an explicit true adds
                    // a branch.
                    if (res == true)
                    {
                        // The edited condition is cloned and its expression rebuilt from the
                        // clone, so the branch holds its own copy instead of the dialog's object.
                        var gencondition = ((ICloneable)cdlg.Condition).Clone() as ConditionQueue;
                        gencondition.Expression = new QueueExpression(gencondition.CreateQueueExpressionString());
                        var gen = BranchQueueDefinition.Generate(queueDesign, mp.Parent.GetCurrentValue() as QueueActivity, gencondition);

                        // Adding to the model collection, rather than to the activity directly,
                        // makes the new branch visible to the designer.
                        mp.Collection.Add(gen);
                        gen.IsReportable = cdlg.IsReportable.IsChecked.Value;

                        // Finds the model item that wraps the new branch by reference, so its
                        // smart header can be set.
                        var n = mp.Collection.FirstOrDefault(mi => mi.GetCurrentValue() == gen);

                        var title = ((cdlg.Condition as ConditionQueue)).GetSmartHeaderTitle();
                        // The header takes the condition's own title, with the default branch text
                        // as the name it replaces.
                        ActivityDefinitionHelper.SetSmartHeaderValue(title, Resource.QueueBranch_DefaultText, String.Empty, n);
                    }
                }
            }
        });


        /// <summary>
        /// No grid templates: the queue has no properties edited through the grid.
        /// </summary>
        static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {

        };

        /// <summary>
        /// Only AddConditionKey is registered, with no DefaultConfigKey entry, so the editor opens
        /// only through a lookup by that key.
        /// </summary>
        static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
        {ChildBranches, new Dictionary<string, PropertyConfiguration> ()
            {
            { AddConditionKey, AddQueueCondition },
            }
        },

        };
        #endregion

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }


        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }

        /// <summary>
        /// Builds a new QueueActivity whose MediaRecord is a Visual Basic expression reading the
        /// "MediaRecord" variable, with a NoMatch branch as its only starting outlet.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var newInstance = new QueueActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
            };

            var activity = newInstance;

            ActivityDefinitionHelper.SetDisplayName(target, activity);

            activity.NoMatchBranch = BranchDefinition.NoMatchBranch(target, activity, WorkflowLocalizationHelper.Branches.NoMatch);

            return activity;
        }

        public override bool ShowInToolbox(EditingContext context)
        {
            var data_platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var data_workflowtype = context.Items.GetValue<WorkflowDesignerRequirement<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType>>().DataSource;
            var data_licensemanager = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            var supportedLicense = ActivityDefinitionHelper.GetLicenseType(data_licensemanager);

            if (data_platform == PlatformType.VoI)
            {
                // Operator precedence makes this true only when the workflow type is not Voicemail
                // and the license type lacks the Standalone flag; Hybrid below applies the same
                // rule.
                return ((data_workflowtype != jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Voicemail) && (supportedLicense.HasFlag(IvrLicenseType.Standalone)) == false) ? true : false;
            }
            else if (data_platform == PlatformType.Hybrid)
            {
                return ((data_workflowtype != jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Voicemail) && (supportedLicense.HasFlag(IvrLicenseType.Standalone)) == false) ? true : false;
            }
            else if (data_platform == PlatformType.QIP || data_platform == PlatformType.UCUC || data_platform == PlatformType.Remote || data_platform == PlatformType.UCUCI3)
            {
                // QIP, UCUC, Remote and UCUCI3 show the activity regardless of workflow type or
                // license.
                return true;
            }
            // Any other platform hides the activity.
            return false;
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            var menu = new List<IDynamicObject>();
            // The Add entry opens AddQueueCondition through the ChildBranches property and
            // AddConditionKey.
            menu.Add(new ModelPropertyMenuItem("ChildBranches", AddConditionKey) { Header = YourSiteExplorer.Properties.Resources.Add });
            return menu;
        }
    }
}
