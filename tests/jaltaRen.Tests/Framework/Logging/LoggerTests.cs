using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Core;
using Xunit;

namespace jaltaRen.Tests.Framework.Logging
{
    /// <summary>
    /// The rules of the static Logger that jobs log through: the logger's level, each medium's
    /// level, routing by token prefix, and redirects set up at run time.
    /// </summary>
    public class LoggerTests
    {
        private sealed class CollectingMedium : ILoggerMedium
        {
            public readonly ConcurrentQueue<Event> Events = new ConcurrentQueue<Event>();
            public string Name { get { return "collecting"; } }
            public Level LogLevel { get; set; }
            public bool LogEvent(Event eventToLog) { Events.Enqueue(eventToLog); return true; }
            public Event[] GetEvents() { return Events.ToArray(); }
            public Event[] GetEvents(object filter) { return Events.ToArray(); }
            public bool Has(string message) { return Events.Any(e => e.Message == message); }
        }

        private static readonly CollectingMedium sDefaultMedium = new CollectingMedium();

        static LoggerTests()
        {
            // Events no token matches go to the default mediums; without one they would circle
            // on the queue.
            Logger.Detailed.AddLoggerMedium(Level.Trace, sDefaultMedium, string.Empty);
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        private static string NewToken()
        {
            return "Tests." + Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void EventsAboveTheLoggerLevelAreDropped_AndEachMediumFiltersByItsOwnLevel()
        {
            string token = NewToken();
            var medium = new CollectingMedium();
            Logger.Detailed.LoggingLevel = Level.Info;
            Logger.Detailed.AddLoggerMedium(Level.Warning, medium, token);
            try
            {
                Logger.Log(Level.Verbose, new Token(token), "verbose");
                Logger.Log(Level.Info, new Token(token), "info");
                Logger.Log(Level.Error, new Token(token), "error {0}", 42);

                Assert.True(WaitFor(() => medium.Has("error 42")));
                Assert.False(medium.Has("verbose"));
                Assert.False(medium.Has("info"));
                Assert.False(Logger.ShouldLog(Level.Verbose));
            }
            finally
            {
                Logger.Detailed.RemoveLoggingMedium(token);
            }
        }

        [Fact]
        public void TheBusLogKeepsTheMessageBesideTheException()
        {
            Logger.Detailed.LoggingLevel = Level.Trace;
            new jaltaRen.MassTransit.quareRa.Logging.PFLog().Error("bus send failed", new InvalidOperationException("queue gone"));

            Assert.True(WaitFor(() => sDefaultMedium.Events.Any(e => e.Message.Contains("bus send failed") && e.Message.Contains("queue gone"))));
        }

        [Fact]
        public void EventsGoToTheMediumsOfTheirTokenPrefix_OthersToTheDefault()
        {
            string token = NewToken();
            var medium = new CollectingMedium();
            Logger.Detailed.LoggingLevel = Level.Trace;
            Logger.Detailed.AddLoggerMedium(Level.Trace, medium, token);
            try
            {
                Logger.Log(Level.Info, new Token(NewToken()), "elsewhere");
                Logger.Log(Level.Info, new Token(token + ".Child"), "child");

                Assert.True(WaitFor(() => medium.Has("child")));
                Assert.False(medium.Has("elsewhere"));
                Assert.True(sDefaultMedium.Has("elsewhere"));
                Assert.False(sDefaultMedium.Has("child"));
            }
            finally
            {
                Logger.Detailed.RemoveLoggingMedium(token);
            }
        }

        [Fact]
        public void RuntimeRedirectWritesTheTokensEventsToItsFile_UntilRemoved()
        {
            string token = NewToken();
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), token, "redirect.log"));
            Logger.Detailed.LoggingLevel = Level.Trace;
            Logger.RuntimeRedirects.SetupRedirects(file, token);
            try
            {
                // WARN is another name of Warning; the file shows the level's one name.
                Logger.Log(Level.WARN, new Token(token), "redirected");
                Assert.True(WaitFor(() => ReadShared(file).Contains("redirected")));
                Assert.Contains(ReadShared(file).Split('\n'), line => line.StartsWith("Warning") && line.Contains("redirected"));
                Assert.False(sDefaultMedium.Has("redirected"));

                Logger.RuntimeRedirects.RemoveRedirects(token);
                Logger.Log(Level.Error, new Token(token), "after removal");
                Assert.True(WaitFor(() => sDefaultMedium.Has("after removal")));
                Assert.DoesNotContain("after removal", ReadShared(file));
            }
            finally
            {
                Logger.RuntimeRedirects.RemoveRedirects(token);
                Directory.Delete(file.DirectoryName, true);
            }
        }

        [Fact]
        public void StandardLoggingWritesToTheProcessLogFileInTheGivenFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), NewToken());
            try
            {
                Logger.Detailed.SetupStandardLogging(folder, "Job.log");
                Logger.Log(Level.Warning, "standard {0}", "line");

                FileInfo file = new DirectoryInfo(folder).GetFiles("Job*.log").Single();
                Assert.True(WaitFor(() => ReadShared(file).Contains("standard line")));
                Assert.Equal(Level.Info, Logger.Detailed.LoggingLevel);
            }
            finally
            {
                Logger.Detailed.RemoveLoggingMedium(string.Empty);
                Logger.Detailed.AddLoggerMedium(Level.Trace, sDefaultMedium, string.Empty);
            }
        }

        [Fact]
        public void SystemMessagePastItsThresholdIsSuspended_AndItsEventStaysOutOfTheEventViewer()
        {
            string code = NewToken();
            ZenvafenSystemMessage message = null;
            for (int i = 0; i < 3; i++)
            {
                message = new ZenvafenSystemMessage(code, "description", "", Level.Error, 2, TimeSpan.FromHours(1));
                Assert.Equal(i == 2, message.IsSuspended);
            }

            var aEvent = new Event(DateTime.Now, (int)Level.Error, code, "{0}", new ZenvafenSystemException(message));
            aEvent.Evaluate();
            Assert.False(aEvent.LogToEventViewer);
        }

        private static string ReadShared(FileInfo file)
        {
            if (!File.Exists(file.FullName))
                return string.Empty;
            using (var stream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }
    }
}
