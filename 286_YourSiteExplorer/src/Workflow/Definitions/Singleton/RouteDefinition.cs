/*
 * Gives the workflow designer everything it needs to place and edit a transfer activity:
 * property-grid editors, named property configurations, a context menu, toolbox visibility and a
 * factory for new instances. Create builds a RouteActivity with success and failure branches and,
 * in EmailIn and OpenMedia workflows, may prefill the destination with a call variable. The grid
 * hides ExternalTransfer only for Voice and Response workflows, while the context menu omits it
 * for Voice, Response and OpenMedia. All settings live in static fields that every instance
 * shares.
 */
namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using System.Activities;
    using System.Activities.Presentation.Model;
    using System.Reflection;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Activities.Presentation;
    using Microsoft.VisualBasic.Activities;
    using Elderix.Routing.Workflow.Presentation;
    using Elderix.Routing.Workflow.Presentation.Attributes;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using Elderix.Routing.Workflow.Activities.Base;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
    using Elderix.Routing.Workflow.Presentation.Properties;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using Elderix.Routing.Workflow.Common;
    using jaltaRen.Configuration.BusinessObjects;
    using Elderix.Routing.Workflow.Common.Media;
    using Elderix.Routing.Workflow.Common.Variable;
    using Resources = Elderix.Routing.Workflow.Presentation.Properties.Resources;

    /// <summary>
    /// The attribute lists six workflow types and four platforms, but ShowInToolbox below accepts
    /// fewer pairs; a US deployment, for example, shows the activity only for EmailIn and Outbound.
    /// </summary>
    [Definition(typeof(RouteActivity), typeof(Elderix.Routing.Workflow.Presentation.ActivityDesigners.SuccessOrFailureDesigner),
        new object[] { }, //attribute data
        new[] { WorkflowType.EmailIn, WorkflowType.Outbound, WorkflowType.Voice, WorkflowType.TTSOutbound, WorkflowType.OpenMedia, WorkflowType.Response }, //workflow types
        new[] { PlatformType.US, PlatformType.AP, PlatformType.EU, PlatformType.TR }, //platform types
        WorkflowToolboxVisibility.Always, //toolbox visibility
        "Transfer_DisplayName", //display name resource key
        "Transfer_Description", //description resource key
        "Icon_Transfer")]
    public class RouteDefinition : ActivityDefinition<RouteActivity>
    {
        // These keys name the two ExternalTransfer configurations, and the same strings must be
        // used both in the PropertyConfiguration constructors and as the keys in
        // mPropertyConfigSettings.
        private static string ExternalTransferTrueKey = "ExternalTransferTrue";
        private static string ExternalTransferFalseKey = "ExternalTransferFalse";

        // GetProperty looks these up by name and returns null if RouteActivity has no such
        // property, and a null key would then make the dictionary initializers below throw during
        // type initialization. Static initializers run top to bottom, so these fields must stay
        // above every field that reads them.
        private static PropertyInfo Destination = typeof(RouteActivity).GetProperty("Destination");
        private static PropertyInfo ExternalTransfer = typeof(RouteActivity).GetProperty("ExternalTransfer");

        // The default Destination configuration opens the shared destination selector and passes
        // the transfer display name resource.
        private static PropertyConfiguration cDestination = PropertyConfiguration.BuildDefaultConfiguration(Destination, mp =>
        {
            ActivityDefinitionHelper.SelectDestination(mp, Resources.Transfer_DisplayName);
        });

        // This is the visibility test for the ExternalTransfer grid editor. It returns false only
        // for Voice and Response workflows, so EmailIn, Outbound, OpenMedia and any other type
        // show the checkbox.
        private static bool ShowExternalTransfer(EditingContext context)
        {
            WorkflowType type = ActivityDefinitionHelper.GetWorkflowType(context);
            if (type == WorkflowType.Voice || type == WorkflowType.Response)
                return false;
            return true;
        }

        // Destination uses the editor template from TransferDefinition. ExternalTransfer uses the
        // shared "BoolCheckBox" template and is gated by ShowExternalTransfer.
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            { Destination, new ObjectEditorSettings(Destination, Composite.TransferDefinition.GetDestinationEditorTemplate()) },
            { ExternalTransfer, new ObjectEditorSettings(ExternalTransfer, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate, ShowExternalTransfer) }
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        // Invoking this configuration by its key stores true in ExternalTransfer. The
        // configuration below stores false.
        private static PropertyConfiguration ExternalTransferTrue = new PropertyConfiguration(ExternalTransfer, ExternalTransferTrueKey,
            mp =>
        {
            mp.SetValue(true);
        });

        private static PropertyConfiguration ExternalTransferFalse = new PropertyConfiguration(ExternalTransfer, ExternalTransferFalseKey,
            mp =>
            {
                mp.SetValue(false);
            });

        // Destination has only the default configuration. ExternalTransfer has two named
        // configurations and no default one, so a lookup by DefaultConfigKey finds nothing for it.
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings =
    new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            { Destination, new Dictionary<string, PropertyConfiguration>
                {
                    { PropertyConfiguration.DefaultConfigKey, cDestination }
                }
            },
            { ExternalTransfer, new Dictionary<string, PropertyConfiguration>
                {
                    {ExternalTransferTrueKey, ExternalTransferTrue },
                    {ExternalTransferFalseKey, ExternalTransferFalse }
                }
            }
        };

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        // Builds a new transfer activity whose MediaRecord is the Visual Basic expression
        // "MediaRecord". Each branch gets a named Branch handler. Before returning, the success
        // branch receives a terminate activity made by TerminateDefinition for the same target.
        public override Activity Create(DependencyObject target)
        {
            RouteActivity activity = new RouteActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>
                {
                    ExpressionText = "MediaRecord"
                },
                DisplayName = Resources.Transfer_DisplayName,
                FailureBranch = new ActivityAction()
                {
                    Handler = new Branch()
                    {
                        DisplayName = Resources.BranchFailure_DisplayName
                    }
                },
                SuccessBranch = new ActivityAction()
                    {
                        Handler = new Branch()
                        {
                            DisplayName = Resources.BranchSuccess_DisplayName
                        }
                    }
            };

            // A workflow type can only be read when the target is a designer view element with a
            // context. For any other target, including null, the destination is left unset.
            if (target != null && target is WorkflowViewElement)
            {
                // The unboxing cast requires the "Type" entry of the WorkflowDataSource to hold a
                // WorkflowType value.
                WorkflowType wfType = (WorkflowType)((target as WorkflowViewElement).Context.Items.GetValue<WorkflowDataSource>()["Type"]);
                if (wfType == WorkflowType.EmailIn)
                {
                    // The prefill happens only if the variable mapping has the key. In that case
                    // Destination, its reference id and the Variable type are set together, and
                    // the display name becomes "<transfer display name> - <<DestinationQueues>>".
                    if (EmailVariableConstants.CallVariableMapping.ContainsKey("<<DestinationQueues>>"))
                    {
                        activity.Destination = "<<DestinationQueues>>";
                        activity.DestinationRefId = EmailVariableConstants.CallVariableMapping["<<DestinationQueues>>"];
                        activity.DestinationType = TransferDestinationType.Variable;
                        activity.DisplayName = string.Format("{0} - {1}", Resources.Transfer_DisplayName, "<<DestinationQueues>>");
                    }
                }
                else if (wfType == WorkflowType.OpenMedia)
                {
                    // This is the same prefill as the EmailIn case, using the OpenMedia variable
                    // mapping and the <<OpenMediaDestinationQueue>> variable.
                    if (OpenMediaVariableConstants.CallVariableMapping.ContainsKey("<<OpenMediaDestinationQueue>>"))
                    {
                        activity.Destination = "<<OpenMediaDestinationQueue>>";
                        activity.DestinationRefId = OpenMediaVariableConstants.CallVariableMapping["<<OpenMediaDestinationQueue>>"];
                        activity.DestinationType = TransferDestinationType.Variable;
                        activity.DisplayName = string.Format("{0} - {1}", Resources.Transfer_DisplayName, "<<OpenMediaDestinationQueue>>");
                    }
                    
                }
            }

            (activity.SuccessBranch.Handler as Branch).Activities.Add(new Singleton.TerminateDefinition().Create(target));

            return activity;
        }


        // Decides visibility from the deployment platform and the workflow type, each read from
        // the editing context. AP and TR allow Voice and Response, US allows EmailIn and Outbound,
        // and EU allows only OpenMedia. Any other platform returns false, so an EU deployment
        // editing a Voice workflow hides the activity.
        public override bool ShowInToolbox(EditingContext context)
        {
            PlatformType deployment = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType workflow = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            LicenseInformation license = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            IvrLicenseType type = ActivityDefinitionHelper.GetLicenseType(license);

            if (deployment == PlatformType.AP || deployment == PlatformType.TR)
            {
                return new[] { WorkflowType.Voice, WorkflowType.Response }.Contains(workflow);
            }
            else if (deployment == PlatformType.US)
            {
                return new[] { WorkflowType.EmailIn, WorkflowType.Outbound }.Contains(workflow);
            }
            else if (deployment == PlatformType.EU)
            {
                return new[] { WorkflowType.OpenMedia }.Contains(workflow);
            }
            else
            {
                return false;
            }
        }

        // The tests run in order and the first match wins. A null entity fails every `is` test and
        // yields None.
        public static TransferDestinationType GetDestinationType(IEntity entity)
        {
            if (entity is CallVariable)
                return TransferDestinationType.Variable;
            else if (entity is QueueBase)
                return TransferDestinationType.Queue;
            else if (entity is QueueGroup)
                return TransferDestinationType.VirtualQueue;
            else if (entity is jaltaRen.Configuration.BusinessObjects.Extension)
                return TransferDestinationType.Extension;
            else
                return TransferDestinationType.None;
        }

        // Voice, Response and OpenMedia workflows get only the Destination item. Other workflow
        // types also get an ExternalTransfer radio menu.
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            WorkflowType workflowType = ActivityDefinitionHelper.GetWorkflowType(target.GetEditingContext());
            switch (workflowType)
            {
                case WorkflowType.Voice:
                case WorkflowType.Response:
                case WorkflowType.OpenMedia:
                    // This Destination item runs the same selector as the default Destination
                    // configuration in cDestination.
                    return new List<IDynamicObject>()
                    {
                    new ModelPropertyMenuItem("Destination",
                        mp => { ActivityDefinitionHelper.SelectDestination(mp, Resources.Transfer_DisplayName); })
                    {
                        Header = WorkflowLocalizationHelper.Menu.Destination
                    }
                    };
                // The radio menu labels come from resource strings looked up by bool.ToString(),
                // so the keys are "True" and "False".
                default:
                    return new List<IDynamicObject>()
                    {
                    new ModelPropertyMenuItem("Destination",
                        mp => { ActivityDefinitionHelper.SelectDestination(mp, Resources.Transfer_DisplayName); })
                    {
                        Header = WorkflowLocalizationHelper.Menu.Destination
                    },
                    new ModelPropertyRadioMenu<bool>("ExternalTransfer",
                        new DisplayConverter<bool>(b => { return Properties.Resources.ResourceManager.GetString(b.ToString()); }), false)
                    {
                        Header = WorkflowLocalizationHelper.Menu.ExternalTransfer
                    }                        
                    };
            }
            
        }
    }
}
