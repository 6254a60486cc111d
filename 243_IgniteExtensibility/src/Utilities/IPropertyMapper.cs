namespace Ignite.Extensibility.Utilities
{
    /// <summary>
    /// Provide property mapping capabilities.
    /// </summary>
    public interface IPropertyMapper
    {
        /// <summary>
        /// Convert a soucre property name to a result
        /// </summary>
        /// <param name="sourceName">Name of source</param>
        /// <returns>Result property name</returns>
        string GetMappedProperty(string sourceName);
    }
}
