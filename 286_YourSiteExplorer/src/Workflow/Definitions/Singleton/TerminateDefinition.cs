/*
 * Supplies the designer setup for the terminate activity. Its toolbox availability is declared in
 * the Definition attribute: the workflow types and platforms it applies to, visibility in the
 * modern designer only, and the resource keys for its display name, description and icon. It has
 * no editable properties and no property configurations, so both static tables stay empty and the
 * getters hand out those shared instances. Create builds a TerminateActivity bound to the run-time
 * MediaRecord expression and sets its display name from the drop target. There is no toolbox
 * override here, so the attribute alone controls where the activity is offered.
 */
using System.Activities;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.VisualBasic.Activities;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Attributes;
using WorkflowResources = Elderix.Routing.Workflow.Presentation.Properties.Resources;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using System.Activities.Presentation.Model;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using static ActivityDefinitionHelper;

    /// <summary>
    /// Terminate definition
    /// This is used to set up the objects and properties for this activity and to control how it is used in the workflow
    /// </summary>
    [Definition(
        typeof(TerminateActivity),
        new object[] { },
        new WorkflowType[] { WorkflowType.MultimediaSelfServiceIVR, WorkflowType.MultimediaAndVoice, WorkflowType.MultimediaQueue, WorkflowType.BreakoutQueue, WorkflowType.MultimediaAndVoiceBranchWhenANI, WorkflowType.ALOHAInbound, WorkflowType.Video, WorkflowType.SIP, WorkflowType.web_chat, WorkflowType.Facebook, WorkflowType.SMSInbound, WorkflowType.SMSInbound, WorkflowType.ALOHAOutbound, WorkflowType.Voice, WorkflowType.Outbound, WorkflowType.OutdialWithGreeting, WorkflowType.EmailInboundBranchWhenANI, WorkflowType.SMSEmailBranchWhenANI, WorkflowType.DTMF },
        new PlatformType[] { PlatformType.Windows, PlatformType.Linux, PlatformType.AppliancePower300, PlatformType.ApplianceActive900, PlatformType.Cloud },
        WorkflowToolboxVisibility.ModernDesignerOnly,
        "Terminate_DisplayName",
        "Terminate_Description",
        "Icon_Terminate")]
    public sealed class TerminateDefinition : ActivityDefinition<TerminateActivity>
    {
        #region Fields

        #region Property Grid Settings
        // Empty, so the property grid shows no custom editors for this activity.
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>();

        #endregion

        #region Property Configuration Settings
        // Empty, so there are no dialog-backed configurations and nothing for a context menu to
        // call.
        private static Dictionary<PropertyInfo, System.Collections.Generic.IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>();

        #endregion
        #endregion

        #region Methods

        #region Get Properties

        // Returns the shared empty static table rather than a new copy for each call.
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                // Because this is the static instance, anything a caller adds would appear for
                // every terminate definition.
                return mPropertyGridSettings;
            }
        }

        // Returns the shared empty configuration table.
        public override IDictionary<PropertyInfo, System.Collections.Generic.IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                // The same dictionary is returned on every call.
                return mPropertyConfigSettings;
            }
        }
        #endregion
        
        #region Create Instance

        // Called when the activity is placed in the designer, with target being the visual it is
        // dropped onto.
        public override Activity Create(System.Windows.DependencyObject target)
        {
            // The activity's MediaRecord is bound to a Visual Basic expression that resolves a
            // variable or argument named MediaRecord in the workflow when it runs.
            TerminateActivity lagent = new TerminateActivity() { MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord") };
            // The new activity's display name is set by the ActivityDefinitionHelper call, which
            // is given the target and the activity.
            SetDisplayName(target, lagent);
            return lagent; 
        }
        #endregion
      
        #endregion
    }
}
