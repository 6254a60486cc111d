/*
 * Supplies the workflow designer's setup for the delay activity. It gives the Duration property an
 * hours-minutes-seconds time span editor, and it defines no click-through property configurations.
 * Both tables are static, so every DelayDefinition instance shares them and the getters hand out
 * those same dictionaries. Create builds a new DelayActivity whose MediaRecord is bound to a
 * run-time expression, then names it for its drop target.
 */
using System.Collections.Generic;
using System.Activities;
using System.Reflection;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Attributes;
using WorkflowResources = Elderix.Routing.Workflow.Presentation.Properties.Resources;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using static ActivityDefinitionHelper;

    /// <summary>
    /// Delay Definition
    /// This is used to set up the objects and properties for this activity and to control how it is used in the workflow
    /// </summary>
    public sealed class DelayDefinition : ActivityDefinition<DelayActivity>
    {
        #region Fields

        #region Property Info

        /// <summary>
        /// Static fields initialize in the order they appear, so this lookup must stay above
        /// mPropertyGridSettings. If the dictionary were built first, it would read a null key and
        /// throw while initializing the type.
        /// </summary>
        private static PropertyInfo Duration = typeof(DelayActivity).GetProperty("Duration");
        #endregion

        #region Property Grid Settings
        /// <summary>
        /// The only editable entry is Duration. The `as` cast yields null if the
        /// "TimeSpanEditor_HHMMSS" resource is not a DataTemplate.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>() { { Duration, new ObjectEditorSettings(Duration, EditorSource["TimeSpanEditor_HHMMSS"] as System.Windows.DataTemplate) } };

        #endregion

        #region Property Configuration Settings
        /// <summary>
        /// Left empty, so Duration has no dialog-backed configuration.
        /// </summary>
        private static Dictionary<PropertyInfo, System.Collections.Generic.IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>();

        #endregion
        #endregion

        #region Methods

        #region Get Properties

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                // Returns the shared static instance, so any change a caller makes is seen by
                // every delay definition.
                return mPropertyGridSettings;
            }
        }

        public override IDictionary<PropertyInfo, System.Collections.Generic.IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }
        #endregion

        #region Create Instance

        /// <summary>
        /// Called when the activity is created for the designer, with target being the visual it is
        /// placed on.
        /// </summary>
        public override Activity Create(System.Windows.DependencyObject target)
        {
            // The VisualBasicValue is an expression resolved at run time against a variable or
            // argument named MediaRecord in the enclosing workflow, not a value fixed at design
            // time.
            DelayActivity lagent = new DelayActivity() { MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord") };
            SetDisplayName(target, lagent);
            return lagent;
        }
        #endregion

        #region Show in Toolbox

        public override bool ShowInToolbox(EditingContext context)
        {
            PlatformType platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType workflow = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var licenseInfo = context.Items.GetValue<WorkflowDesignerRequirement<jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation>>().DataSource;
            var license = GetLicenseType(licenseInfo);
            // The toolbox decision is true in every case; the platform, workflow type and license
            // values are read from the context before it.
            return true;
        }
        #endregion

        #endregion
    }
}
