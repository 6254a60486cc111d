/*
 * Creates wrapped certificate and store objects behind interfaces, so callers depend on
 * IX509Certificate2 and IX509Store rather than on the framework classes directly.
 */
using System.Security.Cryptography.X509Certificates;
using DraleLio.Installer.Core.Utilities.Wrappers;

namespace DraleLio.Installer.Core.Utilities.Security
{
    public class X509Factory : IX509Factory
    {
        public IX509Certificate2 CreateCertificate2(string location)
        {
            return new X509Certificate2Wrapper(location);
        }

        public IX509Store CreateStore(StoreLocation location)
        {
            return new X509StoreWrapper(location);
        }
    }
}
