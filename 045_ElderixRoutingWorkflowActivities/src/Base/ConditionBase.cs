/*
 * Provides an abstract base for conditions. Subclasses supply the parameter-based Evaluate, Clone
 * and Equals. The overload taking an activity, context and media record defaults to true, and
 * ToString returns a fixed label. A static helper lets subclasses compare two Guid-grouped member
 * collections by structure.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public abstract class ConditionBase : ICondition
    {
        #region Public Members

        /// <summary>
        /// DefaultValue only informs designers and serializers; the auto-property itself still
        /// starts as null.
        /// </summary>
        [DefaultValue("")]
        public string ConditionName { get; set; }

        #endregion

        #region Public Methods

        public virtual bool Evaluate(Activity activity, NativeActivityContext context, IMediaRecord mediaRecord) { return true; }
        public abstract bool Evaluate( NativeActivityContext context, params object[] parameters );
        public override string ToString() { return "Condition"; }

        public abstract Object Clone();
        public abstract bool Equals( ICondition other );

        #endregion

        /// <summary>
        /// Two collections are equivalent when grouping and member counts match, members match by
        /// position through areEqual, and each grouping in a has some grouping in b whose start and
        /// end members have the same OrderedIndex. For example, an a grouping spanning members 1 to
        /// 3 is matched by any b grouping spanning 1 to 3. The grouping check runs from a to b
        /// only.
        /// </summary>
        protected static bool AreEquivalent<T, G>( IGroupByGuid<T, G> a, IGroupByGuid<T, G> b, Func<T, T, bool> areEqual ) where T : IGroupedByGuid<G>
        {
            return a.Groupings.GuidConditionGroupings.Count == b.Groupings.GuidConditionGroupings.Count &&
                   a.Members.Count == b.Members.Count &&
                   a.Members.ToList().TrueForAll( m => areEqual( m, b.Members[ a.Members.IndexOf( m ) ] ) ) &&
                   a.Members.ToList().TrueForAll( m => areEqual( m, b.Members[ a.Members.IndexOf( m ) ] ) ) &&
                   a.Groupings.GuidConditionGroupings.TrueForAll( aGG =>
                       b.Groupings.GuidConditionGroupings.Exists( bGG =>
                       {
                           var aStart = GuidGroupingHelper.Get_Member_By_GroupingID<T, G>( aGG.StartingCondition, a );
                           var bStart = GuidGroupingHelper.Get_Member_By_GroupingID<T, G>( bGG.StartingCondition, b );
                           var aEnd = GuidGroupingHelper.Get_Member_By_GroupingID<T, G>( aGG.EndingCondition, a );
                           var bEnd = GuidGroupingHelper.Get_Member_By_GroupingID<T, G>( bGG.EndingCondition, b );

                           return aStart.OrderedIndex == bStart.OrderedIndex && aEnd.OrderedIndex == bEnd.OrderedIndex;
                       }
                       ) );
        }
    }
}
