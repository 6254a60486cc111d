/*
 * Defines a lookup of the logged-in user and two enums of securable items, each bound to a
 * LocalizedEnumConverter through TypeConverterAttribute.
 */
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects.Security{
	public interface ISecurityUser{
		string WhoIsLoggedIn();
	}

  [TypeConverter(typeof(LocalizedEnumConverter<SecurityListType>))]
  public enum SecurityListType{
	  Unknown,
	  CardDesign,
	  DeviceList,
	  ProfileList,
	  MonitorList,
	  ReportList,
	  SiteList,
	  UserList,
	  /// <summary>
	  /// UserList holds 7 by position, so explicit values from 8 run on without a gap to 26;
	  /// members before this one still take their numbers from their position.
	  /// </summary>
	  CallerMonitoring = 8,
	  CallerVipList = 9,
	  Card = 10,
	  CardDesignList = 11,
	  DeviceReport = 12,
	  DeviceRights = 13,
	  ImpactMonitoring = 14,
	  Profile = 15,
	  ProfileRights = 16,
	  RTMonitor = 17,
	  RTMonitorsList = 18,
	  RealtimeDevices = 19,
	  RealtimeUserChat = 20,
	  RecordingCategory = 21,
	  RepeatCallerRole = 22,
	  Report = 23,
	  RoleBased = 24,
	  UserRights = 25,
	  WatchList = 26,
  }

  [TypeConverter(typeof(LocalizedEnumConverter<SecurityRealTimeMonitorType>))]
  public enum SecurityRealTimeMonitorType{
	  Unknown,
    AgentByPosition,
    EmployeeByPosition,
    AgentByState,
    EmployeeByState,
    AgentShift,
    QueueByPeriod,
    QueueNow,
    QueueGroupNow,
    /// <summary>
    /// Gaps are left: no member has 9 to 12, 14 or 17 to 19, while Marquee follows Multimedia as 16
    /// and ExtensionNow ends the list at 30.
    /// </summary>
    ExtensionbyPosition = 13,
    Multimedia = 15,
	Marquee,
    QueuebyPeriodChart = 20,
    QueueNowChart,
    InteractiveVisualQueue,
	AdherenceDetails,
    AdherenceTimebar,
    CallbackMonitor,
    PortMonitor,
    AgentStateByQueueByTime,
    QueueGroupNowChart,
    QueueGroupPerformanceByPeriodChart,
    ExtensionNow
  }
}
