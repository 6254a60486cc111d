#region Using Directives

using System;
using System.IO;
using System.Linq;
using System.Globalization;

using Rebex.Mail;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

using StorageService.ElasticsearchMigration.Reader.TagReader;
#endregion

namespace StorageService.ElasticsearchMigration.Reader
{
  //Reads an MsgRecord from a Msg File
  //Reads only the required properties from the message file
  internal class MsgRecordReader
  {
    #region Fields

    private readonly Guid mSiteKey;
    private readonly MsgTagReader mTagReader = new MsgTagReader();
    #endregion

    #region Constructor

    public MsgRecordReader(Guid siteKey)
    {
      mSiteKey = siteKey;
    }
    #endregion

    #region Public Methods

    // Returns null if the record(s) in this msg file are not ready to be re-indexed
    public MsgRecord Read(FileInfo msgFile)
    {
      var msgRebex = new MailMessage();
      msgRebex.Load(msgFile.FullName);

      var msgRecord = new MsgRecord(Path.GetFileNameWithoutExtension(msgFile.FullName))
      {
        //Body: Get HTML email message body, ready to be displayed in HTML format
        Body = msgRebex.GetMessageBody(),

        //BodyText: Get plain text email message body, used for search
        BodyText = msgRebex.GetMessageBodyText(),

        DateModified = msgFile.LastWriteTime,
        SiteKey = mSiteKey
      };

      //EmailCleanup Tags
      var tags = mTagReader.Read(msgFile.FullName);

      //If there is no From tag...
      string fromTag;
      if (!tags.TryGetValue(PropertyName.From, out fromTag) || String.IsNullOrWhiteSpace(fromTag))
        //...This record is not ready to be indexed and returns null
        return null;

      //DateReceived or DateCreated is added if tags[DateReceived] is not empty
      string dateReceivedTag;
      if (!tags.TryGetValue(PropertyName.DateReceived, out dateReceivedTag) || String.IsNullOrWhiteSpace(dateReceivedTag))
        msgRecord.SetDateReceivedAndDateCreated(msgRebex, msgFile);
      else
      {
        //UPDATE DateReceived from email tags
        DateTime dateReceived;

        // A tag date that cannot be parsed falls back to the current UTC time, not to the message
        // headers.
        if (DateTime.TryParse(dateReceivedTag, null, DateTimeStyles.AdjustToUniversal, out dateReceived))
        {
          msgRecord.DateReceived = dateReceived;//Date Received from tags
          msgRecord.DateCreated = dateReceived;
        }
        else
        {
          msgRecord.DateReceived = DateTime.UtcNow;
          msgRecord.DateCreated = msgRecord.DateReceived;
        }
      }

      //Add Additional properties, (other than DateReceived and CrmContactTaxIDs)
      msgRecord.SetPropertyValues(tags.Where(t => !t.Key.Equals(PropertyName.DateReceived) && !t.Key.Equals(PropertyName.CrmContactTaxIDs) && !string.IsNullOrEmpty(t.Value)));

      //Add Attachments
      msgRecord.AddAttachments(msgRebex.Attachments);

      //Re-read CustomerText
      string folderTag;
      tags.TryGetValue(PropertyName.Folder, out folderTag);
      msgRecord.CustomerText = msgRebex.GetMessageCustomerText(folderTag);

      return msgRecord;
    }
    #endregion
  }
}
