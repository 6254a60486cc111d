/*
 * Hosts a grouping filtered paged list with a checkbox on each record and closes with OK or
 * Cancel. The header-text constructor chains to the parameterless one, so the designer controls
 * exist before it sets the header, disables OK and subscribes to check changes. Closing the form
 * resets the list's where clause.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    public partial class PagedEntityDialog : Form
    {
        #region Construction
        /// <summary>
        /// Constructor with PageHeader to take a Paged List Control.
        /// </summary>
        public PagedEntityDialog(String aHeaderText)
            : this()
        {
            PagedList.HeaderText = aHeaderText;
            // OK stays disabled until the check handler sees a checked entity; the parameterless
            // constructor skips this, leaving OK enabled.
            mOkayButton.Enabled = false;
            mGroupingFilteredPagedList.CheckedEntitiesChanged +=
                new GroupingFilteredPagedList.CheckedChangedHandler(
                    mGroupingFilteredPagedList_CheckedEntitiesChanged);
        }

        public PagedEntityDialog()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the list reached through PagedList.
            PagedList.GroupingFilteredList.ShowCheckBoxesForEachRecord = true;
        }

        #endregion

        #region Properties
        public GroupingFilteredPagedList PagedList
        {
            get { return mGroupingFilteredPagedList; }
        }
        #endregion

        #region Private Events

        /// <summary>
        /// Okay Button Click
        /// </summary>
        /// <param name="aSender">Sender</param>
        /// <param name="aArgs">Arg</param>
        private void mOkayButton_Click(object aSender, System.EventArgs aArgs)
        {
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Grouping Checked Changed.
        /// Enable and Disable the Okay Button.
        /// </summary>
        private void mGroupingFilteredPagedList_CheckedEntitiesChanged(object aSender, IList<Guid> aAddedEntities, IList<Guid> aRemovedEntities)
        {
            // Uses the full checked count, not the added/removed lists, so unchecking the last
            // entity disables OK again.
            if (mGroupingFilteredPagedList.CheckedEntities.Count > 0)
            {
                mOkayButton.Enabled = true;
            }
            else
            {
                mOkayButton.Enabled = false;
            }
        }


        #endregion

        private void PagedEntityDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, Cancel included.
            PagedList.ResetWHereClause();
        }
 
    }
}
