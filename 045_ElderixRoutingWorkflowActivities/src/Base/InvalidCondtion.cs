/*
 * A condition that reports true only when exactly one IActivityResult<T> is passed in and the
 * stored validity check rejects it.
 */
using Elderix.Routing.Workflow.Activities.Interfaces;
using System;
using System.Linq;
using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Base
{

    public class InvalidCondtion<T> : ICondition
        where T : Activity
    {

        private Func<NativeActivityContext, IActivityResult<T>, bool> mIsValid;

        public InvalidCondtion()
        {
            // With this default check, Evaluate is false for every input, because Evaluate only
            // calls the check on non-null results.
            mIsValid = (context, result) => ( result != null );
        }

        public InvalidCondtion(Func<NativeActivityContext, IActivityResult<T>, bool> isValid)
        {
            mIsValid = isValid;
        }

        public bool Evaluate(NativeActivityContext context, params object[] parameters)
        {
            // SingleOrDefault throws when more than one matching result is passed in.
            var result = parameters.OfType<IActivityResult<T>>().SingleOrDefault();

            return (result != null && !mIsValid(context, result));
        }

        public object Clone()
        {
            // The clone shares the same delegate, so it compares equal to the original.
            return new InvalidCondtion<T>(mIsValid);
        }

        public bool Equals(ICondition other)
        {
            return ( other is InvalidCondtion<T> && ( other as InvalidCondtion<T>).mIsValid == mIsValid );
        }

    }
}
