/*
 * Gives the workflow designer what it needs to create and edit a say activity whose Message text
 * is edited through a modal text editor dialog. A single default configuration opens that dialog.
 * The context menu item reaches the same configuration by its key. The property grid shows Message
 * with the shared read-only text box template. Create binds the media record expression and takes
 * its display name from a helper.
 */
namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using System.Activities;
    using System.Windows;
    using System.Reflection;
    using System.Collections.Generic;
    using Elderix.Routing.Workflow.Presentation.Attributes;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using Microsoft.VisualBasic.Activities;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
    using System.Activities.Presentation.Model;
    using YourSiteExplorer.Dialogs.Ivr;
    using System.Activities.Presentation;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
    using Elderix.Routing.Workflow.Presentation.Properties;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using Elderix.Routing.Workflow.Common;
    using Elderix.Routing.Workflow.Common.Media;

    public sealed class SayDefinition : ActivityDefinition<SayActivity>
    {
        private static PropertyInfo Message = typeof(SayActivity).GetProperty("Message");

        /// <summary>
        /// The dialog starts with the current computed value, or null if that value is not a
        /// string, and uses the parent item's editing context. The property is written only when
        /// ShowDialog returns true, so cancelling leaves Message unchanged, and the using block
        /// disposes the dialog either way.
        /// </summary>
        private static PropertyConfiguration ConfigureMessage = PropertyConfiguration.BuildDefaultConfiguration(Message, mp =>
            {
                using (TextEditorDialog dialog = new TextEditorDialog())
                {
                    dialog.Title = Properties.Resources.EnterAMessage;
                    dialog.Context = mp.Parent.GetEditingContext();
                    dialog.TextValue = mp.ComputedValue as string;
                    if (dialog.ShowDialog() == true)
                    {
                        mp.SetValue(dialog.TextValue);
                    }
                }
            });

        /// <summary>
        /// Message appears in the grid with the "ReadOnlyTextBox" template from the shared editor
        /// source.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            { Message, new ObjectEditorSettings(Message, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate) }
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        /// <summary>
        /// The dialog configuration is registered under DefaultConfigKey, the key the context menu
        /// item names.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
            new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            { Message, new Dictionary<string, PropertyConfiguration>
                {
                    {PropertyConfiguration.DefaultConfigKey, ConfigureMessage }
                }
            }
        };

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        /// <summary>
        /// Unlike RouteDefinition, this method does not set a fixed display name; SetDisplayName
        /// decides it from the target.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            SayActivity activity = new SayActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>
                {
                    ExpressionText = "MediaRecord"
                }
            };

            ActivityDefinitionHelper.SetDisplayName(target, activity);

            return activity;
        }

        /// <summary>
        /// The menu item gives the property name and DefaultConfigKey, which matches the
        /// ConfigureMessage entry in mPropertyConfigSettings.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            List<IDynamicObject> items = new List<IDynamicObject>()
            {
                new ModelPropertyMenuItem("Message",
                    PropertyConfiguration.DefaultConfigKey)
                {
                    Header = Properties.Resources.SayMessage
                }
            };

            return items;
        }
    }
}
