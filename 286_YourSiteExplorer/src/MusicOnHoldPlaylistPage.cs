/*
 * A Windows Forms page for editing a music-on-hold playlist: its name and description, and which
 * songs belong to it, shown in a dual grid of members and non-members. LoadState registers the
 * bindings and sets up the grid toolbars, and hookEvents and unhookEvents attach the grid handlers
 * that add, delete, play and reorder songs. Songs are added by copying .wma files into the media
 * folder and saving new Song records. Deleting asks for confirmation, listing the playlists that
 * use the songs, then deletes the records and their files. After a change,
 * refreshMembershipControl reloads the non-member list and runs the grid setup again.
 * m_ShowWarningDialog is shared between the confirm-delete and delete-complete handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using Csla.Security;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common.Logging;
using YourSiteExplorer.ObjectModel.Types;
using Level = jaltaRen.Framework.Common.Logging.Level;
using SqlException = System.Data.SqlClient.SqlException;
using System.Linq;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Playlist editor page built on DataGroupPageBase; the page's bound object is reached through
    /// the typed DataSource property below.
    /// </summary>
    public class MusicOnHoldPlaylistPage : DataGroupPageBase
    {
        private IContainer components;
        private GroupBox grpQueueGreeting;

        /// <summary>
        /// Returns the three layout flags combined, not a single layout.
        /// </summary>
        public override DisplayLayout PageLayout
        {
            get { return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended; }
        }

        private TextBox txtName;
        private Label lblName;
        private TextBox txtComment;
        private Label lblComment;

        /// <summary>
        /// Hides the base property with an `as` cast, so it yields null when the bound object is
        /// not a Playlist; App_BeforeSave, refreshMembershipControl and MoveSelectedDown
        /// dereference it without a check.
        /// </summary>
        public new Playlist DataSource
        {
            get { return base.DataSource as Playlist; }
        }

        /// <summary>
        /// Folder that added files are copied into, read once in the constructor; deleteMusicFiles
        /// builds its paths from Router.MediaDir, not from this field.
        /// </summary>
        private string mediaFolderPath = string.Empty;
        /// <summary>
        /// True while the next delete confirmation should show a dialog; cleared when the user
        /// presses OK and set back by DeletedComplete, so further QueryConfirmDelete calls in
        /// between are confirmed without asking.
        /// </summary>
        private bool m_ShowWarningDialog = true;

        public MusicOnHoldPlaylistPage()
        {
            // Read before InitializeComponent, so the folder is known before any control exists.
            mediaFolderPath = FileHelper.GetMediaDirectory();
            InitializeComponent();
        }

        public override void LoadState()
        {
            // Binding stays suspended while the bound controls are registered and configured;
            // base.LoadState runs last, after all of it.
            BindingSuspended = true;

            AddBoundControl(new BindingInfo(txtName, Playlist.Properties.Name.FieldName));
            AddBoundControl(new BindingInfo(txtComment, Playlist.Properties.Description.FieldName));
            AddBoundControl(new BindingInfo(dualGridMembershipControl, true, true, false, tabPageMembership));
            // These settings override several designer values, for example UpDownButtonVisible
            // (true there, false here) and the non-member grid's Show buttons (false there, true
            // here).
            dualGridMembershipControl.AddAllButtonVisible = true;
            dualGridMembershipControl.ShowAddButton = true;
            dualGridMembershipControl.ShowRemoveButton = true;
            dualGridMembershipControl.RemoveAllButtonVisible = true;
            dualGridMembershipControl.UpDownButtonVisible = false;
            dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = true;
            dualGridMembershipControl.GridNonMembers.ShowAddButton = true;
            dualGridMembershipControl.GridNonMembers.ShowDeleteButton = true;
            dualGridMembershipControl.GridNonMembers.ShowPlayButton = true;
            dualGridMembershipControl.GridMembers.ShowToolStripTopContainer = true;
            dualGridMembershipControl.GridMembers.ShowPlayButton = true;

            base.LoadState();
        }

        public override void FocusFirstControl()
        {
            txtName.Focus();
        }

        /// <summary>
        /// After the base save handling, clears the cached PlaylistCollection held by
        /// LookupManagerEx.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);
            LookupManagerEx.Clear<PlaylistCollection>();
        }

        /// <summary>
        /// Trims only trailing whitespace from the typed name before saving, e.g. "Jazz  " becomes
        /// "Jazz"; the base handler is not called here.
        /// </summary>
        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            DataSource.Name = txtName.Text.TrimEnd();
        }

        /// <summary>
        /// Re-arms the confirmation dialog once a delete has finished.
        /// </summary>
        private void GridNonMembers_DeletedComplete(object sender, EventArgs e)
        {
            m_ShowWarningDialog = true;
        }


        /// <summary>
        /// Collects the IDs of the selected PlaylistMember rows, finds every playlist whose members
        /// carry one of those IDs, and shows an OK/Cancel dialog naming those playlists. The answer
        /// is written to e.Handled and e.ConfirmDelete.
        /// </summary>
        private void GridNonMembers_QueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs e)
        {


            const string MethodName = "Confirm delete";
            StringBuilder songlist = new StringBuilder();
            string SongName = string.Empty;
            if (m_ShowWarningDialog)
            {
                PlaylistCollection lPlaylistCollection = new PlaylistCollection();
                List<object> lDeletedRows = dualGridMembershipControl.GridNonMembers.GetAllSelectedItems();
                List<Guid> lDeletedList = new List<Guid>();
                foreach (var lDeletedRow in lDeletedRows)
                {
                    if (lDeletedRow is PlaylistMember)
                    {
                        var curr = lDeletedRow as PlaylistMember;
                        if (curr != null)
                            lDeletedList.Add(curr.ID);
                    }
                }
                // Both collections are loaded in full on every confirmation, and the scan is all
                // members times all selected IDs.
                var lPlaylistMemberCollection = PlaylistMemberCollection.GetAll();
                var lAllPlaylistCollection_ = PlaylistCollection.GetAll();
                foreach (var lPlaylistMember in lPlaylistMemberCollection)
                {
                    foreach (var lID in lDeletedList)
                    {
                        if (lPlaylistMember.ID == lID)
                        {
                            // If looking up or adding one playlist fails, the error is logged and
                            // that playlist is left out of the list; the dialog is still shown.
                            try
                            {
                                lPlaylistCollection.AddUnique(lAllPlaylistCollection_.GetByID(
                                    lPlaylistMember.PlaylistRefId));
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(Level.Error, MethodName,
                                    "\nException from YourSiteExplorer MusicOnHoldPlaylistPage:\n" +
                                    ex.ToString());
                            }
                        }
                    }
                }
                foreach (IEntity entity in lPlaylistCollection)
                {
                    songlist.Append(entity.Name.TrimEnd());
                    songlist.Append(", ");
                }

                // Drops the trailing ", " left by the loop, e.g. "Rock, Jazz, " becomes "Rock,
                // Jazz"; the length check keeps an empty builder from a negative index.
                if (songlist.Length > 0)
                {
                    songlist.Remove(songlist.Length - 2, 2);
                }

                DialogResult dialogResult;
                // With at least one playlist found, the message names them; otherwise a generic
                // confirmation text is used.
                if (lPlaylistCollection.Count > 0)
                {
                    dialogResult = MessageBox.Show(
                        string.Format(Resources.ConfirmDeleteMusicOnHoldsText, songlist.ToString()),
                        Resources.ConfirmDeleteMusicOnHolds, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                }
                else
                {
                    dialogResult = MessageBox.Show(
                        Resources.ConfirmDeleteMusicOnHoldsText2,
                        Resources.ConfirmDeleteMusicOnHolds, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                }


                if (dialogResult == DialogResult.OK)
                {
                    e.Handled = true;
                    e.ConfirmDelete = true;
                }
                else
                {
                    e.Handled = false;
                    e.ConfirmDelete = false;
                }

                // After OK, later confirmations are skipped until DeletedComplete; after Cancel
                // the dialog shows again next time.
                m_ShowWarningDialog = dialogResult != DialogResult.OK;
            }
            else
            {
                // Confirmation already given for this delete, so it is accepted silently.
                e.Handled = true;
                e.ConfirmDelete = true;
            }
        }

        /// <summary>
        /// Deletes the Song records behind the rows being removed, then their files, then reloads
        /// the grid. A row that is not a PlaylistMember throws an invalid cast inside the try; it
        /// is logged before anything is deleted.
        /// </summary>
        private void GridNonMembers_DeletingRow(object sender, DeleteRowEventArgs e)
        {
            if (e.DeletedRows == null)
            {
                return;
            }

            const string MethodName = "Deleting Song";

            try
            {
                SongCollection lMusicOnHoldCollection = new SongCollection();
                foreach (PlaylistMember lPlaylistMember in (List<object>) e.DeletedRows)
                {
                    Song lSong = Song.GetByID(lPlaylistMember.ID);
                    // Rows whose ID has no Song are skipped.
                    if (lSong != null)
                        lMusicOnHoldCollection.Add(lSong);
                }

                // File deletion works from a clone made before DeleteAll, so it gets the song
                // names whatever DeleteAll does to the original collection. Records go first: if
                // DeleteAll throws, no files are removed and the grid is not refreshed.
                SongCollection lMusicOnHoldCollectionClone = lMusicOnHoldCollection.Clone();
                lMusicOnHoldCollection.DeleteAll();
                deleteMusicFiles(lMusicOnHoldCollectionClone);
                refreshMembershipControl();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, MethodName,
                    "\nException from YourSiteExplorer MusicOnHoldPlaylistPage:\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Builds each path by plain string concatenation, so Router.MediaDir must end with a
        /// directory separator for the names to land inside it.
        /// </summary>
        private void deleteMusicFiles(SongCollection lMusicOnHoldCollection)
        {
            foreach (IEntity entity in lMusicOnHoldCollection)
            {
                FileHelper.DeleteFile(Router.MediaDir + entity.Name);
            }
        }

        /// <summary>
        /// Plays the songs selected in the non-member grid.
        /// </summary>
        private void GridNonMembers_PlayClicked(object sender, PlayEventArgs e)
        {
            playMusicOnHold(true);
        }

        /// <summary>
        /// Plays the songs selected in the member grid.
        /// </summary>
        private void GridMembers_PlayClicked(object sender, PlayEventArgs e)
        {
            playMusicOnHold(false);
        }

        /// <summary>
        /// Runs the base setup first, then configures both grids between BeginUpdate and EndUpdate.
        /// A failure is logged, and the finally block still ends both updates. This also runs again
        /// on every refreshMembershipControl.
        /// </summary>
        protected override void InitializeMembershipControlGrids()
        {
            const string  MethodName = "Initialize membership control grid";

            base.InitializeMembershipControlGrids();

            //initialize the filtered list control's grids.
            try
            {
                dualGridMembershipControl.GridNonMembers.Grid.BeginUpdate();
                dualGridMembershipControl.GridMembers.Grid.BeginUpdate();

                //Make sure this is set to true (if it is not, then any changes to the playorder will be lost)
                dualGridMembershipControl.GridMembers.Grid.TableDescriptor.AllowEdit = true;

                dualGridMembershipControl.GridMembers.AllowDragAndDropFromAnyCell = false;
                dualGridMembershipControl.GridMembers.Grid.TableOptions.AllowDropDownCell = true;

                dualGridMembershipControl.GridNonMembers.ShowPlayButton = true;

                dualGridMembershipControl.GridMembers.Grid.AllowDrop = false;
                // MEMBER_GRID and NONMEMBER_GRID pick the column set that LoadColumns applies to
                // each grid.
                LoadColumns(dualGridMembershipControl.GridMembers, MEMBER_GRID);
                LoadColumns(dualGridMembershipControl.GridNonMembers, NONMEMBER_GRID);

                // The search box of each grid filters on the Name column only.
                dualGridMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Clear();
                dualGridMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(
                    dualGridMembershipControl.GridMembers.Grid.TableDescriptor.Columns[PlaylistMember.Properties.Name.Name]);

                dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Clear();
                dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(
                    dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns[PlaylistMember.Properties.Name.Name]);

                // Sorts the member grid by PlayOrder; the Contains check keeps repeated calls from
                // adding the same sort column twice.
                if (!dualGridMembershipControl.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Contains(
                    PlaylistMember.Properties.PlayOrder.Name))
                    dualGridMembershipControl.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Add(
                        PlaylistMember.Properties.PlayOrder.Name);

                dualGridMembershipControl.Tag = "MusicOnHold";
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, MethodName,
                    "\nException from YourSiteExplorer MusicOnHoldPlaylistPage:\n" + ex.ToString());
            }
            finally
            {
                dualGridMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                dualGridMembershipControl.GridMembers.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Detaches the grid before the NonMembers collection is cleared and reloaded, then binds
        /// it to the result filtered by this playlist. Grid setup runs again at the end, because
        /// the columns belong to the new binding.
        /// </summary>
        protected void refreshMembershipControl()
        {
            dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;
            DataSource.NonMembers.Clear();
            DataSource.NonMembers.Load();
            dualGridMembershipControl.GridNonMembers.Grid.DataSource = DataSource.NonMembers.Where(DataSource, true).Load();
            InitializeMembershipControlGrids();
        }

        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);
            // Only a change to Name refreshes the header; a null property name is ignored.
            if (e.ChangedPropertyName != null && e.ChangedPropertyName.Equals("Name"))
            {
                updateHeader();
            }
        }

        /// <summary>
        /// Attaches the move, delete and play handlers; unhookEvents removes the same set. AddRow
        /// is wired in InitializeComponent, so it is not part of this pair.
        /// </summary>
        protected override void hookEvents()
        {
            base.hookEvents();

            dualGridMembershipControl.MoveSelectedUp += dualGridMembershipControl_MoveSelectedUp;
            dualGridMembershipControl.MoveSelectedDown += dualGridMembershipControl_MoveSelectedDown;
            dualGridMembershipControl.GridNonMembers.DeletingRow += GridNonMembers_DeletingRow;
            dualGridMembershipControl.GridNonMembers.QueryConfirmDelete += GridNonMembers_QueryConfirmDelete;
            dualGridMembershipControl.GridNonMembers.DeletedComplete += GridNonMembers_DeletedComplete;
            dualGridMembershipControl.GridNonMembers.PlayClicked += GridNonMembers_PlayClicked;
            dualGridMembershipControl.GridMembers.PlayClicked += GridMembers_PlayClicked;
        }

        protected override void unhookEvents()
        {
            base.unhookEvents();

            dualGridMembershipControl.MoveSelectedUp -= dualGridMembershipControl_MoveSelectedUp;
            dualGridMembershipControl.MoveSelectedDown -= dualGridMembershipControl_MoveSelectedDown;
            dualGridMembershipControl.GridNonMembers.DeletingRow -= GridNonMembers_DeletingRow;
            dualGridMembershipControl.GridNonMembers.QueryConfirmDelete -= GridNonMembers_QueryConfirmDelete;
            dualGridMembershipControl.GridNonMembers.DeletedComplete -= GridNonMembers_DeletedComplete;
            dualGridMembershipControl.GridNonMembers.PlayClicked -= GridNonMembers_PlayClicked;
            dualGridMembershipControl.GridMembers.PlayClicked -= GridMembers_PlayClicked;
        }

        /// <summary>
        /// Turns the selected rows of one grid into Songs looked up by row ID and plays them in a
        /// modal AudioForm. In both cases the form is placed at the non-member grid's tool strip.
        /// </summary>
        private void playMusicOnHold(bool playNonMembers)
        {
            List<IAudioFile> lSongs = new List<IAudioFile>();
            List<object> lSelectedRows = new List<object>();

            if (playNonMembers)
            {
                lSelectedRows = dualGridMembershipControl.GridNonMembers.GetAllSelectedItems();
            }
            else
            {
                lSelectedRows = dualGridMembershipControl.GridMembers.GetAllSelectedItems();
            }

            foreach (object lRow in lSelectedRows)
            {
                if (lRow is PlaylistMember)
                {
                    var curr = lRow as PlaylistMember;
                    if (curr != null)
                        lSongs.Add(Song.GetByID(curr.ID));
                }
            }

            AudioForm audioForm = new AudioForm(lSongs);
            audioForm.ShowLanguagePanel = false;
            audioForm.Location = PointToScreen(dualGridMembershipControl.GridNonMembers.ToolStrip.Location);
            audioForm.ShowDialog();
        }

        /// <summary>
        /// Opens the file picker with multiselect and then reloads the grid, even when the picker
        /// was cancelled; the returned collection is not used.
        /// </summary>
        private void GridNonMembers_AddRow(object sender, AddRowEventArgs e)
        {
            addMusicOnHold(true);
            refreshMembershipControl();
        }

        /// <summary>
        /// Lets the user pick .wma files and copies each one into mediaFolderPath, choosing a new
        /// name while the target exists. It creates one Song per file, named after the copied file,
        /// and saves them with a single Save. It returns the songs created, which may be empty or,
        /// after a failure, unsaved.
        /// </summary>
        private SongCollection addMusicOnHold(bool multiselect)
        {
            OpenFileDialog lOpenFileDialog = new OpenFileDialog();
            lOpenFileDialog.Filter = @"Media Files(*.wma)|*.wma";
            lOpenFileDialog.Multiselect = multiselect;

            const string MethodName = "Add music on hold";

            string lUserName = string.Empty;
            SongCollection lMusicOnHoldCollection = new SongCollection();

            if (lOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The account name is only used in the write-permission error shown below.
                    lUserName = WindowsIdentity.GetCurrent().Name.ToString();
                    // OpenFile opens just the first picked file, and the stream is closed at once;
                    // the copying works from FileNames.
                    Stream lOpenedStream = lOpenFileDialog.OpenFile();
                    if (lOpenedStream != null)
                    {
                        lOpenedStream.Dispose();
                        foreach (string lFileName in lOpenFileDialog.FileNames)
                        {
                            string lFile = Path.GetFileName(lFileName);
                            string lDestPath = Path.Combine(mediaFolderPath, lFile);

                            // while the file exists in the music on hold folder
                            while (File.Exists(lDestPath))
                            {
                                lFile = FileHelper.getNewFileName(lDestPath);
                                lDestPath = Path.Combine(mediaFolderPath, lFile);
                            }

                            // Files are copied before the records are saved, so copies already
                            // made stay in the folder if a later step throws.
                            File.Copy(lFileName, lDestPath);

                            Song lMusicOnHold = Song.New();
                            lMusicOnHold.Name = lFile;
                            lMusicOnHoldCollection.Add(lMusicOnHold);
                        }

                        lMusicOnHoldCollection.Save();

                        // Drops the cached SongCollection so it no longer holds the state from
                        // before the new songs were added.
                        LookupManagerEx.Clear<SongCollection>();
                    }
                }
                catch (UnauthorizedAccessException e)
                {
                    Logger.Log(Level.Error, MethodName,
                        string.Format(
                            "Unauthorized expception occurred when trying to add file(s) to the Music On Hold library. Please make sure that Media Directory [{0}] share has write permissions. Error: {1}",
                            mediaFolderPath, e.ToString()));

                    informationBarControl.ShowErrorMessage(string.Format(
                        Resources.ErrorCantWriteToMediaDirectory, lUserName,
                        mediaFolderPath));
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, MethodName,
                        "\nException from YourSiteExplorer MusicOnHoldPlaylistPage:\n" + e.ToString());
                }
            }

            return lMusicOnHoldCollection;
        }

        /// <summary>
        /// Adds one to the PlayOrder of each moved member, capped at the member count: with 5
        /// members, 3 becomes 4, but 5 stays 5. The member it passes is not renumbered here.
        /// </summary>
        private void dualGridMembershipControl_MoveSelectedDown(object sender, GridItemMovedEventArgs e)
        {
            foreach (var item in e.Items)
            {
                PlaylistMember lPlaylistMember = item.Key as PlaylistMember;
                if (lPlaylistMember != null)
                {
                    int lNewPlayOrderValue = lPlaylistMember.PlayOrder + 1;
                    if (lNewPlayOrderValue <= DataSource.Members.Count)
                    {
                        lPlaylistMember.PlayOrder = lNewPlayOrderValue;
                    }
                }
            }
        }

        /// <summary>
        /// Subtracts one from each moved member's PlayOrder, never going below 1: 2 becomes 1, and
        /// 1 stays 1. It is static because it touches no page state.
        /// </summary>
        private static void dualGridMembershipControl_MoveSelectedUp(object sender, GridItemMovedEventArgs e)
        {
            foreach (var item in e.Items)
            {
                PlaylistMember lPlaylistMember = item.Key as PlaylistMember;
                if (lPlaylistMember != null)
                {
                    int lNewPlayOrderValue = lPlaylistMember.PlayOrder - 1;
                    if (lNewPlayOrderValue >= 1)
                        lPlaylistMember.PlayOrder = lNewPlayOrderValue;
                }
            }
        }

        /// <summary>
        /// Hides the information bar and then validates it.
        /// </summary>
        private void checkIfAtLeastOneMediaFileIsSelected(object sender, EventArgs e)
        {
            informationBarControl.Hide();
            informationBarControl.Validate();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not on the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicOnHoldPlaylistPage));
            this.grpQueueGreeting = new System.Windows.Forms.GroupBox();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.tabControlAdv.SuspendLayout();
            this.tabPageMembership.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.grpQueueGreeting.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.FocusOnTabClick = false;
            this.tabControlAdv.MinimumSize = new System.Drawing.Size(0, 300);
            this.tabControlAdv.TabStop = false;
            // 
            // tabControlAdv.Controls
            // 
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            // 
            // dualGridMembershipControl
            // 
            this.dualGridMembershipControl.AddAllButtonEnable = false;
            this.dualGridMembershipControl.AddAllButtonVisible = true;
            this.dualGridMembershipControl.AllowAddRemoveOnDoubleClick = false;
            this.dualGridMembershipControl.DownButtonEnable = false;
            this.dualGridMembershipControl.EnableAddButton = false;
            this.dualGridMembershipControl.EnableRemoveButton = false;
            // 
            // dualGridMembershipControl.GridMembers
            // 
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
            this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridMembers.GroupByNothingText = global::YourSiteExplorer.Properties.Resources.PlayOrder;
            this.dualGridMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridMembers.Location")));
            this.dualGridMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridMembers.Margin")));
            this.dualGridMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControl.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.Size")));
            this.dualGridMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridMembers.TabIndex")));
            // 
            // dualGridMembershipControl.GridNonMembers
            // 
            this.dualGridMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
            this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = global::YourSiteExplorer.Properties.Resources.PlayOrder;
            this.dualGridMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Location")));
            this.dualGridMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Margin")));
            this.dualGridMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControl.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Size")));
            this.dualGridMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridNonMembers.TabIndex")));
            this.dualGridMembershipControl.GridNonMembers.AddRow += new System.EventHandler<jaltaRen.CustomControls.Types.AddRowEventArgs>(this.GridNonMembers_AddRow);
            this.dualGridMembershipControl.MinimumSize = new System.Drawing.Size(0, 300);
            this.dualGridMembershipControl.RemoveAllButtonEnable = false;
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            this.dualGridMembershipControl.TabStop = false;
            this.dualGridMembershipControl.UpButtonEnable = false;
            this.dualGridMembershipControl.UpDownButtonVisible = true;
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopMiddle;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.PlayOrder;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.PlayOrder;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.grpQueueGreeting);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelContentContainer.Controls
            // 
            this.panelContentContainer.Controls.SetChildIndex(this.tabControlAdv, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.grpQueueGreeting, 0);
            // 
            // grpQueueGreeting
            // 
            this.grpQueueGreeting.Controls.Add(this.txtComment);
            this.grpQueueGreeting.Controls.Add(this.lblComment);
            this.grpQueueGreeting.Controls.Add(this.txtName);
            this.grpQueueGreeting.Controls.Add(this.lblName);
            resources.ApplyResources(this.grpQueueGreeting, "grpQueueGreeting");
            this.grpQueueGreeting.Name = "grpQueueGreeting";
            this.grpQueueGreeting.TabStop = false;
            // 
            // txtComment
            // 
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            // 
            // lblComment
            // 
            resources.ApplyResources(this.lblComment, "lblComment");
            this.lblComment.Name = "lblComment";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // MusicOnHoldPlaylistPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MusicOnHoldPlaylistPage";

            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.grpQueueGreeting.ResumeLayout(false);
            this.grpQueueGreeting.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
