/*
 * Treats a source's members as a sequence ordered by OrderedIndex, and each GuidGrouping as the
 * inclusive range between the members whose GroupingID matches its starting and ending Guids. The
 * query methods derive containment, nesting and partial overlap from those ranges.
 * Get_Contained_Groupings_Exclusive gives the direct children that the recursive walks follow,
 * starting from a grouping that spans every member. Resolve_Groupings_Where_Invalid and
 * Transform_IGroupByGuid_To_UniformGroupings rewrite source.Groupings in place and throw
 * InvalidOperationException when two groupings overlap without nesting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace jaltaRen.Configuration.BusinessObjects
{
    public static class GuidGroupingHelper
    {
        /// <summary>
        /// Reversed also covers a Guid that matches no member, since the lookup then yields
        /// default(T); start index 4 with end index 1 gives true.
        /// </summary>
        public static bool Determine_GuidGrouping_IsReversed<T, D>(GuidGrouping target, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            T start = Get_Member_By_GroupingID<T, D>(target.StartingCondition, source);
            T end = Get_Member_By_GroupingID<T, D>(target.EndingCondition, source);

            return start == null || end == null || start.OrderedIndex > end.OrderedIndex;
        }

        /// <summary>
        /// A grouping whose start and end name the same member covers one member and is therefore
        /// invalid.
        /// </summary>
        public static bool Determine_GuidGrouping_IsValid<T, D>(GuidGrouping target, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            return !Determine_GuidGrouping_IsReversed<T, D>(target, source) && Get_Contained_Members<T, D>(target, source).Count > 1;
        }

        /// <summary>
        /// Compares the covered members, not the bounds: true when every member of b is also in a,
        /// so two unequal groupings covering the same members each contain the other.
        /// </summary>
        public static bool Determine_GuidGrouping_Contains<T, D>(GuidGrouping a, GuidGrouping b, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            if (a.Equals(b)) { return false; }

            List<T> containedInA = Get_Contained_Members<T, D>(a, source);
            List<T> containedInB = Get_Contained_Members<T, D>(b, source);

            List<T> containedInBoth = containedInA.Intersect(containedInB).ToList<T>();

            return containedInB.All(containedInBoth.Contains);
        }

        /// <summary>
        /// Null stands for the whole source and contains everything; otherwise both Guids must name
        /// existing members, because the bounds are read from them.
        /// </summary>
        public static bool Determine_GuidGrouping_Contains<T, D>(GuidGrouping toSearch, T target, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            if (toSearch == null) { return true; }

            T start = Get_Member_By_GroupingID<T, D>(toSearch.StartingCondition, source);
            T end = Get_Member_By_GroupingID<T, D>(toSearch.EndingCondition, source);

            return target.OrderedIndex >= start.OrderedIndex && target.OrderedIndex <= end.OrderedIndex;
        }

        /// <summary>
        /// Partial overlap: A over indexes 0–2 and B over 2–4 share index 2 and each keep two
        /// members of their own, so they collide; nested or disjoint ranges do not.
        /// </summary>
        public static bool Determine_GuidGrouping_Collides<T, D>(GuidGrouping a, GuidGrouping b, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            List<T> containedInA = Get_Contained_Members<T, D>(a, source);
            List<T> containedInB = Get_Contained_Members<T, D>(b, source);

            List<T> inBoth = containedInA.Intersect(containedInB).ToList<T>();

            return inBoth.Count != 0
                && containedInA.Any(t => !inBoth.Contains(t))
                && containedInB.Any(t => !inBoth.Contains(t));
        }

        /// <summary>
        /// Yields default(T) when no member has the Guid; SingleOrDefault throws if two members
        /// share it.
        /// </summary>
        public static T Get_Member_By_GroupingID<T, D>(Guid id, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            return source.Members.Where(t => t.GroupingID == id).DefaultIfEmpty(default(T)).SingleOrDefault();
        }

        /// <summary>
        /// Null returns a copy of every grouping; otherwise only groupings that toSearch contains,
        /// by the member test above.
        /// </summary>
        public static List<GuidGrouping> Get_Contained_Groupings<T, D>(GuidGrouping toSearch, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            if (toSearch == null)
            {
                return source.Groupings.GuidConditionGroupings.ToList<GuidGrouping>();
            }

            return source.Groupings.GuidConditionGroupings.Where(gg => Determine_GuidGrouping_Contains(toSearch, gg, source)).ToList<GuidGrouping>();
        }

        /// <summary>
        /// Drops any contained grouping that another contained grouping holds: for A over 0–9
        /// holding B over 1–5 and C over 2–3, only B remains.
        /// </summary>
        public static List<GuidGrouping> Get_Contained_Groupings_Exclusive<T, D>(GuidGrouping toSearch, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            List<GuidGrouping> contained = Get_Contained_Groupings(toSearch, source);
            return contained.Where(gg => !contained.Any(other => !other.Equals(gg) && Determine_GuidGrouping_Contains(other, gg, source))).ToList<GuidGrouping>();
        }

        /// <summary>
        /// A reversed range yields an empty list.
        /// </summary>
        public static List<T> Get_Contained_Members<T, D>(GuidGrouping toSearch, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            T start = Get_Member_By_GroupingID<T, D>(toSearch.StartingCondition, source);
            T end = Get_Member_By_GroupingID<T, D>(toSearch.EndingCondition, source);
            return source.Members.Where(member => member.OrderedIndex >= start.OrderedIndex && member.OrderedIndex <= end.OrderedIndex).OrderBy(member => member.OrderedIndex).ToList<T>();
        }

        /// <summary>
        /// Members outside every direct child; with B over 1–5 as its only child, A over 0–9 yields
        /// indexes 0 and 6–9.
        /// </summary>
        public static List<T> Get_Contained_Members_Exclusive<T, D>(GuidGrouping toSearch, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            return Get_Contained_Members<T, D>(toSearch, source).Where(member => !Get_Contained_Groupings_Exclusive<T, D>(toSearch, source).Any(group => Determine_GuidGrouping_Contains<T, D>(group, member, source))).ToList<T>();
        }

        /// <summary>
        /// The root of the recursive walks, never added to the container; null for an empty source.
        /// </summary>
        public static GuidGrouping Get_SpanningGrouping<T, D>(IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            List<T> ordered = source.Members.OrderBy(member => member.OrderedIndex).ToList<T>();
            if (ordered.Count == 0)
            {
                return null;
            }
            return new GuidGrouping(ordered.First().GroupingID, ordered.Last().GroupingID);
        }

        public static List<GuidGrouping> Get_Groupings_Containing<T, D>(T target, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            return source.Groupings.GuidConditionGroupings.Where(group => Get_Contained_Members<T, D>(group, source).Any(member => member.Equals(target))).ToList();
        }

        /// <summary>
        /// Picks the innermost grouping holding target. When none holds it, DefaultIfEmpty supplies
        /// null, which passes the filter and is returned; two innermost matches, as with colliding
        /// groupings, make SingleOrDefault throw.
        /// </summary>
        public static GuidGrouping Get_Grouping_Containing<T, D>(T target, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            return Get_Groupings_Containing(target, source).DefaultIfEmpty(null).Where<GuidGrouping>(group => !(Get_Contained_Groupings(group, source).Any(subgroup => Determine_GuidGrouping_Contains(subgroup, target, source)))).SingleOrDefault<GuidGrouping>();
        }

        /// <summary>
        /// Each member gets one '(' per grouping starting at it and one ')' per grouping ending at
        /// it, then its join text unless it is last. Members a, b, c with groupings a–b and a–c and
        /// a join of " &amp; " give "((a &amp; b) &amp; c)".
        /// </summary>
        public static string Get_Grouping_Expression<T, D>(Func<T, string> MemberToString, Func<T, string> MemberJoinToString, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            StringBuilder expression = new StringBuilder();
            source.Members.OrderBy(member => member.OrderedIndex).ToList().ForEach(member =>
            {
                expression.Append('(', source.Groupings.GuidConditionGroupings.Count(gg => gg.StartingCondition == member.GroupingID));
                expression.Append(MemberToString.Invoke(member));
                expression.Append(')', source.Groupings.GuidConditionGroupings.Count(gg => gg.EndingCondition == member.GroupingID));

                if (!source.Members.OrderBy(m => m.OrderedIndex).Last().Equals(member))
                {
                    expression.Append(MemberJoinToString.Invoke(member));
                }
            });
            return expression.ToString();
        }

        /// <summary>
        /// Sets OrderedIndex to each member's position, 0 to n-1, in fOrderBy order; groupings keep
        /// their Guids, so their ranges follow the members they name.
        /// </summary>
        public static void Resolve_OrderedIndicies<T, D, O>(Func<T, O> fOrderBy, IGroupByGuid<T, D> source) where T:IGroupedByGuid<D>
        {
            List<T> ordered = source.Members.OrderBy(fOrderBy).ToList<T>();
            ordered.ForEach(member => member.OrderedIndex = ordered.IndexOf(member));
        }

        /// <summary>
        /// Visits children before parents. The spanning root is offered to the callbacks too, and
        /// it is null when the source has no members.
        /// </summary>
        public static void Resolve_Groupings<T, D>(Func<GuidGrouping, IGroupByGuid<T, D>, bool> fRequiresResolution, Action<GuidGrouping, IGroupByGuid<T, D>> fResolve, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            Resolve_Groupings_RECURSIVE<T, D>(Get_SpanningGrouping<T, D>(source), fRequiresResolution, fResolve, source);
        }

        static void Resolve_Groupings_RECURSIVE<T, D>(GuidGrouping toResolve, Func<GuidGrouping, IGroupByGuid<T, D>, bool> fRequiresResolution, Action<GuidGrouping, IGroupByGuid<T, D>> fResolve, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            // The child list is built before the recursion, so groupings that fResolve adds or
            // removes lower down do not change which siblings are visited.
            Get_Contained_Groupings_Exclusive<T, D>(toResolve, source).ForEach(group => Resolve_Groupings_RECURSIVE<T, D>(group, fRequiresResolution, fResolve, source));
            if (fRequiresResolution.Invoke(toResolve, source))
            {
                fResolve.Invoke(toResolve, source);
            }
        }

        /// <summary>
        /// Removing groupings that name absent members comes first, so every later index lookup
        /// finds its endpoints.
        /// </summary>
        public static void Resolve_Groupings_Where_Invalid<T, D>(IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {

            // remove all invalid grouping conditions
            source.Groupings.GuidConditionGroupings.Where(group =>
                !source.Members.Any(member => member.GroupingID.Equals(group.EndingCondition)) ||
                !source.Members.Any(member => member.GroupingID.Equals(group.StartingCondition))
                ).ToList<GuidGrouping>().ForEach(group => source.Groupings.RemoveGrouping(group));

            // 2) check duplicates
            source.Groupings.GuidConditionGroupings.Where(group => source.Groupings.GuidConditionGroupings.Count(other => other.Equals(group)) > 1).ToList<GuidGrouping>().ForEach(group =>
            {
                // The first pass cuts each duplicate set to one entry, so later passes for the
                // same value do nothing.
                while (source.Groupings.GuidConditionGroupings.Count(other => other.Equals(group)) > 1)
                {
                    source.Groupings.RemoveGrouping(source.Groupings.GuidConditionGroupings.First(other => other.Equals(group)));
                }
            });

            // 3) check for reversed group conditions starting >>> ending
            source.Groupings.GuidConditionGroupings.Where(group => Determine_GuidGrouping_IsReversed<T, D>(group, source)).ToList<GuidGrouping>().ForEach(group =>
            {
                // Swaps in place on GuidGrouping objects that are shared with any clone of the
                // container.
                Guid t = new Guid(group.StartingCondition.ToByteArray());
                group.StartingCondition = new Guid(group.EndingCondition.ToByteArray());
                group.EndingCondition = t;
            });

            // 5) make uniform groupings
            List<KeyValuePair<int, Guid>> StartingConditions = new List<KeyValuePair<int, Guid>>();
            List<KeyValuePair<int, Guid>> EndingConditions = new List<KeyValuePair<int, Guid>>();
            // Collects every start and end as index–Guid pairs, then clears the container so it
            // can be rebuilt from these pooled ends.
            source.Groupings.GuidConditionGroupings.ToList<GuidGrouping>().ForEach(group =>
            {
                StartingConditions.Add(new KeyValuePair<int, Guid>(Get_Member_By_GroupingID<T, D>(group.StartingCondition, source).OrderedIndex, new Guid(group.StartingCondition.ToByteArray())));
                EndingConditions.Add(new KeyValuePair<int, Guid>(Get_Member_By_GroupingID<T, D>(group.EndingCondition, source).OrderedIndex, new Guid(group.EndingCondition.ToByteArray())));
            });
            source.Groupings.Clear();
            StartingConditions = StartingConditions.OrderBy(kvp => kvp.Key).ToList<KeyValuePair<int, Guid>>();
            EndingConditions = EndingConditions.OrderBy(kvp => kvp.Key).ToList<KeyValuePair<int, Guid>>();
            // Pairs the highest remaining start with the lowest end at or after it, which turns
            // crossing ranges into nested ones: 0–3 and 2–5 give starts [0,2] and ends [3,5], so 2
            // pairs with 3 and 0 with 5. First throws if no end qualifies.
            while (StartingConditions.Count != 0)
            {
                KeyValuePair<int, Guid> start = StartingConditions.Last();
                KeyValuePair<int, Guid> end = EndingConditions.First(kvp => kvp.Key >= start.Key);
                source.Groupings.AddGrouping(new GuidGrouping(start.Value, end.Value));
                StartingConditions.Remove(start);
                EndingConditions.Remove(end);
            }

            // By this point the container has already been rebuilt, so the exception leaves it in
            // its changed state.
            if (source.Groupings.GuidConditionGroupings.Any(g => source.Groupings.GuidConditionGroupings.Any(o => !o.Equals(g) && Determine_GuidGrouping_Collides<T, D>(g, o, source))))
            {
                throw new InvalidOperationException("ERROR!!!!!");
            }

            // remove groups of 1 or less members [just in case]
            source.Groupings.GuidConditionGroupings.Where(group => Get_Contained_Members<T, D>(group, source).Count < 2).ToList<GuidGrouping>().ForEach(group =>
            {
                source.Groupings.RemoveGrouping(group);
            });

        }

        /// <summary>
        /// Children are transformed before parents, and then any pair that overlaps without nesting
        /// throws.
        /// </summary>
        public static void Transform_IGroupByGuid_To_UniformGroupings<T, D>(IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            Transform_IGroupByGuid_To_UniformGroupings_R<T, D>(Get_SpanningGrouping<T, D>(source), source);

            if (source.Groupings.GuidConditionGroupings.Any(g => source.Groupings.GuidConditionGroupings.Any(o => !o.Equals(g) && Determine_GuidGrouping_Collides<T, D>(g, o, source))))
            {
                throw new InvalidOperationException("ERROR!!!!!");
            }
        }

        static void Transform_IGroupByGuid_To_UniformGroupings_R<T, D>(GuidGrouping resolve, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            // Null (no members) or a single covered member needs no grouping.
            if (resolve == null || Get_Contained_Members<T, D>(resolve, source).Count < 2)
            {
                return;
            }

            Get_Contained_Groupings_Exclusive<T, D>(resolve, source).ForEach(sg => Transform_IGroupByGuid_To_UniformGroupings_R<T, D>(sg, source));

            List<T> order = Get_Linked_To_Grouping<T, D>(resolve, source).OrderBy(m => m.OrderedIndex).ToList();

            D data = order[0].GroupingData;
            // Where runs lazily and reads the captured data, so each test compares against the
            // latest assignment. With data X, Y, X on items p, q, r, q adds start–q, then r
            // differs from Y and adds start–r, giving nested groupings that share the parent's
            // start.
            foreach (T next in order.Where(t => !t.GroupingData.Equals(data)))
            {
                source.Groupings.AddGrouping(new GuidGrouping(resolve.StartingCondition, next.GroupingID));
                data = next.GroupingData;
            }
        }

        /// <summary>
        /// Direct members other than the grouping's own end, plus the end member of each direct
        /// child, skipped when it is also the grouping's end.
        /// </summary>
        static List<T> Get_Linked_To_Grouping<T, D>(GuidGrouping group, IGroupByGuid<T, D> source) where T : IGroupedByGuid<D>
        {
            List<T> members = Get_Contained_Members_Exclusive<T, D>(group, source).Where(t => t.GroupingID != group.EndingCondition).ToList();
            List<GuidGrouping> subGroups = Get_Contained_Groupings_Exclusive<T, D>(group, source);
            List<T> subGroupends = new List<T>();
            subGroups.ForEach(sg => subGroupends.Add(Get_Member_By_GroupingID<T, D>(sg.EndingCondition, source)));
            members.AddRange(subGroupends.Where(sge => !sge.GroupingID.Equals(group.EndingCondition)));
            return members;
        }

    }
}
