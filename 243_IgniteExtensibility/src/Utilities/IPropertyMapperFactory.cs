namespace Ignite.Extensibility.Utilities
{
    /// <summary>
    /// Used to create IPropertyMapper for specific class type.
    /// </summary>
    public interface IPropertyMapperFactory
    {
        /// <summary>
        /// Get thr property mapper registered for the specific class type.
        /// </summary>
        /// <param name="forClassType"></param>
        /// <returns></returns>
        IPropertyMapper GetMapper(string forClassType);
    }
}
