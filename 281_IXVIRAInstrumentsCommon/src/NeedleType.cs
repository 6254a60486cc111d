/*
 * Chooses whether a needle marks a single value or a range.
 */
using System;

namespace IXVIRA.Instruments.Common {
    public enum NeedleType {
        Value,
        Range,
    }
}
