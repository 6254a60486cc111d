using System;
using System.Collections.Generic;
using Xunit;
using YourSiteExplorer.Plugins;
using YourSiteExplorer.Plugins.Attributes;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The explorer's plugin host starts a plugin after the plugins it depends on, stops the plugins
    // that depend on one before it, and refuses plugins whose dependencies are missing or circular.
    public class PluginHostingEngineTests
    {
        private static readonly List<string> Events = new List<string>();

        public class Recording : PluginBase
        {
            public Recording()
            {
                Start += (s, e) => Events.Add("start " + GetType().Name);
                Stop += (s, e) => Events.Add("stop " + GetType().Name);
            }
        }

        public class Storage : Recording { }

        [PluginDependency(typeof(Storage))]
        public class Reports : Recording { }

        [PluginDependency(typeof(Storage))]
        public class Missing : Recording { }

        [PluginDependency(typeof(Second))]
        public class First : Recording { }

        [PluginDependency(typeof(First))]
        public class Second : Recording { }

        [PluginDependency(typeof(Storage))]
        [PluginDependency(typeof(LoopB))]
        public class LoopA : Recording { }

        [PluginDependency(typeof(Storage))]
        [PluginDependency(typeof(LoopA))]
        public class LoopB : Recording { }

        private static PluginDescriptor Describe<T>() where T : IPlugin, new()
        {
            return new PluginDescriptor(typeof(T), new T());
        }

        private static List<PluginDescriptor> Load(params PluginDescriptor[] descriptors)
        {
            Events.Clear();
            PluginHostingEngine.Instance.PluginDescriptors = new List<PluginDescriptor>(descriptors);
            return PluginHostingEngine.Instance.PluginDescriptors;
        }

        [Fact]
        public void StartingAPluginStartsItsDependencyFirstAndStoppingItsDependencyStopsItFirst()
        {
            var reports = Describe<Reports>();
            var storage = Describe<Storage>();
            Load(reports, storage);
            var started = new List<string>();
            PluginDescriptorEventHandler onStarted = (s, e) => started.Add(e.Descriptor.MetaData.Title);
            PluginHostingEngine.Instance.PluginStarted += onStarted;
            try
            {
                Assert.True(PluginHostingEngine.Start(reports, true, null));
            }
            finally
            {
                PluginHostingEngine.Instance.PluginStarted -= onStarted;
            }

            Assert.Equal(new[] { "start Storage", "start Reports" }, Events);
            Assert.Equal(new[] { typeof(Storage).FullName, typeof(Reports).FullName }, started);
            Assert.True(storage.IsStarted && reports.IsStarted);

            Events.Clear();
            Assert.True(PluginHostingEngine.Stop(storage, true, null));
            Assert.Equal(new[] { "stop Reports", "stop Storage" }, Events);
            Assert.False(storage.IsStarted || reports.IsStarted);
        }

        [Fact]
        public void APluginWhoseDependencyIsMissingIsNotStarted()
        {
            var missing = Describe<Missing>();
            Load(missing);

            Assert.True(missing.IsMissingDependency);
            Assert.False(PluginHostingEngine.Start(missing, true, null));
            Assert.Empty(Events);
        }

        [Fact]
        public void CircularlyDependentPluginsAreRefusedWithoutLooping()
        {
            var first = Describe<First>();
            var second = Describe<Second>();
            var reports = Describe<Reports>();
            Load(first, second, reports);

            Assert.True(first.IsCircularlyDependent && second.IsCircularlyDependent);
            Assert.False(PluginHostingEngine.Start(first, true, null));
            Assert.False(PluginHostingEngine.Start(second, true, null));
            Assert.True(reports.IsMissingDependency);
            Assert.Empty(Events);
        }

        [Fact]
        public void StoppingAPluginWhoseDependentsDependOnEachOtherStopsIt()
        {
            var storage = Describe<Storage>();
            Load(storage, Describe<LoopA>(), Describe<LoopB>());
            Assert.True(PluginHostingEngine.Start(storage, true, null));

            Events.Clear();
            Assert.True(PluginHostingEngine.Stop(storage, true, null));
            Assert.Equal(new[] { "stop Storage" }, Events);
            Assert.False(storage.IsStarted);
        }
    }
}
