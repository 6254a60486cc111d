/*
 * Carries a list of extension strings for a contact-list context-menu event. The list is either a
 * fresh empty one or one the caller supplies.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Windows.Forms;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
    public class ChatContactListContextMenuEventArgs : EventArgs
    {
        #region Private Members

        readonly List<string> m_extensions;

        #endregion

        #region Public Properties

        public List<string> Extensions
        {
            get { return m_extensions; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Starts with an empty list, so handlers can add to Extensions without checking for null.
        /// </summary>
        public ChatContactListContextMenuEventArgs()
        {
            m_extensions = new List<string>();
        }

        /// <summary>
        /// Keeps the caller's list itself, so additions made through Extensions also show up in the
        /// caller's list.
        /// </summary>
        public ChatContactListContextMenuEventArgs(List<string> extensions)
        {
            m_extensions = extensions;
        }
        #endregion
    }
}
