/*
 * Checks one relation between a target activity and a whole sequence, using the predicate passed
 * to the constructor. CacheMetadata declares the five arguments by hand. Execute reads them, calls
 * the predicate once with the target and the full sequence, and on a false result adds a
 * validation error (or warning) to the constraint context. The error text is the message and the
 * target ID joined by a tab, and it is attached to the optional property name.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Activities.Validation;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Activities.Interfaces;

namespace Elderix.Routing.Workflow.Activities
{
    public class AssertEnumerableRelation<T, E> : NativeActivity where T: Activity, IUniquelyIdentifiable
    {
        /// <summary>
        /// Fixed at construction and never reassigned. Unlike AssertRelationValidation, the
        /// predicate sees the whole sequence in one call, so any per-element logic belongs inside
        /// it.
        /// </summary>
        public Func<T, IEnumerable<E>, bool> Assert { get; private set; }
        public InArgument<T> Target { get; set; }
        public InArgument<IEnumerable<E>> List { get; set; }
        public InArgument<string> Message { get; set; }

        [DefaultValue((string)null)]
        public InArgument<bool> IsWarning { get; set; }

        [DefaultValue((string)null)]
        public InArgument<string> PropertyName { get; set; }

        public AssertEnumerableRelation(Func<T, IEnumerable<E>, bool> assert)
        {
            this.Assert = assert;
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            Collection<RuntimeArgument> Arguments = new Collection<RuntimeArgument>();

            RuntimeArgument target = new RuntimeArgument("Target", typeof(T), ArgumentDirection.In);
            metadata.Bind(this.Target, target);
            Arguments.Add(target);

            RuntimeArgument list = new RuntimeArgument("List", typeof(IEnumerable<E>), ArgumentDirection.In);
            metadata.Bind(this.List, list);
            Arguments.Add(list);

            RuntimeArgument message = new RuntimeArgument("Message", typeof(string), ArgumentDirection.In);
            metadata.Bind(this.Message, message);
            Arguments.Add(message);

            // IsWarning and PropertyName are marked not required. Execute tests each property for
            // null and falls back to false and an empty string.
            RuntimeArgument isWarning = new RuntimeArgument("IsWarning", typeof(bool), ArgumentDirection.In, false);
            metadata.Bind(this.IsWarning, isWarning);
            Arguments.Add(isWarning);

            RuntimeArgument propertyName = new RuntimeArgument("PropertyName", typeof(string), ArgumentDirection.In, false);
            metadata.Bind(this.PropertyName, propertyName);
            Arguments.Add(propertyName);

            // Because base.CacheMetadata is not called, only the arguments added to this
            // collection are registered. A new argument property must be created, bound and added
            // here as well.
            metadata.SetArgumentsCollection(Arguments);
        }

        protected override void Execute(NativeActivityContext context)
        {
            T Target = this.Target.Get(context);
            bool isWarning = this.IsWarning != null ? IsWarning.Get(context) : false;
            string propertyName = this.PropertyName != null ? PropertyName.Get(context) : string.Empty;

            var enumerableCheck = List.Get(context);
            var nestedTest = Assert(Target, enumerableCheck);

            if (!nestedTest)
            {
                // For a Message of "Missing link" and a target whose ID renders as Q7, the error
                // text is "Missing link\tQ7".
                Constraint.AddValidationError(context, new ValidationError(
                   string.Format(
                   "{0}\t{1}"
                   , Message.Get(context), Target.ID)
                    , isWarning
                    , propertyName));
            }
        }
    }
}
