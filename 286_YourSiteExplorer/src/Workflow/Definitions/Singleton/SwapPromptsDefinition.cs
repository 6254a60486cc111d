/*
 * Tells the designer how to build and edit a swap-prompt activity. Create makes a new
 * SwapPromptActivity that is bound to the workflow's MediaRecord expression and has a failure
 * branch. ShowInToolbox shows it only in inbound static-branch workflows on MAS or IP500, and only
 * with a matching licence. SourcePrompt and TargetPrompt share one lookup editor template and the
 * same five actions. GetPropertyContextMenu makes menu items that carry a property name and an
 * action key, and the same keys index the per-property PropertyConfiguration tables returned by
 * PropertyConfigSettings.
 */
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using static Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper;
using static Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches;
using Microsoft.VisualBasic.Activities;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    public class SwapPromptsDefinition : ActivityDefinition<SwapPromptActivity>
    {
        /// <summary>
        /// This key is a static field, not a const, so it has no value until static initialization
        /// reaches this line. It is declared first so that the two Clear configurations below
        /// capture its value and not null.
        /// </summary>
        private static string ClearPromptKey = "ClearPrompt";

        /// <summary>
        /// These are reflection handles for the two prompt properties. The name strings must match
        /// the property names on SwapPromptActivity and the name checks in GetPropertyContextMenu.
        /// The handles are also the keys of both settings tables.
        /// </summary>
        private static PropertyInfo SourcePromptRefID = typeof(SwapPromptActivity).GetProperty(
            "SourcePrompt");

        private static PropertyInfo TargetPromptRefID = typeof(SwapPromptActivity).GetProperty(
            "TargetPrompt");

        /// <summary>
        /// Each source configuration pairs the property, an action key and a callback that receives
        /// the property as mp. The four form-based callbacks pass mp on to the matching
        /// ActivityDefinitionHelper method.
        /// </summary>
        private static PropertyConfiguration SourcePromptAddNewPrompt = new PropertyConfiguration(
            SourcePromptRefID, AddNewPromptKey, mp =>
            {
                ActivityDefinitionHelper.AddNewPromptConfigurationForm(mp);
            });

        private static PropertyConfiguration SourcePromptQuickAddPrompt = new PropertyConfiguration(
            SourcePromptRefID, QuickAddPromptKey, mp =>
            {
                ActivityDefinitionHelper.AddQuickAddPromptConfigurationForm(mp);
            });

        private static PropertyConfiguration SourcePromptSelectExistingPrompt = new PropertyConfiguration(
            SourcePromptRefID, SelectExistingPromptKey, mp =>
            {
                ActivityDefinitionHelper.AddSelectExistingPromptConfigurationForm(mp);
            });

        private static PropertyConfiguration SourcePromptAddVar = new PropertyConfiguration(
            SourcePromptRefID, AddVarPromptKey, mp =>
            {
                ActivityDefinitionHelper.AddVarPromptConfigurationForm(mp);
            });

        /// <summary>
        /// Clearing writes Guid.Empty rather than null, so an unset prompt is stored as the empty
        /// identifier.
        /// </summary>
        private static PropertyConfiguration SourcePromptClearPrompt = new PropertyConfiguration(
            SourcePromptRefID, ClearPromptKey, mp =>
            {
                mp.SetValue(Guid.Empty);
            });

        /// <summary>
        /// The target configurations copy the source ones one for one, and only the PropertyInfo
        /// differs. Any action added to one set also needs an entry in the other set and in both
        /// tables below.
        /// </summary>
        private static PropertyConfiguration TargetPromptAddNewPrompt = new PropertyConfiguration(
            TargetPromptRefID, AddNewPromptKey, mp =>
            {
                ActivityDefinitionHelper.AddNewPromptConfigurationForm(mp);
            });

        private static PropertyConfiguration TargetPromptQuickAddPrompt = new PropertyConfiguration(
            TargetPromptRefID, QuickAddPromptKey, mp =>
            {
                ActivityDefinitionHelper.AddQuickAddPromptConfigurationForm(mp);
            });

        private static PropertyConfiguration TargetPromptSelectExistingPrompt = new PropertyConfiguration(
            TargetPromptRefID, SelectExistingPromptKey, mp =>
            {
                ActivityDefinitionHelper.AddSelectExistingPromptConfigurationForm(mp);
            });

        private static PropertyConfiguration TargetPromptAddVar = new PropertyConfiguration(
            TargetPromptRefID, AddVarPromptKey, mp =>
            {
                ActivityDefinitionHelper.AddVarPromptConfigurationForm(mp);
            });

        private static PropertyConfiguration TargetPromptClearPrompt = new PropertyConfiguration(
            TargetPromptRefID, ClearPromptKey, mp =>
            {
                mp.SetValue(Guid.Empty);
            });

        /// <summary>
        /// Consts are compile-time values, so declaring them after their first use above is
        /// harmless, unlike the static ClearPromptKey.
        /// </summary>
        private const string AddNewPromptKey = "AddNewPrompt";
        private const string QuickAddPromptKey = "QuickAddPrompt";
        private const string SelectExistingPromptKey = "SelectExistingPrompt";
        private const string AddVarPromptKey = "AddVarPrompt";

        /// <summary>
        /// Both prompts use the shared "PromptLookUp" resource from
        /// ActivityDefinitionHelper.EditorSource. The as cast yields null if that entry is missing
        /// or is not a DataTemplate.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            {
                SourcePromptRefID,
                new ObjectEditorSettings(SourcePromptRefID, ActivityDefinitionHelper.EditorSource["PromptLookUp"] as DataTemplate)
            },
            {
                TargetPromptRefID,
                new ObjectEditorSettings(TargetPromptRefID, ActivityDefinitionHelper.EditorSource["PromptLookUp"] as DataTemplate)
            }
        };

        /// <summary>
        /// Static fields initialize in textual order, so this table must stay below the ten
        /// PropertyConfiguration fields. Moved above them, it would capture nulls. Each inner key
        /// equals the key stored in the configuration it maps to.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            {
                SourcePromptRefID,
                new Dictionary<string, PropertyConfiguration>
                {
                    { AddNewPromptKey, SourcePromptAddNewPrompt },
                    { QuickAddPromptKey, SourcePromptQuickAddPrompt },
                    { AddVarPromptKey, SourcePromptAddVar },
                    { SelectExistingPromptKey, SourcePromptSelectExistingPrompt },
                    { ClearPromptKey, SourcePromptClearPrompt },
                }
            },
            {
                TargetPromptRefID,
                new Dictionary<string, PropertyConfiguration>
                {
                    { AddNewPromptKey, TargetPromptAddNewPrompt },
                    { QuickAddPromptKey, TargetPromptQuickAddPrompt },
                    { AddVarPromptKey, TargetPromptAddVar },
                    { SelectExistingPromptKey, TargetPromptSelectExistingPrompt },
                    { ClearPromptKey, TargetPromptClearPrompt }
                }
            }
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;

        /// <summary>
        /// Builds a new activity on each call. MediaRecord becomes a Visual Basic expression that
        /// names MediaRecord and is evaluated when the workflow runs. SetDisplayName then applies
        /// the name taken from target.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            Stack<IUniquelyIdentifiable> objectsCreated = new Stack<IUniquelyIdentifiable>();

            var activity = new SwapPromptActivity
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
            };

            var swapPromptActivity = activity;

            ActivityDefinitionHelper.SetDisplayName(target, swapPromptActivity);

            // Only a failure branch is attached. BranchDefinition builds it from target, the new
            // activity and the Failure value from WorkflowLocalizationHelper.Branches.
            swapPromptActivity.FailureBranch = YourSiteExplorer.Workflow.Definitions.Branches.BranchDefinition.FailureBranch(target, swapPromptActivity, Failure);

            return swapPromptActivity;
        }

        /// <summary>
        /// All three inputs come from WorkflowDesignerRequirement items in the editing context.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            var platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var licenseInformation = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;

            // The checks below test this value with HasFlag, so a licence that carries both Ivr
            // and MessagingAndRouting also passes.
            var licenseType = ActivityDefinitionHelper.GetLicenseType(licenseInformation);

            WorkflowType[] ipWorkflows =
            {
                WorkflowType.InboundStaticBranch,
            };

            // MAS and IP500 apply the same test, and any other platform falls through to false.
            // For example, IP500 with InboundStaticBranch and a MessagingAndRouting licence gives
            // true, while MAS with any other workflow type gives false whatever the licence.
            switch (platform)
            {
                case PlatformType.MAS:
                    return ipWorkflows.Contains(workflowType)
                        && (licenseType.HasFlag(IvrLicenseType.Ivr) || licenseType.HasFlag(IvrLicenseType.MessagingAndRouting));

                case PlatformType.IP500:
                    return ipWorkflows.Contains(workflowType)
                        && (licenseType.HasFlag(IvrLicenseType.Ivr) || licenseType.HasFlag(IvrLicenseType.MessagingAndRouting));
            }

            return false;
        }

        /// <summary>
        /// The activity itself gets no context-menu entries; only its prompt properties do.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            return new List<IDynamicObject>();
        }

        /// <summary>
        /// Returns five items for SourcePrompt or TargetPrompt, and an empty list for a null target
        /// or any other property. Each item carries the property name and one of the keys used in
        /// mPropertyConfigSettings, so the keys here and there must stay identical. The menu order
        /// differs from the table order, which does not matter for lookup by key.
        /// </summary>
        public override List<IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            var items = new List<IDynamicObject>();

            if (target != null)
            {
                if (target.Name == "SourcePrompt")
                {
                    items.Add(new ModelPropertyMenuItem(target.Name, AddNewPromptKey) { Header = Prompts.AddNew });
                    items.Add(new ModelPropertyMenuItem(target.Name, QuickAddPromptKey) { Header = Prompts.QuickAdd });
                    items.Add(new ModelPropertyMenuItem(target.Name, AddVarPromptKey) { Header = Prompts.AddVariable });
                    items.Add(new ModelPropertyMenuItem(target.Name, ClearPromptKey) { Header = Prompts.Clear });
                    items.Add(new ModelPropertyMenuItem(target.Name, SelectExistingPromptKey) { Header = Prompts.AddExisting });
                }

                // A name cannot equal both strings, so at most one of these two blocks adds items.
                if (target.Name == "TargetPrompt")
                {
                    items.Add(new ModelPropertyMenuItem(target.Name, AddNewPromptKey) { Header = Prompts.AddNew });
                    items.Add(new ModelPropertyMenuItem(target.Name, QuickAddPromptKey) { Header = Prompts.QuickAdd });
                    items.Add(new ModelPropertyMenuItem(target.Name, AddVarPromptKey) { Header = Prompts.AddVariable });
                    items.Add(new ModelPropertyMenuItem(target.Name, ClearPromptKey) { Header = Prompts.Clear });
                    items.Add(new ModelPropertyMenuItem(target.Name, SelectExistingPromptKey) { Header = Prompts.AddExisting });
                }
            }

            return items;
        }
    }
}
