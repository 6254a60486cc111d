/*
 * Supplies designer definitions for four activities: hang-up, join, language and leave. Each pairs
 * a property-grid table and a configuration table with a Create method and a ShowInToolbox filter.
 * Every Create returns a new activity whose MediaRecord is bound to the expression MediaRecord,
 * then passes it to SetDisplayName with the drop target. ShowInToolbox reads the platform and
 * workflow type from the editing context's items: hang-up and language are offered on the
 * Intelligent_Queue platforms, join and leave on the Talk platforms. Only the language definition
 * has an editable property.
 */
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Microsoft.VisualBasic.Activities;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;

using System;
using System.Collections.Generic;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Activities;
using Lookup = jaltaRen.Lookup;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;

using System.Linq;


using IQTYPES = jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    /// <summary>
    /// Offered only on the two Intelligent_Queue platforms, and hidden for macro-queue workflows
    /// there. It has no editable properties, so both settings tables are empty.
    /// </summary>
    public sealed class HangUpDefinition : Elderix.Routing.Workflow.Presentation.Designer.Interfaces.ActivityDefinition<HangUpActivity>
    {
        #region PropertyGridSettings

        /// <summary>
        /// The getters return these empty static dictionaries rather than null.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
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
        };

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }

        #endregion

        /// <summary>
        /// Returns a new activity on every call, so no instance is shared between drops.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            HangUpActivity newAct = new HangUpActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
            };

            ActivityDefinitionHelper.SetDisplayName(target, newAct);
            return newAct;
        }

        /// <summary>
        /// Worked cases: Intelligent_Queue_v7 with MacroQueue gives false, the same platform with
        /// any other workflow type gives true, and any other platform gives false.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            // Determines what shows up in the toolbox for a workflow.
            
            IQTYPES.PlatformType platformtype = context.Items.GetValue<WorkflowDesignerRequirement<IQTYPES.PlatformType>>().DataSource;
            IQTYPES.WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<IQTYPES.WorkflowType>>().DataSource;

            // The platform is checked first, and a platform outside the two queue kinds falls
            // through to the final false.
            if (platformtype == IQTYPES.PlatformType.Intelligent_Queue)
            {
                var invalidWorkflowTypes = new[]
                {
                    IQTYPES.WorkflowType.MacroQueue
                };
                // Returns false only when the workflow type is in the exclusion list. The v7
                // branch repeats the same list, so both lists must be edited together to keep the
                // two platforms alike.
                return !invalidWorkflowTypes.Contains(workflowType);
            }
            else if (platformtype == IQTYPES.PlatformType.Intelligent_Queue_v7)
            {

                var invalidWorkflowTypes = new[]
               {
                IQTYPES.WorkflowType.MacroQueue
                };
                return !invalidWorkflowTypes.Contains(workflowType);
            }

            // default catch all
            return false;

        }
    }

    /// <summary>
    /// Obsolete with its error flag set to true, so any code that names this type fails to compile.
    /// </summary>
    [System.Obsolete("Not used anymore (may have been used by V7 I5 customers...)", true)]
    public sealed class JoinDefinition : Elderix.Routing.Workflow.Presentation.Designer.Interfaces.ActivityDefinition<JoinActivity>
    {
        #region PropertyGridSettings

        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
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
        };

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }

        #endregion

        public override Activity Create(DependencyObject target)
        {
            JoinActivity newAct = new JoinActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
            };

            ActivityDefinitionHelper.SetDisplayName(target, newAct);
            return newAct;
        }

        /// <summary>
        /// Visible on Talk for every workflow type, and on Talk_Ivr for every type except CallDesk.
        /// Any other platform, including the Intelligent_Queue ones, hides it. The license type is
        /// computed but never consulted.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            // Determines what shows up in the toolbox for a workflow.
            
            IQTYPES.PlatformType platformtype = context.Items.GetValue<WorkflowDesignerRequirement<IQTYPES.PlatformType>>().DataSource;
            IQTYPES.WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<IQTYPES.WorkflowType>>().DataSource;
            LicenseInformation license = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;

            IvrLicenseType licenseType = ActivityDefinitionHelper.GetLicenseType(license);

            if (platformtype == IQTYPES.PlatformType.Talk)
            {
                return true;
            }
            else if (platformtype == IQTYPES.PlatformType.Talk_Ivr)
            {

                // Example: Talk_Ivr with CallDesk gives false, while Talk_Ivr with any other
                // workflow type gives true.
                return (workflowType != IQTYPES.WorkflowType.CallDesk);
            }

            // default catch all
            return false;

        }
    }

    /// <summary>
    /// Offered on the Intelligent_Queue platforms except for macro-queue and alternate-number
    /// workflows. Its one editable property, Language, gets a languages combo box in the grid and a
    /// radio menu in the context menu.
    /// </summary>
    public sealed class LanguageDefinition : Elderix.Routing.Workflow.Presentation.Designer.Interfaces.ActivityDefinition<LanguageActivity>
    {
        public static string LanguageSelection = "LanguageSelection";
        /// <summary>
        /// Must stay above mPropertyGridSettings, which reads it during static initialization.
        /// Otherwise the dictionary key would be null and the initializer would throw.
        /// </summary>
        private static PropertyInfo Language = typeof(LanguageActivity).GetProperty("Language");

        #region PropertyGridSettings

        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            {LanguageDefinition.Language, new ObjectEditorSettings(LanguageDefinition.Language, ActivityDefinitionHelper.EditorSource["LanguagesComboBox"] as DataTemplate) },
        };
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }

        /// <summary>
        /// Language has no named configuration here, so editing goes through the grid template and
        /// the radio menu.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
        };

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }

        #endregion

        public override Activity Create(DependencyObject target)
        {
            LanguageActivity newAct = new LanguageActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
            };
            
            ActivityDefinitionHelper.SetDisplayName(target, newAct);
            return newAct;
        }

        public override bool ShowInToolbox(EditingContext context)
        {
            // Determines what shows up in the toolbox for a workflow.
            
            IQTYPES.PlatformType platformtype = context.Items.GetValue<WorkflowDesignerRequirement<IQTYPES.PlatformType>>().DataSource;
            IQTYPES.WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<IQTYPES.WorkflowType>>().DataSource;
            LicenseInformation license = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;

            IvrLicenseType licenseType = ActivityDefinitionHelper.GetLicenseType(license);

            // The two queue platforms exclude the same two workflow types, so a change to one list
            // needs the same change to the other.
            if (platformtype == IQTYPES.PlatformType.Intelligent_Queue)
            {
                var invalidWorkflowTypes = new[]
                {
                    IQTYPES.WorkflowType.MacroQueue,
                    IQTYPES.WorkflowType.AlternateNumber,
                };
                // Example: Intelligent_Queue with AlternateNumber finds the type in the list, so
                // Contains is true and the result is false. Any type outside the list gives true.
                return !invalidWorkflowTypes.Contains(workflowType);
            }
            else if (platformtype == IQTYPES.PlatformType.Intelligent_Queue_v7)
            {

                var invalidWorkflowTypes = new[]
               {
                    IQTYPES.WorkflowType.MacroQueue,
                    IQTYPES.WorkflowType.AlternateNumber,
                };
                return !invalidWorkflowTypes.Contains(workflowType);
            }

            // default catch all
            return false;
        }

        /// <summary>
        /// Builds a new list on every call, holding a single radio menu over Lookup.Languages. The
        /// menu is bound by the property name "Language", the same name the Language field
        /// reflects.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            List<IDynamicObject> handlers = new List<IDynamicObject>();

            var language = new ModelPropertyRadioMenu<Lookup.Languages>("Language", WorkflowLocalizationHelper.LanguageConverter, true)
            {
                Header = WorkflowLocalizationHelper.Language.SelectLanguage
            };
            handlers.Add(language);

            return handlers;
        }

    }

    /// <summary>
    /// Obsolete with its error flag set to true, like JoinDefinition, so any reference to it breaks
    /// compilation. Its toolbox rules match JoinDefinition's case for case.
    /// </summary>
    [System.Obsolete("Not used anymore (may have been used by V7 I5 customers...)", true)]
    public sealed class LeaveDefinition : Elderix.Routing.Workflow.Presentation.Designer.Interfaces.ActivityDefinition<LeaveActivity>
    {
        #region PropertyGridSettings

        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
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
        };

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }

        #endregion

        public override Activity Create(DependencyObject target)
        {
            LeaveActivity newAct = new LeaveActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
            };

            ActivityDefinitionHelper.SetDisplayName(target, newAct);
            return newAct;
        }

        public override bool ShowInToolbox(EditingContext context)
        {
            // Determines what shows up in the toolbox for a workflow.
            
            IQTYPES.PlatformType platformtype = context.Items.GetValue<WorkflowDesignerRequirement<IQTYPES.PlatformType>>().DataSource;
            IQTYPES.WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<IQTYPES.WorkflowType>>().DataSource;
            LicenseInformation license = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;

            IvrLicenseType licenseType = ActivityDefinitionHelper.GetLicenseType(license);

            // Talk shows the activity for any workflow type.
            if (platformtype == IQTYPES.PlatformType.Talk)
            {
                return true;
            }
            else if (platformtype == IQTYPES.PlatformType.Talk_Ivr)
            {

                // On Talk_Ivr only CallDesk hides it; every other platform falls through to false.
                return (workflowType != IQTYPES.WorkflowType.CallDesk);
            }

            // default catch all
            return false;

        }
    }
}
