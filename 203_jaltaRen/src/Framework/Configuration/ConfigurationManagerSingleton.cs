/*
 * Holds one process-wide PFConfigurationManager, created by the static constructor on first
 * access. Because the default constructor is used, file watching starts disabled.
 */
namespace jaltaRen.Framework.Configuration
{
    public sealed class ConfigurationManagerSingleton
    {
        static readonly PFConfigurationManager m_instance;

        static ConfigurationManagerSingleton()
        {
            m_instance = new PFConfigurationManager();
        }

        public static PFConfigurationManager GetInstance
        {
            get { return m_instance; }
        }
    }
}
