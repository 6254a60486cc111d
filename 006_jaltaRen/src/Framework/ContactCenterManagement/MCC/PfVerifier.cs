/*
 * Decides whether a Rebex TLS connection accepts the server certificate. Verify validates the
 * chain for the given common name with no relaxed options and accepts it if valid. Otherwise it
 * logs every failure flag, maps those flags to a rejection code, and logs details of the first
 * certificate in the chain at the most verbose level.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using Rebex.Net;
using Rebex.Security.Certificates;

namespace jaltaRen.Framework.ContactCenterManagement.MCC
{
    public class PfVerifier : ICertificateVerifier
    {
        public TlsCertificateAcceptance Verify(TlsSocket socket, String commonName, CertificateChain certificateChain)
        {
            // let's validate the certificate using our root certificates
            var result = certificateChain.Validate(commonName, ValidationOptions.None);

            if (result.Valid)
            {
                return TlsCertificateAcceptance.Accept;
            }

            // in case certificate didn't pass our validation we return error code.
            var error = TlsCertificateAcceptance.Other;
            // Walks every defined ValidationStatus value so that each flag set in the combined
            // result.Status is handled once.
            var statuses = (ValidationStatus[])Enum.GetValues(typeof(ValidationStatus));

            var remaining = result.Status;
            foreach (var status in statuses)
            {
                // Flags that are not set are skipped, and any member whose value is 0 is always
                // skipped here.
                if ((remaining & status) == 0)
                    continue;

                remaining ^= status;

                String msg;
                // When several flags are set, the returned code comes from the last of them in the
                // enum's value order. For example, TimeNotValid plus CnNotMatch returns
                // CommonNameMismatch if CnNotMatch comes later. RootNotTrusted and IncompleteChain
                // only log and keep the code from an earlier flag, or Other.
                switch (status)
                {
                    case ValidationStatus.TimeNotValid:
                        msg = "Server certificate has expired or is not valid yet.";
                        error = TlsCertificateAcceptance.Expired;
                        break;

                    case ValidationStatus.Revoked:
                        msg = "Server certificate has been revoked.";
                        error = TlsCertificateAcceptance.Revoked;
                        break;

                    case ValidationStatus.UnknownCA:
                        msg = "Server certificate was issued by an unknown authority.";
                        error = TlsCertificateAcceptance.UnknownAuthority;
                        break;

                    case ValidationStatus.RootNotTrusted:
                        msg = "Server certificate was issued by an untrusted authority.";
                        break;

                    case ValidationStatus.IncompleteChain:
                        msg = "Server certificate does not chain up to a trusted root authority.";
                        break;

                    case ValidationStatus.Malformed:
                        msg = "Server certificate is malformed.";
                        error = TlsCertificateAcceptance.Bad;
                        break;

                    case ValidationStatus.CnNotMatch:
                        msg = "Server hostname does not match to the certificate.";
                        error = TlsCertificateAcceptance.CommonNameMismatch;
                        break;

                    case ValidationStatus.UnknownError:
                        msg = String.Format("Error {0:x} encountered while validating server's certificate.", result.NativeErrorCode);
                        error = TlsCertificateAcceptance.Other;
                        break;

                    // Flags without their own case are logged by their enum name and leave the
                    // returned code unchanged.
                    default:
                        msg = status.ToString();
                        break;
                }

                Logger.Log(Level.Error, "!! " + msg);
            }

            var c = certificateChain[0];

            // The check avoids building the four detail strings when verbose logging is off.
            if (Logger.ShouldLog(Level.Silly))
            {
                Logger.Log(Level.Silly, "Subject: " + c.GetSubjectName());
                Logger.Log(Level.Silly, "Issuer: " + c.GetIssuerName());
                Logger.Log(Level.Silly, "Valid from: " + c.GetEffectiveDate().ToString());
                Logger.Log(Level.Silly, "Valid to: " + c.GetExpirationDate().ToString());
            }

            return error;
        }
    }
}
