/*
 * Defines how the workflow designer shows and builds an interflow (transfer) activity. Static
 * reflection handles for Destination and ExternalTransfer feed two shared tables: one gives each
 * property its editor template, and one gives its preset configurations. Both are built once at
 * type initialization and returned by the overriding properties. Create assembles a new activity
 * whose success branch waits 10 seconds and then terminates. The context menu and the
 * ExternalTransfer editor both hide ExternalTransfer for Tenant and Shared workflows. The
 * Destination text editor clears the resolved destination reference whenever the user types, so
 * hand-typed text and the stored reference cannot drift apart.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Designer.Toolbox;
using Elderix.Routing.Workflow.Presentation.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using Resources = Elderix.Routing.Workflow.Presentation.Properties.Resources;
    public class InterflowDefinition : ActivityDefinition<InterflowActivity>
    {
        /// <summary>
        /// Returns false for Tenant and Shared workflows and true for every other type. It is
        /// handed to the ExternalTransfer editor settings below, and it matches the check in
        /// GetActivityContextMenu, so the grid and the menu agree on when the option appears.
        /// </summary>
        private static bool ShowExternalTransfer(System.Activities.Presentation.EditingContext context)
        {
            WorkflowType currentWorkflowType = ActivityDefinitionHelper.GetWorkflowType(context);
            if (currentWorkflowType == WorkflowType.Tenant || currentWorkflowType == WorkflowType.Shared)
            {
                return false;
            }

            return true;
        }

        #region Properties

        /// <summary>
        /// Key names for the two ExternalTransfer presets in mPropertyConfigSettings; each key maps
        /// to a configuration that writes a fixed value.
        /// </summary>
        private static string ExternalTransferTrueKey = "ExternalTransferTrue";
        private static string ExternalTransferFalseKey = "ExternalTransferFalse";

        /// <summary>
        /// GetProperty returns null when no public property has that name, so these strings must
        /// match InterflowActivity's property names exactly. These fields must stay above the
        /// static tables that use them, because static initializers run in textual order and a
        /// later declaration would still be null when the tables are built.
        /// </summary>
        private static readonly PropertyInfo Destination = typeof(InterflowActivity).GetProperty("Destination");
        private static readonly PropertyInfo ExternalTransfer = typeof(InterflowActivity).GetProperty("ExternalTransfer");

        #endregion

        #region Setup
        /// <summary>
        /// Destination's only configuration opens destination selection on the model property and
        /// passes the Transfer display name rather than the Interflow one.
        /// </summary>
        private static readonly PropertyConfiguration cDestination = PropertyConfiguration
            .BuildDefaultConfiguration(Destination, mp => ActivityDefinitionHelper.SelectDestination(mp, Resources.Transfer_DisplayName));

        /// <summary>
        /// Presets that set ExternalTransfer directly: the "ExternalTransferTrue" key writes true
        /// and the "ExternalTransferFalse" key writes false.
        /// </summary>
        private static readonly PropertyConfiguration ExternalTransferTrue = new PropertyConfiguration(ExternalTransfer, ExternalTransferTrueKey, mp => mp.SetValue(true));
        private static readonly PropertyConfiguration ExternalTransferFalse = new PropertyConfiguration(ExternalTransfer, ExternalTransferFalseKey, mp => mp.SetValue(false));

        /// <summary>
        /// Built during type initialization, so GetDestinationEditorTemplate runs once and its
        /// sealed template is shared by every Destination editor. ExternalTransfer's editor
        /// receives ShowExternalTransfer as its third argument.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            { Destination, new ObjectEditorSettings(Destination, GetDestinationEditorTemplate()) },
            { ExternalTransfer, new ObjectEditorSettings(ExternalTransfer, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate, ShowExternalTransfer) }
        };
        /// <summary>
        /// Destination is registered under the default key only. ExternalTransfer has the two named
        /// presets and no default entry.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
            { Destination, new Dictionary<string, PropertyConfiguration>(){ {PropertyConfiguration.DefaultConfigKey, cDestination }}},
            { ExternalTransfer, new Dictionary<string, PropertyConfiguration>() {
                { ExternalTransferTrueKey, ExternalTransferTrue},
                { ExternalTransferFalseKey, ExternalTransferFalse}
            }}
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }
        /// <summary>
        /// The MediaRecord argument is a Visual Basic expression that refers to a variable named
        /// MediaRecord in the enclosing workflow scope.
        /// </summary>
        public override System.Activities.Activity Create(DependencyObject target)
        {
            InterflowActivity transfer = new InterflowActivity
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
                DisplayName = Resources.Interflow_DisplayName
            };
            // The branches are built after the activity exists because each branch helper receives
            // the activity as an argument.
            transfer.FailureBranch = Branches.BranchDefinition.FailureBranch(target, transfer, WorkflowLocalizationHelper.Branches.Failure);
            transfer.SuccessBranch = Branches.BranchDefinition.SuccessBranch(target, transfer, WorkflowLocalizationHelper.Branches.Success);

            // TimeSpan(0, 0, 0, 10) reads as days, hours, minutes, seconds, so the delay is 10
            // seconds. The delay is added before the terminate, so a successful transfer waits 10
            // seconds and then ends the workflow. This code requires DelayDefinition.Create to
            // return a DelayActivity and the success handler to be a Branch; otherwise the
            // as-casts yield null and the next lines throw.
            var delayActivity = new DelayDefinition().Create(target) as DelayActivity;
            delayActivity.Duration = new TimeSpan(0, 0, 0, 10);
            (transfer.SuccessBranch.Handler as Branch).Activities.Add(delayActivity);
            (transfer.SuccessBranch.Handler as Branch).Activities.Add(new TerminateDefinition().Create(target));
            return transfer;
        }

        #endregion

        /// <summary>
        /// Tenant and Shared workflows get only the Destination item. Every other workflow type
        /// also gets a true/false radio menu for ExternalTransfer.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(System.Activities.Presentation.Model.ModelItem target)
        {
            WorkflowType workflowType = ActivityDefinitionHelper.GetWorkflowType(target.GetEditingContext());

            if (workflowType == WorkflowType.Tenant || workflowType == WorkflowType.Shared)
            {
                return new List<IDynamicObject>()
                {
                    new ModelPropertyMenuItem("Destination", mp => ActivityDefinitionHelper.SelectDestination(mp, Resources.Transfer_DisplayName))
                    {
                        Header = WorkflowLocalizationHelper.Menu.Destination
                    }
                };
            }

            return new List<IDynamicObject>()
                {
                    new ModelPropertyMenuItem("Destination", mp => ActivityDefinitionHelper.SelectDestination(mp, Resources.Transfer_DisplayName))
                    {
                        Header = WorkflowLocalizationHelper.Menu.Destination
                    },
                    new ModelPropertyRadioMenu<bool>("ExternalTransfer", new DisplayConverter<bool>(b => YourSiteExplorer.Properties.Resources.ResourceManager.GetString(b.ToString())), false)
                    {
                        Header = WorkflowLocalizationHelper.Menu.ExternalTransfer
                    }
                };
        }

        /// <summary>
        /// The type tests run in order and the first match wins, so an entity matching several
        /// types is classified by the earliest test. A null entity, or any unlisted type, falls
        /// through to None.
        /// </summary>
        public static TransferDestinationType GetDestinationType(IEntity entity)
        {
            if (entity is CallVariable)
                return TransferDestinationType.CallVariable;
            else if (entity is QueueBase)
                return TransferDestinationType.Queue;
            else if (entity is QueueGroup)
                return TransferDestinationType.VirtualQueue;
            else if (entity is Extension)
                return TransferDestinationType.Extension;

            return TransferDestinationType.None;
        }

        
        #region DestinationSettings

        /// <summary>
        /// The text box is bound to the property's Value. Every edit of the text by the user
        /// clears the resolved destination reference, so text typed by hand is never left
        /// pointing at an earlier selection. The template is sealed before it is shared across
        /// editors.
        /// </summary>
        public static DataTemplate GetDestinationEditorTemplate()
        {
            DataTemplate dataTemplate = new DataTemplate();
            FrameworkElementFactory DestinationTextBoxFactory = new FrameworkElementFactory(typeof(TextBox));
            // The binding path "Value" is resolved against the template's data context, and the
            // handler is attached to every TextBox the template creates.
            DestinationTextBoxFactory.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Value"));
            DestinationTextBoxFactory.AddHandler(TextBox.TextChangedEvent, new TextChangedEventHandler(DestinationTextEdited));
            dataTemplate.VisualTree = DestinationTextBoxFactory;
            dataTemplate.Seal();

            return dataTemplate;
        }

        /// <summary>
        /// Runs when the focused text box's text changes, which excludes updates that come from
        /// the binding while the box is not focused.
        /// </summary>
        private static void DestinationTextEdited(object sender, TextChangedEventArgs args)
        {
            var textBox = sender as TextBox;
            // The sender check guards against a non-TextBox sender. Any change while the box lacks
            // keyboard focus is ignored, so binding updates do not wipe the reference.
            if (textBox == null || !textBox.IsKeyboardFocused)
                return;
            // The null KeyEventArgs is harmless because DestinationTextChanged never reads its
            // args.
            DestinationTextChanged(sender, null);
        }

        /// <summary>
        /// This runs after the user has changed the text. It assumes an ObjectEditor ancestor
        /// exists, because a null result from
        /// GetParentEditor is dereferenced.
        /// </summary>
        private static void DestinationTextChanged(object sender, KeyEventArgs args)
        {
            var templatedControl = sender as TextBox;
            ObjectEditor parentEditor = GetParentEditor(templatedControl);
            // The activity's model item is reached through the editor's wrapped ModelItem, so the
            // properties below are set on the activity itself and not on the edited property.
            var activity = parentEditor.ModelItem.ModelItem;

            // Both resets share one editing scope so they apply as a single change. Complete
            // commits the scope; disposing it without Complete reverts the edits.
            using (var scope = activity.BeginEdit())
            {
                // Guid.Empty together with None marks "no resolved destination", the same None
                // that GetDestinationType returns for unrecognized entities.
                activity.Properties["DestinationRefId"].SetValue(Guid.Empty);
                activity.Properties["DestinationType"].SetValue(TransferDestinationType.None);
                scope.Complete();
            }
        }

        /// <summary>
        /// Walks up the visual tree one parent at a time, starting above the given element. It
        /// returns the nearest ObjectEditor ancestor, or null once it reaches the root without
        /// finding one.
        /// </summary>
        private static ObjectEditor GetParentEditor(DependencyObject templated)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(templated);
            if (parent is ObjectEditor)
                return parent as ObjectEditor;
            else if (parent != null)
                return GetParentEditor(parent);
            return null;
        }

        #endregion
    }
}
