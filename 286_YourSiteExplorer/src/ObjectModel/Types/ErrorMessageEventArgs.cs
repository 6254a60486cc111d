/*
 * Carries a save response together with the message-box icon to show with it.
 */
using System;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Messages;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class ErrorMessageEventArgs : EventArgs
    {
        #region Private Members
        private SaveResponse m_response;
        private MessageBoxIcon m_icon;
        #endregion

        #region Properties

        public SaveResponse Response
        {
            get { return m_response; }
            set { m_response = value; }
        }

        public MessageBoxIcon Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Starts with an empty SaveResponse so Response is not null unless it is set later; Icon
        /// stays at MessageBoxIcon.None.
        /// </summary>
        public ErrorMessageEventArgs()
            : this(new SaveResponse())
        {
        }

        public ErrorMessageEventArgs(SaveResponse response)
        {
            Response = response;
        }
        #endregion
    }
}
