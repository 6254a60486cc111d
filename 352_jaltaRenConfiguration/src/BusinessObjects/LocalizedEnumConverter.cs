/*
 * Enum type converter for T whose display texts come from the project's Resources resource
 * manager.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using jaltaRen.Common;

    internal class LocalizedEnumConverter<T> : ResourceEnumConverter
    {
        public LocalizedEnumConverter() : base(typeof(T), Resources.ResourceManager) { }
    }
}
