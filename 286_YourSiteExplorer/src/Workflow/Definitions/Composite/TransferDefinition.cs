/*
 * Describes how the designer edits a transfer activity: which property-grid editors it shows,
 * which preset values it offers, how a new activity is built, and how a hand-edited destination
 * drops the destination it was linked to. The static fields form shared tables keyed by reflected
 * PropertyInfo objects. Static initializers run in textual order, so the PropertyInfo fields must
 * stay above the configurations and dictionaries that read them. Create builds the activity with
 * three branches that each end in a hang-up. The destination editor template's text handler walks
 * up the visual tree to the owning ObjectEditor and resets the stored destination reference.
 */
#region

using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.Workflow.Definitions.Branches;
using YourSiteExplorer.Workflow.Definitions.Singleton;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.ActivityDesigners;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Transfer_DisplayName = Elderix.Routing.Workflow.Presentation.Properties.Resources;
#endregion

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    /// <summary>
    /// Transfer activity definition.
    /// </summary>
    public sealed class TransferDefinition : ActivityDefinition<TransferActivity>
    {
        /// <summary>
        /// A dictionary containing the properties of the Activity that appear in the property grid, most should be defined on all definitions.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            // Returns the one static dictionary, so every TransferDefinition instance sees the
            // same entries, and a change made through this property affects them all.
            get { return mPropertyGridSettings; }
        }

        #region ActivityDefinition<TransferActivity> Members
        /// <summary>
        /// The Properties dictionary specifies additional properties of
        /// the Activities properties. If the user selects Destination, the
        /// default configuration is used.
        /// 
        /// If the user selects the transfer radio buttons, we set
        /// TransferType respectively.
        /// 
        /// </summary>
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            // Two levels of lookup: the outer key is the reflected property, and the inner key is
            // the label of a preset, or PropertyConfiguration.DefaultConfigKey for Destination.
            get { return mPropertyConfigSettings; }
        }

        /// <summary>
        /// Properties about this Activity.
        /// 
        /// This will be the default Transfer Configuration. We will set the Destination 
        /// to select a Arbitrary Destination.
        /// </summary>
        static PropertyInfo Destination =  typeof(TransferActivity).GetProperty("Destination");
        /// <summary>
        /// Type.GetProperty returns null when no public property has the given name. A renamed
        /// property would then put a null key into the dictionaries below, which throws while the
        /// type initializes.
        /// </summary>
        static PropertyInfo TransferType =  typeof(TransferActivity).GetProperty("TransferType");
        static PropertyInfo CampOnBusy =  typeof(TransferActivity).GetProperty("CampOnBusy");
        static PropertyInfo ExternalTransfer =  typeof(TransferActivity).GetProperty("ExternalTransfer");
        static PropertyInfo SwitchTimeout = typeof(TransferActivity).GetProperty("SwitchTimeout");
        static PropertyInfo MaintainQueuePriority = typeof(TransferActivity).GetProperty("MaintainQueuePriority");

        /// <summary>
        /// Destination has a single default preset. Its action calls SelectDestination on the model
        /// property and passes the Transfer_DisplayName resource string.
        /// </summary>
        static PropertyConfiguration cDestination = PropertyConfiguration.BuildDefaultConfiguration(Destination, mp => ActivityDefinitionHelper.SelectDestination(mp, Transfer_DisplayName.Transfer_DisplayName));
        /// <summary>
        /// Each boolean preset is keyed by its designer label and writes a fixed value to the model
        /// property when chosen.
        /// </summary>
        static PropertyConfiguration CampOnBusyTrue = new PropertyConfiguration(CampOnBusy, TransferDesigner.CampOnBusyTrue, mp => mp.SetValue(true));
        static PropertyConfiguration CampOnBusyFalse = new PropertyConfiguration(CampOnBusy, TransferDesigner.CampOnBusyFalse, mp => mp.SetValue(false));

        static PropertyConfiguration ExternalTransferTrue = new PropertyConfiguration(ExternalTransfer, TransferDesigner.ExternalTransferTrue, mp => mp.SetValue(true));
        static PropertyConfiguration ExternalTransferFalse = new PropertyConfiguration(ExternalTransfer, TransferDesigner.ExternalTransferFalse, mp => mp.SetValue(false));

        /// <summary>
        /// Presets exist only for Blind and Supervised, the same two values that
        /// TransferTypeProvider returns.
        /// </summary>
        static PropertyConfiguration TransferTypeBlind = new PropertyConfiguration(TransferType, TransferDesigner.TransferTypeBlind, mp => mp.SetValue(TransferTypes.Blind));
        static PropertyConfiguration TransferTypeSupervised = new PropertyConfiguration(TransferType, TransferDesigner.TransferTypeSupervised, mp => mp.SetValue(TransferTypes.Supervised));

        /// <summary>
        /// Both visibility predicates are evaluated against the editing context. TransferType is
        /// shown on two platforms, but CampOnBusy only on ContactCenterManagement, the same
        /// platform that gets the CampOnBusy context menu.
        /// </summary>
        static Func<EditingContext, Boolean> TransferTypeVisibility = context =>
            ActivityDefinitionHelper.GetPlatformType(context) == PlatformType.ContactCenterManagement
            || ActivityDefinitionHelper.GetPlatformType(context) == PlatformType.ContactCenterExpress;
        static Func<EditingContext, Boolean> CampOnBusyVisibility = context =>
            ActivityDefinitionHelper.GetPlatformType(context) == PlatformType.ContactCenterManagement;
        /// <summary>
        /// MaintainQueuePriority depends on the workflow type rather than the platform, so it is
        /// shown only for InboundMail workflows.
        /// </summary>
        static Func<EditingContext, Boolean> MaintainQueuePriorityVisibility = context =>
            ActivityDefinitionHelper.GetWorkflowType(context) == WorkflowType.InboundMail;

        /// <summary>
        /// Six properties get editors, and three of them carry visibility predicates. Each template
        /// found in EditorSource is cast with "as", so an entry that is not a DataTemplate gives a
        /// null template rather than an exception. GetDestinationEditorTemplate runs here once,
        /// during static initialization.
        /// </summary>
        static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            {Destination, new ObjectEditorSettings(Destination, GetDestinationEditorTemplate())},
            {TransferType, new ObjectEditorSettings(TransferType, ActivityDefinitionHelper.EditorSource["TransferTypesEntity"] as DataTemplate, TransferTypeVisibility)},
            {CampOnBusy, new ObjectEditorSettings(CampOnBusy, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate, CampOnBusyVisibility)},
            {ExternalTransfer, new ObjectEditorSettings(ExternalTransfer, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate)},
            {SwitchTimeout, new ObjectEditorSettings(SwitchTimeout, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate) },
            {MaintainQueuePriority, new ObjectEditorSettings(MaintainQueuePriority, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate, MaintainQueuePriorityVisibility)}
        };

        /// <summary>
        /// Only four properties have presets. SwitchTimeout and MaintainQueuePriority appear in the
        /// grid but have no entries here.
        /// </summary>
        static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
            {Destination, new Dictionary<string, PropertyConfiguration>{
                {PropertyConfiguration.DefaultConfigKey, cDestination}
            }},
            {TransferType, new Dictionary<string, PropertyConfiguration>{
                {TransferDesigner.TransferTypeBlind, TransferTypeBlind},
                {TransferDesigner.TransferTypeSupervised, TransferTypeSupervised}
            }},
            {CampOnBusy, new Dictionary<string, PropertyConfiguration>{
                {TransferDesigner.CampOnBusyTrue, CampOnBusyTrue},
                {TransferDesigner.CampOnBusyFalse, CampOnBusyFalse}
            }},
            {ExternalTransfer, new Dictionary<string, PropertyConfiguration>{
                {TransferDesigner.ExternalTransferTrue, ExternalTransferTrue},
                {TransferDesigner.ExternalTransferFalse, ExternalTransferFalse}
            }}
                                                      };
        #endregion

        #region Resources

        /// <summary>
        /// Read only inside the context-menu converter lambdas, which run after static
        /// initialization has finished. That is why it can be declared after the dictionaries.
        /// </summary>
        private static RoutingCommonEnumConverter<TransferTypes> localizedTransferType =
                new RoutingCommonEnumConverter<TransferTypes>();

        #endregion // End Resources

        /// <summary>
        /// Create an instance of TransferActivity with its display name and common success, failure
        /// and abandoned branches, each ending with a Hang Up activity.
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is set to a Visual Basic expression naming "MediaRecord", which is
            // evaluated when the workflow runs, not here.
            TransferActivity toReturn = new TransferActivity
            {
                MediaRecord = new Microsoft.VisualBasic.Activities.VisualBasicValue<IMediaRecord>("MediaRecord")
            };

            // The display name is taken from the drop target before any branch is attached.
            ActivityDefinitionHelper.SetDisplayName(target, toReturn);

            // The branches are created after SetDisplayName and before the hang-dalsalor are added,
            // since the Handler of each must already exist as a Branch. If BranchDefinition ever
            // returns a different handler type, the "as" cast gives null here.
            toReturn.SuccessBranch = BranchDefinition.SuccessBranch(target, toReturn, WorkflowLocalizationHelper.Branches.Success);
            // Every branch is built with the new activity as its owner and receives its own
            // localized label.
            toReturn.FailureBranch = BranchDefinition.FailureBranch(target, toReturn, WorkflowLocalizationHelper.Branches.Failure);
            toReturn.AbandonedBranch = BranchDefinition.AbandonedBranch(target, toReturn, WorkflowLocalizationHelper.Branches.Abandonded);

            (toReturn.SuccessBranch.Handler as Branch).Activities.Add(new HangUpDefinition().Create(target));
            (toReturn.AbandonedBranch.Handler as Branch).Activities.Add(new HangUpDefinition().Create(target));
            (toReturn.FailureBranch.Handler as Branch).Activities.Add(new HangUpDefinition().Create(target));
            // Three separate HangUp activities were created, so each branch holds a distinct
            // instance.
            return toReturn;
        }

        /// <summary>
        /// Menu items used to set Activity properties by retrieving the context menu and selecting one of the dynamically 
        /// retrieved IDynamicObjects.
        /// </summary>
        /// <param name="target">Target passed from the engine.</param>
        /// <returns></returns>
        public override List<IDynamicObject> GetActivityContextMenu(System.Activities.Presentation.Model.ModelItem target)
        {
            // The platform chooses between two menus. ContactCenterManagement gets an extra
            // CampOnBusy radio menu at the front, and every other platform gets ExternalTransfer,
            // TransferType and Destination in that order.
            if (ActivityDefinitionHelper.GetPlatformType(target.GetEditingContext()) == PlatformType.ContactCenterManagement)
            {
                // Boolean choices are labelled by looking up a resource named after b.ToString(),
                // that is "True" or "False". ResourceManager.GetString returns null when no such
                // resource exists.
                return new List<IDynamicObject>()
                {
                    new ModelPropertyRadioMenu<Boolean>("CampOnBusy", new DisplayConverter<Boolean>(b => YourSiteExplorer.Properties.Resources.ResourceManager.GetString(b.ToString())), false)
                    {
                        // Header text comes from WorkflowLocalizationHelper.Menu, as it does for
                        // every item in both menus.
                        Header = WorkflowLocalizationHelper.Menu.CampOn
                    },
                    new ModelPropertyRadioMenu<Boolean>("ExternalTransfer", new DisplayConverter<Boolean>(b => YourSiteExplorer.Properties.Resources.ResourceManager.GetString(b.ToString())), false)
                    {
                        Header = WorkflowLocalizationHelper.Menu.ExternalTransfer
                    },
                    new ModelPropertyRadioMenu<TransferTypes>("TransferType", new DisplayConverter<TransferTypes>(b => ((LocalizableValueConverter<TransferTypes, string>)localizedTransferType).Convert(b, null, CultureInfo.CurrentUICulture)),
                        (c, t) => t != TransferTypes.OneStepReferral)
                    {
                        // Each TransferTypes value is localized with localizedTransferType in the
                        // current UI culture. The predicate above is false only for
                        // OneStepReferral.
                        Header = WorkflowLocalizationHelper.Menu.TransferType
                    },
                    new ModelPropertyMenuItem("Destination", mp => ActivityDefinitionHelper.SelectDestination(mp, Transfer_DisplayName.Transfer_DisplayName))
                    {
                        Header = WorkflowLocalizationHelper.Menu.Destination
                    },
                };
            }

            // Also used on ContactCenterExpress, where the grid still shows TransferType but
            // CampOnBusy is absent from both grid and menu.
            return new List<IDynamicObject>()
            {
                new ModelPropertyRadioMenu<Boolean>("ExternalTransfer", new DisplayConverter<Boolean>(b => YourSiteExplorer.Properties.Resources.ResourceManager.GetString(b.ToString())), false)
                {
                    Header = WorkflowLocalizationHelper.Menu.ExternalTransfer
                },
                new ModelPropertyRadioMenu<TransferTypes>("TransferType", new DisplayConverter<TransferTypes>(b => ((LocalizableValueConverter<TransferTypes, string>)localizedTransferType).Convert(b, null, CultureInfo.CurrentUICulture)),
                    (c, t) => t != TransferTypes.OneStepReferral)
                {
                    Header = WorkflowLocalizationHelper.Menu.TransferType
                },
                new ModelPropertyMenuItem("Destination", mp => ActivityDefinitionHelper.SelectDestination(mp, Transfer_DisplayName.Transfer_DisplayName))
                {
                    Header = WorkflowLocalizationHelper.Menu.Destination
                },
            };
        }

        /// <summary>
        /// Destination Editor
        /// </summary>
        public static DataTemplate GetDestinationEditorTemplate()
        {
            // The template is assembled in code with FrameworkElementFactory so that the
            // TextChanged handler can be attached to every box created from it.
            DataTemplate template = new DataTemplate();

            FrameworkElementFactory textBox = new FrameworkElementFactory(typeof(TextBox));
            // This binding has no path, so it binds to the DataContext. FallbackValue 3 supplies
            // the padding when the binding produces no usable value.
            textBox.SetBinding(TextBox.PaddingProperty, new Binding { FallbackValue = 3 });
            // TwoWay binding with PropertyChanged writes Value on every keystroke instead of
            // waiting for focus to leave the box.
            textBox.SetBinding(TextBox.TextProperty, new Binding("Value")
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                NotifyOnTargetUpdated = true
            });
            // Every TextBox built from this template gets the handler, so the reset logic follows
            // the editor wherever it is shown.
            textBox.AddHandler(TextBox.TextChangedEvent, new TextChangedEventHandler(DestinationTextEdited));

            //Expose the TextBox
            template.VisualTree = textBox;

            // Sealing makes the template immutable, so it must come after VisualTree is set. A
            // sealed template can be shared through the static grid settings.
            template.Seal();
            return template;
        }

        /// <summary>
        /// Runs when the focused text box's text changes, which excludes updates that come from
        /// the binding while the box is not focused.
        /// </summary>
        private static void DestinationTextEdited(object sender, TextChangedEventArgs args)
        {
            var tb = sender as TextBox;
            // When SelectDestination writes Value through the binding while focus is elsewhere,
            // this return keeps the freshly picked reference id and type intact.
            if (tb == null || !tb.IsKeyboardFocused)
                return;
            // The key arguments are passed as null, which is harmless because
            // DestinationTextChanged never reads them.
            DestinationTextChanged(sender, null);
        }

        private static void DestinationTextChanged(object sender, KeyEventArgs args)
        {
            var tb = sender as TextBox;
            // The box must sit inside an ObjectEditor. Otherwise editor is null and the next line
            // throws a NullReferenceException.
            var editor = GetParentEditor(tb);
            // Any edit of the text in the destination box clears the stored reference id and
            // destination type, so hand-typed text is never paired with an earlier picked
            // destination. Keys that change no text leave the reference as it is.
            editor.ModelItem["DestinationRefId"] = Guid.Empty;
            // Both values are cleared together, so the stored reference and type always agree on
            // "none" after a manual edit.
            editor.ModelItem["DestinationType"] = TransferDestinationType.None;
        }

        private static ObjectEditor GetParentEditor(DependencyObject templated)
        {
            // The search follows visual parents only. For example, a TextBox under two containers
            // under an ObjectEditor is resolved after three calls.
            var parent = VisualTreeHelper.GetParent(templated);
            if (parent is ObjectEditor)
                return parent as ObjectEditor;

            // Reaching the root, where GetParent returns null, ends the recursion with null.
            return (parent != null ? GetParentEditor(parent) : null);
        }
    }

    /// <summary>
    /// Supplies the list of transfer types offered for selection.
    /// </summary>
    public class TransferTypeProvider
    {
        public List<TransferTypes> GetValues()
        {
            // A new list is built on each call, so a caller can change it without affecting the
            // next caller. It holds only Blind and Supervised.
            return new List<TransferTypes>()
                {
                    TransferTypes.Blind,
                    TransferTypes.Supervised
                };
        }
    }
}
