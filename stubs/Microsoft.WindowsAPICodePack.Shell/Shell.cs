// Stand-in for the Windows API Code Pack shell objects and property system. The Windows shell
// (libraries, property handlers, the property schema) is not rebuilt: ShellLibrary reports
// support only on Windows 7 or later, a ShellObject opens an existing file but holds no shell
// properties, and a property description knows only its key.
using System;
using System.IO;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;

namespace Microsoft.WindowsAPICodePack.Shell
{
    /// <summary>Windows 7 shell libraries.</summary>
    public static class ShellLibrary
    {
        public static bool IsPlatformSupported { get { return CoreHelpers.RunningOnWin7; } }
    }

    /// <summary>An item of the shell namespace (a file or folder).</summary>
    public class ShellObject : IDisposable
    {
        private ShellObjectPropertyCollection m_properties;

        protected ShellObject(string parsingName)
        {
            ParsingName = parsingName;
        }

        public string ParsingName { get; private set; }
        public string Name { get { return Path.GetFileName(ParsingName.TrimEnd('\\', '/')); } }

        /// <summary>The item's shell properties: none are read by this stand-in.</summary>
        public ShellObjectPropertyCollection Properties
        {
            get { return m_properties ?? (m_properties = new ShellObjectPropertyCollection(this)); }
        }

        /// <summary>The file or folder at the path; one that does not exist raises ShellException.</summary>
        public static ShellObject FromParsingName(string parsingName)
        {
            if (string.IsNullOrEmpty(parsingName))
                throw new ArgumentNullException("parsingName");
            if (!File.Exists(parsingName) && !Directory.Exists(parsingName))
                throw new ShellException("The shell item " + parsingName + " does not exist.", new FileNotFoundException(parsingName));
            return new ShellObject(Path.GetFullPath(parsingName));
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>A shell operation failed.</summary>
    public class ShellException : Exception
    {
        public ShellException(string message) : base(message) { }
        public ShellException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>The properties of a shell item.</summary>
    public class ShellObjectPropertyCollection
    {
        private readonly ShellObject m_owner;

        internal ShellObjectPropertyCollection(ShellObject owner)
        {
            m_owner = owner;
        }

        /// <summary>The item's property for the key, or null: no Windows property handler reads the
        /// item here.</summary>
        public IShellProperty GetProperty(PropertyKey key)
        {
            return null;
        }
    }
}

namespace Microsoft.WindowsAPICodePack.Shell.PropertySystem
{
    /// <summary>Identifies a shell property: its format id and property id.</summary>
    public struct PropertyKey : IEquatable<PropertyKey>
    {
        public PropertyKey(Guid formatId, int propertyId)
        {
            FormatId = formatId;
            PropertyId = propertyId;
        }

        public PropertyKey(string formatId, int propertyId) : this(new Guid(formatId), propertyId) { }

        public Guid FormatId { get; private set; }
        public int PropertyId { get; private set; }

        public bool Equals(PropertyKey other) { return FormatId == other.FormatId && PropertyId == other.PropertyId; }
        public override bool Equals(object obj) { return obj is PropertyKey && Equals((PropertyKey)obj); }
        public override int GetHashCode() { return FormatId.GetHashCode() ^ PropertyId; }
        public override string ToString() { return FormatId.ToString("B") + ", " + PropertyId; }
        public static bool operator ==(PropertyKey a, PropertyKey b) { return a.Equals(b); }
        public static bool operator !=(PropertyKey a, PropertyKey b) { return !a.Equals(b); }
    }

    [Flags]
    public enum PropertyTypeOptions
    {
        None = 0,
        MultipleValues = 0x1,
        IsInnate = 0x2,
        CanGroupBy = 0x8,
        CanStackBy = 0x10,
        IsTreeProperty = 0x20,
        IncludeInFullTextQuery = 0x40,
        IsViewable = 0x80,
        IsQueryable = 0x100,
        CanBePurged = 0x200,
        IsSystemProperty = unchecked((int)0x80000000),
    }

    /// <summary>What the property schema says about a property.</summary>
    public class ShellPropertyDescription
    {
        internal ShellPropertyDescription(PropertyKey key)
        {
            PropertyKey = key;
        }

        public PropertyKey PropertyKey { get; private set; }
        /// <summary>The schema's name of the property: unknown here (no Windows schema), so null.</summary>
        public string CanonicalName { get { return null; } }
        public PropertyTypeOptions TypeFlags { get { return PropertyTypeOptions.None; } }
    }

    public static class SystemProperties
    {
        public static ShellPropertyDescription GetPropertyDescription(PropertyKey propertyKey)
        {
            return new ShellPropertyDescription(propertyKey);
        }
    }

    /// <summary>A property of a shell item.</summary>
    public interface IShellProperty
    {
        PropertyKey PropertyKey { get; }
        ShellPropertyDescription Description { get; }
        string CanonicalName { get; }
        object ValueAsObject { get; }
        Type ValueType { get; }
    }

    /// <summary>A property of a shell item with a value of type T.</summary>
    public class ShellProperty<T> : IShellProperty
    {
        public ShellProperty(PropertyKey key, T value)
        {
            PropertyKey = key;
            Value = value;
        }

        public PropertyKey PropertyKey { get; private set; }
        public ShellPropertyDescription Description { get { return SystemProperties.GetPropertyDescription(PropertyKey); } }
        public string CanonicalName { get { return Description.CanonicalName; } }
        public T Value { get; set; }
        public object ValueAsObject { get { return Value; } }
        public Type ValueType { get { return typeof(T); } }
    }
}

namespace Microsoft.WindowsAPICodePack.Shell.Interop
{
    /// <summary>HRESULT values the shell calls return.</summary>
    public enum HResult
    {
        Ok = 0,
        False = 1,
        InvalidArguments = unchecked((int)0x80070057),
        OutOfMemory = unchecked((int)0x8007000E),
        NoInterface = unchecked((int)0x80004002),
        Fail = unchecked((int)0x80004005),
    }
}
