/*
 * Ring strategies numbered 0 to 30 with no gaps or duplicates. The first five members and
 * CascadeByDuration take implicit values, and the rest are explicit.
 */
using System.ComponentModel;
using jaltaRen.Framework.ContactCenterManagement.Util;

namespace jaltaRen.Framework.ContactCenterManagement.Interfaces {
    /// <summary>
    /// Conversions through TypeDescriptor, such as those made by property grids or data binding,
    /// use LocalizedEnumConverter instead of the default enum converter.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum RingAlgorithm {
        RingAll,
        TerminalCascade,
        Terminal,
        Circular,
        CircularCascade,
        // names the business objects use
        SimultaneousWithCascade = 5,
        /// <summary>
        /// Takes 6 implicitly, one past the explicit 5 above. Renumbering SimultaneousWithCascade
        /// would move this value too.
        /// </summary>
        CascadeByDuration,
        Simul = 7,
        PrimaryOnlyOverflow = 8,
        None = 9,
        Priority = 10,
        TreatGrpAsOne = 11,
        Cascade = 12,
        Parallel = 13,
        RingAllMembers = 14,
        Sequential = 15,
        SequentialHuntingWithOverflow = 16,
        Simultaneous = 17,
        LongestIdle = 18,
        AllAvailables = 19,
        All = 20,
        SIMRingAll = 21,
        LeastRecentlyUsed = 22,
        EllipseDestinationHighestUtilized = 23,
        AllRingingAvailableAgents = 24,
        LongestAvailable = 25,
        Longest_Idle_Time = 26,
        AssignCallTypeStat = 27,
        PriorityRundRobin = 28,
        Rotatary = 29,
        RoundRobin = 30,
    }
}
