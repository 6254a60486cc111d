/*
 * Sets a record's received and created dates from a loaded mail message, falling back to the
 * file's creation time.
 */
#region Using Directives

using System;
using System.IO;

using Rebex.Mail;

using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
#endregion

namespace StorageService.ElasticsearchMigration
{
  internal static class MsgRecordExtension
  {
    #region Public Methods

    public static void SetDateReceivedAndDateCreated(this MsgRecord msgRecord, MailMessage msgRebex, FileInfo msgFile)
    {
      // The Date header comes first, then the received date, then the file's UTC creation time. A
      // value equal to DateTime.MinValue counts as absent.
      if ((msgRebex.Date != null) && msgRebex.Date.UniversalTime != DateTime.MinValue)
        msgRecord.DateReceived = msgRebex.Date.UniversalTime;
      else
        msgRecord.DateReceived = (msgRebex.ReceivedDate != null) && msgRebex.ReceivedDate.UniversalTime != DateTime.MinValue ? msgRebex.ReceivedDate.UniversalTime : msgFile.CreationTimeUtc;

      // DateCreated always ends up equal to DateReceived.
      msgRecord.DateCreated = msgRecord.DateReceived;
    }
    #endregion
  }
}
