/*
 * Describes a date/time validation activity to the workflow designer. Create builds the activity
 * with its MediaRecord bound to the workflow's MediaRecord expression and with success, failure
 * and timeout branches. ShowInToolbox decides from platform, workflow type and license whether the
 * toolbox offers it. The configuration table gives the PastDatesAreValid property two named
 * entries whose actions set it. Both settings tables are static, so every instance of this
 * definition returns the same dictionaries.
 */
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Reflection;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using Microsoft.VisualBasic.Activities;
using System.Windows;
using YourSiteExplorer.Workflow.Definitions.Branches;
using Elderix.Routing.Workflow.Presentation;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using YourSiteExplorer.Dialogs.Ivr;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{         
    public sealed class ValidateDateTimeDefinition : ActivityDefinition<ValidateDateTimeActivity>
    {                 
        #region Property Grid & Config Settings
        /// <summary>
        /// These strings are both the PropertyConfiguration names and the keys of the inner
        /// dictionary below, so renaming one also changes the key used to look it up.
        /// </summary>
        private static string PastDatesAreValidTrue = "PastDatesAreValidTrue";
        private static string PastDatesAreValidFalse = "PastDatesAreValidFalse";
        /// <summary>
        /// Found by name through reflection; if no such public property exists GetProperty yields
        /// null, and using null as a dictionary key throws during static initialization.
        /// </summary>
        private static PropertyInfo PastDatesAreValid = typeof(ValidateDateTimeActivity).GetProperty("PastDatesAreValid");
        /// <summary>
        /// The entry keyed "True" writes true and the "False" entry writes false, so each key sets
        /// the value its own name states.
        /// </summary>
        private static PropertyConfiguration pPastDatesAreValidTrue = new PropertyConfiguration(PastDatesAreValid, PastDatesAreValidTrue, mp => { mp.SetValue(true); });
        private static PropertyConfiguration pPastDatesAreValidFalse = new PropertyConfiguration(PastDatesAreValid, PastDatesAreValidFalse, mp => { mp.SetValue(false); });     
        /// <summary>
        /// Left empty, so no property gets custom grid editor settings.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>();
        /// <summary>
        /// This is a two-level lookup: property first, then entry name. For example,
        /// PastDatesAreValid followed by "PastDatesAreValidFalse" yields the entry whose action
        /// sets false.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            {
                PastDatesAreValid, new Dictionary<string, PropertyConfiguration>
                { 
                    { PastDatesAreValidTrue, pPastDatesAreValidTrue },
                    { PastDatesAreValidFalse, pPastDatesAreValidFalse },
                }
            },
        };
        /// <summary>
        /// Returns the shared static dictionary rather than a copy, so a change made through it is
        /// seen by every instance.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }        
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// MediaRecord is set to a Visual Basic expression naming the workflow's MediaRecord, which
        /// is evaluated when the workflow runs, not now. The display name is set before the
        /// branches are attached.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var wVdtBefore = new ValidateDateTimeActivity { MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord") }; 
            var wVdt = wVdtBefore;
            ActivityDefinitionHelper.SetDisplayName(target, wVdt);

            // Each branch is built from the designer target and the new activity, with a localized
            // label, and stored on its own property of the activity.
            wVdt.SuccessBranch = BranchDefinition.SuccessBranch(target, wVdt, WorkflowLocalizationHelper.Branches.Success);
            wVdt.FailureBranch = BranchDefinition.FailureBranch(target, wVdt, WorkflowLocalizationHelper.Branches.Failure);
            wVdt.TimeoutBranch = BranchDefinition.TimeoutBranch(target, wVdt, WorkflowLocalizationHelper.Branches.Timeout);

            return wVdt;
        }

        /// <summary>
        /// Only the Evolution and MiCollab platforms can show the activity, and each needs an
        /// InboundIvr workflow and a license whose type includes every bit of the Ivr flag. Any
        /// other platform gets false.
        /// </summary>
        public override bool ShowInToolbox(System.Activities.Presentation.EditingContext context)
        {
            var type = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var wfType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var license = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            var licenseType = ActivityDefinitionHelper.GetLicenseType(license);

            if (type == PlatformType.Evolution)
                return wfType == WorkflowType.InboundIvr && licenseType.HasFlag(IvrLicenseType.Ivr);
            else if (type == PlatformType.MiCollab)
                return wfType == WorkflowType.InboundIvr && licenseType.HasFlag(IvrLicenseType.Ivr);
            return false;
        }

        /// <summary>
        /// Returns a new empty list on each call, so the activity has no context-menu entries.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            var wItems = new List<IDynamicObject>();
            return wItems;
        }
        #endregion
    }
}
