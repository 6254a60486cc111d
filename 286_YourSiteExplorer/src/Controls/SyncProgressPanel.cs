using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;
using Syncfusion.Windows.Forms.Tools;
using Timer = System.Timers.Timer;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Controls
{    
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class SyncProgressPanel : UserControl
    {
        private Timer mAnimatedGifUpdateTimer;
        private string mOverallStatusText = string.Format("{0}...", Resources.Loading);

        // Holds the progress bars representing each MediaSyncStart.
        private Dictionary<Guid, ProgressBarAdv> mMediaServerProgressBars = new Dictionary<Guid, ProgressBarAdv>();

        private const int mTreeViewNodesHeight = 19;
        private const int mTreeViewNodesIndent = 24;

        // Width of the tree view as laid out by the designer.
        private int mTreeViewDesignWidth;
        
        public SyncProgressPanel()
        {
            this.InitializeComponent();
            this.mTreeViewDesignWidth = this.tvMediaServersSubPhaseProgress.Width;
            
            // SynchronizingObject marshals Elapsed onto the control's UI thread, so the handler
            // may touch the picture box directly.
            this.mAnimatedGifUpdateTimer = new Timer
                                               {
                                                   AutoReset = true,
                                                   SynchronizingObject = (ISynchronizeInvoke)this,
                                                    Interval = TimeSpan.FromSeconds(10).TotalMilliseconds
                                               };
            this.mAnimatedGifUpdateTimer.Elapsed += this.mAnimatedGifUpdateTimer_Elapsed;
            this.mAnimatedGifUpdateTimer.Start();

            // hide the Cancel button.
            this.buttonCancel.Visible = false;
        }        

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OverallPhaseStatusText
        {
            get { return this.mOverallStatusText; }
            set
            {
                this.mOverallStatusText = value;
                this.lblOverallStatus.Text = this.mOverallStatusText;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string HeaderText
        {
            get { return this.lblHeader.Text; }
            set { this.lblHeader.Text = value; }
        }

        public ProgressBarAdv OverallPhaseProgressBar
        {
            get { return this.progressBarOverall; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ComponentFactory.Krypton.Toolkit.KryptonButton CancelButton
        {
            get { return this.buttonCancel; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeViewAdv TreeView
        {
            get { return this.tvMediaServersSubPhaseProgress; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WasSyncInProgress { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public SyncJobDetails SyncJobDetails
        {
            get{ return this.syncJobDetails; }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Centres the table inside the panel; a table larger than the panel gets a negative
            // offset.
            this.tableLayoutPanel.Location = new Point(
                (this.Width - this.tableLayoutPanel.Width) / 2,
                (this.Height - this.tableLayoutPanel.Height) / 2);
        }

        public void ForceResize()
        {
            // Lets callers recentre the table after its own size changes, since that alone does
            // not raise this control's resize.
            this.OnResize(EventArgs.Empty);
        }

        public void InitializeMediaServerSubPhaseTreeView(MediaServerCollection mediaServerCollection)
        {
            // A fresh dictionary drops bars from any earlier initialization so the sum in
            // UpdateMediaServerSubPhaseProgress only counts servers in the new collection.
            this.mMediaServerProgressBars = new Dictionary<Guid, ProgressBarAdv>();
           
            this.TreeView.Nodes.Clear();            
            this.AddManyMediaServersToTreeView(mediaServerCollection);

            // Bar widths must be set before the tree layout, because SetTreeViewLayout measures
            // each node's progress bar to choose the tree width.
            this.SetWidestProgressTextWidthToMediaServerSyncProgressBars();
            this.SetTreeViewLayout();

            // set the width of the overall progress bar to that of the tree view.
            this.progressBarOverall.Width = this.TreeView.Width;
        }

        public double UpdateMediaServerSubPhaseProgress(ProgressUpdateEventArgs aProgressUpdateEventArgs)
        {
            var progress = 0.0;
            ProgressBarAdv subPhaseProgressBar = null;

            // Progress stays 0 until InitializeMediaServerSubPhaseTreeView has run, and updates
            // for an unknown MediaServerId leave every bar untouched but still return the current
            // sum.
            if (this.mMediaServerProgressBars != null)
            {
                // update progress bar for media server.
                if (this.mMediaServerProgressBars.TryGetValue(aProgressUpdateEventArgs.SubPhase.MediaServerId,
                                                             out subPhaseProgressBar))
                {
                    // store the tag in the progress bar with ctx.
                    subPhaseProgressBar.Tag = aProgressUpdateEventArgs;

                    // A bar switched to marquee because a sync was already running shows no text;
                    // the first real update turns it back into a fixed value bar before the value
                    // is applied.
                    if (subPhaseProgressBar.ProgressStyle == ProgressBarStyles.Marquee)
                    {
                        SetProgressBarToDefault(subPhaseProgressBar);
                    }

                    // The bar's Value is the sub phase step cast to int, so the step enum values
                    // double as progress positions between 0 and Maximum.
                    subPhaseProgressBar.Value = (int)aProgressUpdateEventArgs.SubPhase.Step;
                }

                // sum the overall progress across all media servers.
                progress = this.mMediaServerProgressBars.Values.Sum(pb => pb.Value);
            }
            
            return progress;
        }

        /// <summary>
        /// Sets the overall progress bar to an indeterminate "waiting" style progress bar.
        /// </summary>
        public void SetOverallProgressBarToMarquee()
        {
            this.OverallPhaseProgressBar.TextVisible = false;
            // Both the main and fallback styles are set so the marquee shows whichever one the
            // control renders with.
            this.OverallPhaseProgressBar.ProgressStyle = ProgressBarStyles.Marquee;
            this.OverallPhaseProgressBar.ProgressFallbackStyle = ProgressBarStyles.Marquee;
            this.OverallPhaseProgressBar.GradientStartColor = Color.Transparent;
            this.OverallPhaseProgressBar.GradientEndColor = Color.Lime;
            this.OverallPhaseProgressBar.WaitingGradientEnabled = true;
        }

        /// <summary>
        /// Sets the overall progress bar to a fixed value progress bar.
        /// </summary>
        public void SetOverallProgressBarToDefault()
        {
            // These values repeat the designer settings so the bar looks the same as when the
            // panel was first created.
            this.OverallPhaseProgressBar.WaitingGradientEnabled = false;
            this.OverallPhaseProgressBar.TextVisible = true;
            this.OverallPhaseProgressBar.BackGradientEndColor = Color.White;
            this.OverallPhaseProgressBar.BackGradientStartColor = Color.LightGray;
            this.OverallPhaseProgressBar.BackgroundFallbackStyle = ProgressBarBackgroundStyles.Custom;
            this.OverallPhaseProgressBar.BackgroundStyle = ProgressBarBackgroundStyles.Gradient;
            this.OverallPhaseProgressBar.BackMultipleColors = new Color[0];
            this.OverallPhaseProgressBar.BackSegments = false;
            this.OverallPhaseProgressBar.BackTubeEndColor = Color.White;
            this.OverallPhaseProgressBar.BackTubeStartColor = Color.LightGray;
            this.OverallPhaseProgressBar.BorderColor = Color.Black;
            this.OverallPhaseProgressBar.CustomWaitingRender = false;
            this.OverallPhaseProgressBar.FontColor = Color.Black;
            this.OverallPhaseProgressBar.ForeColor = Color.Lime;
            this.OverallPhaseProgressBar.ForegroundImage = null;
            this.OverallPhaseProgressBar.ForeSegments = false;
            this.OverallPhaseProgressBar.GradientEndColor = Color.Lime;
            this.OverallPhaseProgressBar.GradientStartColor = Color.Transparent;
            this.OverallPhaseProgressBar.MultipleColors = new Color[0];
            this.OverallPhaseProgressBar.ProgressFallbackStyle = ProgressBarStyles.Custom;
            this.OverallPhaseProgressBar.ProgressStyle = ProgressBarStyles.Custom;
            this.OverallPhaseProgressBar.SegmentWidth = 12;
            this.OverallPhaseProgressBar.TextShadow = false;
            this.OverallPhaseProgressBar.ThemesEnabled = true;
            // Same colour as the designer's tube end colour, written without the byte casts.
            this.OverallPhaseProgressBar.TubeEndColor = Color.FromArgb((192), (255), (192));
            this.OverallPhaseProgressBar.TubeStartColor = Color.Lime;
            this.OverallPhaseProgressBar.Value = 0;
            this.OverallPhaseProgressBar.WaitingGradientInterval = 100;
            this.OverallPhaseProgressBar.WaitingGradientWidth = 100;
        }

        private void mAnimatedGifUpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Repainting every ten seconds keeps the animated image moving when nothing else
            // causes the picture box to redraw.
            this.pictureBoxAnimatedGif.Invalidate(true);
        }

        /// <summary>
        /// Sets the height and width of the tree view.
        /// </summary>
        private void SetTreeViewLayout()
        {
            // set the height to the total of all nodes multiplied by 3 limited to a maximum height of the of the height of 10 nodes.
            this.TreeView.Height = Math.Min(this.TreeView.Nodes.Count * this.TreeView.GetHeightOfRows(0, 0) * 3, 10 * this.TreeView.GetHeightOfRows(0, 0));

            // find the node (media server) with the longest text and set the width to this.
            this.TreeView.Width = this.mTreeViewDesignWidth;
            this.TreeView.Nodes.OfType<TreeNodeAdv>().ToList().ForEach(
                mediaServerNode =>
                    {
                        // Width is the larger of the server name and its child progress bar, so
                        // the bars must already have their final width.
                        int width = Math.Max(TextRenderer.MeasureText(mediaServerNode.Text, mediaServerNode.Font).Width, GetMediaServerTreeNodeProgressBarWidth(mediaServerNode));

                        // The tree starts from its designed width on each layout and only grows
                        // from there.
                        if (width > this.TreeView.Width)
                        {
                            this.TreeView.Width = width;
                        }
                    });

            // increment the tree view width to cater for the expansion glyph.
            this.TreeView.Width += 20;

            // set the height of all nodes in the tree to unified height.
            this.TreeView.ItemHeight = mTreeViewNodesHeight;
            // Fixed row height and indent keep the row height used above consistent with the rows
            // actually drawn.
            this.TreeView.Indent = mTreeViewNodesIndent;
        }

        /// <summary>
        /// Gets the width of the progress bar within a media server tree view node.
        /// </summary>
        /// <param name="mediaServerNode"> The media server node. </param>
        /// <returns> Returns the width of the progress bar within a media server tree view node. </returns>
        private static int GetMediaServerTreeNodeProgressBarWidth(TreeNodeAdv mediaServerNode)
        {
            // Nodes[0] relies on every server node having its progress bar child, as
            // CreateMediaServerTreeViewNode always adds one.
            if (mediaServerNode.Nodes[0] != null && mediaServerNode.Nodes[0].CustomControl != null)
            {
                return mediaServerNode.Nodes[0].CustomControl.Width;
            }

            return 0;
        }

        /// <summary>
        /// Adds a single media server and associated progress bar to the media sync tree view.
        /// </summary>
        /// <param name="mediaServer"> The media server. </param>
        private void AddMediaServerToTreeView(MediaServerBase mediaServer)
        {
            // create a new progress bar for the media server.
            var syncProgressBar = CreateMediaServerSyncProgressBar(mediaServer, SubPhase.SubPhaseStep.StatusPageMediaSyncStart);
            // Dictionary.Add throws if two media servers share an ID, leaving the tree partly
            // built; IDs must be unique within the collection.
            this.mMediaServerProgressBars.Add(mediaServer.ID, syncProgressBar);

            // create an accompanying tree view node displaying the media server name and associated child progress bar.
            var mediaServerNode = CreateMediaServerTreeViewNode(mediaServer, this.mMediaServerProgressBars[mediaServer.ID]);
            // The node holds the same progress bar instance stored in the dictionary, so updates
            // through the dictionary repaint the control shown in the tree.
            this.TreeView.Nodes.Add(mediaServerNode);
        }

        /// <summary>
        /// Adds the media servers and each associated progress bar to the media sync tree view.
        /// </summary>
        /// <param name="mediaServerCollection">The media server collection.</param>
        private void AddManyMediaServersToTreeView(MediaServerCollection mediaServerCollection)
        {
            foreach (var mediaServer in mediaServerCollection)
            {
                this.AddMediaServerToTreeView(mediaServer);
            }
        }

        /// <summary>
        /// Sets the width of each progress bar in the media sync tree view to that of the progress bar showing the widest text.
        /// Note: The widest text is defined as the text at the subphase step with the most number of digits, e.g. 100 is wider than 99.
        /// </summary>
        private void SetWidestProgressTextWidthToMediaServerSyncProgressBars()
        {
            if (this.mMediaServerProgressBars != null && this.mMediaServerProgressBars.Values.Any())
            {
                // calculate the maximum step value of sub phase steps (assumes the steps increment from zero and go upwards).
                var maxSubPhaseStep = Enum.GetValues(typeof(SubPhase.SubPhaseStep)).Length - 1;

                // calculate the progress string for each sub phase step and compare the width of the progress bar to the width of the progress string.
                // find the progress string that is widest out of all the string widths.
                int textWidthOfWidestSubPhaseStep = 0;

                // Every step name is measured because the step label changes during a sync, and
                // the bar must fit the longest label without resizing.
                Enum.GetValues(typeof(SubPhase.SubPhaseStep))
                    .OfType<SubPhase.SubPhaseStep>()
                    .ToList()
                    .ForEach(
                        val =>
                            {
                                var progressString = string.Format(Resources.SyncMediaServerProgressText,
                                                   ResourceEnumConverter.ConvertToString(val),
                                                   maxSubPhaseStep,
                                                   maxSubPhaseStep);

                                
                                // The font of the first bar is used for all bars, which relies on
                                // every bar being created with the same font.
                                var progressTextWidth = TextRenderer.MeasureText(progressString, this.mMediaServerProgressBars.First().Value.Font).Width + 5 /* add a buffer to ensure text fits */;
                                if (progressTextWidth > textWidthOfWidestSubPhaseStep)
                                {
                                    textWidthOfWidestSubPhaseStep = progressTextWidth;
                                }
                            });

                // set the width of all progress bars to this width.
                this.mMediaServerProgressBars.Values.ToList().ForEach(pb => { pb.Width = textWidthOfWidestSubPhaseStep; });
            }
        }

        /// <summary>
        /// Creates a single progress bar for a media server.
        /// </summary>
        /// <param name="mediaServer"> The media server. </param>
        /// <param name="initialSubPhaseStep">The initial sub phase step.</param>
        /// <returns> Returns a progress bar showing the progress of the MediaSync Start Phase for this particular media server. </returns>
        private ProgressBarAdv CreateMediaServerSyncProgressBar(MediaServerBase mediaServer, SubPhase.SubPhaseStep initialSubPhaseStep)
        {
            var syncProgressBar = new ProgressBarAdv
            {
                BackGradientEndColor = Color.White,
                BackGradientStartColor = Color.LightGray,
                BackgroundFallbackStyle = ProgressBarBackgroundStyles.Office2007,
                BackgroundStyle = ProgressBarBackgroundStyles.Gradient,
                BackMultipleColors = new Color[0],
                BackSegments = false,
                BackTubeEndColor = Color.White,
                BackTubeStartColor = Color.LightGray,
                BorderColor = Color.Black,
                CustomWaitingRender = false,
                FontColor = Color.Black,
                ForeColor = Color.Lime,
                ForeSegments = false,
                ForegroundImage = null,
                GradientEndColor = Color.Lime,
                GradientStartColor = Color.Transparent,
                MultipleColors = new Color[0],
                ProgressFallbackStyle = ProgressBarStyles.Custom,
                ProgressStyle = ProgressBarStyles.Custom,
                SegmentWidth = 12,
                TextShadow = false,
                ThemesEnabled = true,
                TubeEndColor = Color.FromArgb((192), (255), (192)),
                TubeStartColor = Color.Lime,
                WaitingGradientInterval = 100,
                WaitingGradientWidth = 100,
                TextStyle = ProgressBarTextStyles.Custom,
                Maximum = Enum.GetValues(typeof (SubPhase.SubPhaseStep)).Length - 1,
                Value = 1,
                           
                Tag = new ProgressUpdateEventArgs
                        {
                            SubPhase = new SubPhase(mediaServer.ID, initialSubPhaseStep)
                        }
            };            

            // The handler is attached after the initializer sets Value to 1, so the change back to
            // 0 below is a real value change that raises the event.
            syncProgressBar.ValueChanged += MediaServerSyncProgressBarOnValueChanged;

            // Setting the value here will fire the value changed event that will update the text according to the initial sub phase step.
            syncProgressBar.Value = 0;

            // WasSyncInProgress must be set before InitializeMediaServerSubPhaseTreeView for new
            // bars to start as marquees.
            if (this.WasSyncInProgress)
            {
                SetProgressBarToMarquee(syncProgressBar);
            }

            return syncProgressBar;
        }

        /// <summary>
        /// Creates a tree view node with a media server as the root node and the associated MediaSync Start Phase progress bar for that 
        /// media server below the root node.
        /// </summary>
        /// <param name="mediaServer">The media server.</param>
        /// <param name="syncProgressBar">The sync progress bar.</param>
        /// <returns>
        /// Returns a tree view node with a media server as the root node and the associated MediaSync Start Phase progress bar for that
        /// media server below the root node.
        /// </returns>
        private static TreeNodeAdv CreateMediaServerTreeViewNode(MediaServerBase mediaServer, ProgressBarAdv syncProgressBar)
        {
            // create a media server node.
            var mediaServerNodeText = string.Format("{0} {1}", mediaServer.Name, mediaServer.IPAddress);
            var mediaServerNode = new TreeNodeAdv(mediaServerNodeText)
            {
                Expanded = true
            };

            // add node to tree.
            mediaServerNode.Nodes.Add(new TreeNodeAdv
            {
                Text = string.Empty,
                CustomControl = syncProgressBar
            });

            return mediaServerNode;
        }

        /// <summary>
        /// Sets the progress bar to an indeterminate "waiting" style progress bar.
        /// </summary>
        private static void SetProgressBarToMarquee(ProgressBarAdv lProgressBar)
        {
            lProgressBar.TextVisible = false;
            lProgressBar.ProgressStyle = ProgressBarStyles.Marquee;
            lProgressBar.ProgressFallbackStyle = ProgressBarStyles.Marquee;
            lProgressBar.GradientStartColor = Color.Transparent;
            lProgressBar.GradientEndColor = Color.Lime;
            lProgressBar.WaitingGradientEnabled = true;            
        }

        /// <summary>
        /// Sets the progress bar to a fixed value progress bar.
        /// </summary>
        private static void SetProgressBarToDefault(ProgressBarAdv lProgressBar)
        {
            // Stops the waiting animation before restyling, so the bar does not keep animating
            // once it shows fixed values.
            lProgressBar.WaitingGradientEnabled = false;

            lProgressBar.BackGradientEndColor = Color.White;
            lProgressBar.BackGradientStartColor = Color.LightGray;
            lProgressBar.BackgroundFallbackStyle = ProgressBarBackgroundStyles.Office2007;
            lProgressBar.BackgroundStyle = ProgressBarBackgroundStyles.Gradient;
            lProgressBar.BackMultipleColors = new Color[0];
            lProgressBar.BackSegments = false;
            lProgressBar.BackTubeEndColor = Color.White;
            lProgressBar.BackTubeStartColor = Color.LightGray;
            lProgressBar.BorderColor = Color.Black;
            lProgressBar.CustomWaitingRender = false;
            lProgressBar.FontColor = Color.Black;
            lProgressBar.ForeColor = Color.Lime;
            lProgressBar.ForeSegments = false;
            lProgressBar.ForegroundImage = null;
            lProgressBar.GradientEndColor = Color.Lime;
            lProgressBar.GradientStartColor = Color.Transparent;
            lProgressBar.MultipleColors = new Color[0];
            lProgressBar.ProgressFallbackStyle = ProgressBarStyles.Custom;
            lProgressBar.ProgressStyle = ProgressBarStyles.Custom;
            lProgressBar.SegmentWidth = 12;
            lProgressBar.TextShadow = false;
            lProgressBar.ThemesEnabled = true;
            lProgressBar.TubeEndColor = Color.FromArgb((192), (255), (192));
            lProgressBar.TubeStartColor = Color.Lime;
            lProgressBar.WaitingGradientInterval = 100;
            lProgressBar.WaitingGradientWidth = 100;
            lProgressBar.TextStyle = ProgressBarTextStyles.Custom;
            lProgressBar.TextVisible = true;
        }

        /// <summary>
        /// Media sync progress bar on value changed.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The e. </param>
        private static void MediaServerSyncProgressBarOnValueChanged(object sender, ProgressBarValueChangedEventArgs e)
        {
            // the sender will always be a progress bar that communicates the progress of a media server sync start phase.
            var progressBar = sender as ProgressBarAdv;
            
            // The Tag must already hold a ProgressUpdateEventArgs before Value changes;
            // CreateMediaServerSyncProgressBar and UpdateMediaServerSubPhaseProgress both set it
            // first.
            var progressUpdate = progressBar.Tag as ProgressUpdateEventArgs;

            // process the completed sync phase update from the MediaSync service.
            if (progressUpdate.SubPhase.Step == SubPhase.SubPhaseStep.StatusPageMediaSyncStop)
            {
                // The stop step shows a fixed completion text instead of the step name and counts.
                e.Text =  Resources.Complete;
            }
            else
            {
                // process a percentage update from the MediaSync service.                
                e.Text = string.Format(Resources.SyncMediaServerProgressText, ResourceEnumConverter.ConvertToString(progressUpdate.SubPhase.Step), progressBar.Value, progressBar.Maximum);
            }

            // Indicate to the progress bar control that we don't want the default drawing to happen.
            // We're handling it ourselves here (in the above lines of code).
            e.Handled = true;
        }    
    }
}
