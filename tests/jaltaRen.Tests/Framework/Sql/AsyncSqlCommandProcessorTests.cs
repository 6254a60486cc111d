using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Transactions;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Sql;
using Xunit;

namespace jaltaRen.Tests.Framework.Sql
{
    /// <summary>
    /// The SQL writer service's job, per queued command: a command the database can't take stays on
    /// the queue to be tried again, and the SQL error is logged under the processor's exception token.
    /// </summary>
    public class AsyncSqlCommandProcessorTests
    {
        private sealed class CollectingMedium : ILoggerMedium
        {
            public readonly ConcurrentQueue<Event> Events = new ConcurrentQueue<Event>();
            public string Name { get { return "collecting"; } }
            public Level LogLevel { get; set; }
            public bool LogEvent(Event eventToLog) { Events.Enqueue(eventToLog); return true; }
            public Event[] GetEvents() { return Events.ToArray(); }
            public Event[] GetEvents(object filter) { return Events.ToArray(); }
        }

        private sealed class Processor : AsyncSqlCommandProcessor
        {
            public Processor(string connectionString) : base("sqlwriter_test", connectionString) { }
            public bool Process(string sql) { string fixedSql; return ProcessMessage(sql, out fixedSql); }
        }

        static AsyncSqlCommandProcessorTests()
        {
            // As the program's log file is: events no token matches go to a default medium; without one
            // each circles on the logger's queue with a second's pause, which holds up this test's event.
            Logger.Detailed.AddLoggerMedium(Level.Trace, new CollectingMedium(), string.Empty);
        }

        [Fact]
        public void A_command_the_database_cannot_take_stays_queued_and_is_logged_under_the_exception_token()
        {
            string token = "Tests." + Guid.NewGuid().ToString("N");
            var medium = new CollectingMedium();
            var level = Logger.Detailed.LoggingLevel;
            Logger.Detailed.LoggingLevel = Level.Trace;
            Logger.Detailed.AddLoggerMedium(Level.Trace, medium, token);
            try
            {
                // nothing listens on port 1 of this machine
                var processor = new Processor("Data Source=127.0.0.1,1;Initial Catalog=ZENVAFENData;User ID=sa;Password=x;Connect Timeout=2")
                {
                    LoggingExceptionToken = new Token(token)
                };

                // its own transaction, whatever ambient one an earlier test on this thread left
                using (new TransactionScope(TransactionScopeOption.Suppress))
                    Assert.False(processor.Process("UPDATE tblQueue SET Name = 'x'"));
                // the logger hands events to its mediums on its own queue thread
                Func<Event, bool> logged = e => e.Message.Contains("Database Unavailable") && e.Message.Contains("sqlwriter_test");
                for (int i = 0; i < 600 && !medium.Events.Any(logged); i++)
                    Thread.Sleep(50);
                Assert.Contains(medium.Events, e => logged(e));
            }
            finally
            {
                Logger.Detailed.RemoveLoggingMedium(token);
                Logger.Detailed.LoggingLevel = level;
            }
        }
    }
}
