/*
 * Links a statistics data object to a device and a server message type, decides when it needs
 * sending again, and turns it into outgoing messages. SrvrMonitor keeps a dirty count and a last
 * send time. IsDirty compares the stored count with the data's rtDirtyCount and checks the send
 * interval. GetData is called by IsDirty and by the factory; it can swap in fresh interval data
 * when the ACD day changes, and it recalculates agent group totals.
 * SrvrMsgFactory.CreateServerMessage builds a new message for the monitor's type, and
 * UpdateServerMessage refreshes an existing one in place.
 */
using System;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using System.Diagnostics;

namespace jaltaRen.RTServer
{
  internal class SrvrMsgFactory
  {
    /// <summary>
    /// The private constructor prevents instances, so callers use the static methods.
    /// </summary>
    private SrvrMsgFactory() { }

    /// <summary>
    /// Every message built here gets -1 as its first constructor argument. Returns null for
    /// PBXTime, StreamStats and Alarm when GetData does not give the expected data type. Throws
    /// ApplicationException for any type not listed. A run longer than five seconds is logged at
    /// Information level.
    /// </summary>
    public static SrvrMsg CreateServerMessage(SrvrMonitor monitor)
    {
      SrvrMsg trackerMsg = null;

      Stopwatch sw = new Stopwatch();
      sw.Start();

      switch (monitor.Type)
      {
        case SrvrMsgType.QGroupByPeriodStats:
        case SrvrMsgType.QNowStats:
        case SrvrMsgType.QByPeriodStats:
        case SrvrMsgType.QGroupNowStats:
        case SrvrMsgType.QGroupTotalStats:
        case SrvrMsgType.QTotalStats:
        case SrvrMsgType.AgentStats:
        case SrvrMsgType.AgentGroupByPeriodStats:
        case SrvrMsgType.AgentGroupTotalStats:
        case SrvrMsgType.AgentInboxStats:
        case SrvrMsgType.AgentShiftStats:
        case SrvrMsgType.IVRStats:
        case SrvrMsgType.ExtnStats:
        case SrvrMsgType.ExtnNowStats:
        case SrvrMsgType.EmployeeStats:
        case SrvrMsgType.EmployeeAdherenceStats:
        case SrvrMsgType.EmployeeShiftDayStats:
        case SrvrMsgType.EmployeeMultiMediaStats:
        case SrvrMsgType.ConcurrentStateStats:
        case SrvrMsgType.LongestWaitStateStats:
        case SrvrMsgType.CallbackGlobalStats:
        case SrvrMsgType.CallbackVisualQStats:
          // The device stat types read monitor.Device.PKey, so these monitors need a non-null
          // Device.
          trackerMsg = new SrvrStatMsg( 
            -1, 
            monitor.Type, 
            SrvrMsgDataFactory.CreateDeviceStateData(monitor.Device.PKey, monitor.GetData(), monitor.Type, monitor.Version));
          break;
        case SrvrMsgType.DLStatus:
          // DLStatus uses Guid.Empty in place of a device key and does not read the device.
          trackerMsg = new SrvrStatMsg(
            -1,
            monitor.Type,
            SrvrMsgDataFactory.CreateDeviceStateData(Guid.Empty, monitor.GetData(), monitor.Type, monitor.Version));
          break;
        case SrvrMsgType.PBXTime:
          VoiceMediaServerTimeData pbxTimeData = monitor.GetData() as VoiceMediaServerTimeData;
          if (pbxTimeData != null)
          {
            // The device ID must parse as a short, so an ID that is not numeric or is above 32767
            // makes short.Parse throw. With no device, the key stays 0.
            short iPkey = 0;
            if (monitor.Device != null)
            {
              iPkey = short.Parse(monitor.Device.ID);
            }
            trackerMsg = new PBXTimeMsg(
              -1,
              iPkey,
              pbxTimeData.ACDTime,
              pbxTimeData.SMDRTime);
          }
          break;
        case SrvrMsgType.StreamStats:
          IStreamStatsData statStreamData = monitor.GetData() as IStreamStatsData;
          if (statStreamData != null)
          {
            // Only the single most recent record is sent, wrapped in an array of one element.
            string[] lastRecords = new string[] { statStreamData.LastRecord };

            // Here monitor.Device.ID is parsed with no null check on Device, so a StreamStats
            // monitor needs a device whose ID parses as a short.
            trackerMsg = new StreamStatsMsg(
              -1,
              short.Parse(monitor.Device.ID),
              statStreamData.StreamType,
              statStreamData.RecordCount,
              statStreamData.RecordErrors,
              lastRecords,
              statStreamData.DateOfLastRecordReceived);
          }
          break;
        case SrvrMsgType.Alarm:
          IAlarmData alarmData = monitor.GetData() as IAlarmData;
          if (alarmData != null)
          {
            short iPkey = 0;
            if (monitor.Device != null)
            {
              iPkey = short.Parse(monitor.Device.ID);
            }
            trackerMsg = new AlarmMsg(
              -1,
              iPkey,
              alarmData.AlarmFlags);
          }         
          break;
        default:
          throw new ApplicationException(string.Format("Unhandled monitor type [{0}]", monitor.Type));
      } // switch 

      sw.Stop();

      if (sw.ElapsedMilliseconds > 5 * 1000)
      {
        Logger.Log(Level.Information, "CreateServerMessage took {0} ms", sw.ElapsedMilliseconds);
      }
      return trackerMsg;
    }

    /// <summary>
    /// Refreshes an existing message in place instead of allocating a new one. The message must be
    /// the type that CreateServerMessage built for the same monitor type, or the casts throw
    /// InvalidCastException.
    /// </summary>
    public static void UpdateServerMessage(SrvrMsg message, SrvrMonitor monitor)
    {
      switch (monitor.Type)
      {
        case SrvrMsgType.QGroupNowStats:
        case SrvrMsgType.QNowStats:
        case SrvrMsgType.QByPeriodStats:
        case SrvrMsgType.QGroupByPeriodStats:
        case SrvrMsgType.QGroupTotalStats:
        case SrvrMsgType.QTotalStats:
        case SrvrMsgType.AgentStats:
        case SrvrMsgType.AgentGroupByPeriodStats:
        case SrvrMsgType.AgentGroupTotalStats:
        case SrvrMsgType.AgentInboxStats:
        case SrvrMsgType.AgentShiftStats:
        case SrvrMsgType.IVRStats:
        case SrvrMsgType.ExtnStats:
        case SrvrMsgType.ExtnNowStats:
        case SrvrMsgType.EmployeeStats:
        case SrvrMsgType.EmployeeAdherenceStats:
        case SrvrMsgType.EmployeeMultiMediaStats:
        case SrvrMsgType.EmployeeShiftDayStats:
        case SrvrMsgType.ConcurrentStateStats:
        case SrvrMsgType.CallbackGlobalStats:
        case SrvrMsgType.CallbackVisualQStats:
        case SrvrMsgType.DLStatus:
        // LongestWaitStateStats is created and updated like the other device stat types.
        case SrvrMsgType.LongestWaitStateStats:
          // Copies the current data into the message's existing data object through
          // SrvrMsgDataFactory.
          SrvrMsgDataFactory.UpdateDeviceStateData(monitor.GetData(), ((SrvrStatMsg)message).Data, monitor.Type);
          break;
        case SrvrMsgType.PBXTime:
          VoiceMediaServerTimeData pbxTimeData = monitor.GetData() as VoiceMediaServerTimeData;
          // If the data is missing or of another type, the message keeps its previous times.
          if (pbxTimeData == null)
          {
            break;
          }
          PBXTimeMsg pbxTimeMsg = (PBXTimeMsg)message;
          pbxTimeMsg.ACDTime = pbxTimeData.ACDTime;
          pbxTimeMsg.SMDRTime = pbxTimeData.SMDRTime;
          break;
        // Alarm and StreamStats messages are not refreshed here; their values stay as
        // CreateServerMessage built them.
        case SrvrMsgType.Alarm:
        case SrvrMsgType.StreamStats:
          break;
        default:
          throw new ApplicationException(string.Format("Unhandled monitor type [{0}]", monitor.Type));
      } // switch 
    }
  }

  /// <summary>
  /// Holds one device, data and message type together, with the dirty and timing state used to
  /// decide when to send.
  /// </summary>
  public class SrvrMonitor
  {
    /// <summary>
    /// Stays at DateTime.MinValue until DirtyCount is first set, so the interval check in IsDirty
    /// passes on the first call.
    /// </summary>
    protected DateTime m_lastSendTime;
    protected TimeSpan m_sendInterval;

    protected SrvrMsgType m_Type;
    /// <summary>
    /// The count compared against the data's rtDirtyCount. It starts at -2, set both here and in
    /// the constructor.
    /// </summary>
    protected long m_DirtyCount = -2;
    protected  Device m_Device;
    protected IData m_Data;

    public DateTime LastSendTime
    {
      get
      {
        return m_lastSendTime;
      }
    }

    public TimeSpan SendInterval
    {
      get
      {
        return m_sendInterval;
      }
    }

    public long DirtyCount
    {
      get
      {
        return m_DirtyCount;
      }
      // Setting the count also restarts the send-interval clock, so an assignment marks a send.
      set
      {
        m_lastSendTime = DateTime.Now;
        m_DirtyCount = value;
      }
    }

    public SrvrMsgType Type
    {
      get
      {
        return m_Type;
      }
    }

    /// <summary>
    /// True only when data exists, its rtDirtyCount differs from the stored count, and at least
    /// SendInterval has passed since DirtyCount was last set. For example, with a one-second
    /// interval, a change 0.4 s after the last send returns false until the 1.0 s mark. Because
    /// this calls GetData, a check can also swap the data object.
    /// </summary>
    public bool IsDirty(DateTime currentTime)
    {
      IData data = GetData();
      return (data != null) ? ((m_DirtyCount != data.rtDirtyCount) &&
        (currentTime - m_lastSendTime >= m_sendInterval)) : false;
    }

    public Device Device
    {
      get
      {
        return m_Device;
      }
    }

    public int Version { get; set; }

    /// <summary>
    /// Uses a one-second send interval.
    /// </summary>
    public SrvrMonitor(Device device, IData data, SrvrMsgType type) : this(device, data, type, TimeSpan.FromSeconds(1))
    {
    }
    public SrvrMonitor(Device device, IData data, SrvrMsgType type, TimeSpan sendInterval)
    {
      m_sendInterval = sendInterval;
      m_DirtyCount = -2;
      m_Device = device;
      m_Data = data;
      m_Type = type;
      // Version starts at 1 and is passed to SrvrMsgDataFactory.CreateDeviceStateData.
      Version = 1;
    }

    /// <summary>
    /// Returns the current data, with side effects for three types. Queue and queue-group data by
    /// period is replaced when the day changes, and agent group totals are recalculated on every
    /// call. Once m_Data is null, every later call returns null at once.
    /// </summary>
    public IData GetData()
    {
      if (m_Data == null)
      {
        return null;
      }
      // handle invalidation of interval data on the server
      if (m_Type == SrvrMsgType.QByPeriodStats)
      {
        Queue queue = Device as Queue;
        IntervalData data = m_Data as IntervalData;
      // A device or data of the wrong type drops the data for good. After that, IsDirty stays
      // false and the factory receives null.
      if ((queue == null) || (data == null))
        {
        Logger.Log(Level.Warning, "SrvrMonitor - GetData - Failed to reload data for monitor on Device {0}, pkey {1}", Device.ID, Device.PKey);
          m_Data = null;
        }
      else
        {
          DateTime currentTime = queue.StatisticManager.GetACDTimeByMedia(queue.MediaServer.ID);
          IntervalDataMgr mgr = queue.IntervalData;
          IData interval = mgr.GetCreateInterval(currentTime, false);
          // Swaps the data only when the ACD day differs from the held interval's day and the
          // current interval has the same Interval value. For example, with data held for 10:00 on
          // the 14th and a current time of 10:05 on the 15th in the same Interval, compTime
          // becomes 00:00 on the 15th plus 10:00, and that interval is fetched.
          if ((currentTime.Day != data.IntervalTime.Day) && (((IntervalData)interval).Interval == data.Interval))
          {
            DateTime compTime = queue.StatisticManager.GetACDTimeByMedia(queue.GetMediaID()).Date;
            compTime = compTime.Add(data.IntervalTime.TimeOfDay);
            m_Data = mgr.GetCreateInterval(compTime, false);
          // Changes the stored count atomically after the swap; IsDirty compares it against the
          // new data's rtDirtyCount.
          Interlocked.Increment(ref m_DirtyCount);
            if (Logger.ShouldLog(Level.Verbose))
            {
              Logger.Log(Level.Verbose, "RTServer.SrvrMonitor::GetData() - New Interval {0} created for queue {1}-{2}", data.Interval, queue.MediaServer.ID, queue.ID);
        }
      }
    }
      }
      else if (m_Type == SrvrMsgType.QGroupByPeriodStats)
      {
        QueueGrp queueGrp = Device as QueueGrp;
        IntervalData data = m_Data as IntervalData;
        if ((queueGrp == null) || (data == null))
        {
          Logger.Log(Level.Warning, "SrvrMonitor - GetData - Failed to reload data for monitor on Device {0}, pkey {1}", Device.ID, Device.PKey);
          m_Data = null;
        }
        else
        {
          DateTime currentTime = queueGrp.StatisticManager.GetACDTimeByMedia(queueGrp.GetMediaID());
          IntervalDataMgr mgr = queueGrp.IntervalData;
          IData interval = mgr.GetCreateInterval(currentTime, false);
          // Same rule for a change of day as in the queue branch, but the group's media ID is used
          // for both time reads.
          if ((currentTime.Day != data.IntervalTime.Day) && (((IntervalData)interval).Interval == data.Interval))
          {
            DateTime compTime = queueGrp.StatisticManager.GetACDTimeByMedia(queueGrp.GetMediaID()).Date;
            compTime = compTime.Add(data.IntervalTime.TimeOfDay);
            m_Data = mgr.GetCreateInterval(compTime, false);
            Interlocked.Increment(ref m_DirtyCount);
            if (Logger.ShouldLog(Level.Verbose))
            {
              Logger.Log(Level.Verbose, "RTServer.SrvrMonitor::GetData() - New Interval {0} created for queueGrp {1}", data.Interval, queueGrp.ID);
            }
          }
        }
      }
      else if (m_Type == SrvrMsgType.AgentGroupTotalStats)
      {
        StatisticsAgentGrp agentGrp = Device as StatisticsAgentGrp;
        if (agentGrp != null)
        {
          // Durations are recalculated on every call, including each IsDirty check, before the
          // totals object is returned. Any other kind of device leaves m_Data unchanged.
          agentGrp.RecalculateAllGroupDurations();
          m_Data = agentGrp.AgentGroupTotals;
        }
      }
      return m_Data;
    }
  }
}
