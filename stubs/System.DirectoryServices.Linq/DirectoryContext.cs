// Stand-in for LINQ to Active Directory (DirectoryContext, IEntrySet, EntryObject and the mapping
// attributes): an entry set searches the directory by System.DirectoryServices for the objects of
// its class, maps each entry's attributes onto the properties marked [DirectoryProperty], and is
// queried with LINQ over the entries read.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.DirectoryServices.Linq.Attributes;
using System.DirectoryServices.Linq.EntryObjects;

namespace System.DirectoryServices.Linq
{
    public interface IEntrySet<T> : IQueryable<T> where T : class { }

    public class DirectoryContext : IDisposable
    {
        readonly DirectoryEntry root;

        public DirectoryContext(string connectionString)
            : this(string.IsNullOrEmpty(connectionString) ? new DirectoryEntry() : new DirectoryEntry(connectionString)) { }

        public DirectoryContext(string connectionString, string username, string password)
            : this(new DirectoryEntry(connectionString, username, password)) { }

        public DirectoryContext(DirectoryEntry directoryEntry) { root = directoryEntry; }

        public DirectoryEntry RootEntry { get { return root; } }

        public IEntrySet<T> CreateEntrySet<T>() where T : class
        {
            return new EntrySet<T>(this);
        }

        public void Dispose() { root.Dispose(); }

        internal DirectoryEntry SearchRoot(Type type)
        {
            var attr = type.GetCustomAttribute<DirectoryTypeAttribute>();
            if (attr == null || string.IsNullOrEmpty(attr.SearchRoot)) return root;
            string path = root.Path;
            int slash = path.LastIndexOf('/');
            string parent = slash < 0 ? string.Empty : path.Substring(slash + 1);
            string prefix = slash < 0 ? "LDAP://" : path.Substring(0, slash + 1);
            return new DirectoryEntry(prefix + attr.SearchRoot + (parent.Length > 0 ? "," + parent : string.Empty), root.Username, null, root.AuthenticationType);
        }

        internal T Map<T>(DirectoryEntry entry) where T : class
        {
            T item = (T)Activator.CreateInstance(typeof(T), true);
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                var attr = p.GetCustomAttribute<DirectoryPropertyAttribute>();
                if (attr == null || !p.CanWrite) continue;
                PropertyValueCollection values = entry.Properties[attr.Name];
                if (values == null || values.Count == 0) continue;
                p.SetValue(item, Convert(values.Count > 1 && p.PropertyType.IsArray ? values.Cast<object>().ToArray() : values[0], p.PropertyType));
            }
            var entryObject = item as EntryObject;
            if (entryObject != null) entryObject.Attach(this, entry);
            return item;
        }

        static object Convert(object value, Type target)
        {
            Type t = Nullable.GetUnderlyingType(target) ?? target;
            if (value == null || t.IsInstanceOfType(value)) return value;
            if (t == typeof(Guid)) return value is byte[] ? new Guid((byte[])value) : new Guid(value.ToString());
            if (t == typeof(string)) return value.ToString();
            if (t == typeof(DateTime) && value is string)
                return DateTime.ParseExact(((string)value).Split('.')[0], "yyyyMMddHHmmss", Globalization.CultureInfo.InvariantCulture, Globalization.DateTimeStyles.AssumeUniversal);
            return System.Convert.ChangeType(value, t, Globalization.CultureInfo.InvariantCulture);
        }
    }

    internal class EntrySet<T> : IEntrySet<T> where T : class
    {
        readonly IQueryable<T> query;

        public EntrySet(DirectoryContext context)
        {
            query = new EnumerableQuery<T>(Read(context));
        }

        static IEnumerable<T> Read(DirectoryContext context)
        {
            var attr = typeof(T).GetCustomAttribute<DirectoryTypeAttribute>();
            string filter = "(objectClass=" + (attr == null ? typeof(T).Name : attr.Name) + ")";
            using (var searcher = new DirectorySearcher(context.SearchRoot(typeof(T)), filter) { PageSize = 500 })
            using (SearchResultCollection results = searcher.FindAll())
                foreach (SearchResult r in results)
                    yield return context.Map<T>(r.GetDirectoryEntry());
        }

        public Type ElementType { get { return typeof(T); } }
        public Expression Expression { get { return query.Expression; } }
        public IQueryProvider Provider { get { return query.Provider; } }
        public IEnumerator<T> GetEnumerator() { return query.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace System.DirectoryServices.Linq.EntryObjects
{
    using System.DirectoryServices.Linq.Attributes;

    /// <summary>The entries that an attribute of distinguished names (such as member) refers to.</summary>
    public class EntryCollection<T> : IEnumerable<T> where T : class
    {
        readonly IEnumerable<T> items;
        internal EntryCollection(IEnumerable<T> items) { this.items = items; }
        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RelationshipManager
    {
        readonly EntryObject owner;
        internal RelationshipManager(EntryObject owner) { this.owner = owner; }

        public EntryCollection<T> GetEntryCollection<T>(string propertyName) where T : class
        {
            PropertyInfo p = owner.GetType().GetProperty(propertyName);
            var attr = p == null ? null : p.GetCustomAttribute<EntryCollectionPropertyAttribute>();
            if (attr == null || owner.Entry == null) return new EntryCollection<T>(Enumerable.Empty<T>());
            DirectoryEntry entry = owner.Entry;
            DirectoryContext context = owner.Context;
            if (attr.MatchingRule == MatchingRuleType.IN_CHAIN)
            {
                var type = typeof(T).GetCustomAttribute<DirectoryTypeAttribute>();
                string filter = "(&(objectClass=" + (type == null ? typeof(T).Name : type.Name) + ")(" + attr.Name
                    + ":1.2.840.113556.1.4.1941:=" + entry.Properties["distinguishedName"].Value + "))";
                using (var searcher = new DirectorySearcher(context.RootEntry, filter) { PageSize = 500 })
                using (SearchResultCollection results = searcher.FindAll())
                    return new EntryCollection<T>(results.Cast<SearchResult>().Select(r => context.Map<T>(r.GetDirectoryEntry())).ToList());
            }
            string prefix = entry.Path.Substring(0, entry.Path.LastIndexOf('/') + 1);
            return new EntryCollection<T>(entry.Properties[attr.Name].Cast<object>()
                .Select(dn => context.Map<T>(new DirectoryEntry(prefix + dn, entry.Username, null, entry.AuthenticationType))).ToList());
        }
    }

    public abstract class EntryObject : INotifyPropertyChanged
    {
        protected EntryObject() { RelationshipManager = new RelationshipManager(this); }

        public event PropertyChangedEventHandler PropertyChanged;

        protected RelationshipManager RelationshipManager { get; private set; }

        internal DirectoryEntry Entry { get; private set; }
        internal DirectoryContext Context { get; private set; }

        internal void Attach(DirectoryContext context, DirectoryEntry entry) { Context = context; Entry = entry; }

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public abstract class UserEntryObject : EntryObject { }
}

namespace System.DirectoryServices.Linq.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DirectoryTypeAttribute : Attribute
    {
        public DirectoryTypeAttribute(string name) : this(name, null) { }
        public DirectoryTypeAttribute(string name, string searchRoot) { Name = name; SearchRoot = searchRoot; }
        public string Name { get; private set; }
        /// <summary>A relative distinguished name under the context's root, such as OU=Users.</summary>
        public string SearchRoot { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DirectoryPropertyAttribute : Attribute
    {
        public DirectoryPropertyAttribute(string name, bool isQueryable = false) { Name = name; IsQueryable = isQueryable; }
        public string Name { get; private set; }
        public bool IsQueryable { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class EntryCollectionPropertyAttribute : Attribute
    {
        public EntryCollectionPropertyAttribute(string name) { Name = name; }
        public string Name { get; private set; }
        /// <summary>IN_CHAIN follows nested membership (LDAP_MATCHING_RULE_IN_CHAIN).</summary>
        public MatchingRuleType MatchingRule { get; set; }
    }

    public enum MatchingRuleType
    {
        None,
        IN_CHAIN
    }
}
