namespace jaltaRen.Ivr.Workflow.Activities
{
    #region Imports
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Compiler;
    using System.Workflow.ComponentModel.Design;
    using System.Workflow.Runtime;

    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Interfaces.Activities;
    using jaltaRen.Ivr.Workflow.Activities.Branch;
    using jaltaRen.Ivr.Workflow.Activities.Conditions;
    using jaltaRen.Ivr.Workflow.Activities.Designers;
    using jaltaRen.Ivr.Workflow.Activities.Properties;
    using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
    using jaltaRen.Ivr.Workflow.Telephony;
    
    #endregion

    /// <summary>
    /// Represents the ActivityDecisionSchedule class
    /// </summary>
    [ActivityToolboxName("ActivityDecisionSchedule")]
    [ToolboxItem(typeof(ActivityDecisionScheduleToolboxItem))]
    [ActivityValidator(typeof(ActivityDecisionScheduleValidator))]
    [ToolboxBitmapAttribute(typeof(ActivityDecisionSchedule), "Resources.schedule32x32.png")]
    [WorkflowSupported(new WorkflowType[] { WorkflowType.Container, WorkflowType.RoutingPrimary, WorkflowType.Composite })]
    [Designer(typeof(ActivityDecisionScheduleDesigner))]
    public class ActivityDecisionSchedule : ActivityDecisionTelephony
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityDecisionSchedule"/> class.
        /// </summary>
        public ActivityDecisionSchedule() : base()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance has errors.
        /// </summary>
        /// <value><c>true</c> if this instance has errors; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        public bool HasErrors { get; set; }

        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        /// <value>The errors.</value>
        [Browsable(false)]
        public List<ValidationError> Errors { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has warnings.
        /// </summary>
        /// <value><c>true</c> if this instance has warnings; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        public bool HasWarnings { get; set; }

        /// <summary>
        /// Gets or sets the warnings.
        /// </summary>
        /// <value>The warnings.</value>
        [Browsable(false)]
        public List<ValidationError> Warnings { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Validates this instance.
        /// </summary>
        internal void Validate()
        {
            // The flags and lists are reset on every call so results from an earlier validation
            // never carry over.
            this.HasWarnings = false;
            this.HasErrors = false;

            this.Warnings = new List<ValidationError>();
            this.Errors = new List<ValidationError>();

            // Counting more than one child means at least one branch besides the default no-match
            // branch the toolbox adds; a decision with only that one branch fails.
            if (Activities.Count > 1)
            {
                foreach (Activity branch in Activities)
                {
                    // Children that are not schedule branches, such as the no-match branch, are
                    // counted above but never validated.
                    if (branch is ActivityBranchSchedule)
                    {
                        ActivityBranchSchedule branchSchedule = branch as ActivityBranchSchedule;

                        List<ValidationError> list = branchSchedule.Validate();

                        // apply to our validation list
                        if (list.Count > 0)
                        {
                            foreach (ValidationError error in list)
                            {
                                // Warnings and errors go into separate lists; the schedule
                                // validator reports only the Errors list.
                                if (error.IsWarning == true)
                                {
                                    this.HasWarnings = true;
                                    // Each message is prefixed with the branch name, so "Weekdays"
                                    // plus "has no times" reads "Weekdays has no times".
                                    ValidationError warning = new ValidationError(branchSchedule.FriendlyName + " " + error.ErrorText, 101, true);
                                    this.Warnings.Add(warning);
                                }
                                else
                                {
                                    this.HasErrors = true;
                                    ValidationError e = new ValidationError(branchSchedule.FriendlyName + " " + error.ErrorText, 100, false);
                                    this.Errors.Add(e);
                                }

                            }
                        }
                    }
                }
            }
            else
            {
                this.HasErrors = true;
                ValidationError error = new ValidationError("Schedule must contain at least 1 branch", 100, false, "FriendlyName");
                this.Errors.Add(error);
            }
        }

        /// <summary>
        /// Display an errors still exist with this decision
        /// </summary>
        [Browsable(false)]
        public override bool IsWarnable
        {
            // Always true, so the designer may show a warning state for this decision.
            get { return true; }
        }

        /// <summary>
        /// Executes the specified execution context.
        /// </summary>
        /// <param name="executionContext">The execution context.</param>
        /// <returns></returns>
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            return base.Execute(executionContext);
        }
        #endregion
    }

    #region ActivityDecisionScheduleToolboxItem
    /// <summary>
    /// Represents the toolbox representation for ActivityDecisionSchedule
    /// </summary>
    [Serializable]
    public class ActivityDecisionScheduleToolboxItem : ActivityToolboxItem
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityDecisionScheduleToolboxItem"/> class.
        /// </summary>
        /// <param name="type">The type of the underlying activity.</param>
        public ActivityDecisionScheduleToolboxItem(Type type) : base(type)
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityDecisionScheduleToolboxItem"/> class.
        /// </summary>
        /// <param name="si">The storage location for serialized data.</param>
        /// <param name="context">Describes the source and destination of the <see cref="StreamingContext"/> transmitted.</param>
        private ActivityDecisionScheduleToolboxItem(SerializationInfo si, StreamingContext context)
        { 
            // The serialization constructor restores the toolbox item state when it is dragged or
            // copied.
            this.Deserialize(si, context);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Creates the components this toolbox item uses.
        /// </summary>
        /// <param name="designerHost">A reference to the host design environment.</param>
        /// <returns>An array of components that were created.</returns>
        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            // create default schedule instance
            ActivityDecisionSchedule schedule = new ActivityDecisionSchedule()
                {
                    FriendlyName = Resource.nameSchedule,
                    Description = Resource.ScheduleDescription
                };
            
            // add default nomatch fault
            schedule.Activities.Add(new ActivityBranchFaultBase(Resource.NoMatch, Resource.NoMatch, Resource.NoMatchDescription));

            return new IComponent[] { schedule };
        }
        #endregion
    }
    #endregion ActivityDecisionScheduleToolboxItem
}
