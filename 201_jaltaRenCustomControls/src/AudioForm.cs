using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.IO;
using jaltaRen.Lookup;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WMPLib;

namespace jaltaRen.CustomControls
{
    public partial class AudioForm : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Not read anywhere in this form; the playlist is built from the IAudioFile list given to
        /// the constructor, not from these names.
        /// </summary>
        private string[] m_filenames;
        /// <summary>
        /// Gets or Sets the Audio File Names.
        /// </summary>
        public string[] FileNames
        {
            get { return m_filenames; }
            set { m_filenames = value; }
        }

        private List<IAudioFile> m_audioFiles;
        /// <summary>
        /// This Attribute Tell Us if We can Play MP3 File or not.
        /// </summary>
        public bool IsMediaPlayerInstalled { get; private set; }

        /// <summary>
        /// Binary prompts are written here under a new GUID name every time a playlist is built, and
        /// those files are removed when the form closes.
        /// </summary>
        public static string PATH_MUSICFILES = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
        private List<string> m_writtenFiles = new List<string>();
        private Control axWindowsMediaPlayer;

        /// <summary>
        /// AudioForm Constructor
        /// </summary>
        /// <param name="files">A List Containing Audio files To be played.</param>
        public AudioForm(List<IAudioFile> files)
        {
            // The list is kept as given and filtered on every language change; a null list throws
            // at the Count check below.
            m_audioFiles = files;

            // Check whether the OS has Windows media player Installed.
            IsMediaPlayerInstalled = BAL.Settings.Common.IsWindowsMediaPlayerInstalled;

            // check if file list is empty
            if (files.Count > 0)
            {
                // get the first file 
                var vf = files.FirstOrDefault(f => f.Language == DefaultLanguage);
                // DefaultLanguage is English unless set before construction, so this keeps English
                // when any file has it and otherwise takes the first file's language.
                if (vf != null)
                {
                    // set the language
                    DefaultLanguage = vf.Language;
                }
                else
                {
                    DefaultLanguage = files[0].Language;
                }

                // Filtering runs before InitializeComponent so FilesFiltered is never null once
                // the combo box starts raising SelectedIndexChanged.
                FiltertingFiles(DefaultLanguage);
            }
            else
            {
                // An empty list still needs a non-null filtered list, because CreatePlayList reads
                // its Count.
                FilesFiltered = new List<IAudioFile>();
            }

            // Designer controls must exist before the player is added to pnlMediaPlayerHolder and
            // before InitGroupView styles the group view.
            InitializeComponent();

            // The ActiveX player is created only when installed; every later cast of
            // axWindowsMediaPlayer is guarded by this same flag, since the field stays null
            // otherwise.
            if (IsMediaPlayerInstalled)
            {

                lblNoMediaPlayerInstalled.Visible = false;

                // Create the Media Player Instance
                this.axWindowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioForm));

                // Name the Media Player Instance.
                resources.ApplyResources(this.axWindowsMediaPlayer, "axWindowsMediaPlayer");
                this.axWindowsMediaPlayer.Name = "axWindowsMediaPlayer";

                ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer.OcxState")));

                // The Control Is added to the Panel.
                this.pnlMediaPlayerHolder.Controls.Add(this.axWindowsMediaPlayer);
                // Dock the Media Player with the Panel.
                this.axWindowsMediaPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            else
            {
                // Without the player the list is still shown and reorderable, but nothing is
                // played.
                lblNoMediaPlayerInstalled.Text = Properties.Resources.NoMediaPlayerInstalled;

                //Log that The player is not intstalled and wew are using default Audio Play
                Logger.Log(Level.DEBUG, "Operating System does not contain Windows Media Player using default Sound Player instead");
            }
            // Styling Group View
            InitGroupView();
        }

        /// <summary>
        /// Selected, selecting and highlighted items share one back and text colour, so choosing or
        /// hovering an item does not change how it looks.
        /// </summary>
        private void InitGroupView()
        {
            groupView.SmallImageView = true;

            groupView.ButtonView = false;
            groupView.FlowView = false;
            groupView.FlatLook = false;
            groupView.BackColor = ControlPaint.LightLight(Color.LightSteelBlue);
            groupView.ForeColor = Color.RoyalBlue;
            groupView.HighlightItemColor = ControlPaint.LightLight(Color.LightSteelBlue);
            groupView.HighlightTextColor =  Color.DeepSkyBlue;

            groupView.SelectingItemColor = ControlPaint.LightLight(Color.LightSteelBlue);
            groupView.SelectingTextColor = Color.DeepSkyBlue;

            groupView.SelectedItemColor = ControlPaint.LightLight(Color.LightSteelBlue);
            groupView.SelectedTextColor = Color.DeepSkyBlue;
            groupView.SelectedHighlightItemColor = ControlPaint.LightLight(Color.LightSteelBlue);
            groupView.SelectedHighlightTextColor = Color.DeepSkyBlue;
            groupView.ImageSpacing = 2;
            groupView.ItemXSpacing = 8;
            groupView.ItemYSpacing = 5;

            //GroupView Notes And Tuxt Should Has Wrap.
            groupView.ClipSelectionBounds = false;
            groupView.HighlightImage = false;
            groupView.HighlightText = false;
            groupView.TextUnderline = true;
            groupView.TextWrap = true;
            //Define Space between the Image and the Text And The Object Selection.
            groupView.HighlightImageOffset = Point.Empty;
            groupView.SelectingImageOffset = Point.Empty;
            groupView.SelectingTextOffset = Point.Empty;
        }

        private void AudioForm_Load(object sender, EventArgs e)
        {
            // Initialize the Language ComboBox
            if (cmbLanguage.DataSource == null)
            {
                cmbLanguage.ValueMember = "Key";
                cmbLanguage.DisplayMember = "Value";
                // Set ValueMember and DisplayMember before DataSource, so SelectedValue returns
                // the Languages key rather than the pair.
                cmbLanguage.DataSource = mLECLanguages.GetLocalizedLookup(System.Globalization.CultureInfo.CurrentUICulture).ToList();
                // Setting SelectedValue raises SelectedIndexChanged, which refilters and rebuilds
                // the playlist before the calls below.
                cmbLanguage.SelectedValue = DefaultLanguage;
            }
            ClearPlayList();
            // The playlist is built once more here, so the list shows the files of the selected
            // language even when no index change fired.
            Play();
        }

        private void ClearPlayList()
        {
            if (IsMediaPlayerInstalled)
            {
                ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).currentPlaylist = ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).newPlaylist("Playlist", "");
            }
        }

        /// <summary>
        /// Play Files.
        /// </summary>
        public void Play()
        {
            CreatePlayList();

            if (IsMediaPlayerInstalled)
            {
                ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).Ctlcontrols.play();
            }
        }


        private void FiltertingFiles(Languages lang)
        {
            // An empty result is valid and leaves both the list and the playlist empty.
            FilesFiltered = m_audioFiles.FindAll(r => r.Language == lang);
        }

        /// <summary>
        /// This rebuilds the playlist but does not start playback; it plays only after a reorder or
        /// a fresh Play call.
        /// </summary>
        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Filter the List to Amend the File Names To the ListBox
            FiltertingFiles((Languages)cmbLanguage.SelectedValue);

            // populate groupView with new play list
            CreatePlayList();

        }

        private void AudioForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsMediaPlayerInstalled)
            {
                // Stop Attaching The Media Player Object
                ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).Ctlcontrols.stop();
            }
            foreach (string written in m_writtenFiles)
            {
                try
                {
                    File.Delete(written);
                }
                catch
                { }
            }
            m_writtenFiles.Clear();
        }

        /// <summary>
        /// Make a List Containing All Audio Files To be played.
        /// </summary>
        public void CreatePlayList()
        {
            // Items are cleared in both branches so a language change never leaves the old
            // language's items behind.
            groupView.GroupViewItems.Clear();

            if (IsMediaPlayerInstalled)
            {
                // Create a new Play list called “Playlist”
                IWMPPlaylist mPlayList =
                ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).newPlaylist("Playlist", "");

                //files loop
                for (int i = 0; i < FilesFiltered.Count; i++)
                {
                    //Get the Audio File.
                    IAudioFile file = FilesFiltered[i];

                    //  check the file is physical or binary
                    IWMPMedia mFile = ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).newMedia(GetAudioFileName(file));

                    //Insert the Audio file to Media.
                    mPlayList.insertItem(i, mFile);

                    // Create a GroupView Item and Located it in the GroupView
                    GroupViewItem gItem = new GroupViewItem(file.Name, 0);
                    // Attaching the File to tag
                    gItem.Tag = file;
                    // Add New File.
                    groupView.GroupViewItems.Add(gItem);
                }

                // Invalidate and then Refresh force an immediate repaint after the items were
                // replaced in bulk.
                groupView.Invalidate();

                groupView.Refresh();

                // Finally Attach the List To the Player.
                ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).currentPlaylist = mPlayList;
            }
            else
            {
                // Iterate all the Audio files
                for (int i = 0; i < FilesFiltered.Count; i++)
                {
                    //Get the Audio File.
                    IAudioFile file = FilesFiltered[i];

                    // Create a GroupView Item and Located it in the GroupView
                    GroupViewItem gItem = new GroupViewItem(file.Name, 0);
                    // Attaching the File to tag
                    gItem.Tag = file;
                    // Add New File.
                    groupView.GroupViewItems.Add(gItem);
                }

                groupView.Invalidate();

                groupView.Refresh();
            }
        }

        /// <summary>
        /// The File Path will be Written on a File and the Method Return it.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private string GetAudioFileName(IAudioFile file)
        {
            string fileName = string.Empty;
            // Files without data play from their stored Location; files with data are written to a
            // new temporary file.
            if (file.FileData == null) fileName = file.Location;
            else
            {
                // construct full file name
                fileName = Path.Combine(PATH_MUSICFILES, Guid.NewGuid().ToString() + file.Extension);
                // in case, the data have not been decompressed (backword compability)
                byte[] buf = (byte[])file.FileData;
                // If decompression throws, the raw bytes are written as they are, so uncompressed
                // data still plays.
                try
                {
                    buf = Compressor.Decompress(file.FileData);
                }
                catch
                { }
                // write the binary data to file
                File.WriteAllBytes(fileName, buf);
                m_writtenFiles.Add(fileName);
            }
            return fileName;
        }



        /// <summary>
        /// Items hold only their IAudioFile in Tag, so the new order is read back from the group
        /// view itself.
        /// </summary>
        private void groupView_GroupViewItemsReordered(object sender, EventArgs e)
        {
            if (IsMediaPlayerInstalled)
            {
                // Stop When These Before Order Files.
                ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).Ctlcontrols.stop();

                // Get Back List String With New Order.
                List<KeyValuePair<IAudioFile, Languages>> fl = new List<KeyValuePair<IAudioFile, Languages>>();
                // SelectedValue is cast to Languages, so it throws if no language is selected when
                // items are reordered.
                Languages lang = (Languages)cmbLanguage.SelectedValue;
                foreach (GroupViewItem item in groupView.GroupViewItems)
                {
                    fl.Add(new KeyValuePair<IAudioFile, Languages>(item.Tag as IAudioFile, lang));
                }

                // Create a new Play list called “Playlist”
                IWMPPlaylist mPlayList = ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).newPlaylist("Playlist", "");
                // Iterate all the Audio files
                for (int i = 0; i < fl.Count; i++)
                {
                    //  check the file is physical or binary
                    IWMPMedia mFile = ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).newMedia(GetAudioFileName(fl[i].Key));
                    //Insert the Audio file to Media.
                    mPlayList.insertItem(i, mFile);
                }

                // Finally Attach the List To the Player
                ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).currentPlaylist = mPlayList;

                // Play Files again
                ((AxWMPLib.AxWindowsMediaPlayer)(this.axWindowsMediaPlayer)).Ctlcontrols.play();
            }
        }

        #region Properties

        /// <summary>
        /// Get Or SEt a Value Determine whether the playlist will be displayed or not.
        /// </summary>
        [Browsable(true), DefaultValue(true)]
        public Boolean ShowPlayList
        {
            // Write-only property; there is no getter, so it cannot be read back.
            set { groupView.Visible = value; }
        }

        /// <summary>
        /// Get Or SEt a Value Determine whether the language panel will be displayed or not.
        /// </summary>
        [Browsable(true), DefaultValue(true)]
        public Boolean ShowLanguagePanel
        {
            set { pnlLanguage.Visible = value; }
        }

        private Languages m_defaultLanguage = Languages.English_UnitedStates;
        public Languages DefaultLanguage
        {
            get { return m_defaultLanguage; }
            set { m_defaultLanguage = value; }
        }

        LocalizableEnumConverter<Languages> mLECLanguages = new LocalizableEnumConverter<Languages>(jaltaRen.Framework.Common.Properties.Resources.ResourceManager);

        private List<IAudioFile> FilesFiltered { get; set; }
        #endregion

    }
}
