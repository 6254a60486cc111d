// Stand-in for Rebex's logging types (LogLevel, ILogWriter, LogWriterBase): a client hands its
// session log lines to the writer, which passes those at or above its level to WriteMessage.
using System;

namespace Rebex
{
    public enum LogLevel { Verbose = 0, Debug = 10, Info = 20, Error = 30, Off = 100 }

    public interface ILogWriter
    {
        LogLevel Level { get; set; }
        void Write(LogLevel level, Type objectType, int objectId, string area, string message);
    }

    public abstract class LogWriterBase : ILogWriter, IDisposable
    {
        bool closed;

        public LogLevel Level { get; set; }

        protected virtual bool IsClosed { get { return closed; } }

        public virtual void Close() { closed = true; }

        public void Dispose() { Close(); }

        public virtual void Write(LogLevel level, Type objectType, int objectId, string area, string message)
        {
            if (level < Level || IsClosed) return;
            WriteMessage(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}({3}) {4}: {5}",
                DateTime.Now, level, objectType == null ? "" : objectType.Name, objectId, area, message));
        }

        protected abstract void WriteMessage(string message);
    }
}
