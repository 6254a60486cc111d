/*
 * Lists certificates from LocalMachine X509 stores as name/thumbprint pairs, and finds one
 * certificate by its thumbprint. The lookup and existence checks rebuild the whole list from the
 * default stores on every call. A certificate that sits in both stores appears twice in the list,
 * and the lookup returns the copy from the first store. Each store read is followed by a
 * one-second pause, so every lookup takes at least two seconds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Utilities
{
    public static class SslUtility
    {
        #region Public Methods

        public static List<DisplayableCertificate> GetLocalCertificates(IEnumerable<string> localMachineCertificateStores)
        {
            List<DisplayableCertificate> localCertificates = new List<DisplayableCertificate>();

            localMachineCertificateStores.ForEach(storeName =>
            {
                // Opens the store read-only and closes it once the collection has been taken. The
                // results are then read from that collection after the store is closed.
                X509Store store = new X509Store(storeName, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection certificatecollection = store.Certificates;
                store.Close();
                // Sleeps one second per store name, so the total delay grows with the number of
                // stores passed in.
                Thread.Sleep(1000);

                if (certificatecollection.Count > 0)
                {
                    // Keeps only certificates that have a subject and a private key. They are
                    // sorted by expiry, latest first, within each store only, because the list is
                    // built one store at a time.
                    certificatecollection.Cast<X509Certificate2>().Where(x => !string.IsNullOrEmpty(x.Subject) && x.HasPrivateKey)
                        .OrderByDescending(x => x.NotAfter)
                        .ForEach(X509Certificate2 =>
                        {
                            // Certificates without a thumbprint are skipped. The display name is
                            // the friendly name, or the subject when the friendly name is empty.
                            if (X509Certificate2.Thumbprint != null)
                                localCertificates.Add(new DisplayableCertificate(string.IsNullOrEmpty(X509Certificate2.FriendlyName) ? X509Certificate2.Subject : X509Certificate2.FriendlyName, X509Certificate2.Thumbprint));
                        });
                }
            });

            return localCertificates;
        }

        public static List<DisplayableCertificate> GetLocalCertificates()
        {
            // Searches the personal store (My) first and then the store named WebHosting.
            return GetLocalCertificates(new List<string>() { StoreName.My.ToString(), "WebHosting" });
        }

        public static DisplayableCertificate GetCertificate(string certificateThumbprint)
        {
            // string.Equals here is ordinal and case-sensitive. A thumbprint that differs in
            // letter case or contains spaces therefore finds nothing and returns null.
            return GetLocalCertificates().FirstOrDefault(cert => string.Equals(cert.ThumbPrint, certificateThumbprint));
        }

        public static bool CertificateExists(string certificateThumbprint)
        {
            var cert = GetCertificate(certificateThumbprint);
            return cert != null;
        }
        #endregion

        #region Nested Classes

        /// <summary>
        /// The DisplayableCertificate class.
        /// </summary>
        public class DisplayableCertificate
        {
            #region Constructors

            public DisplayableCertificate()
                : this(string.Empty, string.Empty)
            {
            }

            public DisplayableCertificate(string name, string thumbprint)
            {
                ThumbPrint = thumbprint;
                Name = name;
            }
            #endregion
            
            #region Properties
            public string ThumbPrint { get; set; }

            public string Name { get; set; }

            #endregion

            #region Public Methods
            /// <summary>
            /// The text form of a certificate is its display name, so the thumbprint is not shown.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }

            #endregion
        }
        #endregion
    }
}
