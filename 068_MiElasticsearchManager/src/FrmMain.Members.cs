using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Mi.GridComponent;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

namespace Mi.ElasticsearchManager
{
    // Members FrmMain's pieces call and none holds (written for this build from their callers).
    public partial class FrmMain
    {
        /// <summary>
        /// Deletes the records (id and creation date) of type T in bulk through T's index
        /// controller; the ids that failed come back in failedRecordIds. A type with no controller
        /// here deletes nothing.
        /// </summary>
        private void Delete<T>(Dictionary<string, DateTime?> records, out List<string> failedRecordIds) where T : class
        {
            failedRecordIds = new List<string>();
            switch (typeof(T).Name)
            {
                case nameof(CaseRecord):
                    CaseIndexController.DeleteRecords(records, out failedRecordIds);
                    break;
                case nameof(VoiceRecord):
                    VoiceIndexController.DeleteRecords(records, out failedRecordIds);
                    break;
                case nameof(MsgRecord):
                    MessageIndexController.DeleteRecords(records, out failedRecordIds);
                    break;
                case nameof(PopularityRecord):
                    // Popularity deletes need only the ids.
                    PopularityIndexController.DeleteRecords(records.Keys.ToList(), out failedRecordIds);
                    break;
                default:
                    Logger.Log(this, Level.Warning, "Delete() - No bulk delete for '{0}'.", typeof(T).Name);
                    break;
            }
        }

        /// <summary>
        /// Tells the user that a record's file could not be handled (the archive job's error path).
        /// </summary>
        private void DisplayRecordNotFoundBox()
        {
            this.InvokeEx(f => MessageBox.Show(f, "One or more records or their files could not be found.\n\nPlease see ElasticsearchManager.log for more information.", "Record not found", MessageBoxButtons.OK, MessageBoxIcon.Warning));
        }
    }
}
