using System;
using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// The condition of a branch: evaluated against the values the activity passes in.
    /// </summary>
    public interface ICondition : ICloneable, IEquatable<ICondition>
    {
        bool Evaluate(NativeActivityContext context, params object[] parameters);
    }
}
