/*
 * Tells the workflow designer how to create a callback request activity, which editor each
 * property gets in the property grid, and which actions its context menu offers. Reflected
 * PropertyInfo handles for the destination and the two subroutine names are the keys of two static
 * tables, and every instance shares them. The first table picks an editor template for each
 * property. The second maps each property to named PropertyConfiguration actions. Each context
 * menu entry pairs a property name with one of those action keys. The assign actions run a
 * selection dialog and write the chosen entity back to the model item; the open actions pass the
 * stored subroutine ID to the subroutine page.
 */
namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using System.Collections.Generic;
    using System.Activities;
    using System.Windows;
    using System.Reflection;
    using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
    using Elderix.Routing.Workflow.Presentation;
    using Elderix.Routing.Workflow.Activities.Base;
    using Microsoft.VisualBasic.Activities;
    using System.Activities.Presentation.Model;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Framework.Common.EventBroker;

    public class CallbackRequestDefinition: ActivityDefinition<CallbackRequestActivity>
    {
        /// <summary>
        /// GetProperty looks the property up by name, so renaming it on the activity makes this
        /// null, and the static dictionaries below would then throw on a null key when the type
        /// initializes.
        /// </summary>
        private static PropertyInfo Destination = typeof(CallbackRequestActivity).GetProperty("Destination");

        /// <summary>
        /// The inbound subroutine is edited through its name property, SubroutineName. The assign
        /// action writes the matching SubroutineId along with it.
        /// </summary>
        private static PropertyInfo InboundSubroutine = typeof(CallbackRequestActivity).GetProperty("SubroutineName");
        private static PropertyInfo OutboundSubroutine = typeof(CallbackRequestActivity).GetProperty("OutboundSubroutineName");

        /// <summary>
        /// These action keys also appear in the context menu items, so a string changed here must
        /// be changed there too.
        /// </summary>
        private static string OpenInboundSubroutine = "openSubroutine";
        private static string OpenOutboundSubroutine = "openOutboundSubroutine";

        /// <summary>
        /// Default action for the inbound subroutine. It puts the current SubroutineId into
        /// args.Data, then builds the dialog list from subroutines that have EnableValidationRule
        /// set. Their workflow type depends on the current workflow: a type 22 workflow lists type
        /// 22 subroutines, and any other type lists type 26.
        /// </summary>
        private static PropertyConfiguration AssignInboundCallbackSubroutine = new PropertyConfiguration(InboundSubroutine, PropertyConfiguration.DefaultConfigKey, mp =>
        {
            var args = new GlobalEventEventArgs();
            // The parent model item must hold a CallbackRequestActivity; any other value makes
            // activity null here.
            var activity = mp.Parent.GetCurrentValue() as CallbackRequestActivity;
            args.Data = activity.SubroutineId;
            args.Name = "Callback";
            var type = ActivityDefinitionHelper.GetWorkflowType(mp);
            if (type == (WorkflowType)22)
            {
                ActivityDefinitionHelper.OpenSubroutineSelectionDialog(mp, new SubroutineCollection().Where(Subroutine.Properties.EnableValidationRule, true).Where(Subroutine.Properties.Type, (WorkflowType)22), args);
            }
            else
            {
                ActivityDefinitionHelper.OpenSubroutineSelectionDialog(mp, new SubroutineCollection().Where(Subroutine.Properties.EnableValidationRule, true).Where(Subroutine.Properties.Type, (WorkflowType)26), args);
            }
            // A non-null result is read as an IEntity, and both ID and Name are written, so the
            // read-only name shown in the grid stays matched to the stored ID. A null result
            // leaves both properties unchanged.
            if (args.Data != null)
            {
                mp.Parent.Properties["SubroutineId"].SetValue((args.Data as IEntity).ID);
                mp.Parent.Properties["SubroutineName"].SetValue((args.Data as IEntity).Name);
            }
        });
        /// <summary>
        /// The outbound action follows the same steps with no branch on workflow type. It always
        /// lists Outbound subroutines and writes OutboundSubroutineId and OutboundSubroutineName.
        /// </summary>
        private static PropertyConfiguration AssignOutboundCallbackSubroutine = new PropertyConfiguration(OutboundSubroutine, PropertyConfiguration.DefaultConfigKey, mp =>
        {
            var args = new GlobalEventEventArgs();
            var activity = mp.Parent.GetCurrentValue() as CallbackRequestActivity;
            args.Data = activity.OutboundSubroutineId;
            args.Name = "Callback";

            ActivityDefinitionHelper.OpenSubroutineSelectionDialog(mp, new SubroutineCollection().Where(Callflow.Properties.EnableValidationRule, true).Where(Callflow.Properties.Type, WorkflowType.Outbound), args);
            if (args.Data != null)
            {
                mp.Parent.Properties["OutboundSubroutineId"].SetValue((args.Data as IEntity).ID);
                mp.Parent.Properties["OutboundSubroutineName"].SetValue((args.Data as IEntity).Name);
            }
        });

        /// <summary>
        /// Default destination action, registered in the action table: it opens the multiple-device
        /// selection dialog for this model property.
        /// </summary>
        private static PropertyConfiguration cDestination = PropertyConfiguration.BuildDefaultConfiguration(Destination, mp => ActivityDefinitionHelper.OpenMultipleDeviceSelectionDialog(mp));
        private static PropertyConfiguration AssignDestination = new PropertyConfiguration(Destination, PropertyConfiguration.DefaultConfigKey, mp => ActivityDefinitionHelper.OpenMultipleDeviceSelectionDialog(mp));
        /// <summary>
        /// The open actions change nothing on the activity. They put the stored subroutine ID in
        /// args.Data and call OpenSubroutinePage with no sender.
        /// </summary>
        private static PropertyConfiguration OpenInBoundSubroutine = new PropertyConfiguration(InboundSubroutine, OpenInboundSubroutine, mp =>
        {
            var args = new GlobalEventEventArgs();
            var activity = mp.Parent.GetCurrentValue() as CallbackRequestActivity;
            args.Data = activity.SubroutineId;
            ActivityDefinitionHelper.OpenSubroutinePage(null, args);
        });
        private static PropertyConfiguration OpenOutBoundSubroutine = new PropertyConfiguration(OutboundSubroutine, OpenOutboundSubroutine, mp =>
        {
            var args = new GlobalEventEventArgs();
            var activity = mp.Parent.GetCurrentValue() as CallbackRequestActivity;
            args.Data = activity.OutboundSubroutineId;
            ActivityDefinitionHelper.OpenSubroutinePage(null, args);
        });
        /// <summary>
        /// Destination gets an editable text box. Both subroutine names are read-only, so they
        /// change only through the assign actions, which keep the IDs matched. A template missing
        /// from EditorSource becomes null through the as cast.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
            {
                { Destination, new ObjectEditorSettings(Destination, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate) },
                { InboundSubroutine, new ObjectEditorSettings(InboundSubroutine, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate) },
                { OutboundSubroutine, new ObjectEditorSettings(OutboundSubroutine, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate) }
            };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings { get { return mPropertyGridSettings; }}

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        /// <summary>
        /// Destination has only the default key. Each subroutine property has its assign action
        /// under the default key and its open action under its own key.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
            {
                { Destination, new Dictionary<string, PropertyConfiguration>{{PropertyConfiguration.DefaultConfigKey, cDestination}}},
                { InboundSubroutine, new Dictionary<string, PropertyConfiguration>{{PropertyConfiguration.DefaultConfigKey, AssignInboundCallbackSubroutine}, { OpenInboundSubroutine, OpenInBoundSubroutine }} },
                { OutboundSubroutine, new Dictionary<string, PropertyConfiguration>{{PropertyConfiguration.DefaultConfigKey, AssignOutboundCallbackSubroutine}, { OpenOutboundSubroutine, OpenOutBoundSubroutine }} },
            };
        
        /// <summary>
        /// MediaRecord is bound to the Visual Basic expression MediaRecord, which resolves to the
        /// variable or argument of that name in the workflow's scope. The display name is then set
        /// from the drop target.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var activity = new CallbackRequestActivity()
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord")
            };

            ActivityDefinitionHelper.SetDisplayName(target, activity);

            return activity;
        }

        /// <summary>
        /// Builds five entries: destination, then assign and open for the inbound subroutine, then
        /// assign and open for the outbound one. Each entry's property name and key must match a
        /// pair in mPropertyConfigSettings. The assign headers end with "..." and the open entries
        /// set ThemeSourceType to the activity type.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            var menuItems = new List<IDynamicObject>
                {
                    new ModelPropertyMenuItem("Destination", PropertyConfiguration.DefaultConfigKey)
                    {
                        Header = WorkflowLocalizationHelper.Destination
                    },
                     new ModelPropertyMenuItem("SubroutineName", PropertyConfiguration.DefaultConfigKey)
                    {
                        Header = string.Format("{0}...", WorkflowLocalizationHelper.Menu.InboundSubroutine)
                    },
                    new ModelPropertyMenuItem("SubroutineName", OpenInboundSubroutine)
                    {
                        Header = WorkflowLocalizationHelper.Menu.OpenInboundSubroutine,
                        ThemeSourceType = typeof(CallbackRequestActivity)
                    },
                    new ModelPropertyMenuItem("OutboundSubroutineName", PropertyConfiguration.DefaultConfigKey)
                    {
                        Header = string.Format("{0}...", WorkflowLocalizationHelper.Menu.OutboundSubroutine)
                    },
                    new ModelPropertyMenuItem("OutboundSubroutineName", OpenOutboundSubroutine)
                    {
                        Header = WorkflowLocalizationHelper.Menu.OpenOutboundSubroutine,
                        ThemeSourceType = typeof(CallbackRequestActivity)
                    }
                };

            return menuItems;
        }
    }
}
