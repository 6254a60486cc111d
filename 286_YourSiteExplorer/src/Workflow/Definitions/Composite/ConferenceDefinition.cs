/*
 * Defines how the workflow designer handles a conference activity: its property-grid editors, its
 * named property actions, how a new instance is built, when it appears in the toolbox, and its
 * context menus. Reflection handles to the activity's properties are resolved once into static
 * fields. The static editor and action dictionaries are built from them and handed out unchanged
 * through the two overridden properties, so every instance shares them. Create builds an activity
 * whose seven outcome branches each start with a hang-up. GetActivityContextMenu assembles the
 * right-click menu, reusing GetPropertyContextMenu through AddDynamicMenuItem to fill one submenu
 * per prompt property.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Microsoft.VisualBasic.Activities;
using XmlIQ = YourSiteExplorer.Workflow.Definitions.Singleton;
using YourSiteExplorer.Workflow.Definitions.Branches;
using YourSiteExplorer.Workflow.Definitions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using System.Activities.Presentation;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using YourSiteExplorer.Properties;
using Elderix.Routing.Workflow.Presentation.ActivityDesigners;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    /// <summary>
    /// Conference Definition
    /// </summary>
    public class ConferenceDefinition : ActivityDefinition<ConferenceActivity>
    {
        #region Private Fields

        /// <summary>
        /// Static field initializers run in textual order, so these PropertyInfo fields must stay
        /// above the dictionaries and configurations that read them, or those would capture null.
        /// Each name must match a public property of ConferenceActivity, because GetProperty
        /// returns null on a mismatch. A null key in a dictionary initializer throws, which would
        /// surface as a TypeInitializationException the first time the class is used.
        /// </summary>
        private static PropertyInfo DestinationConferenceCall = typeof(ConferenceActivity).GetProperty("Destination");
        private static PropertyInfo ExternalCall = typeof(ConferenceActivity).GetProperty("ExternalCall");
        private static PropertyInfo CallerName = typeof(ConferenceActivity).GetProperty("CallerName");
        private static PropertyInfo CallerNumber = typeof(ConferenceActivity).GetProperty("CallerNumber");

        /// <summary>
        /// Default action for Destination: it opens the destination picker, labelled with the
        /// conference display name. GetActivityContextMenu builds the same call for its Destination
        /// item, so the two entry points behave the same.
        /// </summary>
        private static PropertyConfiguration cDestination = PropertyConfiguration.BuildDefaultConfiguration(DestinationConferenceCall,
            mp => ActivityDefinitionHelper.SelectDestination(mp, Elderix.Routing.Workflow.Presentation.Properties.Resources.Conference_DisplayName));
        /// <summary>
        /// The two fixed actions for ExternalCall each write a constant, true or false. They are
        /// stored in mPropertyConfigSettings under the same designer strings they carry here.
        /// </summary>
        private static PropertyConfiguration ExternalCallTrue = new PropertyConfiguration(ExternalCall, ConferenceDesigner.ExternalCallTrue, mp => mp.SetValue(true));
        private static PropertyConfiguration ExternalCallFalse = new PropertyConfiguration(ExternalCall, ConferenceDesigner.ExternalCallFalse, mp => mp.SetValue(false));
        /// <summary>
        /// The three prompt reference properties share one set of five actions in
        /// mPropertyConfigSettings. The clear action writes Guid.Empty to them.
        /// </summary>
        private static PropertyInfo PreConnectPromptRefID = typeof(ConferenceActivity).GetProperty("PreConnectPromptRefID");
        private static PropertyInfo ConnectingToCustomerPromptRefID = typeof(ConferenceActivity).GetProperty("ConnectingToCustomerPromptRefID");
        private static PropertyInfo GreetingMsgToCustomerPromptRefID = typeof(ConferenceActivity).GetProperty("GreetingMsgToCustomerPromptRefID");
        /// <summary>
        /// SwitchTimeout is edited in the property grid with the hours:minutes:seconds time span
        /// template.
        /// </summary>
        private static PropertyInfo SwitchTimeout = typeof(ConferenceActivity).GetProperty("SwitchTimeout");
        /// <summary>
        /// Passed as the visibility rule for the CallerName editor and evaluated against the
        /// current editing context. It returns true only for InboundStandard, SipOutbound and
        /// CloudOutboundPOD; any other workflow type hides the field.
        /// </summary>
        private static Func<EditingContext, bool> CallerNameVisibility = context => 
        {
            switch (ActivityDefinitionHelper.GetWorkflowType(context))
            {
                case WorkflowType.InboundStandard:
                case WorkflowType.SipOutbound:
                case WorkflowType.CloudOutboundPOD:
                    return true;
                default:
                    return false;
            }
        };
        /// <summary>
        /// Applies the same three-type rule as CallerNameVisibility but is a separate delegate, so
        /// changing one leaves the other as it is.
        /// </summary>
        private static Func<EditingContext, bool> CallerNumberVisibility = context =>
        {
            switch (ActivityDefinitionHelper.GetWorkflowType(context))
            {
                case WorkflowType.InboundStandard:
                case WorkflowType.SipOutbound:
                case WorkflowType.CloudOutboundPOD:
                    return true;
                default:
                    return false;
            }
        };

        /// <summary>
        /// Property-grid editors, one entry per edited property, eight in all. Templates are looked
        /// up by resource key and cast with as, so an entry that is not a DataTemplate becomes a
        /// null template rather than an exception. Only CallerName and CallerNumber carry a
        /// visibility delegate.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            {DestinationConferenceCall, new ObjectEditorSettings(DestinationConferenceCall, TransferDefinition.GetDestinationEditorTemplate())},
            {ExternalCall, new ObjectEditorSettings(ExternalCall, (ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate))},
            {PreConnectPromptRefID, new ObjectEditorSettings(PreConnectPromptRefID, (ActivityDefinitionHelper.EditorSource["PromptLookUp"] as DataTemplate))},
            {ConnectingToCustomerPromptRefID, new ObjectEditorSettings(ConnectingToCustomerPromptRefID, (ActivityDefinitionHelper.EditorSource["PromptLookUp"] as DataTemplate))},
            {GreetingMsgToCustomerPromptRefID, new ObjectEditorSettings(GreetingMsgToCustomerPromptRefID, (ActivityDefinitionHelper.EditorSource["PromptLookUp"] as DataTemplate))},
            {SwitchTimeout, new ObjectEditorSettings(SwitchTimeout, (ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate))},
            {CallerName, new ObjectEditorSettings(CallerName,(ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate), CallerNameVisibility)},
            {CallerNumber, new ObjectEditorSettings(CallerNumber, (ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate), CallerNumberVisibility)}
        };

        /// <summary>
        /// Outer key is the property and inner key is the action name. Each of the three prompt
        /// properties gets the same five actions: add new, quick add, select existing, add variable
        /// and clear. Destination has only the default key, and ExternalCall has its true and false
        /// setters. The PreConnectPromptRefID entries resolve the property again with GetProperty
        /// rather than reading the field, but they name the same property. The inner keys are the
        /// same strings that AddModelPropertyMenuItem passes to its menu items.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
            {
                PreConnectPromptRefID, new Dictionary<string, PropertyConfiguration>()
                {
                    {
                        ConferenceDesigner.ConferencePromptAddNewPrompt,new PropertyConfiguration
                        (
                            typeof(ConferenceActivity).GetProperty("PreConnectPromptRefID"),
                            ConferenceDesigner.ConferencePromptAddNewPrompt,
                            (mp) =>  ActivityDefinitionHelper.AddNewPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptQuickAddPrompt,new PropertyConfiguration
                        (
                            typeof(ConferenceActivity).GetProperty("PreConnectPromptRefID"),
                            ConferenceDesigner.ConferencePromptQuickAddPrompt,
                            (mp) =>  ActivityDefinitionHelper.AddQuickAddPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptSelectExistingPrompt,new PropertyConfiguration
                        (
                            typeof(ConferenceActivity).GetProperty("PreConnectPromptRefID"),
                            ConferenceDesigner.ConferencePromptSelectExistingPrompt,
                            (mp) =>  ActivityDefinitionHelper.AddSelectExistingPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptAddVar,new PropertyConfiguration
                        (
                            typeof(ConferenceActivity).GetProperty("PreConnectPromptRefID"),
                            ConferenceDesigner.ConferencePromptAddVar,
                            (mp) =>  ActivityDefinitionHelper.AddVarPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptClearPrompt, new PropertyConfiguration
                        (
                            typeof(ConferenceActivity).GetProperty("PreConnectPromptRefID"),
                            ConferenceDesigner.ConferencePromptClearPrompt,
                            (mp) => mp.SetValue(System.Guid.Empty)
                        )
                    },
                }
            },
            {
                ConnectingToCustomerPromptRefID, new Dictionary<string, PropertyConfiguration>()
                {
                    {
                        ConferenceDesigner.ConferencePromptAddNewPrompt,new PropertyConfiguration
                        (
                            ConnectingToCustomerPromptRefID,
                            ConferenceDesigner.ConferencePromptAddNewPrompt,
                            (mp) =>  ActivityDefinitionHelper.AddNewPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptQuickAddPrompt,new PropertyConfiguration
                        (
                            ConnectingToCustomerPromptRefID,
                            ConferenceDesigner.ConferencePromptQuickAddPrompt,
                            (mp) =>  ActivityDefinitionHelper.AddQuickAddPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptSelectExistingPrompt,new PropertyConfiguration
                        (
                            ConnectingToCustomerPromptRefID,
                            ConferenceDesigner.ConferencePromptSelectExistingPrompt,
                            (mp) =>  ActivityDefinitionHelper.AddSelectExistingPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptAddVar,new PropertyConfiguration
                        (
                            ConnectingToCustomerPromptRefID,
                            ConferenceDesigner.ConferencePromptAddVar,
                            (mp) =>  ActivityDefinitionHelper.AddVarPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptClearPrompt, new PropertyConfiguration
                        (
                            ConnectingToCustomerPromptRefID,
                            ConferenceDesigner.ConferencePromptClearPrompt,
                            (mp) => mp.SetValue(System.Guid.Empty)
                        )
                    },
                }
            },
            {
                GreetingMsgToCustomerPromptRefID, new Dictionary<string, PropertyConfiguration>()
                {
                    {
                        ConferenceDesigner.ConferencePromptAddNewPrompt,new PropertyConfiguration
                        (
                            GreetingMsgToCustomerPromptRefID,
                            ConferenceDesigner.ConferencePromptAddNewPrompt,
                            (mp) =>  ActivityDefinitionHelper.AddNewPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptQuickAddPrompt,new PropertyConfiguration
                        (
                            GreetingMsgToCustomerPromptRefID,
                            ConferenceDesigner.ConferencePromptQuickAddPrompt,
                            (mp) =>  ActivityDefinitionHelper.AddQuickAddPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptSelectExistingPrompt,new PropertyConfiguration
                        (
                            GreetingMsgToCustomerPromptRefID,
                            ConferenceDesigner.ConferencePromptSelectExistingPrompt,
                            (mp) =>  ActivityDefinitionHelper.AddSelectExistingPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptAddVar,new PropertyConfiguration
                        (
                            GreetingMsgToCustomerPromptRefID,
                            ConferenceDesigner.ConferencePromptAddVar,
                            (mp) =>  ActivityDefinitionHelper.AddVarPromptConfigurationForm(mp)
                        )
                    },
                    {
                        ConferenceDesigner.ConferencePromptClearPrompt, new PropertyConfiguration
                        (
                            GreetingMsgToCustomerPromptRefID,
                            ConferenceDesigner.ConferencePromptClearPrompt,
                            (mp) => mp.SetValue(System.Guid.Empty)
                        )
                    },
                }
            },
            {
                DestinationConferenceCall, new Dictionary<string, PropertyConfiguration>()
                {
                    { PropertyConfiguration.DefaultConfigKey, cDestination }
                }
            },
            {
                ExternalCall, new Dictionary<string, PropertyConfiguration>()
                {
                    { ConferenceDesigner.ExternalCallTrue, ExternalCallTrue },
                    { ConferenceDesigner.ExternalCallFalse, ExternalCallFalse}
                }
            },
        };

        #endregion

        #region Overridden Properties

        /// <summary>
        /// Returns the shared static dictionary itself, not a copy, so any change made through one
        /// definition instance is seen by all of them.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return ConferenceDefinition.mPropertyGridSettings; }
        }

        /// <summary>
        /// Also returns the shared static dictionary, with the same sharing as
        /// PropertyGridSettings.
        /// </summary>
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return ConferenceDefinition.mPropertyConfigSettings; }
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Create an activity.
        /// </summary>
        /// <param name="target">The parent <see cref="DependencyObject"/>.</param>
        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is set to a Visual Basic expression that just names MediaRecord, so at
            // run time it reads whatever variable or argument of that name is in scope where the
            // activity sits.
            var conferenceActivity = new ConferenceActivity
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord")
            };
            // The display name is set from the parent target before the branches are built, and
            // each branch factory receives both the target and the new activity.
            ActivityDefinitionHelper.SetDisplayName(target, conferenceActivity);
            // Seven outcome branches are created, each with a localized label. Note that
            // TimeoutBranch is labelled NoAnswer and InvalidBranch is labelled InvalidDestination.
            conferenceActivity.SuccessBranch = BranchDefinition.SuccessBranch(target, conferenceActivity, WorkflowLocalizationHelper.Branches.Success);
            conferenceActivity.FailureBranch = BranchDefinition.FailureBranch(target, conferenceActivity, WorkflowLocalizationHelper.Branches.Failure);
            conferenceActivity.ClientDisconnectedBranch = BranchDefinition.ClientDisconnectedBranch(target, conferenceActivity, WorkflowLocalizationHelper.Branches.ClientDisconnected);
            conferenceActivity.AgentDisconnectedBranch = BranchDefinition.AgentDisconnectedBranch(target, conferenceActivity, WorkflowLocalizationHelper.Branches.AgentDisconnected);
            conferenceActivity.TimeoutBranch = BranchDefinition.TimeoutBranch(target, conferenceActivity, WorkflowLocalizationHelper.Branches.NoAnswer);
            conferenceActivity.InvalidBranch = BranchDefinition.InvalidBranch(target, conferenceActivity, WorkflowLocalizationHelper.Branches.InvalidDestination);
            conferenceActivity.DestinationBusyBranch = BranchDefinition.BusyDestinationBranch(target, conferenceActivity, WorkflowLocalizationHelper.Branches.DestinationBusy);

            (conferenceActivity.SuccessBranch.Handler as Branch).Activities.Add(new XmlIQ.HangUpDefinition().Create(target));
            (conferenceActivity.ClientDisconnectedBranch.Handler as Branch).Activities.Add(new XmlIQ.HangUpDefinition().Create(target));
            (conferenceActivity.AgentDisconnectedBranch.Handler as Branch).Activities.Add(new XmlIQ.HangUpDefinition().Create(target));
            (conferenceActivity.TimeoutBranch.Handler as Branch).Activities.Add(new XmlIQ.HangUpDefinition().Create(target));
            (conferenceActivity.DestinationBusyBranch.Handler as Branch).Activities.Add(new XmlIQ.HangUpDefinition().Create(target));
            (conferenceActivity.InvalidBranch.Handler as Branch).Activities.Add(new XmlIQ.HangUpDefinition().Create(target));
            (conferenceActivity.FailureBranch.Handler as Branch).Activities.Add(new XmlIQ.HangUpDefinition().Create(target));

            // Before this return, each of the seven branch handlers received its own newly created
            // hang-up activity, so no activity instance is shared between branches. A freshly
            // dropped conference therefore ends the call on every outcome until the user edits the
            // branches.
            return conferenceActivity;
        }

        /// <summary>
        /// Reads the platform, the workflow type and the licence from the designer's context items,
        /// then applies the rules below. Any platform other than Switch or Cloud always returns
        /// false.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            PlatformType platformType = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType selectedType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            LicenseInformation myLicenseInfo = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            // The licence type is treated as bit flags: the checks below test only the Ivr bit, so
            // other bits set alongside it do not matter.
            var licenseType = ActivityDefinitionHelper.GetLicenseType(myLicenseInfo);

            // On Switch, the activity is offered only for InboundStandard with the Ivr bit set.
            // For example, the Ivr licence with a CloudOutboundPOD workflow gives false here,
            // although the same pair gives true on Cloud.
            if (platformType == PlatformType.Switch)
            {
                return (selectedType == WorkflowType.InboundStandard) && ((licenseType & IvrLicenseType.Ivr) == IvrLicenseType.Ivr);
            }
            // On Cloud, the Ivr bit is required, and then InboundStandard or CloudOutboundPOD
            // qualify. Without the bit, control falls through to the final false.
            if(platformType == PlatformType.Cloud && (licenseType & IvrLicenseType.Ivr) == IvrLicenseType.Ivr)
            {
                if ((selectedType == WorkflowType.InboundStandard) || (selectedType == WorkflowType.CloudOutboundPOD))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds the activity's menu in a fixed order: three prompt submenus, then the Destination
        /// item, then the ExternalCall radio menu.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            List<IDynamicObject> conferenceItems = new List<IDynamicObject>();
            this.AddDynamicMenuItem(target, conferenceItems, "PreConnectPromptRefID", WorkflowLocalizationHelper.Prompts.PreconnectPrompt);
            this.AddDynamicMenuItem(target, conferenceItems, "ConnectingToCustomerPromptRefID", WorkflowLocalizationHelper.Prompts.ConnectingToCustomerPrompt);
            this.AddDynamicMenuItem(target, conferenceItems, "GreetingMsgToCustomerPromptRefID", WorkflowLocalizationHelper.Prompts.GreetingMsgToCustomerPrompt);
            // The picker action duplicates cDestination's default configuration, so a change to
            // one should be mirrored in the other.
            conferenceItems.Add(new ModelPropertyMenuItem("Destination",
            mp =>@ActivityDefinitionHelper.SelectDestination(mp, Elderix.Routing.Workflow.Presentation.Properties.Resources.Conference_DisplayName))
            {
                Header = WorkflowLocalizationHelper.Menu.Destination
            });

            // Radio menu over the two bool values. Each value is shown by looking up a resource
            // string named by its ToString text, "True" or "False", in this project's resources;
            // ResourceManager.GetString returns null if no such entry exists.
            conferenceItems.Add(new ModelPropertyRadioMenu<bool>("ExternalCall",
                    new DisplayConverter<bool>(mp => YourSiteExplorer.Properties.Resources.ResourceManager.GetString(mp.ToString())), false)
                {
                    Header = WorkflowLocalizationHelper.Menu.ExternalCall
                });

            return conferenceItems;
        }

        /// <summary>
        /// Property names are compared exactly. Each of the three prompt properties gets the five
        /// prompt actions, and any other property gets an empty list rather than null. The checks
        /// are independent ifs, but a name can match at most one of them.
        /// </summary>
        public override List<IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            List<IDynamicObject> menuItems = new List<IDynamicObject>();
            if(target.Name == "PreConnectPromptRefID")
            {
                this.AddModelPropertyMenuItem(target, menuItems);
            }
            if (target.Name == "ConnectingToCustomerPromptRefID")
            {
                this.AddModelPropertyMenuItem(target, menuItems);
            }
            if (target.Name == "GreetingMsgToCustomerPromptRefID")
            {
                this.AddModelPropertyMenuItem(target, menuItems);
            }
            return menuItems;
        }

        /// <summary>
        /// Wraps a property's own context menu as the children of a submenu headed by the given
        /// text. The three names GetActivityContextMenu passes match the checks in
        /// GetPropertyContextMenu, so each submenu gets five children; a name not listed there
        /// would produce an empty submenu.
        /// </summary>
        private void AddDynamicMenuItem(ModelItem target, List<IDynamicObject> conferenceItems, string propertyName, string header)
        {
            conferenceItems.Add(new DynamicMenuItem()
            {
                ThemeSourceType = typeof(ConferenceActivity),
                Header = header,
                Children = GetPropertyContextMenu(target.Properties[propertyName])
            });
        }

        /// <summary>
        /// Adds the five prompt actions in menu order: add new, add variable, quick add, select
        /// existing, clear. This differs from the order in mPropertyConfigSettings. The second
        /// argument of each item is the same string used there as the inner key for these
        /// properties, which ties each menu entry to its configured action.
        /// </summary>
        private void AddModelPropertyMenuItem(ModelProperty target, List<IDynamicObject> conferenceItems)
        {
            conferenceItems.Add(new ModelPropertyMenuItem(target.Name, Elderix.Routing.Workflow.Presentation.ActivityDesigners.ConferenceDesigner.ConferencePromptAddNewPrompt)
            {
                Header = WorkflowLocalizationHelper.Prompts.AddNew
            });
            conferenceItems.Add(new ModelPropertyMenuItem(target.Name, Elderix.Routing.Workflow.Presentation.ActivityDesigners.ConferenceDesigner.ConferencePromptAddVar)
            {
                Header = WorkflowLocalizationHelper.Prompts.AddVariable
            });
            conferenceItems.Add(new ModelPropertyMenuItem(target.Name, Elderix.Routing.Workflow.Presentation.ActivityDesigners.ConferenceDesigner.ConferencePromptQuickAddPrompt)
            {
                Header = WorkflowLocalizationHelper.Prompts.QuickAdd
            });
            conferenceItems.Add(new ModelPropertyMenuItem(target.Name, Elderix.Routing.Workflow.Presentation.ActivityDesigners.ConferenceDesigner.ConferencePromptSelectExistingPrompt)
            {
                Header = WorkflowLocalizationHelper.Prompts.AddExisting
            });
            // Clear comes last. Its configured action writes Guid.Empty to the property rather
            // than removing it.
            conferenceItems.Add(new ModelPropertyMenuItem(target.Name, Elderix.Routing.Workflow.Presentation.ActivityDesigners.ConferenceDesigner.ConferencePromptClearPrompt)
            {
                Header = WorkflowLocalizationHelper.Prompts.Clear
            });
        }

        #endregion
    }
}
