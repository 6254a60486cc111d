/*
 * Drives a set of email connections by hand for testing. Connect runs once: it sets detailed
 * logging to the full level and connects every connection. Disconnect disconnects and disposes
 * each connection. The other methods forward to the connection they are given, to fetch, count,
 * move or send mail.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Rebex.Security.Certificates;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using jaltaRen.Storage.Common.Models;

namespace Storage.EmailService
{
    public class EmailServiceTestSystem
    {
        /// <summary>
        /// Set before connecting and never reset, so Connect does nothing after Disconnect. If one
        /// connection throws, the ones after it stay unconnected.
        /// </summary>
        bool mIsInitialized;
        public BindingList<EmailConnection> EmailConnections { get; private set; }


        public EmailServiceTestSystem(IEnumerable<EmailConnection> emailConnections)
        {
            // Copies the input into a BindingList, which raises change events for bound views.
            // Later changes to the source sequence are not reflected.
            EmailConnections = new BindingList<EmailConnection>(emailConnections.ToList());
        }

        public void Connect()
        {
            if (!mIsInitialized)
            {
                mIsInitialized = true;
              
                Logger.Detailed.SetupStandardLogging(Level.All);
                Logger.Detailed.LoggingLevel = Level.All;
                // BindingList has no ForEach, so a snapshot list is taken first.
                EmailConnections.ToList().ForEach(e => e.Connect());
            }
        }

        public void Disconnect()
        {
            EmailConnections.ToList().ForEach(e =>
                                                   {
                                                       e.Disconnect();
                                                       // Disposed connections stay in EmailConnections, so
                                                       // later calls that use them act on disposed objects.
                                                       e.Dispose();
                                                   });
        }

        public NewMailMessage GetMessage(EmailConnection emailConnection, string folder, string mailserverId)
        {
            return emailConnection.GetMessage(folder, mailserverId);
        }

        public IList<MailItem> GetMessageHeaders(EmailConnection emailConnection, string folder)
        {
            return new List<MailItem>(emailConnection.GetMessageHeaders(folder));
        }

        public int MessageCount(EmailConnection emailConnection, string folder)
        {
            // Downloads the full header list just to count it.
            return emailConnection.GetMessageHeaders(folder).Count;
        }

        public void MoveAllFromTo(EmailConnection emailConnection, string sourceFolder, string destinationFolder)
        {
            // Takes a snapshot of the headers so moving messages does not alter the collection
            // being enumerated.
            emailConnection.GetMessageHeaders(sourceFolder).ToList().ForEach(m => emailConnection.MoveMailToFolder(m, destinationFolder));
        }

        public void SendMail(EmailConnection emailConnection, string toAddress, string fromAddress, string subject, string body, Stream replyFromMailStream)
        {
            emailConnection.SendMailTest(toAddress, fromAddress, subject, body, replyFromMailStream);
        }
    }
}
