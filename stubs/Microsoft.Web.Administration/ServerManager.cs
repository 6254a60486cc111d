// Stand-in for Microsoft.Web.Administration. A plain stand-in for IIS, a host program that is not
// on this machine: the server holds the sites, pools and configuration sections that code adds in
// this process (none at the start), pools change state when started, stopped or recycled, and
// CommitChanges has no IIS to write to.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Web.Administration
{
    public enum ObjectState { Starting = 0, Started = 1, Stopping = 2, Stopped = 3, Unknown = 4 }

    public enum ManagedPipelineMode { Integrated = 0, Classic = 1 }

    public enum ProcessModelIdentityType { LocalSystem = 0, LocalService = 1, NetworkService = 2, SpecificUser = 3, ApplicationPoolIdentity = 4 }

    public enum StartMode { OnDemand = 0, AlwaysRunning = 1 }

    public class NamedCollection<T> : Collection<T> where T : class
    {
        readonly Func<T, string> nameOf;
        internal NamedCollection(Func<T, string> nameOf) { this.nameOf = nameOf; }
        public T this[string name] { get { return this.FirstOrDefault(i => string.Equals(nameOf(i), name, StringComparison.OrdinalIgnoreCase)); } }
    }

    public class ApplicationPoolProcessModel
    {
        public ProcessModelIdentityType IdentityType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class ApplicationPoolPeriodicRestart
    {
        public TimeSpan Time { get; set; }
    }

    public class ApplicationPoolRecycling
    {
        public ApplicationPoolRecycling() { PeriodicRestart = new ApplicationPoolPeriodicRestart(); }
        public ApplicationPoolPeriodicRestart PeriodicRestart { get; private set; }
    }

    public class ApplicationPool
    {
        public ApplicationPool(string name) { Name = name; State = ObjectState.Stopped; ProcessModel = new ApplicationPoolProcessModel(); Recycling = new ApplicationPoolRecycling(); ManagedRuntimeVersion = "v4.0"; }
        public ApplicationPoolRecycling Recycling { get; private set; }
        public string Name { get; set; }
        public bool AutoStart { get; set; }
        public bool Enable32BitAppOnWin64 { get; set; }
        public string ManagedRuntimeVersion { get; set; }
        public ManagedPipelineMode ManagedPipelineMode { get; set; }
        public StartMode StartMode { get; set; }
        public ApplicationPoolProcessModel ProcessModel { get; private set; }
        public ObjectState State { get; private set; }
        public ObjectState Start() { return State = ObjectState.Started; }
        public ObjectState Stop() { return State = ObjectState.Stopped; }
        public ObjectState Recycle() { return State = ObjectState.Started; }
    }

    public class ApplicationPoolCollection : NamedCollection<ApplicationPool>
    {
        public ApplicationPoolCollection() : base(p => p.Name) { }
        public ApplicationPool Add(string name) { var p = new ApplicationPool(name); Add(p); return p; }
    }

    public class VirtualDirectory
    {
        public string Path { get; set; }
        public string PhysicalPath { get; set; }
    }

    public class Application : ConfigurationElement
    {
        public Application() { VirtualDirectories = new NamedCollection<VirtualDirectory>(v => v.Path); }
        public string Path { get; set; }
        public string ApplicationPoolName { get; set; }
        public NamedCollection<VirtualDirectory> VirtualDirectories { get; private set; }
    }

    public class ApplicationCollection : NamedCollection<Application>
    {
        public ApplicationCollection() : base(a => a.Path) { }

        public Application Add(string path, string physicalPath)
        {
            var a = new Application { Path = path };
            a.VirtualDirectories.Add(new VirtualDirectory { Path = "/", PhysicalPath = physicalPath });
            Add(a);
            return a;
        }
    }

    public class Site
    {
        public Site(string name) { Name = name; Applications = new ApplicationCollection(); State = ObjectState.Started; }
        public string Name { get; set; }
        public long Id { get; set; }
        public ObjectState State { get; private set; }
        public ApplicationCollection Applications { get; private set; }
    }

    public class SiteCollection : NamedCollection<Site>
    {
        public SiteCollection() : base(s => s.Name) { }
    }

    public class ConfigurationElement
    {
        readonly Dictionary<string, object> attributes = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string attributeName]
        {
            get { object v; return attributes.TryGetValue(attributeName, out v) ? v : null; }
            set { attributes[attributeName] = value; }
        }

        public object GetAttributeValue(string attributeName) { return this[attributeName]; }

        public void SetAttributeValue(string attributeName, object value) { this[attributeName] = value; }
    }

    public class ConfigurationElementCollection : Collection<ConfigurationElement>
    {
        public ConfigurationElement CreateElement(string elementTagName) { return new ConfigurationElement(); }
    }

    public class ConfigurationSection : ConfigurationElement
    {
        readonly ConfigurationElementCollection collection = new ConfigurationElementCollection();
        public ConfigurationElementCollection GetCollection() { return collection; }
    }

    public class Configuration
    {
        readonly Dictionary<string, ConfigurationSection> sections = new Dictionary<string, ConfigurationSection>(StringComparer.OrdinalIgnoreCase);

        public ConfigurationSection GetSection(string sectionPath)
        {
            ConfigurationSection s;
            if (!sections.TryGetValue(sectionPath, out s)) sections[sectionPath] = s = new ConfigurationSection();
            return s;
        }

        public ConfigurationSection GetSection(string sectionPath, string locationPath) { return GetSection(locationPath + "|" + sectionPath); }
    }

    public class ServerManager : IDisposable
    {
        readonly Configuration applicationHost = new Configuration();

        public ServerManager()
        {
            ApplicationPools = new ApplicationPoolCollection();
            Sites = new SiteCollection();
        }

        public ApplicationPoolCollection ApplicationPools { get; private set; }
        public SiteCollection Sites { get; private set; }

        public Configuration GetApplicationHostConfiguration() { return applicationHost; }

        public void CommitChanges() { }

        public void Dispose() { }
    }
}
