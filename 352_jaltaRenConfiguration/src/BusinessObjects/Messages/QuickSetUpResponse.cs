/*
 * Reports a quick-setup run's result: the inserted count is set directly, while the failed and
 * total counts are computed from the list of failed records.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Messages
{
    [Serializable()]
    public class QuickSetUpResponse
    {
        private int mInsertedRecordCount;
        public int InsertedRecordCount
        {
            get { return mInsertedRecordCount; }
            set { mInsertedRecordCount = value; }
        }

        public int FailedRecordCount
        {
            get { return mFailedRecords.Count; }
        }

        public int TotalRecordCount
        {
            // Total is derived, not stored: 8 inserted plus 2 failed records gives 10, and
            // replacing FailedRecord with another list changes both counts.
            get { return mInsertedRecordCount + FailedRecordCount; }
        }

        private List<FailedRecord> mFailedRecords = new List<FailedRecord>(); 
        public List<FailedRecord> FailedRecord
        {
            get { return mFailedRecords; }
            set { mFailedRecords = value; }
        }
        
	
    }

}
