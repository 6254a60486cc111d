using System.Collections.Generic;
using System.Linq;
using System.Activities;

namespace Elderix.Routing.Workflow.Activities
{
    /// <summary>
    /// Get updated list of activities from design executor
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class GetActivities<T> : NativeActivity<IEnumerable<T>>
    {
        /// <summary>
        /// The complete list of activities in the canvas
        /// </summary>
        public InArgument<IEnumerable<Activity>> Candidates { get; set; }

        public GetActivities() : base()
        {
            this.Result = new OutArgument<IEnumerable<T>>();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Keeps only the candidates of type T. The second OfType in the next line filters a
            // sequence that is already filtered.
            var activities = Candidates.Get(context).OfType<T>();
            Result.Set(context, activities.OfType<T>());
        }
    }
}
