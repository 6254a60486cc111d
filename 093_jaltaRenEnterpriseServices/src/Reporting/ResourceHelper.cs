/*
 * Looks up localized text by key from one resource set embedded in the executing assembly, through
 * a static manager built once.
 */
using System.Reflection;
using System.Resources;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
    public sealed class ResourceHelper
    {
        private static ResourceManager resManager;

        static ResourceHelper()
        {
            resManager = new ResourceManager("jaltaRen.EnterpriseServices.Reporting.Resources.strings", Assembly.GetExecutingAssembly());
        }

        public static string GetString(object id)
        {
            // The key is the id's ToString result, so a null id throws here.
            return resManager.GetString(id.ToString());
        }

    }
}
