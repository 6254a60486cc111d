/*
 * Creates IServiceController wrappers by name: Create, TryCreate with an out result, or all
 * services whose names contain a segment.
 */
using System.Collections.Generic;

namespace jaltaRen.Framework.Common.ServiceMonitoring
{
    public interface IServiceControllerFactory
    {
        IServiceController Create(string aServiceName);
        bool TryCreate(string aServiceName, out IServiceController aServiceController);
        List<IServiceController> GetServiceControllersForServicesThatContains(string serviceNameSegment);
    }
}
