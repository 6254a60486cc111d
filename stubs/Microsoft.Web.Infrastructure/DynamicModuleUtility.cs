// Stand-in for Microsoft.Web.Infrastructure: registers an HTTP module while the application
// starts, handing on to System.Web's own HttpApplication.RegisterModule.
using System;
using System.Web;

namespace Microsoft.Web.Infrastructure.DynamicModuleHelper
{
    public static class DynamicModuleUtility
    {
        public static void RegisterModule(Type moduleType)
        {
            HttpApplication.RegisterModule(moduleType);
        }
    }
}
