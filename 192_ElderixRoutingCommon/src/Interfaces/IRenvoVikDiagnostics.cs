/*
 * Declares a startable, stoppable diagnostics component exposing a RenvoVik proxy and a settable
 * availability flag.
 */
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace Elderix.Routing.Common.Interfaces
{
    public interface IRenvoVikDiagnostics
    {
        bool IsRenvoVikAvailable { get; set; }

        void Start();

        void Stop();

        RenvoVikProxy Proxy { get; }
    }
}
