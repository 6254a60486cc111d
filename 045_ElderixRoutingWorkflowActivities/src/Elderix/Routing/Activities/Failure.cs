using System;
using System.Activities;
using System.Activities.Statements;
using System.Activities.Validation;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Extensions;

namespace Elderix.Routing.Activities
{
    /// <summary>
    /// Runs its Branches one at a time in list order. Each branch starts only after the previous
    /// one has completed.
    /// </summary>
    public class Failure : NativeActivity
    {
        private readonly Variable<int> currentIndex = new Variable<int>();
        private Collection<Activity> _Branches;
        private Collection<Variable> _Variables;

        #region Properties


        /// <summary>
        /// Gets or sets the value of Name property
        /// </summary>
        /// <value>
        /// The value of string
        /// </value>
        [Category("Branch")]
        public InArgument<string> Name { get; set; }


        /// <summary>
        /// Gets or sets the value of SystemName property
        /// </summary>
        /// <value>
        /// The value of string
        /// </value>
        [Category("Branch")]
        public InArgument<string> SystemName { get; set; }

        /// <summary>
        /// Gets or sets the value of LastModifiedBy property
        /// </summary>
        /// <value>
        /// The value of the user readable name
        /// </value>
        [Category("Auditing")]
        public String LastModifiedBy { get; set; }

        /// <summary>
        /// Gets or sets the value of LastModifiedOn property
        /// </summary>
        /// <value>
        /// The value of date that this instance was last modified
        /// </value>
        [Category("Auditing")]
        public DateTime LastModifiedOn { get; set; }


        [Category("Reporting")]
        public InArgument<bool> Reportable { get; set; }

        /// <summary>
        /// Gets or sets the value of Branches property
        /// </summary>
        /// <value>
        /// The value of Collection<Activity>
        /// </value>
        public Collection<Activity> Branches
        {
            get
            {
                return _Branches;
            }
            set
            {
                _Branches = value;
            }
        }


        /// <summary>
        /// Gets or sets the value of Variables property
        /// </summary>
        /// <value>
        /// The value of Collection<Variable>
        /// </value>
        public Collection<Variable> Variables
        {
            get
            {
                return _Variables;
            }
            set
            {
                _Variables = value;
            }
        }
        #endregion Properties
        public Failure()
        {
            // The constraint is added in the constructor so that every instance, including one
            // created by the designer, is checked for a Transfer parent.
            this.Constraints.Add(CheckParent());

            Branches = new Collection<Activity>();
            Variables = new Collection<Variable>();
            LastModifiedBy = "PFDOMAIN";
            LastModifiedOn = DateTime.Now;
            Name = "Failure";
            SystemName = "activityBranch";
            Reportable = true;
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Branches must be declared as children here, or the runtime refuses to schedule them.
            // The same applies to the variables the branches use.
            metadata.SetChildrenCollection(Branches);
            metadata.SetVariablesCollection(Variables);
            metadata.AddImplementationVariable(currentIndex);
        }

        protected override void Execute(NativeActivityContext context)
        {
            ScheduleActivities(context);
        }

        protected void ScheduleActivities(NativeActivityContext context)
        {
            // Once every branch has run, nothing more is scheduled and the activity completes.
            // With no branches it completes at once.
            int index = currentIndex.Get(context);
            if (index < Branches.Count)
            {
                // The completion callback schedules the next branch, which keeps the branches
                // strictly sequential.
                context.ScheduleActivity(Branches[index], OnActivityCompleted);
                currentIndex.Set(context, index + 1);
            }
        }

        protected void OnActivityCompleted(NativeActivityContext context,
            ActivityInstance completedInstance)
        {
            ScheduleActivities(context);
        }




        #region Validator


        static Constraint CheckParent()
        {
            var failure = new DelegateInArgument<Failure>();
            var context = new DelegateInArgument<ValidationContext>();
            // isnested starts false, and only the Assign inside the loop sets it to true. The
            // assertion reports the message below while it stays false, so a Failure with no
            // parents always fails.
            var isnested = new Variable<bool>();

            var pchild = new DelegateInArgument<Activity>();
            return new Constraint<Failure>
            {
                Body = new ActivityAction<Failure, ValidationContext>
                {
                    Argument1 = failure,
                    Argument2 = context,
                    Handler = new Sequence
                    {
                        Variables = { isnested },
                        Activities =
	                {
		                new ForEach<Activity>
		                {
			                Values = new GetParentChain
			                {
				                ValidationContext = context
			                },
			                Body = new ActivityAction<Activity>
			                {
				                Argument =  pchild,
				                Handler = new If
				                {
					                Condition = new InArgument<bool>(env => pchild.Get(env).GetType().Name == "Transfer"),
					                Then = new Assign<bool>
					                {
						                Value = true,
						                To = new OutArgument<bool>(isnested)
					                }
				                }
			                }
		                },
		                new AssertValidation
		                {
			                Assertion = new InArgument<bool>(isnested),
			                Message = new InArgument<string>("Failure Activity has to be within the Transfer Activity")
		                }
	                }
                    }
                }
            };
        }
        #endregion Validator
    }
}
