// Stand-in for FreeSWITCH mod_managed (plugin interfaces, API contexts, Log). A plain stand-in for
// the switch that hosts the plugins: a host, or a test, creates the contexts and calls the plugin;
// the API stream collects what the plugin writes, and the switch log goes to standard error.
using System;
using System.Text;

namespace FreeSWITCH
{
    public enum LogLevel { Console = 0, Alert = 1, Critical = 2, Error = 3, Warning = 4, Notice = 5, Info = 6, Debug = 7 }

    public static class Log
    {
        public static void WriteLine(LogLevel level, string message)
        {
            Console.Error.WriteLine("[{0}] {1}", level.ToString().ToUpperInvariant(), message);
        }

        public static void WriteLine(LogLevel level, string format, params object[] args)
        {
            WriteLine(level, string.Format(format, args));
        }
    }

    public interface ILoadNotificationPlugin
    {
        bool Load();
    }

    public interface IApiPlugin
    {
        void Execute(ApiContext context);
        void ExecuteBackground(ApiBackgroundContext context);
    }

    public class ApiContext
    {
        public ApiContext(string arguments) : this(arguments, new Native.Stream()) { }

        public ApiContext(string arguments, Native.Stream stream) { Arguments = arguments; Stream = stream; }

        public string Arguments { get; private set; }
        public Native.Stream Stream { get; private set; }
    }

    public class ApiBackgroundContext
    {
        public ApiBackgroundContext(string arguments) { Arguments = arguments; }
        public string Arguments { get; private set; }
    }
}

namespace FreeSWITCH.Native
{
    /// <summary>The API reply stream: what the plugin writes is the command's answer.</summary>
    public class Stream
    {
        readonly StringBuilder text = new StringBuilder();

        public void Write(string data) { text.Append(data); }

        public string get_data() { return text.ToString(); }

        public override string ToString() { return text.ToString(); }
    }
}
