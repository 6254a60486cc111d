/*
 * Holds one client's traffic counters for the current cycle: bytes and messages in each direction,
 * plus message counts per type. Callers add to the counters through the properties. Reset returns
 * every counter to zero and keeps the same array instances.
 */
using System;

namespace jaltaRen.RTServer
{
  internal class RTClientMetrics
  {
    protected long m_bytesSentThisCycle;
    protected long m_bytesReceivedThisCycle;
    protected long m_messagesSentThisCycle;
    protected long m_messagesReceivedThisCycle;

    /// <summary>
    /// Sent counts are indexed by the integer value of SrvrMsgType and received counts by
    /// ClientMsgType, so the two arrays can differ in length.
    /// </summary>
    protected long[] m_messagesSentByType;
    protected long[] m_messagesReceivedByType;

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

    public long[] MessagesSentByTypeThisCycle
    {
      get
      {
        return m_messagesSentByType;
      }
      set
      {
        // Replacing an array changes which instance Reset clears. Reset needs both arrays to be
        // non-null, because Array.Clear throws on null.
        m_messagesSentByType = value;
      }
    }

    public long[] MessagesReceivedByTypeThisCycle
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

    public void Reset()
    {
      m_bytesSentThisCycle = 0;
      m_bytesReceivedThisCycle = 0;
      m_messagesSentThisCycle = 0;
      m_messagesReceivedThisCycle = 0;

      // Array.Clear zeroes in place, so a reference already taken from a getter now sees zeros
      // rather than a stale copy.
      Array.Clear(m_messagesSentByType, 0, m_messagesSentByType.Length);
      Array.Clear(m_messagesReceivedByType, 0, m_messagesReceivedByType.Length);
    }

    public RTClientMetrics()
    {
      m_bytesSentThisCycle = 0;
      m_bytesReceivedThisCycle = 0;
      m_messagesSentThisCycle = 0;
      m_messagesReceivedThisCycle = 0;

      // Sized from Max so any message type value cast to int is a valid index; adding
      // a type before that member grows the arrays automatically.
      m_messagesSentByType = new long[(int)RTStream.SrvrMsgType.Max];
      m_messagesReceivedByType = new long[(int)RTStream.ClientMsgType.Max];
    }
  }
}
