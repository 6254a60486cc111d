/*
 * Describes the SystemName and DisplayName properties of IUniquelyIdentifiable for the designer's
 * property grid, giving both a string text box editor and no extra property configuration. All
 * settings sit in static dictionaries, so every instance shares them.
 */
using System.Collections.Generic;
using System.Reflection;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;

namespace YourSiteExplorer.Workflow.Definitions.PropertyGrid
{
    public class UniquelyIdentifiableDefinition : Elderix.Routing.Workflow.Presentation.Designer.Interfaces.InterfaceDefinition<IUniquelyIdentifiable>
    {
        private static PropertyInfo SystemName = typeof(IUniquelyIdentifiable).GetProperty("SystemName");
        private static PropertyInfo DisplayName = typeof(IUniquelyIdentifiable).GetProperty("DisplayName");
        /// <summary>
        /// Static initializers run in source order, so SystemName and DisplayName must stay
        /// declared above this line or both keys would be null. The "as" cast yields null, rather
        /// than throwing, if the resource is not a DataTemplate.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            { SystemName, new ObjectEditorSettings(SystemName, ActivityDefinitionHelper.EditorSource["StringTextBox"] as System.Windows.DataTemplate) },
            { DisplayName, new ObjectEditorSettings(DisplayName, ActivityDefinitionHelper.EditorSource["StringTextBox"] as System.Windows.DataTemplate) }
        };
        /// <summary>
        /// Left empty, so neither property gets any extra configuration.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>();

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            // Returns the shared static dictionary itself, so a caller that changes it changes it
            // for every instance.
            get { return mPropertyGridSettings; }
        }

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }
    }
}
