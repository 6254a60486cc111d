/*
 * Supplies three conditions tied to an activity type. SuccessCondtion looks among the evaluation
 * parameters for one IActivityResult<T> and applies a predicate to it, while FailureCondtion and
 * TimeoutCondtion always evaluate to true. In each class, Equals compares only the concrete
 * generic type.
 */
using System;
using System.Activities;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Interfaces;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public class SuccessCondtion<T> : ICondition where T : Activity
    {
        readonly Func<NativeActivityContext, IActivityResult<T>, bool> mIsSuccessful;

        #region Constructors

        public SuccessCondtion()
        {
            // The default predicate accepts any result, so Evaluate is true exactly when one
            // IActivityResult<T> is among the parameters.
            mIsSuccessful = ( context, result ) => result != null;
        }

        public SuccessCondtion( Func<NativeActivityContext, IActivityResult<T>, bool> isSuccessful )
        {
            mIsSuccessful = isSuccessful;
        }

        #endregion

        #region ICondition Implementation

        public bool Evaluate( NativeActivityContext context, params object[] parameters )
        {
            // SingleOrDefault returns null when no parameter matches and throws when more than one
            // does.
            var result = parameters.OfType<IActivityResult<T>>().SingleOrDefault();

            return result != null && mIsSuccessful( context, result );
        }

        /// <summary>
        /// Clone creates an instance with the default predicate, and Equals ignores the predicate,
        /// so any two SuccessCondtion&lt;T&gt; instances compare equal.
        /// </summary>
        public Object Clone() { return new SuccessCondtion<T>(); }
        public bool Equals( ICondition other ) { return other is SuccessCondtion<T>; }

        #endregion
    }

    public class FailureCondtion<T> : ICondition where T : Activity
    {
        #region Constructors

        public FailureCondtion() { }

        #endregion

        #region ICondition Implementation

        public bool Evaluate( NativeActivityContext context, params object[] parameters ) { return true; }
        public Object Clone() { return new FailureCondtion<T>(); }
        public bool Equals( ICondition other ) { return other is FailureCondtion<T>; }

        #endregion
    }

    /// <summary>
    /// Only activity types that implement ITimeout are allowed.
    /// </summary>
    public class TimeoutCondtion<T> : ICondition where T : Activity, ITimeout
    {
        #region Constructors

        public TimeoutCondtion() { }

        #endregion

        #region ICondition Implementation

        public bool Evaluate( NativeActivityContext context, params object[] parameters ) { return true; }
        public Object Clone() { return new TimeoutCondtion<T>(); }
        public bool Equals( ICondition other ) { return other is TimeoutCondtion<T>; }

        #endregion
    }
}
