// Stand-in for the Impact 360 real-time interface: the BPFX server it talks to is not here. Each call
// is kept as a log line, and the log event handed to Init is signalled so that the caller pops it.
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace jaltaRen.WFM.Controller.Impact360.RealTimeInterface
{
    public struct PF_LOGSTRING
    {
        public string m_strLog;
    }

    public static class Impact360RealtimeInterface
    {
        private static readonly Queue<string> mLogs = new Queue<string>();
        private static EventWaitHandle mLogEvent;

        public static void Init(int argc, string[] argv, string server, string port, string desc, int configEventHandle, int shutdownEventHandle, int logEventHandle)
        {
            mLogEvent = new EventWaitHandle(false, EventResetMode.AutoReset) { SafeWaitHandle = new SafeWaitHandle(new IntPtr(logEventHandle), false) };
            Log(string.Format("Init {0}:{1} ({2}), {3} argument(s)", server, port, desc, argc));
        }

        public static void Terminate()
        {
            Log("Terminate");
        }

        public static void LinkStatus(bool up)
        {
            Log("LinkStatus " + (up ? "up" : "down"));
        }

        public static void ACDStatus(int nodeId, bool up)
        {
            Log(string.Format("ACDStatus media {0} {1}", nodeId, up ? "up" : "down"));
        }

        public static void SendEvent(string agentId, string extension, string loginId, string mediaId, string state, string reasonCode, string workMode, string channel, string data, bool isLoggedIn)
        {
            Log(string.Format("SendEvent agent {0}, extension {1}, media {2}, state {3}, reason {4}, channel {5}", agentId, extension, mediaId, state, reasonCode, channel));
        }

        public static bool PopLog(ref PF_LOGSTRING logString)
        {
            lock (mLogs)
            {
                if (mLogs.Count == 0)
                    return false;
                logString.m_strLog = mLogs.Dequeue();
                return true;
            }
        }

        private static void Log(string line)
        {
            lock (mLogs)
                mLogs.Enqueue(line);
            if (mLogEvent != null)
                mLogEvent.Set();
        }
    }
}
