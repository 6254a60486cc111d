/*
 * Extension methods that take the display body, the searchable plain text and the customer's
 * latest reply from a loaded mail message. When only one form is present, they convert between
 * HTML and plain text.
 */
#region Using Directives

using System;

using Rebex.Mail;

using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.Storage.Common.Models;
#endregion

namespace StorageService.ElasticsearchMigration
{
  internal static class MailMessageExtension
  {
    #region Public Methods

    /// <summary>
    /// HTML is preferred. When there is none, the plain text is returned with its newlines
    /// converted to HTML.
    /// </summary>
    public static string GetMessageBody(this MailMessage mail)
    {
      return mail.HasBodyHtml ? mail.BodyHtml : Util.ParseNewlinesToHTML(mail.BodyText);
    }

    public static string GetMessageBodyText(this MailMessage mail)
    {
      // Plain text is preferred. When there is none, the text is extracted from the HTML body.
      return mail.HasBodyText ? mail.BodyText : MailItem.GetPlainTextFromHtml(mail.BodyHtml);
    }

    public static string GetMessageCustomerText(this MailMessage mail, string folder)
    {
      string lastReply = null;
      // The last reply is extracted only for a blank folder or one of the six listed folders. Any
      // other folder yields null.
      if (String.IsNullOrWhiteSpace(folder) || folder == FolderNames.Inbox.ToString() || folder == FolderNames.Spam.ToString() || folder == FolderNames.Outbox.ToString() || folder == FolderNames.DeletedEmail.ToString() || folder == FolderNames.Work.ToString() || folder == FolderNames.QAFail.ToString())
        lastReply = Util.GetLastReplyInEmailPlainTextBody(GetMessageBodyText(mail));
      return lastReply;
    }
    #endregion
  }
}
