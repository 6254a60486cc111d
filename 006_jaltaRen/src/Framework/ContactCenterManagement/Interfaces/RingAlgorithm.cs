using System.ComponentModel;
using jaltaRen.Framework.ContactCenterManagement.Util;

namespace jaltaRen.Framework.ContactCenterManagement.Interfaces {
    /// <summary>
    /// The converter supplies localized display names for each member.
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
        AssignCallTypeStat = 17,
        PriorityRundRobin = 18,
        Rotatary = 19,
        RoundRobin = 20,
        Simultaneous = 21,
    }
}
