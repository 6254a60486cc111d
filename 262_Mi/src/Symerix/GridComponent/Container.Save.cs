/*
 * Writes the grid's pending cell edits on the current page back to the message and voice indexes,
 * with one method for each kind of record. Each method orders its changed cells through a
 * comparer, then walks them one by one: it clears the property, updates it in place, or for a
 * creation date may delete and reinsert the record, and then refreshes the row's DateModified
 * cell. Both methods share the mFilesSaved counter and the save bar, and advance them once per
 * cell that was saved. Invalid values and failed writes show a message box and skip only that
 * cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;

namespace Mi.GridComponent
{
  public partial class FrmGridContainer : Form
  {
    /// <summary>
    /// Works from mAllChangedMessageCellsOnCurrentPage and makes one index call per cell, so a
    /// record with several edited properties is written several times.
    /// </summary>
    private void SaveMultimedData()
    {
      // The SortedSet fixes the processing order by MessageCellChangeComparer and drops any cell
      // the comparer rates equal to one already added.
      SortedSet<MessageCellChangeValue> sortedMessageCell =
        new SortedSet<MessageCellChangeValue>(mAllChangedMessageCellsOnCurrentPage, new MessageCellChangeComparer());

      Dictionary<string, List<MessageCellChangeValue>> dict = new Dictionary<string, List<MessageCellChangeValue>>();
      foreach (MessageCellChangeValue cell in sortedMessageCell)
      {
        // Creates a list the first time a file name is seen, so dict gathers the cells of each
        // file name in processing order.
        if (!dict.ContainsKey(cell.FileName))
        {
          dict.Add(cell.FileName, new List<MessageCellChangeValue>());
        }

        dict[cell.FileName].Add(cell);

        // A null or empty value clears the property, and the cell is still counted. This branch is
        // outside the try, so an exception from Remove here leaves the method and stops the
        // remaining cells.
        if (cell.Value == null || cell.Value.Equals(string.Empty))
        {
          MessageIndexController.Remove(cell.FileName, cell.PropertyName);
        }
        else
        {
          try
          {
            // DBNull also clears the property. No record is read, so the grid's DateModified is
            // stamped with the current UTC time.
            if (cell.Value == DBNull.Value)
            {
              MessageIndexController.Remove(cell.FileName, cell.PropertyName);
              UpdateCell(cell.Row, PropertyName.DateModified.ToString(), DateTime.UtcNow);
            }
            else
            {
              // The record starts as a new instance keyed by the cell's file name; its Id is what
              // the creation-date branch reads by.
              MsgRecord msgRecord = new MsgRecord(cell.FileName);

              // A creation date is handled by comparing year and month. Moving from day 5 to day
              // 20 of the same month and year updates the stored record. Moving into another month
              // deletes the record and inserts it again with the new date.
              if (cell.PropertyName == PropertyName.DateCreated)
              {
                MsgRecord readMsgRecord = ReadMsgRecord(msgRecord.Id);

                // If no stored record is found, nothing is written and control falls through to
                // the grid refresh.
                if (readMsgRecord != null)
                {
                  // The cell value must be a DateTime. It is converted to UTC before the year and
                  // month comparison, so that comparison is made in UTC.
                  DateTime dt = ((DateTime)cell.Value).ToUniversalTime();
                  if (readMsgRecord.DateCreated.HasValue && readMsgRecord.DateCreated.Value.Year == dt.Year && readMsgRecord.DateCreated.Value.Month == dt.Month)
                  {
                    msgRecord = readMsgRecord;
                    msgRecord.DateCreated = dt;
                    MessageIndexController.Update(msgRecord);
                  }
                  else
                  {
                    MessageIndexController.Delete(msgRecord.Id, null, true);

                    // create
                    msgRecord = readMsgRecord;
                    msgRecord.DateCreated = dt;
                    // The reinserted copy also gets a fresh DateModified, so the grid refresh
                    // below shows the time of reinsertion.
                    msgRecord.DateModified = DateTime.UtcNow;
                    MessageIndexController.Insert(msgRecord, true);
                  }
                }
              }
              else
              {
                // Checks the four enum-backed properties against their enum types. On any failure
                // there is no write, no count and no save-bar update for this cell.
                if (!cell.IsValid<FolderNames>(PropertyName.Folder) || !cell.IsValid<FailedRouteReason>(PropertyName.FailedRouteReason) || !cell.IsValid<MediaType>(PropertyName.Media) || !cell.IsValid<ActionType>(PropertyName.ActionType))
                {
                  MessageBox.Show(string.Format("Cannot update property {0} because entered value {1} is invalid", cell.PropertyName, cell.Value), "Update property", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                  continue;
                }

                msgRecord.SetPropertyValue(cell.PropertyName, cell.Value);
                MessageIndexController.Update(msgRecord);

                // Side effects of a folder change run only when the folder is non-empty and the
                // archive is not installed. PLACED_IN_DELETE or ADD_TO_ROUTING_TABLE_FAILED
                // publishes MessageDeleted, PROCESSED_SUCCESSFULLY publishes Completed, and other
                // folders publish nothing.
                if (!string.IsNullOrEmpty(msgRecord.Folder) && cell.PropertyName == PropertyName.Folder && !SettingsArchiveWrapper.Installed)
                {
                  if (msgRecord.Folder == FolderNames.PLACED_IN_DELETE.ToString() || msgRecord.Folder == FolderNames.ADD_TO_ROUTING_TABLE_FAILED.ToString())
                  {
                    PublishWorkItemCompleted(msgRecord.Id, WorkItemCompletedReason.MessageDeleted);
                  }
                  else if (msgRecord.Folder == FolderNames.PROCESSED_SUCCESSFULLY.ToString())
                  {
                    PublishWorkItemCompleted(msgRecord.Id, WorkItemCompletedReason.Completed);
                  }
                }
              }

              // The grid takes its DateModified from the record as it stands after the write.
              UpdateCell(cell.Row, PropertyName.DateModified.ToString(), msgRecord.DateModified.Value);
            }
          }
          catch (Exception ex)
          {
            // A failed save is logged and shown. The loop goes on, and the cell is not counted as
            // saved below.
            Logger.Log(this, Level.Error, "The following error occured while saving values: {0}", ex);
            MessageBox.Show(string.Format("Cannot save property {0}: {1}", cell.PropertyName, ex.Message), "Update property", MessageBoxButtons.OK, MessageBoxIcon.Error);
            continue;
          }
        }

        // Null, empty and DBNull values count as saved here too, so the counter reflects every
        // cell except those that failed validation or failed to save.
        ++mFilesSaved;

        // Advances the progress display once per counted cell, after mFilesSaved has been raised.
        UpdateSaveBar("Saving: ");
      }
    }

    /// <summary>
    /// Mirrors the message path for voice cells, keyed by cell.Id and using VoicePropertyName. Its
    /// folder rules and its published reason differ from the message path.
    /// </summary>
    private void SaveVoiceData()
    {
      // The set is ordered by VoiceCellChangeComparer, which also decides which cells count as
      // duplicates.
      SortedSet<VoiceCellChangeValue> sortedMessageCell =
        new SortedSet<VoiceCellChangeValue>(mAllChangedVoiceCellsOnCurrentPage, new VoiceCellChangeComparer());

      Dictionary<string, List<VoiceCellChangeValue>> dict = new Dictionary<string, List<VoiceCellChangeValue>>();
      foreach (VoiceCellChangeValue cell in sortedMessageCell)
      {
        if (!dict.ContainsKey(cell.Id))
        {
          dict.Add(cell.Id, new List<VoiceCellChangeValue>());
        }

        dict[cell.Id].Add(cell);

        // As with messages, clearing sits outside the try and still counts the cell.
        if (cell.Value == null || cell.Value.Equals(string.Empty))
        {
          VoiceIndexController.Remove(cell.Id, cell.PropertyName);
        }
        else
        {
          try
          {
            if (cell.Value == DBNull.Value)
            {
              VoiceIndexController.Remove(cell.Id, cell.PropertyName);
              UpdateCell(cell.Row, PropertyName.DateModified.ToString(), DateTime.UtcNow);
            }
            else
            {
              VoiceRecord eailRecord = new VoiceRecord(cell.Id);

              // Uses the same year-and-month rule as the message path: update in place within the
              // month, delete and reinsert across months.
              if (cell.PropertyName == VoicePropertyName.DateCreated)
              {
                VoiceRecord readRecord = ReadVoiceRecord(eailRecord.Id);

                if (readRecord != null)
                {
                  DateTime dt = ((DateTime)cell.Value).ToUniversalTime();
                  if (readRecord.DateCreated.HasValue && readRecord.DateCreated.Value.Year == dt.Year && readRecord.DateCreated.Value.Month == dt.Month)
                  {
                    eailRecord = readRecord;
                    eailRecord.DateCreated = dt;
                    VoiceIndexController.Update(eailRecord);
                  }
                  else
                  {
                    VoiceIndexController.Delete(eailRecord.Id, null, true);

                    // create
                    eailRecord = readRecord;
                    eailRecord.DateCreated = dt;
                    eailRecord.DateModified = DateTime.UtcNow;
                    VoiceIndexController.Insert(eailRecord, true);
                  }
                }
              }
              else
              {
                // Besides the enum checks, the folder cannot be set by hand to any of the eight
                // processed or deleted folder names; such a value is stopped before any write.
                if (!cell.IsValid<FolderNames>(VoicePropertyName.Folder) || !cell.IsValid<FailedRouteReason>(VoicePropertyName.FailedRouteReason) || !cell.IsValid<MediaType>(VoicePropertyName.Media) || !cell.IsValid<ActionType>(VoicePropertyName.ActionType)
                  || (cell.PropertyName == VoicePropertyName.Folder && (cell.Value.ToString() == FolderNames.PLACED_IN_DELETE.ToString()
                                                                     || cell.Value.ToString() == FolderNames.PROCESSED_SUCCESSFULLY.ToString()
                                                                     || cell.Value.ToString() == FolderNames.DELETED_AND_ANONYMIZED.ToString()
                                                                     || cell.Value.ToString() == FolderNames.PROCESSED_WITH_ERRORS_IN_DATA.ToString()
                                                                     || cell.Value.ToString() == FolderNames.PROCESSED_WITH_ERRORS_IN_RULES.ToString()
                                                                     || cell.Value.ToString() == FolderNames.PROCESSED_WITH_ANONYMIZED.ToString()
                                                                     || cell.Value.ToString() == FolderNames.DELETED_AS_IS.ToString()
                                                                     || cell.Value.ToString() == FolderNames.DELETED_WITHOUT_PROCESSING.ToString())))
                {
                  MessageBox.Show(string.Format("Cannot update property {0} because entered value {1} is invalid", cell.PropertyName, cell.Value), "Update property", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                  continue;
                }

                eailRecord.SetPropertyValue(cell.PropertyName, cell.Value);
                VoiceIndexController.Update(eailRecord);

                // Processed and deleted folders were rejected above, so only
                // ADD_TO_ROUTING_TABLE_FAILED leads to publishing, with the reason Failed.
                if (!string.IsNullOrEmpty(eailRecord.Folder) && cell.PropertyName == VoicePropertyName.Folder && !SettingsArchiveWrapper.Installed)
                {
                  if (eailRecord.Folder == FolderNames.ADD_TO_ROUTING_TABLE_FAILED.ToString())
                  {
                    PublishWorkItemCompleted(eailRecord.Id, WorkItemCompletedReason.Failed);
                  }
                }
              }

              // The grid's DateModified is refreshed from the written or reinserted voice record.
              UpdateCell(cell.Row, VoicePropertyName.DateModified.ToString(), eailRecord.DateModified.Value);
            }
          }
          catch (Exception ex)
          {
            // As with messages, the error is logged and shown, and the cell is not counted.
            Logger.Log(this, Level.Error, "The following error occured while saving values: {0}", ex);
            MessageBox.Show(string.Format("Cannot save property {0}: {1}", cell.PropertyName, ex.Message), "Update property", MessageBoxButtons.OK, MessageBoxIcon.Error);
            continue;
          }
        }

        // Counted for every voice cell except those rejected by validation or that failed to save.
        ++mFilesSaved;

        UpdateSaveBar("Saving: ");
      }
    }
  }
}
