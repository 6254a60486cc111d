/*
 * Extends a polling connection of new mail messages with pending-list bookkeeping, marking items
 * as processed, and sending a Rebex MailMessage tagged with a conversation id.
 */
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;

namespace jaltaRen.MCC.Server.Common
{
   public interface IEmailConnection : IPollingConnection<NewMailMessage>
   {
      bool RemoveFromPendingList(IMailItem mailItem);
      bool IsExistInPendingList(string searchItem);
      bool AddOrUpdatePendingList(IMailItem mailItem);
      bool MarkAsProcessed(IMailItem mailItem);
      void Send(MailMessage mailMessage, string conversationId, 
          bool disableRebexSmtpPipliningAndChunking = true);
   }
}
