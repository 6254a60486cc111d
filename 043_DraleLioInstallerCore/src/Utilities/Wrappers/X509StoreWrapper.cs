/*
 * Wraps the trusted root certificate store at a chosen location behind IX509Store, passing each
 * call straight to a single X509Store.
 */
using System.Security.Cryptography.X509Certificates;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    public class X509StoreWrapper : IX509Store
    {
        private readonly X509Store mStore;

        public X509StoreWrapper(StoreLocation location)
        {
            // The store name is fixed to Root; only the location varies.
            mStore = new X509Store(StoreName.Root, location);
        }

        public void Open(OpenFlags flags)
        {
            mStore.Open(flags);
        }

        public X509Certificate2Collection Certificates
        {
            get
            {
                return mStore.Certificates;
            }
        }

        public void Add(X509Certificate2 cert)
        {
            mStore.Add(cert);
        }

        public void Add(IX509Certificate2 cert)
        {
            mStore.Add(cert.Certificate);
        }

        public void Close()
        {
            mStore.Close();
        }

        /// <summary>
        /// Unwraps the interface and searches the Certificates collection read from the store for
        /// that certificate.
        /// </summary>
        public bool Contains(IX509Certificate2 cert)
        {
            return mStore.Certificates.Contains(cert.Certificate);
        }
    }
}
