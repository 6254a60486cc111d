/*
 * Outputs, filtered to T, the bookmarkable children of the first activity in the supplied chain
 * when that activity implements IBookmarkIndex, and an empty list otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using Elderix.Routing.Workflow.Activities.Extensions;

namespace Elderix.Routing.Workflow.Activities
{
    /// <summary>
    /// Get list of bookmarkable sibling activities
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class GetSiblings<T> : NativeActivity<IEnumerable<T>>
    {
        public InArgument<IEnumerable<Activity>> GetParentChain { get; set; }

        public GetSiblings() : base()
        {
            this.Result = new OutArgument<IEnumerable<T>>();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // An empty chain yields null, which fails the type test below and produces the empty
            // list.
            var parent = this.GetParentChain.Get(context).DefaultIfEmpty(null).FirstOrDefault();
            if (parent is IBookmarkIndex)
            {
                Result.Set(context, (parent as IBookmarkIndex).GetBookmarkableChildren().OfType<T>());
            }
            else
            {
                Result.Set(context, new List<T>());
            }
        }
    }
}
