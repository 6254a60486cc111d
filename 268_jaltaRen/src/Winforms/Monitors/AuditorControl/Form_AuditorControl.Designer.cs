namespace jaltaRen.WinForms.Monitors.AuditorControl
{
	partial class Form_AuditorControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_AuditorControl));
            this.lblCurrentTime = new System.Windows.Forms.Label();
            this.calendarSplash = new Syncfusion.Windows.Forms.Tools.SplashPanel();
            this.dateChooser = new System.Windows.Forms.MonthCalendar();
            this.btnJumpSet = new Syncfusion.Windows.Forms.ButtonAdv();
            this.mnu120to1 = new System.Windows.Forms.MenuItem();
            this.btnJump = new Syncfusion.Windows.Forms.ButtonAdv();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.mnu30to1 = new System.Windows.Forms.MenuItem();
            this.btnStep = new Syncfusion.Windows.Forms.ButtonAdv();
            this.mnu5to1 = new System.Windows.Forms.MenuItem();
            this.btnPlay = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnPause = new Syncfusion.Windows.Forms.ButtonAdv();
            this.mnu10to1 = new System.Windows.Forms.MenuItem();
            this.btnStop = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnGotoStart = new Syncfusion.Windows.Forms.ButtonAdv();
            this.mnuSpeedSelection = new System.Windows.Forms.ContextMenu();
            this.mnu1to1 = new System.Windows.Forms.MenuItem();
            this.mnu2to1 = new System.Windows.Forms.MenuItem();
            this.mnu60to1 = new System.Windows.Forms.MenuItem();
            this.mnuJumpSelection = new System.Windows.Forms.ContextMenu();
            this.mnu1min = new System.Windows.Forms.MenuItem();
            this.mnu2min = new System.Windows.Forms.MenuItem();
            this.mnu5min = new System.Windows.Forms.MenuItem();
            this.mnu10min = new System.Windows.Forms.MenuItem();
            this.mnu15min = new System.Windows.Forms.MenuItem();
            this.mnu30min = new System.Windows.Forms.MenuItem();
            this.mnu60min = new System.Windows.Forms.MenuItem();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.btnSpeed = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnChooseDate = new Syncfusion.Windows.Forms.ButtonAdv();
            this.tmrTimeUpdate = new System.Windows.Forms.Timer(this.components);
            this.mnu30sec = new System.Windows.Forms.MenuItem();
            this.mnu15sec = new System.Windows.Forms.MenuItem();
            this.mnu45sec = new System.Windows.Forms.MenuItem();
            this.mnu1sec = new System.Windows.Forms.MenuItem();
            this.mnuStepSelection = new System.Windows.Forms.ContextMenu();
            this.mnu2sec = new System.Windows.Forms.MenuItem();
            this.mnu5sec = new System.Windows.Forms.MenuItem();
            this.mnu10sec = new System.Windows.Forms.MenuItem();
            this.BtnToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tbCurrentTime = new System.Windows.Forms.TrackBar();
            this.pbLoadDay = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.panelLoad = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnStepSet = new Syncfusion.Windows.Forms.ButtonAdv();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblLoadStatus = new System.Windows.Forms.Label();
            this.pbSyncTime = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            ((System.Windows.Forms.Control)(this.calendarSplash)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCurrentTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadDay)).BeginInit();
            this.panelLoad.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSyncTime)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrentTime
            // 
            resources.ApplyResources(this.lblCurrentTime, "lblCurrentTime");
            this.lblCurrentTime.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrentTime.Name = "lblCurrentTime";
            // 
            // calendarSplash
            // 
            this.calendarSplash.AnimationDirection = Syncfusion.Windows.Forms.Tools.AnimationDirection.RightToLeft;
            resources.ApplyResources(this.calendarSplash, "calendarSplash");
            this.calendarSplash.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            this.calendarSplash.CloseOnClick = true;
            ((System.Windows.Forms.Control)(this.calendarSplash)).Controls.Add(this.dateChooser);
            this.calendarSplash.DesktopAlignment = Syncfusion.Windows.Forms.Tools.SplashAlignment.Top;
            this.calendarSplash.DiscreetLocation = new System.Drawing.Point(0, 0);
            this.calendarSplash.MarqueeDirection = Syncfusion.Windows.Forms.Tools.SplashPanelMarqueeDirection.LeftToRight;
            this.calendarSplash.MarqueePosition = Syncfusion.Windows.Forms.Tools.MarqueePosition.Default;
            this.calendarSplash.Name = "calendarSplash";
            this.calendarSplash.ShowAnimation = false;
            this.calendarSplash.SuspendAutoCloseWhenMouseOver = true;
            this.calendarSplash.TimerInterval = -1;
            // 
            // dateChooser
            // 
            resources.ApplyResources(this.dateChooser, "dateChooser");
            this.dateChooser.MaxSelectionCount = 1;
            this.dateChooser.Name = "dateChooser";
            this.dateChooser.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.dateChooser_DateSelected);
            // 
            // btnJumpSet
            // 
            this.btnJumpSet.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnJumpSet.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Normal;
            resources.ApplyResources(this.btnJumpSet, "btnJumpSet");
            this.btnJumpSet.Name = "btnJumpSet";
            this.btnJumpSet.UseVisualStyle = true;
            this.btnJumpSet.Click += new System.EventHandler(this.btnJumpSet_Click);
            // 
            // mnu120to1
            // 
            this.mnu120to1.Index = 6;
            resources.ApplyResources(this.mnu120to1, "mnu120to1");
            this.mnu120to1.Click += new System.EventHandler(this.mnu120to1_Click);
            // 
            // btnJump
            // 
            this.btnJump.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnJump, "btnJump");
            this.btnJump.ImageList = this.imageList1;
            this.btnJump.Name = "btnJump";
            this.BtnToolTip.SetToolTip(this.btnJump, resources.GetString("btnJump.ToolTip"));
            this.btnJump.UseVisualStyle = true;
            this.btnJump.Click += new System.EventHandler(this.btnJump_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "calendar.png");
            this.imageList1.Images.SetKeyName(1, "gauge.png");
            this.imageList1.Images.SetKeyName(2, "media_beginning.png");
            this.imageList1.Images.SetKeyName(3, "media_stop_red.png");
            this.imageList1.Images.SetKeyName(4, "media_pause.png");
            this.imageList1.Images.SetKeyName(5, "media_play_green.png");
            this.imageList1.Images.SetKeyName(6, "media_step_forward.png");
            this.imageList1.Images.SetKeyName(7, "media_fast_forward.png");
            // 
            // mnu30to1
            // 
            this.mnu30to1.Index = 4;
            resources.ApplyResources(this.mnu30to1, "mnu30to1");
            this.mnu30to1.Click += new System.EventHandler(this.mnu30to1_Click);
            // 
            // btnStep
            // 
            this.btnStep.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnStep, "btnStep");
            this.btnStep.ImageList = this.imageList1;
            this.btnStep.Name = "btnStep";
            this.BtnToolTip.SetToolTip(this.btnStep, resources.GetString("btnStep.ToolTip"));
            this.btnStep.UseVisualStyle = true;
            this.btnStep.Click += new System.EventHandler(this.btnStep_Click);
            // 
            // mnu5to1
            // 
            this.mnu5to1.Index = 2;
            resources.ApplyResources(this.mnu5to1, "mnu5to1");
            this.mnu5to1.Click += new System.EventHandler(this.mnu5to1_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnPlay, "btnPlay");
            this.btnPlay.ImageList = this.imageList1;
            this.btnPlay.Name = "btnPlay";
            this.BtnToolTip.SetToolTip(this.btnPlay, resources.GetString("btnPlay.ToolTip"));
            this.btnPlay.UseVisualStyle = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnPause
            // 
            this.btnPause.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnPause, "btnPause");
            this.btnPause.ImageList = this.imageList1;
            this.btnPause.Name = "btnPause";
            this.BtnToolTip.SetToolTip(this.btnPause, resources.GetString("btnPause.ToolTip"));
            this.btnPause.UseVisualStyle = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // mnu10to1
            // 
            this.mnu10to1.Index = 3;
            resources.ApplyResources(this.mnu10to1, "mnu10to1");
            this.mnu10to1.Click += new System.EventHandler(this.mnu10to1_Click);
            // 
            // btnStop
            // 
            this.btnStop.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.ImageList = this.imageList1;
            this.btnStop.Name = "btnStop";
            this.BtnToolTip.SetToolTip(this.btnStop, resources.GetString("btnStop.ToolTip"));
            this.btnStop.UseVisualStyle = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnGotoStart
            // 
            this.btnGotoStart.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnGotoStart, "btnGotoStart");
            this.btnGotoStart.ImageList = this.imageList1;
            this.btnGotoStart.Name = "btnGotoStart";
            this.BtnToolTip.SetToolTip(this.btnGotoStart, resources.GetString("btnGotoStart.ToolTip"));
            this.btnGotoStart.UseVisualStyle = true;
            this.btnGotoStart.Click += new System.EventHandler(this.btnGotoStart_Click);
            // 
            // mnuSpeedSelection
            // 
            this.mnuSpeedSelection.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnu1to1,
            this.mnu2to1,
            this.mnu5to1,
            this.mnu10to1,
            this.mnu30to1,
            this.mnu60to1,
            this.mnu120to1});
            // 
            // mnu1to1
            // 
            this.mnu1to1.Checked = true;
            this.mnu1to1.Index = 0;
            resources.ApplyResources(this.mnu1to1, "mnu1to1");
            this.mnu1to1.Click += new System.EventHandler(this.mnu1to1_Click);
            // 
            // mnu2to1
            // 
            this.mnu2to1.Index = 1;
            resources.ApplyResources(this.mnu2to1, "mnu2to1");
            this.mnu2to1.Click += new System.EventHandler(this.mnu2to1_Click);
            // 
            // mnu60to1
            // 
            this.mnu60to1.Index = 5;
            resources.ApplyResources(this.mnu60to1, "mnu60to1");
            this.mnu60to1.Click += new System.EventHandler(this.mnu60to1_Click);
            // 
            // mnuJumpSelection
            // 
            this.mnuJumpSelection.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnu1min,
            this.mnu2min,
            this.mnu5min,
            this.mnu10min,
            this.mnu15min,
            this.mnu30min,
            this.mnu60min});
            // 
            // mnu1min
            // 
            this.mnu1min.Checked = true;
            this.mnu1min.Index = 0;
            resources.ApplyResources(this.mnu1min, "mnu1min");
            this.mnu1min.Click += new System.EventHandler(this.mnu1min_Click);
            // 
            // mnu2min
            // 
            this.mnu2min.Index = 1;
            resources.ApplyResources(this.mnu2min, "mnu2min");
            this.mnu2min.Click += new System.EventHandler(this.mnu2min_Click);
            // 
            // mnu5min
            // 
            this.mnu5min.Index = 2;
            resources.ApplyResources(this.mnu5min, "mnu5min");
            this.mnu5min.Click += new System.EventHandler(this.mnu5min_Click);
            // 
            // mnu10min
            // 
            this.mnu10min.Index = 3;
            resources.ApplyResources(this.mnu10min, "mnu10min");
            this.mnu10min.Click += new System.EventHandler(this.mnu10min_Click);
            // 
            // mnu15min
            // 
            this.mnu15min.Index = 4;
            resources.ApplyResources(this.mnu15min, "mnu15min");
            this.mnu15min.Click += new System.EventHandler(this.mnu15min_Click);
            // 
            // mnu30min
            // 
            this.mnu30min.Index = 5;
            resources.ApplyResources(this.mnu30min, "mnu30min");
            this.mnu30min.Click += new System.EventHandler(this.mnu30min_Click);
            // 
            // mnu60min
            // 
            this.mnu60min.Index = 6;
            resources.ApplyResources(this.mnu60min, "mnu60min");
            this.mnu60min.Click += new System.EventHandler(this.mnu60min_Click);
            // 
            // lblSpeed
            // 
            resources.ApplyResources(this.lblSpeed, "lblSpeed");
            this.lblSpeed.Name = "lblSpeed";
            // 
            // btnSpeed
            // 
            this.btnSpeed.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnSpeed, "btnSpeed");
            this.btnSpeed.ImageList = this.imageList1;
            this.btnSpeed.Name = "btnSpeed";
            this.BtnToolTip.SetToolTip(this.btnSpeed, resources.GetString("btnSpeed.ToolTip"));
            this.btnSpeed.UseVisualStyle = true;
            this.btnSpeed.Click += new System.EventHandler(this.btnSpeed_Click);
            // 
            // btnChooseDate
            // 
            this.btnChooseDate.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnChooseDate, "btnChooseDate");
            this.btnChooseDate.ImageList = this.imageList1;
            this.btnChooseDate.Name = "btnChooseDate";
            this.BtnToolTip.SetToolTip(this.btnChooseDate, resources.GetString("btnChooseDate.ToolTip"));
            this.btnChooseDate.UseVisualStyle = true;
            this.btnChooseDate.Click += new System.EventHandler(this.btnChooseDate_Click);
            // 
            // tmrTimeUpdate
            // 
            this.tmrTimeUpdate.Interval = 1000;
            this.tmrTimeUpdate.Tick += new System.EventHandler(this.tmrTimeUpdate_Tick);
            // 
            // mnu30sec
            // 
            this.mnu30sec.Index = 5;
            resources.ApplyResources(this.mnu30sec, "mnu30sec");
            this.mnu30sec.Click += new System.EventHandler(this.mnu30sec_Click);
            // 
            // mnu15sec
            // 
            this.mnu15sec.Index = 4;
            resources.ApplyResources(this.mnu15sec, "mnu15sec");
            this.mnu15sec.Click += new System.EventHandler(this.mnu15sec_Click);
            // 
            // mnu45sec
            // 
            this.mnu45sec.Index = 6;
            resources.ApplyResources(this.mnu45sec, "mnu45sec");
            this.mnu45sec.Click += new System.EventHandler(this.mnu45sec_Click);
            // 
            // mnu1sec
            // 
            this.mnu1sec.Index = 0;
            resources.ApplyResources(this.mnu1sec, "mnu1sec");
            this.mnu1sec.Click += new System.EventHandler(this.mnu1sec_Click);
            // 
            // mnuStepSelection
            // 
            this.mnuStepSelection.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnu1sec,
            this.mnu2sec,
            this.mnu5sec,
            this.mnu10sec,
            this.mnu15sec,
            this.mnu30sec,
            this.mnu45sec});
            // 
            // mnu2sec
            // 
            this.mnu2sec.Index = 1;
            resources.ApplyResources(this.mnu2sec, "mnu2sec");
            this.mnu2sec.Click += new System.EventHandler(this.mnu2sec_Click);
            // 
            // mnu5sec
            // 
            this.mnu5sec.Checked = true;
            this.mnu5sec.Index = 2;
            resources.ApplyResources(this.mnu5sec, "mnu5sec");
            this.mnu5sec.Click += new System.EventHandler(this.mnu5sec_Click);
            // 
            // mnu10sec
            // 
            this.mnu10sec.Index = 3;
            resources.ApplyResources(this.mnu10sec, "mnu10sec");
            this.mnu10sec.Click += new System.EventHandler(this.mnu10sec_Click);
            // 
            // tbCurrentTime
            // 
            resources.ApplyResources(this.tbCurrentTime, "tbCurrentTime");
            this.tbCurrentTime.BackColor = System.Drawing.SystemColors.Control;
            this.tbCurrentTime.LargeChange = 1;
            this.tbCurrentTime.Maximum = 288;
            this.tbCurrentTime.Name = "tbCurrentTime";
            this.tbCurrentTime.TickFrequency = 12;
            this.BtnToolTip.SetToolTip(this.tbCurrentTime, resources.GetString("tbCurrentTime.ToolTip"));
            this.tbCurrentTime.ValueChanged += new System.EventHandler(this.tbCurrentTime_ValueChanged);
            // 
            // pbLoadDay
            // 
            ((System.Windows.Forms.Control)(this.pbLoadDay)).BackColor = System.Drawing.Color.White;
            this.pbLoadDay.BackGradientEndColor = System.Drawing.Color.White;
            this.pbLoadDay.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.pbLoadDay.BackMultipleColors = new System.Drawing.Color[0];
            this.pbLoadDay.BackSegments = false;
            this.pbLoadDay.BackTubeEndColor = System.Drawing.Color.White;
            this.pbLoadDay.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.pbLoadDay.BorderColor = System.Drawing.Color.Black;
            this.pbLoadDay.CustomText = null;
            this.pbLoadDay.CustomWaitingRender = false;
            resources.ApplyResources(this.pbLoadDay, "pbLoadDay");
            this.pbLoadDay.FontColor = System.Drawing.Color.Aqua;
            this.pbLoadDay.ForegroundImage = null;
            this.pbLoadDay.GradientEndColor = System.Drawing.Color.Yellow;
            this.pbLoadDay.GradientStartColor = System.Drawing.Color.White;
            this.pbLoadDay.MultipleColors = new System.Drawing.Color[0];
            this.pbLoadDay.Name = "pbLoadDay";
            this.pbLoadDay.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.WaitingGradient;
            this.pbLoadDay.SegmentWidth = 12;
            this.pbLoadDay.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Custom;
            ((Syncfusion.Windows.Forms.ThemedControl)(this.pbLoadDay)).ThemesEnabled = false;
            this.pbLoadDay.TubeEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.pbLoadDay.TubeStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.pbLoadDay.Value = 75;
            this.pbLoadDay.WaitingGradientWidth = 400;
            // 
            // panelLoad
            // 
            this.panelLoad.Controls.Add(this.pbLoadDay);
            resources.ApplyResources(this.panelLoad, "panelLoad");
            this.panelLoad.Name = "panelLoad";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblSpeed, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbCurrentTime, 12, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnChooseDate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSpeed, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnGotoStart, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnStop, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPause, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPlay, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnStep, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnStepSet, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnJump, 9, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnJumpSet, 10, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCurrentTime, 11, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnStepSet
            // 
            this.btnStepSet.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnStepSet.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Normal;
            resources.ApplyResources(this.btnStepSet, "btnStepSet");
            this.btnStepSet.Name = "btnStepSet";
            this.btnStepSet.UseVisualStyle = true;
            this.btnStepSet.Click += new System.EventHandler(this.btnStepSet_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblLoadStatus, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pbSyncTime, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelLoad, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblLoadStatus
            // 
            resources.ApplyResources(this.lblLoadStatus, "lblLoadStatus");
            this.lblLoadStatus.Name = "lblLoadStatus";
            // 
            // pbSyncTime
            // 
            this.pbSyncTime.BackGradientEndColor = System.Drawing.Color.White;
            this.pbSyncTime.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.pbSyncTime.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.TubeGradient;
            this.pbSyncTime.BackMultipleColors = new System.Drawing.Color[0];
            this.pbSyncTime.BackSegments = false;
            this.pbSyncTime.BackTubeEndColor = System.Drawing.Color.White;
            this.pbSyncTime.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.pbSyncTime.BorderColor = System.Drawing.Color.Black;
            this.pbSyncTime.CustomText = null;
            this.pbSyncTime.CustomWaitingRender = false;
            resources.ApplyResources(this.pbSyncTime, "pbSyncTime");
            this.pbSyncTime.FontColor = System.Drawing.Color.Aqua;
            this.pbSyncTime.ForegroundImage = null;
            this.pbSyncTime.ForeSegments = false;
            this.pbSyncTime.GradientEndColor = System.Drawing.Color.Lime;
            this.pbSyncTime.GradientStartColor = System.Drawing.Color.Red;
            this.pbSyncTime.MultipleColors = new System.Drawing.Color[0];
            this.pbSyncTime.Name = "pbSyncTime";
            this.pbSyncTime.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.GradientTube;
            this.pbSyncTime.SegmentWidth = 12;
            this.pbSyncTime.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Custom;
            ((Syncfusion.Windows.Forms.ThemedControl)(this.pbSyncTime)).ThemesEnabled = false;
            this.pbSyncTime.TubeEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.pbSyncTime.TubeStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.pbSyncTime.Value = 0;
            this.pbSyncTime.WaitingGradientWidth = 400;
            // 
            // Form_AuditorControl
            // 
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.calendarSplash);
            this.Name = "Form_AuditorControl";
            resources.ApplyResources(this, "$this");
            ((System.Windows.Forms.Control)(this.calendarSplash)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbCurrentTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadDay)).EndInit();
            this.panelLoad.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSyncTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Resources.ResourceManager m_rm;
		private System.Windows.Forms.Label lblCurrentTime;
		private Syncfusion.Windows.Forms.Tools.SplashPanel calendarSplash;
		private System.Windows.Forms.MonthCalendar dateChooser;
		private Syncfusion.Windows.Forms.ButtonAdv btnJumpSet;
		private System.Windows.Forms.MenuItem mnu120to1;
		private Syncfusion.Windows.Forms.ButtonAdv btnJump;
		private System.Windows.Forms.MenuItem mnu30to1;
		private Syncfusion.Windows.Forms.ButtonAdv btnStep;
		private System.Windows.Forms.MenuItem mnu5to1;
		private Syncfusion.Windows.Forms.ButtonAdv btnPlay;
		private Syncfusion.Windows.Forms.ButtonAdv btnPause;
		private System.Windows.Forms.MenuItem mnu10to1;
		private Syncfusion.Windows.Forms.ButtonAdv btnStop;
		private Syncfusion.Windows.Forms.ButtonAdv btnGotoStart;
		private System.Windows.Forms.ContextMenu mnuSpeedSelection;
		private System.Windows.Forms.MenuItem mnu1to1;
		private System.Windows.Forms.MenuItem mnu2to1;
		private System.Windows.Forms.MenuItem mnu60to1;
		private System.Windows.Forms.ContextMenu mnuJumpSelection;
		private System.Windows.Forms.MenuItem mnu1min;
		private System.Windows.Forms.MenuItem mnu2min;
		private System.Windows.Forms.MenuItem mnu5min;
		private System.Windows.Forms.MenuItem mnu10min;
		private System.Windows.Forms.MenuItem mnu15min;
		private System.Windows.Forms.MenuItem mnu30min;
		private System.Windows.Forms.MenuItem mnu60min;
		private System.Windows.Forms.Label lblSpeed;
		private Syncfusion.Windows.Forms.ButtonAdv btnSpeed;
		private Syncfusion.Windows.Forms.ButtonAdv btnChooseDate;
		private System.Windows.Forms.Timer tmrTimeUpdate;
		private System.Windows.Forms.MenuItem mnu30sec;
		private System.Windows.Forms.MenuItem mnu15sec;
		private System.Windows.Forms.MenuItem mnu45sec;
		private System.Windows.Forms.MenuItem mnu1sec;
		private System.Windows.Forms.ContextMenu mnuStepSelection;
		private System.Windows.Forms.MenuItem mnu2sec;
		private System.Windows.Forms.MenuItem mnu5sec;
		private System.Windows.Forms.MenuItem mnu10sec;
		private System.Windows.Forms.ToolTip BtnToolTip;
		private System.Windows.Forms.ImageList imageList1;
		private Syncfusion.Windows.Forms.Tools.ProgressBarAdv pbLoadDay;
		private System.Windows.Forms.Panel panelLoad;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Label lblLoadStatus;
		private Syncfusion.Windows.Forms.Tools.ProgressBarAdv pbSyncTime;
		private System.Windows.Forms.TrackBar tbCurrentTime;
		private Syncfusion.Windows.Forms.ButtonAdv btnStepSet;



    }
}
