/*
 * Supplies the classifiers that alarm data sources report on. It offers either a fixed list copied
 * at construction, or one classifier per registered service joined with this machine's name. The
 * service names sit in a static list shared by every RegisteredServicesClassifierSource, so
 * SetRegisteredServices must run first; until then the known classifiers are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.ServerAgent.ServiceMonitoring;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    internal class ConstantClassiferSource : IClassifierSource
    {
        private readonly IList<string> mClassifiers;

        public ConstantClassiferSource(IEnumerable<string> aClassifiers)
        {
            mClassifiers = aClassifiers.ToList();
        }

        public IEnumerable<string> GetKnownClassifiers()
        {
            return mClassifiers;
        }
    }

    internal class RegisteredServicesClassifierSource : IClassifierSource
    {
        private static List<string> mRegisteredServiceNames = new List<string>();

        public IEnumerable<string> GetKnownClassifiers()
        {
            // Select reads the list as it stands at this call, so a later SetRegisteredServices
            // does not change a sequence already returned.
            return mRegisteredServiceNames.Select(aServiceProcessName => AlarmUtil.JoinClassifiers(Environment.MachineName, aServiceProcessName));
        }

        public static void SetRegisteredServices(IEnumerable<IServiceController> aControllers)
        {
            mRegisteredServiceNames = aControllers.Select(aController => aController.ServiceName).ToList();
        }
    }
}
