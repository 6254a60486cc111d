/*
 * Holds the results passed around a save. The cancellable before-save args carry a
 * BeforeSaveResponse and a start time. The after-save args carry both the SaveResponse and the
 * BeforeSaveResponse, so handlers can see the pre-save and final outcomes together.
 */
using System;
using System.ComponentModel;
using YourSiteExplorer.ObjectModel.Messages;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class AfterSaveEventArgs : EventArgs
    {
        private SaveResponse m_saveResponse;
        private BeforeSaveResponse m_beforeSaveResponse;

        public SaveResponse SaveResponse
        {
            get { return m_saveResponse; }
            set { m_saveResponse = value; }
        }

        public BeforeSaveResponse BeforeSaveResponse
        {
            get { return m_beforeSaveResponse; }
            set { m_beforeSaveResponse = value; }
        }

        public AfterSaveEventArgs()
        {
            // SaveResponse starts as SaveResponse.Empty rather than null, but BeforeSaveResponse
            // stays null.
            m_saveResponse = SaveResponse.Empty;
        }

        public AfterSaveEventArgs(SaveResponse response, BeforeSaveResponse beforeResponse)
        {
            m_saveResponse = response;
            m_beforeSaveResponse = beforeResponse;
        }
    }

    public class BeforeSaveEventArgs : CancelEventArgs
    {
        private BeforeSaveResponse m_beforeSaveResponse;

        public BeforeSaveResponse BeforeSaveResponse
        {
            get { return m_beforeSaveResponse; }
            set { m_beforeSaveResponse = value; }
        }

        public DateTime StartTime
        {
            get;
            set;
        }

        public BeforeSaveEventArgs()
        {
            // StartTime is not set here and keeps DateTime.MinValue until a caller assigns it.
            m_beforeSaveResponse = BeforeSaveResponse.Empty;
        }
    }
}
