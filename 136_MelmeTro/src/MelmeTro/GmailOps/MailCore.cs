/*
 * Base class for the Gmail operations. It holds the host names, ports and SSL modes, plus the
 * markup fragments that their Info methods splice into rsb:info descriptions. Every member is
 * public static and none is readonly, so an assignment anywhere changes the value that every
 * operation reads from then on.
 */
using System.Security.Cryptography ;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
	// Shared settings for the operations that work with a Gmail account over IMAP.
    //
    public class MailCore : SslCertificateHandler
    {
        /// <summary>
        /// Port 993 expects TLS from the first byte, which is implicit mode. SMTP on 587 starts in
        /// plain text and upgrades with STARTTLS, which is explicit mode, so the two modes differ.
        /// </summary>
        public static int IMAP_SSL_MODE = CommonConstants.SSL_MODE_CONNECT_IMPLICIT;
        public static int SMTP_SSL_MODE = CommonConstants.SSL_MODE_CONNECT_EXPLICIT;

        public static string SMTP_SERVER = "smtp.gmail.com";
        public static int SMTP_PORT = 587;
        public static string IMAP_SERVER = "imap.gmail.com";
        public static int IMAP_PORT = 993;

        /// <summary>
        /// Appended right after the opening rsb:info tag by most operations' Info methods.
        /// </summary>
        public static string NS = "<ns prefix='ggl' name='http://www.vendor.example/ns?GmailOps/v1/' />";
        /// <summary>
        /// Input block shared by all operations: connection, login, logging, timeouts, proxy and
        /// common inputs.
        /// </summary>
        public static string COMMON = "" +
            CommonConstants.CONNECT_SSL +
            "<input name=email            source=google_email desc='The user&apos;s Gmail account.' required='true' />" +
            "<input name=password         source=google_password desc='The user&apos;s Gmail password.' />" +
            "<input name=keepalive        desc='Indicates whether the underlying IMAP connection should be reused.' values='FALSE,TRUE' def='FALSE'/>" +
            "<input name=OAuthAccessToken desc='The OAuth access token obtained from Google.' />" +
            CommonConstants.CONNECT_ADV +
            CommonConstants.LOGGING +
            CommonConstants.TIMEOUTS +
            CommonConstants.FWSOCKS +
            CommonConstants.COMMON_INPUTS_A +
            CommonConstants.COMMON_INPUTS_B +
            CommonConstants.COMMON_INPUTS_C +
            CommonConstants.COMMON_INPUTS_D +
            CommonConstants.COMMON_INPUTS_E;
        /// <summary>
        /// Chooses between permanent UIDs and temporary sequence numbers for id inputs.
        /// MailListMessages reads this input to reject startid when it is TRUE.
        /// </summary>
        public static string UIDMODE = "<input name=uidmode             desc='If true, permanent message id-s are used instead of the default temporary ids.' default='FALSE' values='FALSE,TRUE' />";
    }
}
