/*
 * Defines the StatsType enumeration and a static holder of shared TimeSpan and DateTime values
 * used for timing checks, such as the one-second threshold in RTServerMetrics.Pulse.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common;

using System.Security.Cryptography;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.RTServer
{
  /// <summary>
  /// Members take values from 0 upward in declaration order, so inserting one shifts every later
  /// value; Unknown is last.
  /// </summary>
  public enum StatsType
  {
    AgentState,
    AgentShift,
    QueueByPeriod,
    QueueNow,
    AgentGroupByPeriod,
    QueueGroupNow,
    QueueGroupTotals,
    QueueTotals,
    ExtensionState,
    EmployeeState,
    PBXTime,
    ConcurrentAgents,
    StreamStats,
    AgentGroup,
    Alarm,
    EmployeeMultiMediaState,
    EmployeeAdherence,
    ActualEventAdherence,
    OutOfAdherence,
    QueueGroupByPeriod,
    CallbackGlobal,
    CallbackVisualQ,
    AgentInbox,
    EmployeeShiftDay,
    ExtensionNow,
    IVRState,
	Unknown,
  }
  public class Utility
  {
    /// <summary>
    /// Protected, so only a subclass can construct Utility; all of its members are static.
    /// </summary>
    protected Utility()
    {
    }

    public static TimeSpan ZeroTime = new TimeSpan(0, 0, 0);
    public static TimeSpan HalfSecond = new TimeSpan(0, 0, 0, 0, 500);
    public static TimeSpan OneSecond = new TimeSpan(0, 0, 1);
    public static TimeSpan TwoSeconds = new TimeSpan(0, 0, 2);
    public static TimeSpan TenSeconds = new TimeSpan(0, 0, 10);
    public static TimeSpan FifteenSeconds = new TimeSpan(0, 0, 15);
    public static TimeSpan ThirtySeconds = new TimeSpan(0, 0, 30);
    public static TimeSpan SixtySeconds = new TimeSpan(0, 0, 60);
    public static TimeSpan NintySeconds = new TimeSpan(0, 0, 90);
    public static TimeSpan FiveMinutes = new TimeSpan(0, 5, 0);
    public static TimeSpan FifteenMinutes = new TimeSpan(0, 15, 0);
    public static TimeSpan OneHour = new TimeSpan(1, 0, 0);
    /// <summary>
    /// Created without a DateTimeKind, so its kind is Unspecified.
    /// </summary>
    public static DateTime Time1970 = new DateTime(1970, 1, 1, 0, 0, 0);
  }
}
