/*
 * Factory that supplies an IRegistryExporterRestorer through Create.
 */
namespace jaltaRen.Framework.Common.Registry
{
    public interface IRegistryExporterRestorerFactory
    {
        IRegistryExporterRestorer Create();
    }
}
