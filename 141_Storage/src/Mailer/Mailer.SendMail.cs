using System;
using System.Globalization;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using jaltaRen.Framework.Common.Logging;

namespace Storage.Mailer
{
    /// <summary>
    /// The Mailer's send: an outbox item goes out through the mail connection of its SMTP server
    /// and moves to Sent; a failed try counts one more send attempt, and the item stays in the
    /// outbox for the retry pass.
    /// </summary>
    public partial class Mailer
    {
        private void SendMail(SearchResultsItem outboxItem, string filePath)
        {
            var conversation = new MessageConversation(outboxItem.Id, mMessageIndexController, mConfigProvider);
            try
            {
                var connection = mEmailService.GetEmailConnection(outboxItem.SmtpId);
                if (connection == null)
                {
                    throw new InvalidOperationException($"No mail connection for the SMTP server {outboxItem.SmtpId} of outbox item '{outboxItem.Id}'.");
                }

                mEmail.Load(filePath, outboxItem.Id);
                connection.Send(mEmail.MailMessage, outboxItem.Id);

                conversation.UpdateProperty(PropertyName.Folder, FolderNames.Sent.ToString());
                conversation.Update();
                Logger.Log(this, Level.Low, "Sent outbox item '{0}'.", outboxItem.Id);
            }
            catch
            {
                conversation.UpdateProperty(PropertyName.SendAttempts, (outboxItem.SendAttempts + 1).ToString(CultureInfo.InvariantCulture));
                conversation.Update();
                throw;
            }
            finally
            {
                CleanUpAttachments();
            }
        }
    }
}
