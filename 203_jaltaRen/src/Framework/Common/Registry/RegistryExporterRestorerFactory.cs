/*
 * Factory whose Create returns a new RegistryExporterRestorer on every call.
 */
namespace jaltaRen.Framework.Common.Registry
{
    public class RegistryExporterRestorerFactory : IRegistryExporterRestorerFactory
    {
        public IRegistryExporterRestorer Create()
        {
            return new RegistryExporterRestorer();
        }
    }
}
