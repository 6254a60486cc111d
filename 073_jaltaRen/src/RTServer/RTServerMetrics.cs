/*
 * Gathers server-wide traffic counters and publishes them on a timer to an IRTServerStatusMonitor,
 * along with live server state and message-pool counts. Other code adds to the per-cycle and
 * per-type counters through the public properties. Pulse is meant to be called repeatedly; once
 * the tick length has passed since the last publish, it calls Update and then Reset. Update adds
 * the cycle counters into running totals, works out per-second rates from the real cycle length
 * and copies everything to the monitor. Reset then zeroes only the per-cycle counters.
 */
using System;
using jaltaRen.Framework.Common;
using jaltaRen.Interfaces.Instrumentation;

using System.Diagnostics;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.RTServer
{
	internal class RTServerMetrics
	{

    /// <summary>
    /// Milliseconds between publishes. The constructor overwrites this default, and a value of zero
    /// or less makes IsValid false, so Pulse and Update then do nothing.
    /// </summary>
    protected int m_instrumentationTickLength = 5000; // set the default to five seconds
    /// <summary>
    /// Set when the object is created, so the first publish comes one tick length after
    /// construction rather than on the first Pulse.
    /// </summary>
    protected DateTime m_dtLastUpdate = DateTime.Now;
    protected RTServer m_rtServer;
    protected IRTServerStatusMonitor m_statusMonitor;
    protected ServerMessagePool m_monitorMessagePool;
    /// <summary>
    /// The timed-out and bad client counts are reported as they stand and are not cleared by Reset.
    /// </summary>
    protected int m_timedOutClientCount;
    protected int m_badClientCount;

    protected long m_messagesSent;
    protected long m_messagesReceived;
    protected long m_bytesSent;
    protected long m_bytesReceived;

    /// <summary>
    /// Update adds these per-cycle counters into the running totals, and Reset zeroes them after
    /// each publish.
    /// </summary>
    protected long m_bytesSentThisCycle;
    protected long m_bytesReceivedThisCycle;

    protected long m_messagesSentThisCycle;
    protected long m_messagesReceivedThisCycle;

    /// <summary>
    /// Indexed by the integer value of SrvrMsgType and ClientMsgType. Reset does not clear these,
    /// so the values that Update reports build up across cycles.
    /// </summary>
    protected long[] m_messagesSentByType;
    protected long[] m_messagesReceivedByType;


    public int TimedOutClientCount
    {
      get
      {
        return m_timedOutClientCount;
      }
      set
      {
        m_timedOutClientCount = value;
      }
    }

    public int BadClientCount
    {
      get
      {
        return m_badClientCount;
      }
      set
      {
        m_badClientCount = value;
      }
    }
    public long MessagesSent
    {
      get
      {
        return m_messagesSent;
      }
      set
      {
        m_messagesSent = value;
      }
    }

    public long MessagesReceived
    {
      get
      {
        return m_messagesReceived;
      }
      set
      {
        m_messagesReceived = value;
      }
    }

    public long BytesSent
    {
      get
      {
        return m_bytesSent; 
      }
      set
      {
        m_bytesSent = value; 
      }
    }

    public long BytesReceived
    {
      get
      {
        return m_bytesReceived;
      }
      set
      {
        m_bytesReceived = value;
      }
    }

    public long BytesSentThisCycle
    {
      get
      {
        return m_bytesSentThisCycle;
      }
      set
      {
        m_bytesSentThisCycle = value;
      }
    }
    public long BytesReceivedThisCycle
    {
      get
      {
        return m_bytesReceivedThisCycle;
      }
      set
      {
        m_bytesReceivedThisCycle = value;
      }
    }

    public long MessagesSentThisCycle
    {
      get
      {
        return m_messagesSentThisCycle;
      }
      set
      {
        m_messagesSentThisCycle = value;
      }
    }
    public long MessagesReceivedThisCycle
    {
      get
      {
        return m_messagesReceivedThisCycle;
      }
      set
      {
        m_messagesReceivedThisCycle = value;
      }
    }

    public long[] MessagesSentByType
    {
      get
      {
        return m_messagesSentByType;
      }
      set
      {
        m_messagesSentByType = value;
      }
    }

    public long[] MessagesReceivedByType
    {
      get
      {
        return m_messagesReceivedByType;
      }
      set
      {
        m_messagesReceivedByType = value;
      }
    }

    /// <summary>
    /// Two timers watch for slow pulses. The DateTime difference covers only the work after the
    /// IsValid check and warns above one second. The Stopwatch, read in finally, also covers runs
    /// that threw and warns above 1.5 seconds. Exceptions from Update or Reset are logged here
    /// instead of reaching the caller.
    /// </summary>
    public void Pulse()
    {
      Stopwatch sw = Stopwatch.StartNew();
      try
      {
        if (!IsValid) return;

        long ticks = DateTime.Now.Ticks;

        // With a tick length of 5000 ms, a Pulse 4.9 s after the last publish does nothing, and
        // one at 5.1 s publishes and starts a new cycle.
        if (DateTime.Now - m_dtLastUpdate >= TimeSpan.FromMilliseconds(m_instrumentationTickLength))
        {
          // Update must run before Reset, because Update reads the per-cycle counters that Reset
          // zeroes. In the other order the totals would miss the cycle's bytes and messages, and
          // the rates would be zero.
          Update();
          Reset();
          m_dtLastUpdate = DateTime.Now;
        }

        TimeSpan ts = TimeSpan.FromTicks(DateTime.Now.Ticks - ticks);

        if (ts > Utility.OneSecond)
        {
          Logger.Log(Level.Warning, "RT Server metrics - Pulse Stats  - Pulsing instrumentation stats took {0} ms", ts.TotalMilliseconds);
        }
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
      }
      finally
      {
        if (sw.ElapsedMilliseconds > 1500)
        { 
          Logger.Log(Level.Warning, "RTServerMetrics::Pulse() took {0}", sw.Elapsed);
        }
      }
    }
    /// <summary>
    /// Host, port and per-cycle message count are copied to the monitor only here; Update does not
    /// refresh them. The arrays per type are sized from each enum's Max member, as in
    /// RTClientMetrics.
    /// </summary>
    public RTServerMetrics(RTServer rtServer, IRTServerStatusMonitor statusMonitor, ServerMessagePool monitorMessagePool, int instrumentationTickLength)
		{
			m_rtServer = rtServer;
      m_statusMonitor = statusMonitor;
      m_monitorMessagePool = monitorMessagePool;
      m_instrumentationTickLength = instrumentationTickLength;

      m_timedOutClientCount = 0;
      m_badClientCount = 0;

      m_messagesSent = 0;
      m_messagesReceived = 0;
      m_bytesSent = 0;
      m_bytesReceived = 0;

      m_bytesSentThisCycle = 0;
      m_bytesReceivedThisCycle = 0;
      m_messagesSentThisCycle = 0;
      m_messagesReceivedThisCycle = 0;

      m_statusMonitor.BoundInterface = m_rtServer.BoundHost;
      m_statusMonitor.ServerPort = m_rtServer.ServerPort;
      m_statusMonitor.ClientMessageProcessPerCycle = m_rtServer.MessageProcessCountPerCycle;

      m_messagesSentByType = new long[(int)RTStream.SrvrMsgType.Max];
      m_messagesReceivedByType = new long[(int)RTStream.ClientMsgType.Max];

    }

    protected void Update()
    {
      if (!IsValid) return;

      // nonincrementing values  
      m_statusMonitor.ServerListening = m_rtServer.IsListening;
      // Client and monitor counts are read live from the server on each publish.
      m_statusMonitor.ClientCount = m_rtServer.ClientCount;
      m_statusMonitor.TimedOutClients = m_timedOutClientCount;
      m_statusMonitor.BadClients = m_badClientCount;
      m_statusMonitor.MonitorCount = m_rtServer.MonitorCount;

      // Received Msgs displayed in server stats
      m_statusMonitor.ReceivedLogin = m_messagesReceivedByType[(int)RTStream.ClientMsgType.Login];
      m_statusMonitor.ReceivedWatchDog = m_messagesReceivedByType[(int)RTStream.ClientMsgType.WatchDog];
      m_statusMonitor.ReceivedDeviceCtrl = m_messagesReceivedByType[(int)RTStream.ClientMsgType.DeviceCtrl];
      m_statusMonitor.ReceivedMonitor = m_messagesReceivedByType[(int)RTStream.ClientMsgType.Monitor];
      m_statusMonitor.ReceivedResetDataLink = m_messagesReceivedByType[(int)RTStream.ClientMsgType.ResetDataLink];
      m_statusMonitor.ReceivedClearAlarm = m_messagesReceivedByType[(int)RTStream.ClientMsgType.ClearAlarms];
      m_statusMonitor.SentSrvrConnect = m_messagesSentByType[(int)RTStream.SrvrMsgType.SrvrConnect];
      m_statusMonitor.SentAck = m_messagesSentByType[(int)RTStream.SrvrMsgType.Ack];
      m_statusMonitor.SentWatchDog = m_messagesSentByType[(int)RTStream.SrvrMsgType.WatchDog];
      m_statusMonitor.SentAlarm = m_messagesSentByType[(int)RTStream.SrvrMsgType.Alarm];
      m_statusMonitor.SentQNowStats = m_messagesSentByType[(int)RTStream.SrvrMsgType.QNowStats];
      m_statusMonitor.SentQByPeriodStats = m_messagesSentByType[(int)RTStream.SrvrMsgType.QByPeriodStats];

      m_statusMonitor.SentQTotalStats = m_messagesSentByType[(int)RTStream.SrvrMsgType.QTotalStats];
      m_statusMonitor.SentAgentStats = m_messagesSentByType[(int)RTStream.SrvrMsgType.AgentStats];
      m_statusMonitor.SentAgentShiftStats = m_messagesSentByType[(int)RTStream.SrvrMsgType.AgentShiftStats];
      m_statusMonitor.SentReplayStatus = m_messagesSentByType[(int)RTStream.SrvrMsgType.ReplayStatus];
      m_statusMonitor.SentQGroupNowStats = m_messagesSentByType[(int)RTStream.SrvrMsgType.QGroupNowStats];
      m_statusMonitor.SentQGroupTotalStats = m_messagesSentByType[(int)RTStream.SrvrMsgType.QGroupTotalStats];

      m_statusMonitor.SentExtnStats = m_messagesSentByType[(int)RTStream.SrvrMsgType.ExtnStats];
      m_statusMonitor.SentEmployeeStats = m_messagesSentByType[(int)RTStream.SrvrMsgType.EmployeeStats];
      m_statusMonitor.SentPBXTime = m_messagesSentByType[(int)RTStream.SrvrMsgType.PBXTime];
      m_statusMonitor.SentStreamStats = m_messagesSentByType[(int)RTStream.SrvrMsgType.StreamStats];


      // show cumulative stats since server start and outstanding stats this cycle
      m_statusMonitor.BytesSent = m_bytesSent += m_bytesSentThisCycle;
      m_statusMonitor.BytesReceived = m_bytesReceived += m_bytesReceivedThisCycle;
      m_statusMonitor.MessagesSent = m_messagesSent += m_messagesSentThisCycle;
      m_statusMonitor.MessagesReceived = m_messagesReceived += m_messagesReceivedThisCycle;

      // Measured from the previous publish, so this is the real cycle length, which can be longer
      // than the tick length when Pulse is called late.
      float secondsElapsedSinceLastCalc = (float)(DateTime.Now - m_dtLastUpdate).TotalSeconds;

      // Guards the division. For example, 50,000 bytes sent over 5.0 seconds gives 10,000 bytes
      // per second. Dividing a long by a float gives a float, so the rates keep their fractions.
      if (secondsElapsedSinceLastCalc > 0)
      {
        m_statusMonitor.BytesSentPerSecond = m_bytesSentThisCycle / secondsElapsedSinceLastCalc;
        m_statusMonitor.BytesReceivedPerSecond = m_bytesReceivedThisCycle / secondsElapsedSinceLastCalc;
        m_statusMonitor.MessagesSentPerSecond = m_messagesSentThisCycle / secondsElapsedSinceLastCalc;
        m_statusMonitor.MessagesReceivedPerSecond = m_messagesReceivedThisCycle / secondsElapsedSinceLastCalc;
      }
      else
      {
        m_statusMonitor.BytesSentPerSecond = 0;
        m_statusMonitor.BytesReceivedPerSecond = 0;
        m_statusMonitor.MessagesSentPerSecond = 0;
        m_statusMonitor.MessagesReceivedPerSecond = 0;
      }

      // Pool counters are read from the pool each time and published as they stand.
      m_statusMonitor.MessagePoolCreatedCount = m_monitorMessagePool.MetricsCreatedCount;
      m_statusMonitor.MessagePoolFlushedCount = m_monitorMessagePool.MetricsFlushedCount;
      m_statusMonitor.MessagePoolFoundInFreshCount = m_monitorMessagePool.MetricsFoundInFreshCount;
      m_statusMonitor.MessagePoolFoundInStaleCount = m_monitorMessagePool.MetricsFoundInStaleCount;

      // Stamps both the monitor's time and the start of the next cycle. Pulse sets m_dtLastUpdate
      // again right after Reset.
      m_statusMonitor.LastUpdateTime = m_dtLastUpdate = DateTime.Now;
    }

    /// <summary>
    /// Clears only the per-cycle counters. Running totals, the arrays per type and the client
    /// counts are left alone.
    /// </summary>
    protected void Reset()
    {
      m_bytesReceivedThisCycle = 0;
      m_bytesSentThisCycle = 0;
      m_messagesSentThisCycle = 0;
      m_messagesReceivedThisCycle = 0;

    }
    /// <summary>
    /// Pulse and Update touch nothing unless there is both a positive tick length and a status
    /// monitor.
    /// </summary>
    protected bool IsValid
    {
      get
      {
        return (m_instrumentationTickLength > 0 && m_statusMonitor != null);
      }
    }

  }
}
