// Stand-in for Rhino Mocks' Constraints namespace: the tests name Is and Range only in using
// aliases; each constraint here checks an argument for real.
using System;

namespace Rhino.Mocks.Constraints
{
    public abstract class AbstractConstraint
    {
        public abstract bool Eval(object obj);
    }

    class PredicateConstraint : AbstractConstraint
    {
        readonly Predicate<object> test;
        public PredicateConstraint(Predicate<object> test) { this.test = test; }
        public override bool Eval(object obj) { return test(obj); }
    }

    public static class Is
    {
        public static AbstractConstraint Anything() { return new PredicateConstraint(o => true); }
        public static AbstractConstraint Null() { return new PredicateConstraint(o => o == null); }
        public static AbstractConstraint NotNull() { return new PredicateConstraint(o => o != null); }
        public static AbstractConstraint Equal(object obj) { return new PredicateConstraint(o => Equals(o, obj)); }
        public static AbstractConstraint Same(object obj) { return new PredicateConstraint(o => ReferenceEquals(o, obj)); }
    }

    public class Range : AbstractConstraint
    {
        readonly IComparable min, max;
        public Range(IComparable min, IComparable max) { this.min = min; this.max = max; }
        public override bool Eval(object obj)
        {
            return obj != null && min.CompareTo(obj) <= 0 && max.CompareTo(obj) >= 0;
        }
    }
}
