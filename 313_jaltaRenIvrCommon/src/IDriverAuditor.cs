/*
 * Contract for a plugin that audits a registered driver through per-device auditors of type T,
 * which must derive from DriverAuditorDevice and have a parameterless constructor. Audit requests
 * carry the ID of their originating driver, and the timeout can be set.
 */
using System.Collections.Generic;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common
{
    public interface IDriverAuditor : IPlugin
    {
        List<string> ListDriverID { get; }

        bool Enabled { get; set; } 

        void Initialize();

        void Shutdown();

        void RegisterDriver( IDriver driver );

        void UnregisterDriver();

        void RegisterDeviceAuditor<T>( IDeviceID deviceID ) where T : DriverAuditorDevice, new();

        void UnregisterDeviceAuditor( IDeviceID deviceID );

        void SendAuditRequestToDriver( TelephonyRequest request, string originatingDriverID );

        void SetAuditTimeoutValue( int timeoutValue );
    }
}
