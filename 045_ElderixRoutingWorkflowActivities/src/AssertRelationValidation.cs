/*
 * Checks a target activity against each item of a relation sequence, using a per-item predicate
 * given at construction. Execute runs the predicate on every relation and collects the failures.
 * It then applies the AssertionRule to decide whether to add one validation error for the target.
 * The error text joins Message and the target ID with a tab, and it can be flagged as a warning
 * and tied to a property name. CacheMetadata registers all six arguments explicitly, so the list
 * in that method must match the argument properties.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Activities.Validation;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Activities.Interfaces;

namespace Elderix.Routing.Workflow.Activities
{
    /// <summary>
    /// How AssertRelationValidation judges the relations: All fails when any relation fails the
    /// Assert predicate, Any fails only when every relation fails it.
    /// </summary>
    public enum AssertRule
    {
        All,
        Any
    }

    public class AssertRelationValidation<T, R> : NativeActivity where T: Activity, IUniquelyIdentifiable
    {
        /// <summary>
        /// Called once per relation with the target, so its cost scales with the number of
        /// relations.
        /// </summary>
        public Func<T, R, bool> Assert { get; private set; }
        public InArgument<T> Target { get; set; }
        public InArgument<IEnumerable<R>> Relations { get; set; }
        /// <summary>
        /// Not marked optional and read without a null check in Execute, unlike IsWarning and
        /// PropertyName.
        /// </summary>
        public InArgument<AssertRule> AssertionRule { get; set; }
        public InArgument<string> Message { get; set; }

        [DefaultValue((string)null)]
        public InArgument<bool> IsWarning { get; set; }

        [DefaultValue((string)null)]
        public InArgument<string> PropertyName { get; set; }

        public AssertRelationValidation(Func<T, R, bool> assert)
        {
            this.Assert = assert;

        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            Collection<RuntimeArgument> Arguments = new Collection<RuntimeArgument>();

            RuntimeArgument target = new RuntimeArgument("Target", typeof(T), ArgumentDirection.In);
            metadata.Bind(this.Target, target);
            Arguments.Add(target);

            RuntimeArgument relations = new RuntimeArgument("Relations", typeof(IEnumerable<R>), ArgumentDirection.In);
            metadata.Bind(this.Relations, relations);
            Arguments.Add(relations);

            RuntimeArgument assertionRule = new RuntimeArgument("AssertionRule", typeof(AssertRule), ArgumentDirection.In);
            metadata.Bind(this.AssertionRule, assertionRule);
            Arguments.Add(assertionRule);

            RuntimeArgument message = new RuntimeArgument("Message", typeof(string), ArgumentDirection.In);
            metadata.Bind(this.Message, message);
            Arguments.Add(message);

            RuntimeArgument isWarning = new RuntimeArgument("IsWarning", typeof(bool), ArgumentDirection.In, false);
            metadata.Bind(this.IsWarning, isWarning);
            Arguments.Add(isWarning);

            RuntimeArgument propertyName = new RuntimeArgument("PropertyName", typeof(string), ArgumentDirection.In, false);
            metadata.Bind(this.PropertyName, propertyName);
            Arguments.Add(propertyName);

            metadata.SetArgumentsCollection(Arguments);
        }

        protected override void Execute(NativeActivityContext context)
        {
            T Target = this.Target.Get(context);
            AssertRule assertionRule = this.AssertionRule.Get(context);
            // Holds only the relations that failed. Just its Count is used in the decision below.
            List<R> FailedAsserts = new List<R>();

            var relations = Relations.Get(context);
            foreach (var relation in relations)
            {
                if (!Assert(Target, relation))
                {
                    FailedAsserts.Add(relation);
                }
            }

            // With three relations and one failure, All raises the error, but Any does not, since
            // 1 is not 3. Any raises it only when all three fail. For an empty sequence, All
            // raises nothing, while Any compares 0 with 0 and raises it. Count() enumerates the
            // relations a second time.
            if ((assertionRule == AssertRule.All && FailedAsserts.Count != 0) ||
                (assertionRule == AssertRule.Any && FailedAsserts.Count == relations.Count()))
            {
                // These defaults apply when the IsWarning or PropertyName property itself is null.
                bool isWarning = false;
                string propertyName = string.Empty;

                if (this.IsWarning != null)
                {
                    isWarning = IsWarning.Get(context);
                }

                if (this.PropertyName != null)
                {
                    propertyName = PropertyName.Get(context);
                }

                // At most one error is added per execution, however many relations failed.
                Constraint.AddValidationError(context, new ValidationError(
                    string.Format(
                    "{0}\t{1}", Message.Get(context)
                    , Target.ID)
                    , isWarning
                    , propertyName));
            }

        }
    }
}
