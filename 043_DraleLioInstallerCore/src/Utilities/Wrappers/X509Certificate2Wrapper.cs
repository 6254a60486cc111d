/*
 * Loads an X.509 certificate from a file path once, at construction, and exposes it through
 * IX509Certificate2.
 */
using System.Security.Cryptography.X509Certificates;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    public class X509Certificate2Wrapper : IX509Certificate2
    {
        private readonly X509Certificate2 mCertificate;

        public X509Certificate2Wrapper(string path)
        {
            mCertificate = new X509Certificate2(path);
        }

        public X509Certificate2 Certificate
        {
            get { return mCertificate; }
        }
    }
}
