/*
 * Lets the user pick directory entries from a browser pane and collect them in a list, while a
 * background worker counts the leaf entries beneath everything collected and shows the total in
 * the status strip. Adding or removing items snapshots the list and starts or cancels the worker;
 * the completion handler restarts it when a newer snapshot is waiting, so only the latest list
 * gets its count shown. Each list item carries its DirectoryEntry in Tag, which is how entries are
 * read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    using jaltaRen.CustomControls.Properties;
    public partial class ActiveDirectorySelector : UserControl
    {
        /// <summary>
        /// Latest snapshot of entries waiting to be counted; written under mLocker by
        /// LaunchEntryCount, then taken and set back to null by RunWorker, so null means nothing is
        /// queued.
        /// </summary>
        private List<DirectoryEntry> mEntriesToProcess;
        /// <summary>
        /// Live item collection of the list view, not a copy; the dialog reads item text from it to
        /// spot unreadable paths.
        /// </summary>
        public ListView.ListViewItemCollection selectedItems;
        private readonly object mLocker = new object();
        #region Constructors

        public ActiveDirectorySelector()
        {
            InitializeComponent();
            mSelectedItemsView.SmallImageList = mActiveDirectoryBrowser.Images;
            mSelectedItemsView.Scrollable = true;
            selectedItems = mSelectedItemsView.Items;
            

            bool hasActiveDirectory = !mActiveDirectoryBrowser.NoActiveDirectory;
            mWarningTextBox.Visible = !hasActiveDirectory;
            mSplitContainer.Enabled = hasActiveDirectory;

            btnAdd.Enabled = false;
            mActiveDirectoryBrowser.SelectedEntryChanged += OnActiveDirectoryBrowserSelectionChanged;

            btnRemove.Enabled = false;
            mSelectedItemsView.SelectedIndexChanged += OnSelectedItemsViewSelectionChanged;
        }

        #endregion

        #region Member Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DirectoryEntry> Entries
        {
            get
            {
                // Copies the Tag entries into a new list, so callers changing it do not change the
                // view.
                return GetSelectedEntries().ToList();
            }
            set
            {
                // Each AddEntry call relaunches the count; during a bulk set the busy worker is
                // only cancelled and the last snapshot stays queued.
                mSelectedItemsView.Items.Clear();
                foreach (var entry in value)
                {
                    AddEntry(entry);
                }
            }
        }

        #endregion

        #region Output Parameter Accessible Events

        public event EventHandler EntriesChanged;

        #endregion

        #region Private Events

        private void OnAddClick(object aSender, EventArgs aArgs)
        {
            DirectoryEntry entry = mActiveDirectoryBrowser.GetSelectedEntry();
            // Nothing happens when the browser gives null or the entry is already listed by
            // Equals, so no event fires and no recount starts.
            if (entry != null && !GetSelectedEntries().Any(entry.Equals))
            {
                AddEntry(entry);
                FireOnEntriesChanged();
            }
        }

        private void FireOnEntriesChanged()
        {
            if (EntriesChanged != null)
            {
                EntriesChanged(this, EventArgs.Empty);
            }
        }

        private void OnRemoveClick(object aSender, EventArgs aArgs)
        {
            if (mSelectedItemsView.SelectedItems.Count > 0)
            {
                // Copy the selected items to a new list so that when we remove them from
                // the view, we don't modify the same list we're iterating over - if you
                // remove items from the iterator of a list, it is changed, causing
                // an Invalid Operation Exception to be thrown.
                mSelectedItemsView.SelectedItems.Cast<ListViewItem>().ToList().ForEach(aItem =>
                    {
                        mSelectedItemsView.Items.Remove(aItem);
                    });
                FireOnEntriesChanged();
            }
            // Runs even when nothing was removed, refreshing the count.
            LaunchEntryCount();
        }

        private void LaunchEntryCount()
        {
            lock (mLocker)
            {
                // Snapshot taken on the UI thread, so the worker never reads the list view.
                mEntriesToProcess = mSelectedItemsView.Items.Cast<ListViewItem>().Select(aSelectedItem => aSelectedItem.Tag as DirectoryEntry).ToList();
            }

            // A running count is only asked to stop; its completion handler then starts a new run
            // with this snapshot.
            if (mEntryCountWorker.IsBusy)
            {
                mEntryCountWorker.CancelAsync();
            }
            else
            {
                RunWorker();
            }
        }

        #endregion

        #region Private Methods

        private void AddEntry(DirectoryEntry aEntry)
        {
            try
            {
                // The icon is the ImageType whose name matches the schema class name exactly,
                // otherwise unknown.
                var values =
                    Enum.GetValues(typeof(ActiveDirectoryBrowser.ImageType))
                        .Cast<ActiveDirectoryBrowser.ImageType>()
                        .Where(aValue => aValue.ToString().Equals(aEntry.SchemaClassName));
                var value = values.Any()
                    ? values.First()
                    : ActiveDirectoryBrowser.ImageType.unknown;
                // Reading the name property binds the entry; for an invalid path this throws and
                // the catch adds a placeholder item, still keeping the entry in Tag.
                mSelectedItemsView.Items.Add(new ListViewItem(aEntry.Properties["name"].Value.ToString(), (int)value) { Tag = aEntry });
            }
            catch (DirectoryServicesCOMException)
            {
                // Triggers when creating entry with invalid path.
                mSelectedItemsView.Items.Add(new ListViewItem(Resources.BadSyncPath, (int)ActiveDirectoryBrowser.ImageType.unknown) { Tag = aEntry });
            }
            LaunchEntryCount();
        }

        private void DisplayNumberOfEntries(int aTotalActiveDirectoryEntries)
        {
            mNumberToImportLabel.Text = Resources.EntryCount + "  " + aTotalActiveDirectoryEntries;
        }

        /// <summary>
        /// Counts leaves, not containers: an entry with children adds only its descendants' leaves,
        /// one without adds 1. A container holding one leaf and a subcontainer with three leaves
        /// adds 4. The running total is passed down as the accumulator, so the result already
        /// includes aNumberOfChildren.
        /// </summary>
        private int GetNumChildren(int aNumberOfChildren, DirectoryEntry aParentEntry)
        {
            if (mEntryCountWorker.CancellationPending)
            {
                return 0;
            }

            // If I have any children, they are counted, not me
            bool heHasChildren = false;
            foreach (DirectoryEntry entry in aParentEntry.Children)
            using (entry)
            {
                if (mEntryCountWorker.CancellationPending)
                {
                    break;
                }
                heHasChildren = true;
                aNumberOfChildren = GetNumChildren(aNumberOfChildren, entry);
            }

            // If I don't have children, I count.
            if (!heHasChildren)
            {
                aNumberOfChildren++;
            }

            return aNumberOfChildren;
        }

        private IEnumerable<DirectoryEntry> GetSelectedEntries()
        {
            return mSelectedItemsView.Items.Cast<ListViewItem>().Select(aItem => (DirectoryEntry)aItem.Tag);
        }

        private int CountNumberOfEntries(IEnumerable<DirectoryEntry> aParentEntries)
        {
            // Aggregate starts at 0 and feeds the running total and each top-level entry to
            // GetNumChildren, so all roots add up.
            return aParentEntries.Aggregate(0, GetNumChildren);
        }

        #endregion

        #region Event Handling

        private void OnEntryCountWorkerDoWork(object aSender, DoWorkEventArgs aArgs)
        {
            aArgs.Result = CountNumberOfEntries((List<DirectoryEntry>)aArgs.Argument);
        }

        private void OnEntryCountWorkerRunWorkerCompleted(object aSender, RunWorkerCompletedEventArgs aArgs)
        {
            // RunWorker starts a queued newer snapshot if there is one, and then this result is
            // dropped. Otherwise RunWorker shows 0, and the real count replaces it unless the
            // control is disposed or cancellation was requested; an error shows 0.
            if (!RunWorker() && !mCountProgressBar.IsDisposed && !mEntryCountWorker.CancellationPending)
            {
                mCountProgressBar.Style = ProgressBarStyle.Blocks;
                DisplayNumberOfEntries(aArgs.Error == null ? (int)aArgs.Result : 0);
            }
        }

        private bool RunWorker()
        {
            if (mCountProgressBar.IsDisposed)
            {
                return false;
            }
            mCountProgressBar.Style = ProgressBarStyle.Marquee;
            lock (mLocker)
            {
                // Clearing the snapshot after starting means the next completion finds nothing
                // queued unless LaunchEntryCount ran meanwhile.
                if (mEntriesToProcess != null && mEntriesToProcess.Any())
                {
                    mEntryCountWorker.RunWorkerAsync(mEntriesToProcess);
                    mEntriesToProcess = null;
                    return true;
                }
                mCountProgressBar.Style = ProgressBarStyle.Blocks;
                DisplayNumberOfEntries(0);

                return false;
            }
        }
        
        private void OnActiveDirectoryBrowserSelectionChanged(DirectoryEntry aDirectoryEntry)
        {
            btnAdd.Enabled = aDirectoryEntry != null;
        }

        private void OnSelectedItemsViewSelectionChanged(object sender, EventArgs e)
        {
            btnRemove.Enabled = mSelectedItemsView.SelectedItems.Count > 0;
        }

        #endregion


    }
}
