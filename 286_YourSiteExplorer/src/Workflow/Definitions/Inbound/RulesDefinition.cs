/*
 * Supplies the designer behaviour for the rules activity: creating it with success and failure
 * branches, the property-grid editors and keyed actions its properties use, when it is offered in
 * the toolbox, and its context menu. Choosing rules goes through
 * ActivityDefinitionHelper.ConfigureRules on the RuleIds property, whether it starts from the
 * read-only name's default action or from the Configure menu item. StopEvaluatingAtFirstMatch is
 * set by two fixed actions, one writing true and one writing false. Toolbox visibility combines
 * the designer's platform with its license information.
 */
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Elderix.Routing.Workflow.Common.Media;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using static Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using YourSiteExplorer.Workflow.Definitions.Branches;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Activities.Base;
using YourSiteExplorer.Properties;
using PBXPlatformType = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.PlatformType;

namespace YourSiteExplorer.Workflow.Definitions.Inbound
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public sealed class RulesDefinition : ActivityDefinition<RulesActivity>
    {
        private static string ConfigureRulesKey = "ConfigureRules";

        /// <summary>
        /// These properties are looked up by name. The static fields below read them, so they must
        /// stay first in textual order.
        /// </summary>
        private static PropertyInfo RulesName = typeof(RulesActivity).GetProperty("RulesName");
        private static PropertyInfo DisplayName = typeof(RulesActivity).GetProperty("DisplayName");
        private static PropertyInfo RuleIds = typeof(RulesActivity).GetProperty("RuleIds");
        private static PropertyInfo StopEvaluatingAtFirstMatch = typeof(RulesActivity).GetProperty("StopEvaluatingAtFirstMatch");

        /// <summary>
        /// The default action for RulesName does not edit the name. Instead it opens rules
        /// configuration on the sibling RuleIds property of the same activity, reached through
        /// mp.Parent.
        /// </summary>
        private static PropertyConfiguration cRulesName = PropertyConfiguration.BuildDefaultConfiguration(RulesName,
                mp => 
                {
                    ActivityDefinitionHelper.ConfigureRules(mp.Parent.Properties[RuleIds.Name]);
                });

        private static PropertyConfiguration ConfigureRules = new PropertyConfiguration(RuleIds, ConfigureRulesKey,
                mp =>
                {
                    // This is the same helper as the default action, but here mp already is the
                    // RuleIds property.
                    ActivityDefinitionHelper.ConfigureRules(mp);
                });

        /// <summary>
        /// These two fixed actions back the radio menu. Each stores its own Key, which indexes it
        /// in mPropertyConfigSettings below.
        /// </summary>
        private static PropertyConfiguration StopEvaluatingAtFirstMatchTrue = new PropertyConfiguration(StopEvaluatingAtFirstMatch, "StopEvaluatingAtFirstMatchTrue",
                mp =>
                {
                    mp.SetValue(true);
                });

        private static PropertyConfiguration StopEvaluatingAtFirstMatchFalse = new PropertyConfiguration(StopEvaluatingAtFirstMatch, "StopEvaluatingAtFirstMatchFalse",
                mp =>
                {
                    mp.SetValue(false);
                });

        /// <summary>
        /// RulesName is shown read-only and StopEvaluatingAtFirstMatch as a check box. No other
        /// property has an entry here.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            { RulesName, new ObjectEditorSettings(RulesName, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate) },
            { StopEvaluatingAtFirstMatch, new ObjectEditorSettings(StopEvaluatingAtFirstMatch, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) }
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }

        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
            { 
                RulesName, 
                new Dictionary<string, PropertyConfiguration>
                { 
                    { PropertyConfiguration.DefaultConfigKey, cRulesName } 
                } 
            },
            { 
                RuleIds, 
                new Dictionary<string, PropertyConfiguration>
                { 
                    { ConfigureRulesKey, ConfigureRules } 
                } 
            },
            {
                StopEvaluatingAtFirstMatch,
                new Dictionary<string, PropertyConfiguration>
                {
                    { StopEvaluatingAtFirstMatchTrue.Key, StopEvaluatingAtFirstMatchTrue },
                    { StopEvaluatingAtFirstMatchFalse.Key, StopEvaluatingAtFirstMatchFalse }
                }
            }
        };

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }

        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is bound to an expression that is resolved at run time.
            var ra = new RulesActivity { MediaRecord = new Microsoft.VisualBasic.Activities.VisualBasicValue<IMediaRecord>("MediaRecord") };
            ActivityDefinitionHelper.SetDisplayName(target, ra);
            // Both outcome branches are created from the new activity with their localized labels,
            // so a new rules activity always starts with a success path and a failure path.
            ra.SuccessBranch = BranchDefinition.SuccessBranch(target, ra, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.Success);
            ra.FailureBranch = BranchDefinition.FailureBranch(target, ra, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.Failure);
            return ra;
        }

        public override bool ShowInToolbox(EditingContext context)
        {

            // The platform and the license information are both read from the editing context's
            // items.
            var platform = context.Items.GetValue<WorkflowDesignerRequirement<PBXPlatformType>>().DataSource;
            var licensedFeature = context.Items.GetValue<WorkflowDesignerRequirement<jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation>>().DataSource;

            //Licensing Methodology
            var license = ActivityDefinitionHelper.GetLicenseType(licensedFeature);

            // Only SIP and Norstar can show the activity, and only when the license includes the
            // Ivr flag. HasFlag also accepts licenses that carry other flags besides Ivr. Any
            // other platform hides the activity whatever its license.
            switch (platform)
            {
                case PBXPlatformType.SIP: // SIP
                    return license.HasFlag(IvrLicenseType.Ivr);
                case PBXPlatformType.Norstar: // Norstar
                    return license.HasFlag(IvrLicenseType.Ivr);
                default:
                    return false;
            }
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // Configure runs the ConfigureRules action on RuleIds. The radio menu labels its
            // choices with resource strings keyed by bool.ToString(), which gives "True" and
            // "False".
            var list = new List<IDynamicObject>
            {
                new ModelPropertyMenuItem("RuleIds", ConfigureRulesKey){ Header = Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Configure },
                new ModelPropertyRadioMenu<bool>("StopEvaluatingAtFirstMatch", new DisplayConverter<bool>(b => Resources.ResourceManager.GetString(b.ToString())), false)
                {
                    Header = Rules.StopAtFirstMatch
                }
            };
            return list;
        }
    }
}
