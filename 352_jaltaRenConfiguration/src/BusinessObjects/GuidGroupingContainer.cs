/*
 * Holds an ordered list of Guid pairs, each naming a start and an end, and answers counting,
 * membership and filtering queries over it. GuidGrouping compares by value on both Guids, so
 * Remove, Contains and the counts match equal pairs rather than the same object. The
 * GuidConditionGroupings property hands out and takes in copies of the list, while GetGroupings
 * returns the live list. In both cases the mutable GuidGrouping objects themselves are shared, not
 * copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class GuidGrouping
    {
        Guid m_startingCondition;
        Guid m_endingCondition;

        public Guid StartingCondition
        {
            get { return m_startingCondition; }
            set { m_startingCondition = value; }
        }

        public Guid EndingCondition
        {
            get { return m_endingCondition; }
            set { m_endingCondition = value; }
        }

        public GuidGrouping() { }

        public GuidGrouping(Guid startingCondition, Guid endingCondition)
        {
            this.StartingCondition = startingCondition;
            this.EndingCondition = endingCondition;
        }

        /// <summary>
        /// Equal only when both Guids match in position, so (a, b) and (b, a) are different
        /// groupings.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is GuidGrouping)
            {
                GuidGrouping gg = obj as GuidGrouping;
                return this.StartingCondition.Equals(gg.StartingCondition) && this.EndingCondition.Equals(gg.EndingCondition);
            }
            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked lets the multiplication wrap on overflow instead of throwing.
                return (this.StartingCondition.GetHashCode() * 397) ^ this.EndingCondition.GetHashCode();
            }
        }
    }

    [Serializable]
    public class GuidGroupingContainer
    {
        List<GuidGrouping> m_guidConditionGroups;

        public List<GuidGrouping> GuidConditionGroupings
        {
            get { return this.m_guidConditionGroups.ToList<GuidGrouping>(); }
            // Clears before copying, so assigning a list taken from the getter restores that
            // snapshot; a null value makes AddRange throw after the list has already been emptied.
            set
            {
                this.m_guidConditionGroups.Clear();
                this.m_guidConditionGroups.AddRange(value);
            }
        }

        public GuidGroupingContainer()
        {
            this.m_guidConditionGroups = new List<GuidGrouping>();
        }

        public void AddGrouping(GuidGrouping gg)
        {
            this.m_guidConditionGroups.Add(gg);
        }

        public void Clear()
        {
            this.m_guidConditionGroups.Clear();
        }

        /// <summary>
        /// Removes only the first entry equal by value; further duplicates stay.
        /// </summary>
        public void RemoveGrouping(GuidGrouping qcg)
        {
            this.m_guidConditionGroups.Remove(qcg);
        }

        public int GetNumberOfStartingGroupingsByGuid(Guid guid)
        {
            return this.m_guidConditionGroups.Count(gg => gg.StartingCondition.Equals(guid));
        }

        public int GetNumberOfEndingGroupingsByGuid(Guid guid)
        {
            return this.m_guidConditionGroups.Count(gg => gg.EndingCondition.Equals(guid));
        }

        public bool ContainsGrouping(GuidGrouping grouping)
        {
            return this.m_guidConditionGroups.Contains(grouping);
        }

        /// <summary>
        /// The list is copied but the GuidGrouping objects are not, so changing a grouping's Guids
        /// in the clone changes the original's too.
        /// </summary>
        public GuidGroupingContainer Clone()
        {
            return new GuidGroupingContainer() { GuidConditionGroupings = this.GuidConditionGroupings };
        }

        public override bool Equals(object obj)
        {
            if (obj is GuidGroupingContainer)
            {
                GuidGroupingContainer param = obj as GuidGroupingContainer;
                // Order-sensitive: the counts must match and the entries at each index must be
                // equal.
                return param.m_guidConditionGroups.Count == m_guidConditionGroups.Count && !m_guidConditionGroups.Where((t, i) => !param.m_guidConditionGroups[i].Equals(t)).Any();
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns the live list, so a caller's changes alter the container until
        /// RemoveInvalidGroups swaps in a new list.
        /// </summary>
        public List<GuidGrouping> GetGroupings()
        {
            return this.m_guidConditionGroups;
        }

        public List<GuidGrouping> GetGroupingsStartingWith(Guid startingGuid)
        {
            return this.m_guidConditionGroups.Where(item => item.StartingCondition.Equals(startingGuid)).ToList();
        }

        /// <summary>
        /// Keeps groupings whose start and end both appear in guids; an empty guids list empties
        /// the container.
        /// </summary>
        public void RemoveInvalidGroups(List<Guid> guids)
        {
            this.m_guidConditionGroups = this.m_guidConditionGroups.Where(curGrouping => guids.Contains(curGrouping.StartingCondition) && guids.Contains(curGrouping.EndingCondition)).ToList();
        }
    }
}
