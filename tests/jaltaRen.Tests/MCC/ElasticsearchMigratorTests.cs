using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using StorageService.ElasticsearchMigration;
using Xunit;

namespace jaltaRen.Tests.MCC
{
    // The migrator's Main as its users start it, with the storage path and site key that its test
    // fields give in place of the database (so no Enterprise login is needed). A migration itself
    // needs Elasticsearch, which is not on this machine.
    public class ElasticsearchMigratorTests
    {
        // Main holds a named mutex taken by the thread that first touched the class, so every
        // call runs on that one thread.
        static readonly BlockingCollection<Action> Calls = new BlockingCollection<Action>();

        static ElasticsearchMigratorTests()
        {
            new Thread(() => { foreach (var call in Calls.GetConsumingEnumerable()) call(); }) { IsBackground = true }.Start();
        }

        static int Run(params string[] args)
        {
            int result = 0;
            using (var done = new ManualResetEventSlim())
            {
                Calls.Add(() =>
                {
                    var type = typeof(ElasticsearchMigrator);
                    var flags = BindingFlags.Static | BindingFlags.NonPublic;
                    type.GetField("TestStoragePath", flags).SetValue(null, Storage);
                    type.GetField("TestSiteKey", flags).SetValue(null, (Guid?)Guid.NewGuid());
                    result = ElasticsearchMigrator.Main(args);
                    done.Set();
                });
                done.Wait();
            }
            return result;
        }

        static readonly string Storage = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "esmigrator-" + Guid.NewGuid())).FullName;

        [Fact]
        public void WrongArgumentsGetTheirOwnCodes()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Storage, "args")).FullName;

            Assert.Equal(-3, Run());
            Assert.Equal(-6, Run("/x"));
            Assert.Equal(-3, Run("/r", "extra"));
            Assert.Equal(-11, Run("/d", Path.Combine(Storage, "missing"), "/f", "a@example.com", "/t", "b@example.com"));
            Assert.Equal(-3, Run("/d", folder, "/t", "b@example.com"));
            Assert.Equal(-10, Run("/d", folder, "/f", "not-an-address", "/t", "b@example.com"));
            Assert.Equal(-12, Run("/d", folder, "/f", "/t", "b@example.com"));
            Assert.Equal(-17, Run("/d", folder, "/f", "a@example.com", "/t", "b@example.com", "/e", "NoSuchFolder"));
        }
    }
}
