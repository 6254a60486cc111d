/*
 * Caches server messages built from monitors so that repeated requests for the same monitor reuse
 * one message. Two hashtables act as generations: a hit in the fresh table is returned as is, a
 * hit in the stale table is refreshed through the factory and moved back to fresh, and a miss
 * creates a new message. Flush drops whatever is still stale and swaps the tables, so a message
 * not requested between two flushes is discarded. Counters record each outcome until ResetMetrics
 * clears them.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.RTStream;
using System;
using System.Collections;

namespace jaltaRen.RTServer
{
  public class ServerMessagePool
  {
    Hashtable   m_MessageCollectionFresh = null;
    Hashtable   m_MessageCollectionStale = null;

    long        m_metricsFoundInFreshCount = 0L;
    long        m_metricsFoundInStaleCount = 0L;
    long        m_metricsCreatedCount = 0L;
    long        m_metricsFlushedCount = 0L;
    /// <summary>
    /// Builds the key as "Type-Version-suffix". Interval data adds its interval to the device key
    /// and ID, stream stats data adds its stream type, and other data adds only the device key and
    /// ID. With no device the suffix stays empty, giving "Type-Version-".
    /// </summary>
    static string GetMonitorKey(SrvrMonitor monitor)
    {
      IData         monitorData = monitor.GetData();
      string        monitorDataKey = string.Empty;

      if (monitorData is IntervalData && monitor.Device != null)
      {
        monitorDataKey = DeviceHelper.MakeKey(monitor.Device.MakeKey(), monitor.Device.ID, ((IntervalData)monitorData).Interval);
      }
      else if (monitorData is IStreamStatsData && monitor.Device != null)
      {
        monitorDataKey = string.Format("{0}{1}{2}", monitor.Device.MakeKey(), monitor.Device.ID, ((IStreamStatsData)monitorData).StreamType);
      }
      else if (monitor.Device != null)
      {
        monitorDataKey = DeviceHelper.MakeKey(monitor.Device.MakeKey(), monitor.Device.ID);
      }

      return string.Format("{0}-{1}-{2}", monitor.Type, monitor.Version, monitorDataKey);
    }

    public long MetricsFoundInFreshCount { get { return m_metricsFoundInFreshCount; } }
    public long MetricsFoundInStaleCount { get { return m_metricsFoundInStaleCount; } }
    public long MetricsCreatedCount { get { return m_metricsCreatedCount; } }
    public long MetricsFlushedCount { get { return m_metricsFlushedCount; } }

    public ServerMessagePool()
    {
      m_MessageCollectionFresh = new Hashtable();
      m_MessageCollectionStale = new Hashtable();
    }

    public SrvrMsg GetMonitorMessage(SrvrMonitor monitor)
    {
      SrvrMsg     monitorMessage = null;
      object      monitorKey = GetMonitorKey(monitor);

      // A dirty count on the monitor that differs from its data's rtDirtyCount marks the cached
      // message as outdated, so it is moved to stale and the branch below rebuilds its content.
      if (monitor.DirtyCount != monitor.GetData().rtDirtyCount && m_MessageCollectionFresh.ContainsKey(monitorKey))
      {
        m_MessageCollectionStale.Add(monitorKey, m_MessageCollectionFresh[monitorKey]);
        m_MessageCollectionFresh.Remove(monitorKey);
      }

      if (m_MessageCollectionFresh.ContainsKey(monitorKey))
      {
        m_metricsFoundInFreshCount++;
        monitorMessage = (SrvrMsg)m_MessageCollectionFresh[monitorKey];
      }
      else if (m_MessageCollectionStale.ContainsKey(monitorKey))
      {
        m_metricsFoundInStaleCount++;
        monitorMessage = (SrvrMsg)m_MessageCollectionStale[monitorKey];
        // The stale message is updated in place from the monitor before it is promoted back to
        // fresh.
        SrvrMsgFactory.UpdateServerMessage(monitorMessage, monitor);
        m_MessageCollectionFresh.Add(monitorKey, monitorMessage);
        m_MessageCollectionStale.Remove(monitorKey);
      }
      else
      {
        m_metricsCreatedCount++;
        monitorMessage = SrvrMsgFactory.CreateServerMessage(monitor);
        m_MessageCollectionFresh.Add(monitorKey, monitorMessage);
      }

      return monitorMessage;
    }

    public SrvrMsg GetSrvrMessage(SrvrMsgType type, Device device)
    {
      return null;
    }

    // flush the stale items and swap the fresh and stale collections
    public void Flush()
    {
      m_metricsFlushedCount += m_MessageCollectionStale.Count;
      m_MessageCollectionStale.Clear();
      // After the swap the emptied table becomes fresh, and last round's fresh entries become
      // stale, to be dropped at the next flush unless they are requested again.
      Hashtable t = m_MessageCollectionFresh;
      m_MessageCollectionFresh = m_MessageCollectionStale;
      m_MessageCollectionStale = t;
    }

    public void ResetMetrics()
    {
      m_metricsFoundInFreshCount = 0L;
      m_metricsFoundInStaleCount = 0L;
      m_metricsCreatedCount = 0L;
      m_metricsFlushedCount = 0L;
    }
  }
}
