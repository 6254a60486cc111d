/*
 * Describes a numeric range in one of three shapes, chosen by the constructor: a RangeType flag
 * (infinite or with no upper bound), a single fixed target, or a lower and upper bound pair. Only
 * the fields for that shape are set and the others stay null; RangeType alone stays writable.
 */
using System;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    public class Range
    {
        public readonly int? LowerBound;
        public readonly int? UpperBound;
        public readonly int? FixedTarget;
        public RangeTypes? RangeType;
        

        public Range(RangeTypes aRangeType) 
        {
            RangeType = aRangeType;
        }

        public Range(int aFixedTarget)
        {
            FixedTarget = aFixedTarget;
        }

        public Range(int aLowerBound, int aUpperBound)
        {
            LowerBound = aLowerBound;
            UpperBound = aUpperBound;
        }

        public bool IsInfinite()
        {
            return RangeType == RangeTypes.Infinite;
        }

        public bool UpperBoundless()
        {
            return RangeType == RangeTypes.UpperBoundless;
        }

        public bool IsFixedBound()
        {
            return FixedTarget != null;
        }

        public enum RangeTypes
        {
            Infinite,
            UpperBoundless
        }
    }
}
