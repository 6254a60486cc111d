using System;
using static Ignite.Extensibility.UI.UniversalResources;

namespace Ignite.Extensibility.Enterprise
{
    /// <summary>
    /// A media type that sorts and groups by its name, for list columns.
    /// </summary>
    public class SystemMediaTypeComparable : IComparable
    {
        public SystemMediaTypeComparable(SystemMediaType mediaType)
        {
            MediaType = mediaType;
        }

        public SystemMediaType MediaType { get; private set; }

        public int CompareTo(object obj)
        {
            var other = obj as SystemMediaTypeComparable;
            return other == null ? 1 : string.Compare(ToString(), other.ToString(), StringComparison.CurrentCulture);
        }

        public override bool Equals(object obj)
        {
            var other = obj as SystemMediaTypeComparable;
            return other != null && other.MediaType == MediaType;
        }

        public override int GetHashCode()
        {
            return MediaType.GetHashCode();
        }

        public override string ToString()
        {
            return MediaType.ToString();
        }
    }
}
