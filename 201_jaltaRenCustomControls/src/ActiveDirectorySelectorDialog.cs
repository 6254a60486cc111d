/*
 * Hosts the selector in a dialog that exchanges the chosen entries as path strings and keeps OK
 * disabled while any listed path could not be read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.DirectoryServices;

namespace jaltaRen.CustomControls
{
    using jaltaRen.CustomControls.Properties;
    public partial class ActiveDirectorySelectorDialog : Form
    {
        public ActiveDirectorySelectorDialog()
        {
            InitializeComponent();

            mActiveDirectorySelector.EntriesChanged += mActiveDirectorySelector_EntriesChanged;
            // Checking on Load covers paths set through DirectoryPaths before the dialog is shown.
            Load += ActiveDirectorySelectorDialog_Load;
        }

        #region Private Events

        private void mOkayButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void mActiveDirectorySelector_EntriesChanged(object sender, EventArgs e)
        {
            VerifySyncPaths();
        }

        private void ActiveDirectorySelectorDialog_Load(object sender, EventArgs e)
        {
            VerifySyncPaths();
        }

        #endregion

        #region Private Methods

        private void VerifySyncPaths()
        {
            // Starts true and turns false once any item shows the placeholder text AddEntry uses
            // for unreadable paths, so OK is enabled only when none does.
            bool hasBadSyncPath = true;
            foreach (ListViewItem item in mActiveDirectorySelector.selectedItems)
            {
                if (item.Text.Equals(Resources.BadSyncPath))
                {
                    hasBadSyncPath = false;
                }
            }
            mOkayButton.Enabled = hasBadSyncPath;
        }

        #endregion

        #region Member Properties

        public List<string> DirectoryPaths
        {
            get
            {
                return mActiveDirectorySelector.Entries.Select(aEntry => aEntry.Path).ToList();
            }
            set
            {
                // Each path becomes a new DirectoryEntry; an invalid one is not rejected here but
                // listed under the placeholder text.
                mActiveDirectorySelector.Entries = value.Select(aPath => new DirectoryEntry(aPath)).ToList();
            }
        }
        #endregion
    }
}
