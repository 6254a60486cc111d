using System;
using System.Workflow.ComponentModel;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Runtime.Serialization;
using System.Workflow.ComponentModel.Design;
using System.ComponentModel;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// The management subroutine activity - associates a Management_Subroutine_S workflow with an IQMS Activity.
    /// </summary>
    [ActivityValidator(typeof(ActivityManagementValidator))]
    [System.Drawing.ToolboxBitmap(typeof(ActivityManagement), "Resources.environment.png")]
    [ActivityToolboxName("ActivityManagement")]
    [WorkflowSupported(WorkflowType.Voice, WorkflowType.Outbound)]
    [ToolboxItem(typeof(ActivityManagementToolboxItem))]
    [Designer(typeof(ActivityManagementDesigner))]
    public class ActivityManagement : ActivitySubroutine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityManagement" /> class.
        /// </summary>
        public ActivityManagement()
            : base()
        {
            //Nothing to do.
        }

        /// <summary>
        /// Initializes the <see cref="ActivityManagement" /> class.
        /// </summary>
        ///<param name="provider">Runtime invoking this activity will pass an IServiceProvider.</param>
        protected override void Initialize(IServiceProvider provider)
        {
            // The handler is created after base initialization, and it takes the provider as an
            // execution context; any other provider arrives as null.
            base.Initialize(provider);
            //Set the handler based on activity provider type.
            this.Handler = new HandlerActivityAsyncTelephony(provider as ActivityExecutionContext) as HandlerActivityAsyncBase;
        }

        /// <summary>
        /// Gets or sets the Subroutine display name.
        /// </summary>
        [GlobalizedProperty("ManagementSubroutineName", Description = "ManagementDescription", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        [Category("Activity")]
        public new string SubroutineName
        {
            get { return base.SubroutineName; }
            set { base.SubroutineName = value; }
        }
    }

    /// <summary>
    /// Toolbox item for the Management Subroutine Activity.
    /// </summary>
    [Serializable]
    public class ActivityManagementToolboxItem : ActivityToolboxItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityManagementToolboxItem" /> class.
        /// </summary>
        /// <param name="type">Type of the toolbox item.</param>
        public ActivityManagementToolboxItem(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityManagementToolboxItem" /> class from serialized data.
        /// </summary>
        /// <param name="si">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private ActivityManagementToolboxItem(SerializationInfo si, StreamingContext context)
        {
            // Deserialization constructor so the toolbox item can be restored from its serialized
            // state.
            this.Deserialize(si, context);
        }

        /// <summary>
        /// Creates the component for the Management Subroutine ToolBox item.
        /// </summary>
        /// <param name="designerHost">Designer host that the component lives within.</param>
        /// <returns>Component that was created.</returns>
        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            ActivityManagement ManagementSubroutine;

            //Default time (Timeout) for the management subroutine is unlimited
            ManagementSubroutine = new ActivityManagement()
            {
                FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameManagement,
                Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ManagementDescription,
                Timeout = 0
            };

            // This fixed ID picks the default management subroutine that each new instance is
            // bound to.
            Subroutine DefaultInstance = Subroutine.GetByID(new Guid("C8CF82FD-5827-4B2B-8E2C-88BF36162F70"));
            if (DefaultInstance != null)
            {
                // The name is copied along with the ID so the designer can show it without another
                // lookup.
                ManagementSubroutine.SubroutineID = DefaultInstance.ID;
                ManagementSubroutine.SubroutineName = DefaultInstance.Name;
            }
            else
            {
                // When the default is missing the activity is still created, with no subroutine
                // assigned, and a user has to pick one.
                Logger.Log(Level.Error, "[{0}] - Error while retrieving management subroutine information, there may not be a default instance setup.", this);
            }

                return new IComponent[] { ManagementSubroutine };
        }
    }

    /// <summary>
    /// Task Designer for the Management Subroutine Activity.
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityInvokeWorkflowDesignerTheme))]
    public class ActivityManagementDesigner : ActivityInvokeWorkflowDesigner
    {
        /// <summary>
        /// Initializes the Management Subroutine Activity designer.
        /// </summary>
        /// <param name="activity">Management Subroutine activity to initialize.</param>
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);

            // Overrides the image the base invoke-workflow designer sets.
            SetImage(Properties.Resource.environment);
        }

        /// <summary>
        /// Sets up the verbs for this designer (e.g. Right Click Context Menu)
        /// </summary>
        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            //Add to the context menu
            ActivityDesignerVerb ManagementSubroutineMenu = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_Openmanagment, OnOpenSubroutine);

            // The same icon is put on the menu verb as on the design surface.
            ManagementSubroutineMenu.Properties[jaltaRen.Ivr.Workflow.ActivityHelper.IMAGE_KEY] = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.environment;
            //Add the items
            this.Verbs.Add(ManagementSubroutineMenu);
        }

    }

    /// <summary>
    /// Validator for the Management Subroutine Activity.
    /// </summary>
    public class ActivityManagementValidator : ActivitySubroutineValidator
    {
    }
}
