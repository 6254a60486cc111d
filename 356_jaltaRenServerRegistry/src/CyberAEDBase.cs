/*
 * Prefixes each subclass's hive name with the CyberAED base key, which ends in a backslash so
 * names join directly.
 */
namespace jaltaRen.Server.Registry
{
    public abstract class CyberAEDBase : RegistryBase
    {
        protected const string S_REGBASE_CYBERAED = @"SOFTWARE\jaltaRen Software Inc\CyberAED\";

        public CyberAEDBase(string sProgramHive)
            : base(S_REGBASE_CYBERAED + sProgramHive)
        {
        }
    }
}
