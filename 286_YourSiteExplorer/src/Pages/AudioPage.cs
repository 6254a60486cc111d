/*
 * Builds a Windows Media Player playlist from the audio entities selected in the owning category
 * page and lists their names in a drag-reorderable group view. Each entity is either streamed from
 * a server URL or, when it carries compressed data, decompressed into a temporary .wav file
 * tracked in tempFiles. A new playlist always replaces the old one before the previous temporary
 * files are deleted. Changing the language rebuilds the playlist, and reordering the list rebuilds
 * it from server URLs and starts playback.
 */
namespace YourSiteExplorer.Pages
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Windows.Forms;
    using jaltaRen.BAL.Settings;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.IO;
    using jaltaRen.Lookup;
    using WMPLib;
    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.Properties;
    using YourSiteExplorer.Utils;
    public class AudioPage : DataPageBase
    {
        private IContainer components;
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer;
        /// <summary>
        /// Placeholders: {0} is "s" when the server uses SSL and empty otherwise, {1} the
        /// enterprise address, {2} the escaped name plus ".wav", {3} the language string; for
        /// example the name "Hi there" becomes names=Hi%20there.wav.
        /// </summary>
        private const string URL = "http{0}://{1}/ZENVAFENWeb/media.ashx?names={2}&language={3}";
        public string[] FileNames { get; set; }
        private Syncfusion.Windows.Forms.Tools.GroupView groupView;
        private ComboBox cmbLanguage;
        private Panel pnlLanguage;
        private Label lblLanguage;
        private Panel panel2;
        /// <summary>
        /// Paths of the decompressed files behind the current playlist; this page owns them and
        /// deletes them when the playlist is rebuilt or the page is disposed.
        /// </summary>
        private readonly List<string> tempFiles = new List<string>();

        /// <summary>
        /// A file that cannot be deleted because of an IO or access error is skipped and left on
        /// disk, and the remaining files are still tried.
        /// </summary>
        private static void DeleteFiles(IEnumerable<string> files)
        {
            foreach (string file in files)
            {
                try { File.Delete(file); }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }

        /// <summary>
        /// Initializes a new instance of the AudioPage class.
        /// </summary>
        public AudioPage()
        {
            this.InitializeComponent();
            
            this.groupView.SmallImageView = true;
            this.groupView.ButtonView = false;
            this.groupView.FlowView = false;
            this.groupView.FlatLook = false;
            this.groupView.BackColor = ControlPaint.LightLight(Color.LightSteelBlue);
            this.groupView.ForeColor = Color.RoyalBlue;

            this.groupView.HighlightItemColor = ControlPaint.LightLight(Color.LightSteelBlue);
            this.groupView.HighlightTextColor = Color.DeepSkyBlue;
            this.groupView.SelectingItemColor = ControlPaint.LightLight(Color.LightSteelBlue);
            this.groupView.SelectingTextColor = Color.DeepSkyBlue;
            this.groupView.SelectedItemColor = ControlPaint.LightLight(Color.LightSteelBlue);
            this.groupView.SelectedTextColor = Color.DeepSkyBlue;
            this.groupView.SelectedHighlightItemColor = ControlPaint.LightLight(Color.LightSteelBlue);
            this.groupView.SelectedHighlightTextColor = Color.DeepSkyBlue;

            this.groupView.ImageSpacing = 2;
            this.groupView.ItemXSpacing = 8;
            this.groupView.ItemYSpacing = 5;
            this.groupView.ClipSelectionBounds = false;
            this.groupView.HighlightImage = false;
            this.groupView.HighlightText = false;
            this.groupView.TextUnderline = true;
            this.groupView.TextWrap = true;
            this.groupView.HighlightImageOffset = Point.Empty;
            this.groupView.SelectingImageOffset = Point.Empty;
            this.groupView.SelectingTextOffset = Point.Empty;
        }

        public override void LoadState()
        {
            // Binds the Languages values only on the first load, so later loads keep the current
            // selection.
            if (this.cmbLanguage.DataSource == null)
                this.cmbLanguage.DataSource = Enum.GetValues(typeof(Languages));
            // Only swaps in an empty playlist; temporary files stay in tempFiles until the next
            // rebuild or disposal.
            ClearPlayList();
            
        }

        private void ClearPlayList()
        {
            axWindowsMediaPlayer.currentPlaylist = axWindowsMediaPlayer.newPlaylist("Playlist", "");
        }

        public void Play()
        {
            this.axWindowsMediaPlayer.Ctlcontrols.play();
        }

        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            CreatePlayList();
        }

        public void CreatePlayList()
        {
            // With no owning category page nothing is rebuilt and the current playlist stays.
            if(this.CategoryPageBelonged != null)
            {
              List<object> mediaItems = this.CategoryPageBelonged.GroupingFilteredList.GetAllSelectedItems();
              // Cast throws InvalidCastException if any selected item is not an IAudioEntity.
              var AudioIItems = (mediaItems.Cast<IAudioEntity>()).ToList();
              this.CreatePlayList(AudioIItems);
            }        
        }
        
        /// <summary>
        /// Index i is shared by the entity, its playlist position and its group view entry, so the
        /// three lists stay in the same order.
        /// </summary>
        public void CreatePlayList(List<IAudioEntity> item)
        {   
            this.groupView.GroupViewItems.Clear();
            IWMPPlaylist playlist = axWindowsMediaPlayer.newPlaylist("Playlist", "");
            // The old paths are copied before the list is cleared, and they are deleted only after
            // the new playlist is made current, so the player never holds a playlist whose files
            // are gone.
            List<string> oldFiles = this.tempFiles.ToList();
            this.tempFiles.Clear();
            
            for (int i = 0; i < item.Count; i++)
            {
                string fileName;
                // Entities without FileData are fetched by name and language from the server; the
                // others are written locally under a new GUID name so files never collide.
                if (item[i].FileData == null)
                    fileName = string.Format(URL, LookUpManager.Enterprise.ServerIsUsingSSL ? "s" : string.Empty, Common.EnterpriseIPAddress, Uri.EscapeDataString(item[i].Name + ".wav"), StringEnum.GetStringValue(item[i].Language));
                else
                {
                    fileName = Path.Combine(App.PATH_MUSICFILES, Guid.NewGuid().ToString() + ".wav");
                    // If decompression or writing throws, the playlist is not replaced and the old
                    // files are not deleted; files written earlier in this call remain in
                    // tempFiles.
                    File.WriteAllBytes(fileName, Compressor.Decompress(item[i].FileData));
                    this.tempFiles.Add(fileName);
                }
               

                IWMPMedia media = axWindowsMediaPlayer.newMedia(fileName);
                playlist.insertItem(i, media);
                groupView.GroupViewItems.Add(new Syncfusion.Windows.Forms.Tools.GroupViewItem(item[i].Name, 0));                
            }
            axWindowsMediaPlayer.currentPlaylist = playlist;
            DeleteFiles(oldFiles);
            
        }

        /// <summary>
        /// The new order is read from the group view text alone and paired with the currently
        /// selected language, so every entry, including one first played from a local temporary
        /// file, is now requested from the server by name.
        /// </summary>
        private void groupView_GroupViewItemsReordered(object sender, EventArgs e)
        {
            axWindowsMediaPlayer.Ctlcontrols.stop();
            Languages lang = (Languages)this.cmbLanguage.SelectedItem;
            var files = (groupView.GroupViewItems.Cast<Syncfusion.Windows.Forms.Tools.GroupViewItem>()
                        .Select(item => new KeyValuePair<string, Languages>(item.Text, lang)))
                        .ToList();

            IWMPPlaylist playlist = axWindowsMediaPlayer.newPlaylist("Playlist", "");
            for (int i = 0; i < files.Count; i++)
            {
                IWMPMedia media = axWindowsMediaPlayer.newMedia(string.Format(URL, LookUpManager.Enterprise.ServerIsUsingSSL ? "s" : string.Empty, Common.EnterpriseIPAddress, Uri.EscapeDataString(files[i].Key + ".wav"), StringEnum.GetStringValue(files[i].Value)));
                playlist.insertItem(i, media);
            }
            axWindowsMediaPlayer.currentPlaylist = playlist;
            // Unlike CreatePlayList, a reorder starts playback at once.
            Play();
        }

        [DefaultValueAttribute(true)]
        [BrowsableAttribute(true)]
        public bool ShowPlayList
        {
            // Write-only; the value is passed straight to the group view's visibility.
            set { this.groupView.Visible = value; }
        }

        [DefaultValueAttribute(true)]
        [BrowsableAttribute(true)]
        public bool ShowLanguagePanel
        {
            set { this.pnlLanguage.Visible = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Temporary files are deleted only after base.Dispose has run, and only when disposing
            // is true; a finalizer-driven call leaves them on disk.
            if (disposing)
            {
                DeleteFiles(this.tempFiles);
                this.tempFiles.Clear();
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioPage));
            this.axWindowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.groupView = new Syncfusion.Windows.Forms.Tools.GroupView();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.pnlLanguage = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.panelContentContainer.SuspendLayout();
            this.pnlLanguage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(660, 31);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.RadialBottomRight;
            this.kryptonHeader.Values.Description = Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            this.kryptonHeader.Visible = false;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            this.informationBarControl.Size = new System.Drawing.Size(660, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.pnlLanguage);
            this.panelContentContainer.Controls.Add(this.axWindowsMediaPlayer);
            this.panelContentContainer.Controls.Add(this.groupView);
            this.panelContentContainer.Size = new System.Drawing.Size(660, 102);
            // 
            // axWindowsMediaPlayer
            // 
            this.axWindowsMediaPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWindowsMediaPlayer.Enabled = true;
            this.axWindowsMediaPlayer.Location = new System.Drawing.Point(0, 22);
            this.axWindowsMediaPlayer.Name = "axWindowsMediaPlayer";
            this.axWindowsMediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer.OcxState")));
            this.axWindowsMediaPlayer.Size = new System.Drawing.Size(489, 80);
            this.axWindowsMediaPlayer.TabIndex = 0;
            // 
            // groupView
            // 
            this.groupView.AllowDragDrop = true;
            this.groupView.BackColor = System.Drawing.SystemColors.ControlLight;
            this.groupView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupView.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupView.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupView.HighlightImageOffset = new System.Drawing.Point(-2, -2);
            this.groupView.HighlightText = false;
            this.groupView.LargeImageList = null;
            this.groupView.Location = new System.Drawing.Point(489, 22);
            this.groupView.Name = "groupView";
            this.groupView.Size = new System.Drawing.Size(171, 80);
            this.groupView.SmallImageList = null;
            this.groupView.TabIndex = 1;
            this.groupView.Text = "groupView1";
            this.groupView.GroupViewItemsReordered += new System.EventHandler(this.groupView_GroupViewItemsReordered);
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Location = new System.Drawing.Point(73, 0);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(170, 21);
            this.cmbLanguage.TabIndex = 2;
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // pnlLanguage
            // 
            this.pnlLanguage.Controls.Add(this.panel2);
            this.pnlLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLanguage.Location = new System.Drawing.Point(0, 22);
            this.pnlLanguage.Name = "pnlLanguage";
            this.pnlLanguage.Size = new System.Drawing.Size(489, 27);
            this.pnlLanguage.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblLanguage);
            this.panel2.Controls.Add(this.cmbLanguage);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(246, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(243, 27);
            this.panel2.TabIndex = 4;
            // 
            // lblLanguage
            // 
            this.lblLanguage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(3, 3);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(60, 13);
            this.lblLanguage.TabIndex = 3;
            this.lblLanguage.Text = "Languages";
            // 
            // AudioPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AudioPage";
            this.Size = new System.Drawing.Size(644, 133);
            this.panelContentContainer.ResumeLayout(false);
            this.pnlLanguage.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
