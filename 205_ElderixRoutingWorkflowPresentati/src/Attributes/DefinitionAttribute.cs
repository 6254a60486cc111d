using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.Activities.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Elderix.Routing.Workflow.Presentation.Properties;

namespace Elderix.Routing.Workflow.Presentation.Attributes
{
    /// <summary>
    /// Defines an activity definition for designer integration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public class DefinitionAttribute : BaseAttribute
    {
        /// <summary>
        /// Shared, mutable list of workflow types; any caller can change it for every definition.
        /// </summary>
        public static List<WorkflowType> SupportedIvrWorkflowTypes = new List<WorkflowType>() { 
            WorkflowType.Voice,
            WorkflowType.EmailInbound,
            WorkflowType.ChatInbound,
            WorkflowType.SMSInbound,
            WorkflowType.OpenMediaInbound
        };

        /// <summary>
        /// Gets the activity type.
        /// </summary>
        public Type Activity { get; private set; }

        /// <summary>
        /// Gets the designer type.
        /// </summary>
        public Type Designer { get; private set; }

        /// <summary>
        /// Gets the license keys.
        /// </summary>
        public object[] LicenseKeys { get; private set; }

        /// <summary>
        /// Gets the supported workflow type.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType[] SupportedWorkflowTypes { get; private set; }

        /// <summary>
        /// Gets the supported platforms.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.IntelligentQueue.PlatformType[] SupportedPlaforms { get; private set; }

        /// <summary>
        /// Gets the toolbox visibility setting.
        /// </summary>
        public WorkflowToolboxVisibility ToolboxVisibility { get; private set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DefinitionAttribute()
        {
            // Defaults: base Activity and ActivityDesigner types, the Disabled VWM key, one
            // default workflow type, no platform limits, and licensed toolbox visibility.
            Activity = typeof(Activity);
            Designer = typeof(ActivityDesigner);
            LicenseKeys = new object[] { EnterpriseVWMLicense.Disabled };
            SupportedWorkflowTypes = new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType[1];
            SupportedPlaforms = new PlatformType[] { };
            ToolboxVisibility = WorkflowToolboxVisibility.Licensed;

            // The "[ActivityName]" placeholders are stored as resource names exactly as written.
            DisplayNameResource = "Name_[ActivityName]";
            DescriptionResource = "Desc_[ActivityName]";
            this.ImageResource = $"Icon_[ActivityName]";
        }

        /// <summary>
        /// Constructs a new activity definition based on the supplied activity and designer.
        /// </summary>
        /// <param name="activity">The activity type.</param>
        /// <param name="designer">The designer type.</param>
        public DefinitionAttribute(Type activity, Type designer, object[] licenseKeys,
            jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType[] supported, PlatformType[] platforms, WorkflowToolboxVisibility toolboxVisibility,
            string displayNameResourse, string descriptionResource, string iconResource)
        {
            Activity = activity;
            Designer = designer;
            LicenseKeys = licenseKeys;
            SupportedWorkflowTypes = supported;
            SupportedPlaforms = platforms;
            ToolboxVisibility = toolboxVisibility;

            DisplayNameResource = displayNameResourse;
            DescriptionResource = descriptionResource;
            this.ImageResource = iconResource;

            // Display names containing "listen" or "pressdtmf" (any case) are hidden unless
            // EnableACGActivities is set. This overrides the toolboxVisibility argument and runs
            // whenever the attribute is constructed.
            if (displayNameResourse.ToLower().Contains("listen") || displayNameResourse.ToLower().Contains("pressdtmf"))
            {
                if (!CanShowACGActivities()) ToolboxVisibility = WorkflowToolboxVisibility.None;
            }
        }

        /// <summary>
        /// Constructs a new activity definition for the supplied activity and designer; licence key,
        /// workflow types and platforms are those of the default constructor.
        /// </summary>
        public DefinitionAttribute(Type activity, Type designer, string displayNameResource, string descriptionResource,
            string iconResource, WorkflowToolboxVisibility toolboxVisibility) : this()
        {
            Activity = activity;
            Designer = designer;
            ToolboxVisibility = toolboxVisibility;
            DisplayNameResource = displayNameResource;
            DescriptionResource = descriptionResource;
            this.ImageResource = iconResource;
        }

        /// <summary>
        /// Constructs a new activity definition that names one license key.
        /// </summary>
        public DefinitionAttribute(Type activity, Type designer, EnterpriseVWMLicense licenseKey,
            jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType[] supported, PlatformType[] platforms, WorkflowToolboxVisibility toolboxVisibility,
            string displayNameResourse, string descriptionResource, string iconResource) : this(activity, designer, new object[] { licenseKey }, supported, platforms, toolboxVisibility,
                displayNameResourse, descriptionResource, iconResource)
        {
        }

        /// <summary>
        /// Constructs a new activity definition based on the supplied activity and the default designer.
        /// </summary>
        /// <param name="activity">The activity type.</param>
        public DefinitionAttribute(Type activity, object[] licenseKeys,
            jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType[] supported, PlatformType[] platforms, WorkflowToolboxVisibility toolboxVisibility,
            string displayNameResourse, string descriptionResource, string iconResource) : this(activity, typeof(ActivityDesigner), licenseKeys, supported, platforms, toolboxVisibility,
                displayNameResourse, descriptionResource, iconResource)
        {
            // empty
        }

        /// <summary>
        /// Returns the localized display name of the definition.
        /// </summary>
        /// <returns>The display name.</returns>
        public string GetLocalizedDisplayName()
        {
            return GetLocalizedDisplayName(DisplayNameResource);
        }

        /// <summary>
        /// Gets the localized display name of the definition based on a specific resource name.
        /// </summary>
        /// <param name="resourceName">The resource name.</param>
        /// <returns>The localized display name, or NULL if not found.</returns>
        public string GetLocalizedDisplayName(string resourceName)
        {
            return GetGlobalizedString(resourceName);
        }

        /// <summary>
        /// Returns the localized description of the definition.
        /// </summary>
        /// <returns>The description.</returns>
        public string GetLocalizedDescription()
        {
            return GetGlobalizedString(DescriptionResource);
        }

        /// <summary>
        /// Identifies whether or not the activity definition has license for the design time context. 
        /// </summary>
        /// <param name="context">The design time context.</param>
        /// <returns>True if the controller definition is licensed, otherwise false.</returns>
        public bool IsLicensed(EditingContext context)
        {
            // If the license, workflow type or platform requirement is missing from the context,
            // the result is false.
            var licenseInfo = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>();
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>();
            var vwmLicense = context.Items.GetValue<WorkflowDesignerRequirement<EnterpriseVWMLicense>>();
            var platformType = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>();
            if (licenseInfo != null && workflowType != null && platformType != null)
            {
                // Order matters. Elderix (TAPI) is checked before the multimedia test, so a multimedia
                // workflow on Elderix is judged by the VWM license, not the MCC flag.
                if (platformType.DataSource == jaltaRen.Configuration.BusinessObjects.IntelligentQueue.PlatformType.Elderix)
                {
                    return MeetsEnterpriseVWMLicense(vwmLicense.DataSource);
                }
                else if (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowTypeHelper.IsMultimediaType(workflowType.DataSource))
                {
                    // Multimedia workflow types on other platforms depend only on the MCC license
                    // flag.
                    return licenseInfo.DataSource.IsLicensedForMCC;
                }
                else if (platformType.DataSource == jaltaRen.Configuration.BusinessObjects.IntelligentQueue.PlatformType.UC6000)
                {
                    return MeetsEnterpriseVWMLicense(vwmLicense.DataSource);
                }
                else
                {
                    // Any other combination is licensed only for Survey workflows, and then only
                    // by the VWM license.
                    return workflowType.DataSource == WorkflowType.PreTransferSurvey || workflowType.DataSource == WorkflowType.PostTransferSurvey ? MeetsEnterpriseVWMLicense(vwmLicense.DataSource) : false;
                }
            }
            return false;
        }

        // test if the enterprise vwm license is met by comparing the license key using a numeric enum comparison
        private bool MeetsEnterpriseVWMLicense(EnterpriseVWMLicense license)
        {
            var licenseKeys = this.LicenseKeys.OfType<EnterpriseVWMLicense>();
            return licenseKeys.Count() == 0 || licenseKeys.Any(k => license >= k);
        }

        /// <summary>
        /// Identifies whether or not the activity definition has is supported for the design time context.
        /// </summary>
        /// <param name="context">The design time context.</param>
        /// <returns>True if the controller definition is supported, otherwise false.</returns>
        public bool IsSupported(EditingContext context)
        {
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>();
            var platformType = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>();
            // An empty array means all workflow types are allowed. The same rule applies to
            // platforms on the next line.
            var isWorkflowTypeSupported = SupportedWorkflowTypes.Count() == 0 || SupportedWorkflowTypes.Contains(workflowType.DataSource);
            var isPlatformSupported = SupportedPlaforms.Count() == 0 || SupportedPlaforms.Contains(platformType.DataSource);
            return isWorkflowTypeSupported && isPlatformSupported;
        }

        /// <summary>
        /// Reads the EnableACGActivities setting. It is false by default, and a value that can't be
        /// parsed stays false.
        /// </summary>
        bool CanShowACGActivities()
        {
            bool canShowActivity = false;
            try
            {
                bool.TryParse(Settings.Default.EnableACGActivities, out canShowActivity);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            return canShowActivity;
        }
    }
}
