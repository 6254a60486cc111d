/*
 * Builds the main window's controls: a ribbon with three tabs, a backstage menu, a group-bar
 * toolbox and a status bar with a marquee progress bar. It also wires control events to MainForm
 * handlers and loads texts and layout from resources.
 */
#region Imports

using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Data.Common;
using System.Security.Permissions;
using System.Security.Principal;
using System.Data.Odbc;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

using jaltaRen.Reporting.Controls;

using OfficePickers;
using OfficePickers.ColorPicker;


#endregion Imports

namespace jaltaRen.Reporting
{
    public partial class MainForm : RibbonForm
    {

        #region System Generated Code

        /// <summary>
        /// Layout stays suspended, and BeginInit stays paired with EndInit, until every property is
        /// set, so layout runs once over the finished settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo3 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo15 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo16 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo17 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo18 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo19 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo20 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo21 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo22 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo23 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo24 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo25 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo26 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo27 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo28 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo29 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo30 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo31 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo32 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo33 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.MetroColorTabel metroColorTabel1 = new Syncfusion.Windows.Forms.MetroColorTabel();
            Syncfusion.Windows.Forms.MetroColorTabel metroColorTabel2 = new Syncfusion.Windows.Forms.MetroColorTabel();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo34 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            this.ribbonControlAdv1 = new Syncfusion.Windows.Forms.Tools.RibbonControlAdv();
            this.backStageView1 = new Syncfusion.Windows.Forms.BackStageView(this.components);
            this.backStageMain = new Syncfusion.Windows.Forms.BackStage();
            this.backStageButtonNew = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonOpen = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonSave = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonSaveAs = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonClose = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonAbout = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonLogOut = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageButtonExit = new Syncfusion.Windows.Forms.BackStageButton();
            this.backStageTabInfo = new Syncfusion.Windows.Forms.BackStageTab();
            this.tabItemDesign = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripExFont = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripPanelItemFont = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsCmbFontFamily = new System.Windows.Forms.ToolStripComboBox();
            this.tsCmbFontSize = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripPanelItem3 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.toolStripPanelItem4 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsBold = new System.Windows.Forms.ToolStripButton();
            this.tsItalic = new System.Windows.Forms.ToolStripButton();
            this.toolStripPanelItem1 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsLeftAlign = new System.Windows.Forms.ToolStripButton();
            this.tsCenterAlign = new System.Windows.Forms.ToolStripButton();
            this.tsRightAlign = new System.Windows.Forms.ToolStripButton();
            this.tspAlignment = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsExSizing = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripPanelItem5 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsLblColumnWidth = new System.Windows.Forms.ToolStripLabel();
            this.tsLblScaletoFit = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtColumnWidth = new System.Windows.Forms.ToolStripTextBox();
            this.tsChkScaleToFit = new System.Windows.Forms.ToolStripButton();
            this.tsLblRowHeight = new System.Windows.Forms.ToolStripLabel();
            this.tslblFiller2 = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtRowHeight = new System.Windows.Forms.ToolStripTextBox();
            this.tsLblbFiller1 = new System.Windows.Forms.ToolStripLabel();
            this.tsExStyles = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripPanelItem6 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tspPanelPrimaryColor = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsLblPrimaryColors = new System.Windows.Forms.ToolStripLabel();
            this.tsPrimaryColorPicker = new OfficePickers.ColorPicker.ToolStripColorPicker();
            this.tspPanelRowCount = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsLblAltCounts = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtRowCount = new System.Windows.Forms.ToolStripComboBox();
            this.tspPanelAltColor = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsLblAltColors = new System.Windows.Forms.ToolStripLabel();
            this.tsAltColorPicker = new OfficePickers.ColorPicker.ToolStripColorPicker();
            this.tsItemInsert = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripExHeader = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.tsAddImage = new System.Windows.Forms.ToolStripButton();
            this.tsRemoveImage = new System.Windows.Forms.ToolStripButton();
            this.tsRemoveHeader = new System.Windows.Forms.ToolStripDropDownButton();
            this.reportTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.siteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createdByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createdDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripExTable = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.tsAddColumn = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsMenuItemBoundColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemUnboundColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRemoveColumn = new System.Windows.Forms.ToolStripButton();
            this.tsFreezeColumn = new System.Windows.Forms.ToolStripButton();
            this.tsExpression = new System.Windows.Forms.ToolStripButton();
            this.toolStripTabItem1 = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripEx1 = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.toolStripPanelItem2 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.tsViewToolBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripEx2 = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.tsViewMyReports = new System.Windows.Forms.ToolStripButton();
            this.tsDDExport = new System.Windows.Forms.ToolStripDropDownButton();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excel2007ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbMainPanelSaveAs = new System.Windows.Forms.ToolStripButton();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbLogoutAndExit = new System.Windows.Forms.ToolStripButton();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.tsbLogout = new System.Windows.Forms.ToolStripButton();
            this.tsAbout = new System.Windows.Forms.ToolStripButton();
            this.ucColumnHeaders = new jaltaRen.Reporting.Controls.ColumnHeaders();
            this.ucPageHeader = new jaltaRen.Reporting.Controls.PageHeaders();
            this.lvWarning = new System.Windows.Forms.ListView();
            this.ch_report = new System.Windows.Forms.ColumnHeader();
            this.ch_description = new System.Windows.Forms.ColumnHeader();
            this.gbToolBox = new Syncfusion.Windows.Forms.Tools.GroupBar();
            this.groupBarItemPageHeader = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.groupBarItemColumnHeader = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            this.groupView1 = new Syncfusion.Windows.Forms.Tools.GroupView();
            this.tvColumns = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.groupViewPageHeader = new Syncfusion.Windows.Forms.Tools.GroupView();
            this.groupViewColumnHeader = new Syncfusion.Windows.Forms.Tools.GroupView();
            this.iDocking = new System.Windows.Forms.ImageList(this.components);
            this.fontListBox1 = new Syncfusion.Windows.Forms.Tools.FontListBox();
            this.colorUIControl = new Syncfusion.Windows.Forms.ColorUIControl();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.bwProgressBar = new System.ComponentModel.BackgroundWorker();
            this.superToolTip1 = new Syncfusion.Windows.Forms.Tools.SuperToolTip(this);
            this.btn_help = new System.Windows.Forms.ToolStripButton();
            this.tsNew = new System.Windows.Forms.ToolStripButton();
            this.tsSave = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStripFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmNew = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSave = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.cmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmExitLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarAdv1 = new Syncfusion.Windows.Forms.Tools.StatusBarAdv();
            this.statusBarAdvPanel = new Syncfusion.Windows.Forms.Tools.StatusBarAdvPanel();
            this.statusBarAdvPanel1 = new Syncfusion.Windows.Forms.Tools.StatusBarAdvPanel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControlAdv1)).BeginInit();
            this.ribbonControlAdv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backStageMain)).BeginInit();
            this.backStageMain.SuspendLayout();
            this.tabItemDesign.Panel.SuspendLayout();
            this.toolStripExFont.SuspendLayout();
            this.tsExSizing.SuspendLayout();
            this.tsExStyles.SuspendLayout();
            this.tsItemInsert.Panel.SuspendLayout();
            this.toolStripExHeader.SuspendLayout();
            this.toolStripExTable.SuspendLayout();
            this.toolStripTabItem1.Panel.SuspendLayout();
            this.toolStripEx1.SuspendLayout();
            this.toolStripEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbToolBox)).BeginInit();
            this.gbToolBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvColumns)).BeginInit();
            this.contextMenuStripFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarAdv1)).BeginInit();
            this.statusBarAdv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarAdvPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarAdvPanel1)).BeginInit();
            this.statusBarAdvPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControlAdv1
            // 
            this.ribbonControlAdv1.BackStageView = this.backStageView1;
            this.ribbonControlAdv1.CaptionFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ribbonControlAdv1.Header.AddMainItem(this.tabItemDesign);
            this.ribbonControlAdv1.Header.AddMainItem(this.tsItemInsert);
            this.ribbonControlAdv1.Header.AddMainItem(this.toolStripTabItem1);
            resources.ApplyResources(this.ribbonControlAdv1, "ribbonControlAdv1");
            this.ribbonControlAdv1.MaximizeToolTip = "Maximize Ribbon";
            this.ribbonControlAdv1.MenuButtonEnabled = true;
            this.ribbonControlAdv1.MenuButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ribbonControlAdv1.MenuButtonText = "File";
            this.ribbonControlAdv1.MenuButtonWidth = 56;
            this.ribbonControlAdv1.MenuColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(198)))));
            this.ribbonControlAdv1.MinimizeToolTip = "Minimize Ribbon";
            this.ribbonControlAdv1.Name = "ribbonControlAdv1";
            this.ribbonControlAdv1.Office2013ColorScheme = Syncfusion.Windows.Forms.Tools.Office2013ColorScheme.White;
            this.ribbonControlAdv1.OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Blue;
            this.ribbonControlAdv1.OfficeMenu.AuxPanel.Text = "Recent Documents";
            this.ribbonControlAdv1.OfficeMenu.MainPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.tsbMainPanelSaveAs,
            this.tsbClose});
            this.ribbonControlAdv1.OfficeMenu.Name = "OfficeMenu";
            resources.ApplyResources(this.ribbonControlAdv1.OfficeMenu, "ribbonControlAdv1.OfficeMenu");
            this.ribbonControlAdv1.OfficeMenu.SystemPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbLogoutAndExit,
            this.tsbExit,
            this.tsbLogout,
            this.tsAbout});
            this.ribbonControlAdv1.QuickPanelImageLayout = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ribbonControlAdv1.RibbonHeaderImage = Syncfusion.Windows.Forms.Tools.RibbonHeaderImage.None;
            this.ribbonControlAdv1.RibbonStyle = Syncfusion.Windows.Forms.Tools.RibbonStyle.Office2010;
            this.ribbonControlAdv1.SelectedTab = this.tabItemDesign;
            this.ribbonControlAdv1.ShowMinimizeButton = true;
            this.ribbonControlAdv1.SystemText.QuickAccessDialogDropDownName = "Start menu";
            this.ribbonControlAdv1.TitleAlignment = Syncfusion.Windows.Forms.Tools.TextAlignment.Center;
            toolTipInfo1.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo1.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Body.Text = resources.GetString("resource.Text");
            toolTipInfo1.Footer.Hidden = true;
            toolTipInfo1.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Header.Text = resources.GetString("resource.Text1");
            toolTipInfo1.Separator = false;
            this.superToolTip1.SetToolTip(this.ribbonControlAdv1, toolTipInfo1);
            // 
            // backStageView1
            // 
            this.backStageView1.BackStage = this.backStageMain;
            this.backStageView1.HostControl = null;
            this.backStageView1.HostForm = this;
            // 
            // backStageMain
            // 
            this.backStageMain.AllowDrop = true;
            this.backStageMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.backStageMain.Controls.Add(this.backStageButtonNew);
            this.backStageMain.Controls.Add(this.backStageButtonOpen);
            this.backStageMain.Controls.Add(this.backStageButtonSave);
            this.backStageMain.Controls.Add(this.backStageButtonSaveAs);
            this.backStageMain.Controls.Add(this.backStageButtonClose);
            this.backStageMain.Controls.Add(this.backStageButtonAbout);
            this.backStageMain.Controls.Add(this.backStageButtonLogOut);
            this.backStageMain.Controls.Add(this.backStageButtonExit);
            this.backStageMain.Controls.Add(this.backStageTabInfo);
            resources.ApplyResources(this.backStageMain, "backStageMain");
            this.backStageMain.Name = "backStageMain";
            this.backStageMain.OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Blue;
            // 
            // backStageButtonNew
            // 
            this.backStageButtonNew.Accelerator = "";
            this.backStageButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonNew.Image = global::jaltaRen.Reporting.Properties.Resources.new_icon;
            resources.ApplyResources(this.backStageButtonNew, "backStageButtonNew");
            this.backStageButtonNew.Name = "backStageButtonNew";
            this.backStageButtonNew.Click += new System.EventHandler(this.backStageButtonNew_Click);
            // 
            // backStageButtonOpen
            // 
            this.backStageButtonOpen.Accelerator = "";
            this.backStageButtonOpen.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonOpen.Image = global::jaltaRen.Reporting.Properties.Resources.open_icon;
            resources.ApplyResources(this.backStageButtonOpen, "backStageButtonOpen");
            this.backStageButtonOpen.Name = "backStageButtonOpen";
            this.backStageButtonOpen.Click += new System.EventHandler(this.backStageButtonOpen_Click);
            // 
            // backStageButtonSave
            // 
            this.backStageButtonSave.Accelerator = "";
            this.backStageButtonSave.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonSave.Image = global::jaltaRen.Reporting.Properties.Resources.save_icon16x16;
            resources.ApplyResources(this.backStageButtonSave, "backStageButtonSave");
            this.backStageButtonSave.Name = "backStageButtonSave";
            this.backStageButtonSave.Click += new System.EventHandler(this.backStageButtonSave_Click);
            // 
            // backStageButtonSaveAs
            // 
            this.backStageButtonSaveAs.Accelerator = "";
            this.backStageButtonSaveAs.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonSaveAs.Image = global::jaltaRen.Reporting.Properties.Resources.saveas_icon16x16;
            resources.ApplyResources(this.backStageButtonSaveAs, "backStageButtonSaveAs");
            this.backStageButtonSaveAs.Name = "backStageButtonSaveAs";
            this.backStageButtonSaveAs.Click += new System.EventHandler(this.backStageButtonSaveAs_Click);
            // 
            // backStageButtonClose
            // 
            this.backStageButtonClose.Accelerator = "";
            this.backStageButtonClose.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonClose.Image = global::jaltaRen.Reporting.Properties.Resources.close_icon16x16;
            resources.ApplyResources(this.backStageButtonClose, "backStageButtonClose");
            this.backStageButtonClose.Name = "backStageButtonClose";
            this.backStageButtonClose.Click += new System.EventHandler(this.backStageButtonClose_Click);
            // 
            // backStageButtonAbout
            // 
            this.backStageButtonAbout.Accelerator = "";
            this.backStageButtonAbout.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonAbout.Image = global::jaltaRen.Reporting.Properties.Resources.fit_to_size;
            resources.ApplyResources(this.backStageButtonAbout, "backStageButtonAbout");
            this.backStageButtonAbout.Name = "backStageButtonAbout";
            this.backStageButtonAbout.Click += new System.EventHandler(this.backStageButtonAbout_Click);
            // 
            // backStageButtonLogOut
            // 
            this.backStageButtonLogOut.Accelerator = "";
            this.backStageButtonLogOut.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonLogOut.Image = global::jaltaRen.Reporting.Properties.Resources.exitword_icon_16;
            resources.ApplyResources(this.backStageButtonLogOut, "backStageButtonLogOut");
            this.backStageButtonLogOut.Name = "backStageButtonLogOut";
            this.backStageButtonLogOut.Click += new System.EventHandler(this.backStageButtonLogOut_Click);
            // 
            // backStageButtonExit
            // 
            this.backStageButtonExit.Accelerator = "";
            this.backStageButtonExit.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonExit.Image = global::jaltaRen.Reporting.Properties.Resources.exitword_icon_16;
            resources.ApplyResources(this.backStageButtonExit, "backStageButtonExit");
            this.backStageButtonExit.Name = "backStageButtonExit";
            this.backStageButtonExit.Click += new System.EventHandler(this.backStageButtonExit_Click);
            // 
            // backStageTabInfo
            // 
            this.backStageTabInfo.Accelerator = "";
            this.backStageTabInfo.BackColor = System.Drawing.Color.White;
            this.backStageTabInfo.BackgroundImage = global::jaltaRen.Reporting.Properties.Resources.SwishBottomRight;
            resources.ApplyResources(this.backStageTabInfo, "backStageTabInfo");
            this.backStageTabInfo.Image = null;
            this.backStageTabInfo.ImageSize = new System.Drawing.Size(16, 16);
            this.backStageTabInfo.Name = "backStageTabInfo";
            this.backStageTabInfo.Position = new System.Drawing.Point(211, 248);
            this.backStageTabInfo.ShowCloseButton = true;
            this.backStageTabInfo.ThemesEnabled = false;
            // 
            // tabItemDesign
            // 
            this.tabItemDesign.Name = "tabItemDesign";
            this.tabItemDesign.Panel.Controls.Add(this.toolStripExFont);
            this.tabItemDesign.Panel.Controls.Add(this.tsExSizing);
            this.tabItemDesign.Panel.Controls.Add(this.tsExStyles);
            this.tabItemDesign.Panel.Name = "ribbonPanel1";
            this.tabItemDesign.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.tabItemDesign.Panel, "ribbonControlAdv1.ribbonPanel1");
            this.tabItemDesign.Position = 0;
            resources.ApplyResources(this.tabItemDesign, "tabItemDesign");
            // 
            // toolStripExFont
            // 
            resources.ApplyResources(this.toolStripExFont, "toolStripExFont");
            this.toolStripExFont.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.toolStripExFont.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripExFont.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExFont.Image = ((System.Drawing.Image)(resources.GetObject("toolStripExFont.Image")));
            this.toolStripExFont.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPanelItemFont,
            this.toolStripPanelItem3,
            this.toolStripPanelItem4,
            this.toolStripPanelItem1,
            this.tspAlignment});
            this.toolStripExFont.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripExFont.Name = "toolStripExFont";
            this.toolStripExFont.Office12Mode = false;
            this.toolStripExFont.ShowCaption = true;
            this.toolStripExFont.ShowLauncher = false;
            // 
            // toolStripPanelItemFont
            // 
            this.toolStripPanelItemFont.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItemFont, "toolStripPanelItemFont");
            this.toolStripPanelItemFont.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItemFont.GroupedButtons = true;
            this.toolStripPanelItemFont.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCmbFontFamily,
            this.tsCmbFontSize});
            this.toolStripPanelItemFont.Name = "toolStripPanelItemFont";
            this.toolStripPanelItemFont.RowCount = 1;
            this.toolStripPanelItemFont.Transparent = true;
            // 
            // tsCmbFontFamily
            // 
            this.tsCmbFontFamily.DropDownHeight = 120;
            resources.ApplyResources(this.tsCmbFontFamily, "tsCmbFontFamily");
            this.tsCmbFontFamily.Name = "tsCmbFontFamily";
            this.tsCmbFontFamily.SelectedIndexChanged += new System.EventHandler(this.tsCmbFontFamily_SelectedIndexChanged);
            // 
            // tsCmbFontSize
            // 
            resources.ApplyResources(this.tsCmbFontSize, "tsCmbFontSize");
            this.tsCmbFontSize.DropDownHeight = 120;
            this.tsCmbFontSize.DropDownWidth = 40;
            this.tsCmbFontSize.Items.AddRange(new object[] {
            resources.GetString("tsCmbFontSize.Items"),
            resources.GetString("tsCmbFontSize.Items1"),
            resources.GetString("tsCmbFontSize.Items2"),
            resources.GetString("tsCmbFontSize.Items3"),
            resources.GetString("tsCmbFontSize.Items4"),
            resources.GetString("tsCmbFontSize.Items5"),
            resources.GetString("tsCmbFontSize.Items6"),
            resources.GetString("tsCmbFontSize.Items7"),
            resources.GetString("tsCmbFontSize.Items8"),
            resources.GetString("tsCmbFontSize.Items9"),
            resources.GetString("tsCmbFontSize.Items10"),
            resources.GetString("tsCmbFontSize.Items11"),
            resources.GetString("tsCmbFontSize.Items12"),
            resources.GetString("tsCmbFontSize.Items13"),
            resources.GetString("tsCmbFontSize.Items14"),
            resources.GetString("tsCmbFontSize.Items15"),
            resources.GetString("tsCmbFontSize.Items16"),
            resources.GetString("tsCmbFontSize.Items17")});
            this.tsCmbFontSize.Name = "tsCmbFontSize";
            this.tsCmbFontSize.SelectedIndexChanged += new System.EventHandler(this.tsCmbFontSize_SelectedIndexChanged);
            // 
            // toolStripPanelItem3
            // 
            this.toolStripPanelItem3.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem3, "toolStripPanelItem3");
            this.toolStripPanelItem3.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem3.Name = "toolStripPanelItem3";
            this.toolStripPanelItem3.Transparent = true;
            // 
            // toolStripPanelItem4
            // 
            this.toolStripPanelItem4.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem4, "toolStripPanelItem4");
            this.toolStripPanelItem4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem4.GroupedButtons = true;
            this.toolStripPanelItem4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBold,
            this.tsItalic});
            this.toolStripPanelItem4.Name = "toolStripPanelItem4";
            this.toolStripPanelItem4.RowCount = 1;
            this.toolStripPanelItem4.Transparent = true;
            // 
            // tsBold
            // 
            this.tsBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBold, "tsBold");
            this.tsBold.Name = "tsBold";
            toolTipInfo3.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo3.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Body.Text = global::jaltaRen.Reporting.Properties.Resources.BoldBody_ToolTip;
            toolTipInfo3.Footer.Hidden = true;
            toolTipInfo3.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo3.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Header.Text = global::jaltaRen.Reporting.Properties.Resources.BoldHead_ToolTip;
            toolTipInfo3.Separator = false;
            this.superToolTip1.SetToolTip(this.tsBold, toolTipInfo3);
            this.tsBold.Click += new System.EventHandler(this.tsBold_Click);
            // 
            // tsItalic
            // 
            this.tsItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsItalic, "tsItalic");
            this.tsItalic.Name = "tsItalic";
            toolTipInfo15.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo15.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo15.Body.Text = global::jaltaRen.Reporting.Properties.Resources.Italicbody_ToolTip;
            toolTipInfo15.Footer.Hidden = true;
            toolTipInfo15.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo15.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo15.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo15.Header.Text = global::jaltaRen.Reporting.Properties.Resources.ItalicHead_ToolTip;
            toolTipInfo15.Separator = false;
            this.superToolTip1.SetToolTip(this.tsItalic, toolTipInfo15);
            this.tsItalic.Click += new System.EventHandler(this.tsItalic_Click);
            // 
            // toolStripPanelItem1
            // 
            this.toolStripPanelItem1.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem1, "toolStripPanelItem1");
            this.toolStripPanelItem1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem1.GroupedButtons = true;
            this.toolStripPanelItem1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLeftAlign,
            this.tsCenterAlign,
            this.tsRightAlign});
            this.toolStripPanelItem1.Name = "toolStripPanelItem1";
            this.toolStripPanelItem1.RowCount = 1;
            this.toolStripPanelItem1.Transparent = true;
            // 
            // tsLeftAlign
            // 
            this.tsLeftAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsLeftAlign, "tsLeftAlign");
            this.tsLeftAlign.Name = "tsLeftAlign";
            toolTipInfo16.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo16.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo16.Body.Text = global::jaltaRen.Reporting.Properties.Resources.AlignLeft_ToolTipBody;
            toolTipInfo16.Footer.Hidden = true;
            toolTipInfo16.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo16.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo16.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo16.Header.Text = global::jaltaRen.Reporting.Properties.Resources.AlignLeft_ToolTipHeader;
            toolTipInfo16.Separator = false;
            this.superToolTip1.SetToolTip(this.tsLeftAlign, toolTipInfo16);
            this.tsLeftAlign.Click += new System.EventHandler(this.tsLeftAlign_Click);
            // 
            // tsCenterAlign
            // 
            this.tsCenterAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsCenterAlign, "tsCenterAlign");
            this.tsCenterAlign.Name = "tsCenterAlign";
            toolTipInfo17.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo17.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo17.Body.Text = global::jaltaRen.Reporting.Properties.Resources.AlignCenter_ToolTipBody;
            toolTipInfo17.Footer.Hidden = true;
            toolTipInfo17.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo17.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo17.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo17.Header.Text = global::jaltaRen.Reporting.Properties.Resources.AlignCenter_ToolTipHeader;
            toolTipInfo17.Separator = false;
            this.superToolTip1.SetToolTip(this.tsCenterAlign, toolTipInfo17);
            this.tsCenterAlign.Click += new System.EventHandler(this.tsCenterAlign_Click);
            // 
            // tsRightAlign
            // 
            this.tsRightAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsRightAlign, "tsRightAlign");
            this.tsRightAlign.Name = "tsRightAlign";
            toolTipInfo18.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo18.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo18.Body.Text = global::jaltaRen.Reporting.Properties.Resources.AlignRight_ToolTipBody;
            toolTipInfo18.Footer.Hidden = true;
            toolTipInfo18.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo18.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo18.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo18.Header.Text = global::jaltaRen.Reporting.Properties.Resources.AlignRight_ToolTipHeader;
            toolTipInfo18.Separator = false;
            this.superToolTip1.SetToolTip(this.tsRightAlign, toolTipInfo18);
            this.tsRightAlign.Click += new System.EventHandler(this.tsRightAlign_Click);
            // 
            // tspAlignment
            // 
            this.tspAlignment.CausesValidation = false;
            resources.ApplyResources(this.tspAlignment, "tspAlignment");
            this.tspAlignment.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tspAlignment.GroupedButtons = true;
            this.tspAlignment.Name = "tspAlignment";
            this.tspAlignment.RowCount = 5;
            this.tspAlignment.Transparent = true;
            // 
            // tsExSizing
            // 
            resources.ApplyResources(this.tsExSizing, "tsExSizing");
            this.tsExSizing.CaptionTextStyle = Syncfusion.Windows.Forms.Tools.CaptionTextStyle.Horizontal;
            this.tsExSizing.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.tsExSizing.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tsExSizing.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsExSizing.Image = ((System.Drawing.Image)(resources.GetObject("tsExSizing.Image")));
            this.tsExSizing.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPanelItem5});
            this.tsExSizing.Name = "tsExSizing";
            this.tsExSizing.Office12Mode = false;
            // 
            // toolStripPanelItem5
            // 
            this.toolStripPanelItem5.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem5, "toolStripPanelItem5");
            this.toolStripPanelItem5.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblColumnWidth,
            this.tsLblScaletoFit,
            this.tsTxtColumnWidth,
            this.tsChkScaleToFit,
            this.tsLblRowHeight,
            this.tslblFiller2,
            this.tsTxtRowHeight,
            this.tsLblbFiller1});
            this.toolStripPanelItem5.Name = "toolStripPanelItem5";
            this.toolStripPanelItem5.RowCount = 2;
            this.toolStripPanelItem5.Transparent = true;
            // 
            // tsLblColumnWidth
            // 
            this.tsLblColumnWidth.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tsLblColumnWidth.Name = "tsLblColumnWidth";
            resources.ApplyResources(this.tsLblColumnWidth, "tsLblColumnWidth");
            toolTipInfo19.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo19.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo19.Body.Text = global::jaltaRen.Reporting.Properties.Resources.ColumnWidth_ToolTipBody;
            toolTipInfo19.Footer.Hidden = true;
            toolTipInfo19.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo19.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo19.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo19.Header.Text = global::jaltaRen.Reporting.Properties.Resources.ColumnWidth_ToolTipHeader;
            toolTipInfo19.Separator = false;
            this.superToolTip1.SetToolTip(this.tsLblColumnWidth, toolTipInfo19);
            // 
            // tsLblScaletoFit
            // 
            this.tsLblScaletoFit.Margin = new System.Windows.Forms.Padding(0, 10, 0, 2);
            this.tsLblScaletoFit.Name = "tsLblScaletoFit";
            resources.ApplyResources(this.tsLblScaletoFit, "tsLblScaletoFit");
            toolTipInfo20.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo20.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo20.Body.Text = global::jaltaRen.Reporting.Properties.Resources.ScaleToFit_ToolTipBody;
            toolTipInfo20.Footer.Hidden = true;
            toolTipInfo20.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo20.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo20.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo20.Header.Text = global::jaltaRen.Reporting.Properties.Resources.ScaleToFit_ToolTipHeader;
            toolTipInfo20.Separator = false;
            this.superToolTip1.SetToolTip(this.tsLblScaletoFit, toolTipInfo20);
            // 
            // tsTxtColumnWidth
            // 
            resources.ApplyResources(this.tsTxtColumnWidth, "tsTxtColumnWidth");
            this.tsTxtColumnWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tsTxtColumnWidth.Margin = new System.Windows.Forms.Padding(1, 3, 1, 2);
            this.tsTxtColumnWidth.Name = "tsTxtColumnWidth";
            this.tsTxtColumnWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tsTxtColumnWidth_KeyPress);
            this.tsTxtColumnWidth.TextChanged += new System.EventHandler(this.tsTxtColumnWidth_TextChanged);
            // 
            // tsChkScaleToFit
            // 
            this.tsChkScaleToFit.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tsChkScaleToFit.Checked = true;
            this.tsChkScaleToFit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsChkScaleToFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsChkScaleToFit, "tsChkScaleToFit");
            this.tsChkScaleToFit.Margin = new System.Windows.Forms.Padding(0, 8, 0, 2);
            this.tsChkScaleToFit.Name = "tsChkScaleToFit";
            this.tsChkScaleToFit.Click += new System.EventHandler(this.tsChkScaleToFit_Click_1);
            // 
            // tsLblRowHeight
            // 
            this.tsLblRowHeight.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tsLblRowHeight.Name = "tsLblRowHeight";
            resources.ApplyResources(this.tsLblRowHeight, "tsLblRowHeight");
            toolTipInfo21.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo21.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo21.Body.Text = global::jaltaRen.Reporting.Properties.Resources.RowHeight_ToolTipBody;
            toolTipInfo21.Footer.Hidden = true;
            toolTipInfo21.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo21.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo21.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo21.Header.Text = global::jaltaRen.Reporting.Properties.Resources.RowHeight_ToolTipHeader;
            toolTipInfo21.Separator = false;
            this.superToolTip1.SetToolTip(this.tsLblRowHeight, toolTipInfo21);
            // 
            // tslblFiller2
            // 
            this.tslblFiller2.Name = "tslblFiller2";
            resources.ApplyResources(this.tslblFiller2, "tslblFiller2");
            // 
            // tsTxtRowHeight
            // 
            resources.ApplyResources(this.tsTxtRowHeight, "tsTxtRowHeight");
            this.tsTxtRowHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tsTxtRowHeight.Margin = new System.Windows.Forms.Padding(1, 3, 1, 0);
            this.tsTxtRowHeight.Name = "tsTxtRowHeight";
            this.tsTxtRowHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tsTxtRowHeight_KeyPress);
            this.tsTxtRowHeight.TextChanged += new System.EventHandler(this.tsTxtRowHeight_TextChanged);
            // 
            // tsLblbFiller1
            // 
            this.tsLblbFiller1.Name = "tsLblbFiller1";
            resources.ApplyResources(this.tsLblbFiller1, "tsLblbFiller1");
            // 
            // tsExStyles
            // 
            resources.ApplyResources(this.tsExStyles, "tsExStyles");
            this.tsExStyles.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.tsExStyles.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tsExStyles.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsExStyles.Image = ((System.Drawing.Image)(resources.GetObject("tsExStyles.Image")));
            this.tsExStyles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPanelItem6});
            this.tsExStyles.Name = "tsExStyles";
            this.tsExStyles.Office12Mode = false;
            // 
            // toolStripPanelItem6
            // 
            this.toolStripPanelItem6.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem6, "toolStripPanelItem6");
            this.toolStripPanelItem6.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspPanelPrimaryColor,
            this.tspPanelRowCount,
            this.tspPanelAltColor});
            this.toolStripPanelItem6.Name = "toolStripPanelItem6";
            this.toolStripPanelItem6.RowCount = 2;
            this.toolStripPanelItem6.Transparent = true;
            // 
            // tspPanelPrimaryColor
            // 
            this.tspPanelPrimaryColor.CausesValidation = false;
            resources.ApplyResources(this.tspPanelPrimaryColor, "tspPanelPrimaryColor");
            this.tspPanelPrimaryColor.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tspPanelPrimaryColor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblPrimaryColors,
            this.tsPrimaryColorPicker});
            this.tspPanelPrimaryColor.Name = "tspPanelPrimaryColor";
            this.tspPanelPrimaryColor.RowCount = 1;
            this.tspPanelPrimaryColor.Transparent = true;
            // 
            // tsLblPrimaryColors
            // 
            this.tsLblPrimaryColors.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.tsLblPrimaryColors.Name = "tsLblPrimaryColors";
            resources.ApplyResources(this.tsLblPrimaryColors, "tsLblPrimaryColors");
            toolTipInfo22.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo22.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo22.Body.Text = global::jaltaRen.Reporting.Properties.Resources.PrimaryColor_ToolTipBody;
            toolTipInfo22.Footer.Hidden = true;
            toolTipInfo22.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo22.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo22.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo22.Header.Text = global::jaltaRen.Reporting.Properties.Resources.PrimaryColor_ToolTipHeader;
            toolTipInfo22.Separator = false;
            this.superToolTip1.SetToolTip(this.tsLblPrimaryColors, toolTipInfo22);
            // 
            // tsPrimaryColorPicker
            // 
            resources.ApplyResources(this.tsPrimaryColorPicker, "tsPrimaryColorPicker");
            this.tsPrimaryColorPicker.ButtonDisplayStyle = OfficePickers.ColorPicker.ToolStripColorPickerDisplayType.ButtonAndFill;
            this.tsPrimaryColorPicker.Color = System.Drawing.Color.Black;
            this.tsPrimaryColorPicker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPrimaryColorPicker.Name = "tsPrimaryColorPicker";
            this.tsPrimaryColorPicker.SelectedColorChanged += new System.EventHandler(this.tsPrimaryColorPicker_SelectedColorChanged);
            // 
            // tspPanelRowCount
            // 
            this.tspPanelRowCount.CausesValidation = false;
            resources.ApplyResources(this.tspPanelRowCount, "tspPanelRowCount");
            this.tspPanelRowCount.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tspPanelRowCount.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblAltCounts,
            this.tsTxtRowCount});
            this.tspPanelRowCount.Name = "tspPanelRowCount";
            this.tspPanelRowCount.RowCount = 1;
            this.tspPanelRowCount.Transparent = true;
            // 
            // tsLblAltCounts
            // 
            this.tsLblAltCounts.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.tsLblAltCounts.Name = "tsLblAltCounts";
            resources.ApplyResources(this.tsLblAltCounts, "tsLblAltCounts");
            toolTipInfo23.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo23.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo23.Body.Text = global::jaltaRen.Reporting.Properties.Resources.AltRowCount_ToolTipBody;
            toolTipInfo23.Footer.Hidden = true;
            toolTipInfo23.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo23.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo23.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo23.Header.Text = global::jaltaRen.Reporting.Properties.Resources.AltRowCount_ToolTipHeader;
            toolTipInfo23.Separator = false;
            this.superToolTip1.SetToolTip(this.tsLblAltCounts, toolTipInfo23);
            // 
            // tsTxtRowCount
            // 
            resources.ApplyResources(this.tsTxtRowCount, "tsTxtRowCount");
            this.tsTxtRowCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsTxtRowCount.DropDownWidth = 40;
            this.tsTxtRowCount.Items.AddRange(new object[] {
            resources.GetString("tsTxtRowCount.Items"),
            resources.GetString("tsTxtRowCount.Items1"),
            resources.GetString("tsTxtRowCount.Items2"),
            resources.GetString("tsTxtRowCount.Items3"),
            resources.GetString("tsTxtRowCount.Items4"),
            resources.GetString("tsTxtRowCount.Items5"),
            resources.GetString("tsTxtRowCount.Items6"),
            resources.GetString("tsTxtRowCount.Items7"),
            resources.GetString("tsTxtRowCount.Items8"),
            resources.GetString("tsTxtRowCount.Items9"),
            resources.GetString("tsTxtRowCount.Items10"),
            resources.GetString("tsTxtRowCount.Items11"),
            resources.GetString("tsTxtRowCount.Items12"),
            resources.GetString("tsTxtRowCount.Items13"),
            resources.GetString("tsTxtRowCount.Items14"),
            resources.GetString("tsTxtRowCount.Items15"),
            resources.GetString("tsTxtRowCount.Items16"),
            resources.GetString("tsTxtRowCount.Items17"),
            resources.GetString("tsTxtRowCount.Items18"),
            resources.GetString("tsTxtRowCount.Items19"),
            resources.GetString("tsTxtRowCount.Items20")});
            this.tsTxtRowCount.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tsTxtRowCount.Name = "tsTxtRowCount";
            this.tsTxtRowCount.SelectedIndexChanged += new System.EventHandler(this.tsTxtRowCount_SelectedIndexChanged);
            // 
            // tspPanelAltColor
            // 
            this.tspPanelAltColor.CausesValidation = false;
            resources.ApplyResources(this.tspPanelAltColor, "tspPanelAltColor");
            this.tspPanelAltColor.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tspPanelAltColor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblAltColors,
            this.tsAltColorPicker});
            this.tspPanelAltColor.Name = "tspPanelAltColor";
            this.tspPanelAltColor.RowCount = 1;
            this.tspPanelAltColor.Transparent = true;
            // 
            // tsLblAltColors
            // 
            this.tsLblAltColors.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.tsLblAltColors.Name = "tsLblAltColors";
            resources.ApplyResources(this.tsLblAltColors, "tsLblAltColors");
            toolTipInfo24.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo24.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo24.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo24.Body.Text = global::jaltaRen.Reporting.Properties.Resources.SecondaryColor_ToolTipBody;
            toolTipInfo24.Footer.Hidden = true;
            toolTipInfo24.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo24.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo24.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo24.Header.Text = global::jaltaRen.Reporting.Properties.Resources.SecondaryColor_ToolTipHeader;
            toolTipInfo24.Separator = false;
            this.superToolTip1.SetToolTip(this.tsLblAltColors, toolTipInfo24);
            // 
            // tsAltColorPicker
            // 
            resources.ApplyResources(this.tsAltColorPicker, "tsAltColorPicker");
            this.tsAltColorPicker.ButtonDisplayStyle = OfficePickers.ColorPicker.ToolStripColorPickerDisplayType.ButtonAndFill;
            this.tsAltColorPicker.Color = System.Drawing.Color.Black;
            this.tsAltColorPicker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsAltColorPicker.Name = "tsAltColorPicker";
            this.tsAltColorPicker.SelectedColorChanged += new System.EventHandler(this.tsAltColorPicker_SelectedColorChanged);
            // 
            // tsItemInsert
            // 
            this.tsItemInsert.Name = "tsItemInsert";
            this.tsItemInsert.Panel.Controls.Add(this.toolStripExHeader);
            this.tsItemInsert.Panel.Controls.Add(this.toolStripExTable);
            this.tsItemInsert.Panel.Name = "ribbonPanel2";
            this.tsItemInsert.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.tsItemInsert.Panel, "ribbonControlAdv1.ribbonPanel2");
            this.tsItemInsert.Position = 1;
            resources.ApplyResources(this.tsItemInsert, "tsItemInsert");
            // 
            // toolStripExHeader
            // 
            resources.ApplyResources(this.toolStripExHeader, "toolStripExHeader");
            this.toolStripExHeader.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.toolStripExHeader.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripExHeader.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExHeader.Image = ((System.Drawing.Image)(resources.GetObject("toolStripExHeader.Image")));
            this.toolStripExHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAddImage,
            this.tsRemoveImage,
            this.tsRemoveHeader});
            this.toolStripExHeader.Name = "toolStripExHeader";
            this.toolStripExHeader.Office12Mode = false;
            // 
            // tsAddImage
            // 
            this.tsAddImage.Image = global::jaltaRen.Reporting.Properties.Resources.InsertImage;
            resources.ApplyResources(this.tsAddImage, "tsAddImage");
            this.tsAddImage.Name = "tsAddImage";
            toolTipInfo25.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo25.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo25.Body.Text = global::jaltaRen.Reporting.Properties.Resources.InsertImageBody_ToolTip;
            toolTipInfo25.Footer.Hidden = true;
            toolTipInfo25.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo25.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo25.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo25.Header.Text = global::jaltaRen.Reporting.Properties.Resources.InsertImageHeader_ToolTip;
            toolTipInfo25.Separator = false;
            this.superToolTip1.SetToolTip(this.tsAddImage, toolTipInfo25);
            this.tsAddImage.Click += new System.EventHandler(this.tsInsertImage_Click);
            // 
            // tsRemoveImage
            // 
            this.tsRemoveImage.Image = global::jaltaRen.Reporting.Properties.Resources.DeleteImage;
            resources.ApplyResources(this.tsRemoveImage, "tsRemoveImage");
            this.tsRemoveImage.Name = "tsRemoveImage";
            toolTipInfo26.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo26.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo26.Body.Text = global::jaltaRen.Reporting.Properties.Resources.RemoveImageBody_ToolTip;
            toolTipInfo26.Footer.Hidden = true;
            toolTipInfo26.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo26.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo26.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo26.Header.Text = global::jaltaRen.Reporting.Properties.Resources.RemoveImageHead_ToolTip;
            toolTipInfo26.Separator = false;
            this.superToolTip1.SetToolTip(this.tsRemoveImage, toolTipInfo26);
            this.tsRemoveImage.Click += new System.EventHandler(this.tsDeleteImage_Click);
            // 
            // tsRemoveHeader
            // 
            this.tsRemoveHeader.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportTitleToolStripMenuItem,
            this.siteToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.createdByToolStripMenuItem,
            this.createdDateToolStripMenuItem,
            this.dateRangeToolStripMenuItem});
            resources.ApplyResources(this.tsRemoveHeader, "tsRemoveHeader");
            this.tsRemoveHeader.Name = "tsRemoveHeader";
            toolTipInfo27.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo27.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo27.Body.Text = global::jaltaRen.Reporting.Properties.Resources.TombstoneHeader_ToolTipBody;
            toolTipInfo27.Footer.Hidden = true;
            toolTipInfo27.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo27.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo27.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo27.Header.Text = global::jaltaRen.Reporting.Properties.Resources.TombstoneHeader_ToolTipHeader;
            toolTipInfo27.Separator = false;
            this.superToolTip1.SetToolTip(this.tsRemoveHeader, toolTipInfo27);
            // 
            // reportTitleToolStripMenuItem
            // 
            this.reportTitleToolStripMenuItem.Checked = true;
            this.reportTitleToolStripMenuItem.CheckOnClick = true;
            this.reportTitleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.reportTitleToolStripMenuItem.Name = "reportTitleToolStripMenuItem";
            resources.ApplyResources(this.reportTitleToolStripMenuItem, "reportTitleToolStripMenuItem");
            this.reportTitleToolStripMenuItem.Click += new System.EventHandler(this.headerItemView_Click);
            // 
            // siteToolStripMenuItem
            // 
            this.siteToolStripMenuItem.Checked = true;
            this.siteToolStripMenuItem.CheckOnClick = true;
            this.siteToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.siteToolStripMenuItem.Name = "siteToolStripMenuItem";
            resources.ApplyResources(this.siteToolStripMenuItem, "siteToolStripMenuItem");
            this.siteToolStripMenuItem.Click += new System.EventHandler(this.headerItemView_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.Checked = true;
            this.deviceToolStripMenuItem.CheckOnClick = true;
            this.deviceToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            resources.ApplyResources(this.deviceToolStripMenuItem, "deviceToolStripMenuItem");
            this.deviceToolStripMenuItem.Click += new System.EventHandler(this.headerItemView_Click);
            // 
            // createdByToolStripMenuItem
            // 
            this.createdByToolStripMenuItem.Checked = true;
            this.createdByToolStripMenuItem.CheckOnClick = true;
            this.createdByToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createdByToolStripMenuItem.Name = "createdByToolStripMenuItem";
            resources.ApplyResources(this.createdByToolStripMenuItem, "createdByToolStripMenuItem");
            this.createdByToolStripMenuItem.Click += new System.EventHandler(this.headerItemView_Click);
            // 
            // createdDateToolStripMenuItem
            // 
            this.createdDateToolStripMenuItem.Checked = true;
            this.createdDateToolStripMenuItem.CheckOnClick = true;
            this.createdDateToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createdDateToolStripMenuItem.Name = "createdDateToolStripMenuItem";
            resources.ApplyResources(this.createdDateToolStripMenuItem, "createdDateToolStripMenuItem");
            this.createdDateToolStripMenuItem.Click += new System.EventHandler(this.headerItemView_Click);
            // 
            // dateRangeToolStripMenuItem
            // 
            this.dateRangeToolStripMenuItem.Checked = true;
            this.dateRangeToolStripMenuItem.CheckOnClick = true;
            this.dateRangeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dateRangeToolStripMenuItem.Name = "dateRangeToolStripMenuItem";
            resources.ApplyResources(this.dateRangeToolStripMenuItem, "dateRangeToolStripMenuItem");
            this.dateRangeToolStripMenuItem.Click += new System.EventHandler(this.headerItemView_Click);
            // 
            // toolStripExTable
            // 
            resources.ApplyResources(this.toolStripExTable, "toolStripExTable");
            this.toolStripExTable.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.toolStripExTable.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripExTable.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExTable.Image = ((System.Drawing.Image)(resources.GetObject("toolStripExTable.Image")));
            this.toolStripExTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAddColumn,
            this.tsRemoveColumn,
            this.tsFreezeColumn,
            this.tsExpression});
            this.toolStripExTable.Name = "toolStripExTable";
            this.toolStripExTable.Office12Mode = false;
            // 
            // tsAddColumn
            // 
            this.tsAddColumn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuItemBoundColumn,
            this.tsMenuItemUnboundColumn});
            this.tsAddColumn.Image = global::jaltaRen.Reporting.Properties.Resources.column_add1;
            resources.ApplyResources(this.tsAddColumn, "tsAddColumn");
            this.tsAddColumn.Name = "tsAddColumn";
            toolTipInfo28.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo28.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo28.Body.Text = global::jaltaRen.Reporting.Properties.Resources.AddColumnBody_ToolTip;
            toolTipInfo28.Footer.Hidden = true;
            toolTipInfo28.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo28.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo28.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo28.Header.Text = global::jaltaRen.Reporting.Properties.Resources.AddColumnHead_ToolTip;
            toolTipInfo28.Separator = false;
            this.superToolTip1.SetToolTip(this.tsAddColumn, toolTipInfo28);
            // 
            // tsMenuItemBoundColumn
            // 
            this.tsMenuItemBoundColumn.Name = "tsMenuItemBoundColumn";
            resources.ApplyResources(this.tsMenuItemBoundColumn, "tsMenuItemBoundColumn");
            this.tsMenuItemBoundColumn.Click += new System.EventHandler(this.existingColumnToolStripMenuItem_Click);
            // 
            // tsMenuItemUnboundColumn
            // 
            this.tsMenuItemUnboundColumn.Name = "tsMenuItemUnboundColumn";
            resources.ApplyResources(this.tsMenuItemUnboundColumn, "tsMenuItemUnboundColumn");
            this.tsMenuItemUnboundColumn.Click += new System.EventHandler(this.tsAddColumnButton_Click);
            // 
            // tsRemoveColumn
            // 
            this.tsRemoveColumn.Image = global::jaltaRen.Reporting.Properties.Resources.removeColumn;
            resources.ApplyResources(this.tsRemoveColumn, "tsRemoveColumn");
            this.tsRemoveColumn.Name = "tsRemoveColumn";
            toolTipInfo29.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo29.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo29.Body.Text = global::jaltaRen.Reporting.Properties.Resources.RemoveColumnBody_ToolTip;
            toolTipInfo29.Footer.Hidden = true;
            toolTipInfo29.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo29.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo29.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo29.Header.Text = global::jaltaRen.Reporting.Properties.Resources.RemoveColumnHead_ToolTip;
            toolTipInfo29.Separator = false;
            this.superToolTip1.SetToolTip(this.tsRemoveColumn, toolTipInfo29);
            this.tsRemoveColumn.Click += new System.EventHandler(this.tsDeleteColumnButton_Click);
            // 
            // tsFreezeColumn
            // 
            this.tsFreezeColumn.Image = global::jaltaRen.Reporting.Properties.Resources.FreezeColumn1;
            resources.ApplyResources(this.tsFreezeColumn, "tsFreezeColumn");
            this.tsFreezeColumn.Name = "tsFreezeColumn";
            this.tsFreezeColumn.Tag = "Freeze";
            toolTipInfo30.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo30.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo30.Body.Text = global::jaltaRen.Reporting.Properties.Resources.FreezeColumnBody_ToolTip;
            toolTipInfo30.Footer.Hidden = true;
            toolTipInfo30.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo30.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo30.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo30.Header.Text = global::jaltaRen.Reporting.Properties.Resources.FreezeColumnHead_ToolTip;
            toolTipInfo30.Separator = false;
            this.superToolTip1.SetToolTip(this.tsFreezeColumn, toolTipInfo30);
            this.tsFreezeColumn.Click += new System.EventHandler(this.tsFreeze_Click);
            // 
            // tsExpression
            // 
            resources.ApplyResources(this.tsExpression, "tsExpression");
            this.tsExpression.Name = "tsExpression";
            this.tsExpression.Tag = "Expression";
            toolTipInfo31.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo31.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo31.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo31.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo31.Header.Size = new System.Drawing.Size(20, 20);
            this.superToolTip1.SetToolTip(this.tsExpression, toolTipInfo31);
            this.tsExpression.Click += new System.EventHandler(this.tsExpression_Click);
            // 
            // toolStripTabItem1
            // 
            this.toolStripTabItem1.Name = "toolStripTabItem1";
            this.toolStripTabItem1.Panel.Controls.Add(this.toolStripEx1);
            this.toolStripTabItem1.Panel.Controls.Add(this.toolStripEx2);
            this.toolStripTabItem1.Panel.Name = "ribbonPanel3";
            this.toolStripTabItem1.Panel.ScrollPosition = 0;
            resources.ApplyResources(this.toolStripTabItem1.Panel, "ribbonControlAdv1.ribbonPanel3");
            this.toolStripTabItem1.Position = 2;
            resources.ApplyResources(this.toolStripTabItem1, "toolStripTabItem1");
            // 
            // toolStripEx1
            // 
            resources.ApplyResources(this.toolStripEx1, "toolStripEx1");
            this.toolStripEx1.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.toolStripEx1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripEx1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripEx1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripEx1.Image")));
            this.toolStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPanelItem2});
            this.toolStripEx1.Name = "toolStripEx1";
            this.toolStripEx1.Office12Mode = false;
            // 
            // toolStripPanelItem2
            // 
            this.toolStripPanelItem2.CausesValidation = false;
            resources.ApplyResources(this.toolStripPanelItem2, "toolStripPanelItem2");
            this.toolStripPanelItem2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsViewToolBox});
            this.toolStripPanelItem2.Name = "toolStripPanelItem2";
            this.toolStripPanelItem2.RowCount = 1;
            this.toolStripPanelItem2.Transparent = true;
            // 
            // tsViewToolBox
            // 
            this.tsViewToolBox.Image = global::jaltaRen.Reporting.Properties.Resources.checkboxUnChecked;
            resources.ApplyResources(this.tsViewToolBox, "tsViewToolBox");
            this.tsViewToolBox.Name = "tsViewToolBox";
            this.tsViewToolBox.Click += new System.EventHandler(this.ViewClick);
            // 
            // toolStripEx2
            // 
            resources.ApplyResources(this.toolStripEx2, "toolStripEx2");
            this.toolStripEx2.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.toolStripEx2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripEx2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripEx2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripEx2.Image")));
            this.toolStripEx2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsViewMyReports,
            this.tsDDExport});
            this.toolStripEx2.Name = "toolStripEx2";
            this.toolStripEx2.Office12Mode = false;
            // 
            // tsViewMyReports
            // 
            this.tsViewMyReports.Image = global::jaltaRen.Reporting.Properties.Resources.preferences;
            resources.ApplyResources(this.tsViewMyReports, "tsViewMyReports");
            this.tsViewMyReports.Name = "tsViewMyReports";
            toolTipInfo32.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo32.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo32.Body.Text = resources.GetString("resource.Text2");
            toolTipInfo32.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo32.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo32.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo32.Header.Text = global::jaltaRen.Reporting.Properties.Resources.ManageMyReportsHead_ToolTip;
            this.superToolTip1.SetToolTip(this.tsViewMyReports, toolTipInfo32);
            this.tsViewMyReports.Click += new System.EventHandler(this.tsmnManageMyReports_Click);
            // 
            // tsDDExport
            // 
            this.tsDDExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelToolStripMenuItem,
            this.excel2007ToolStripMenuItem,
            this.pDFToolStripMenuItem});
            this.tsDDExport.Image = global::jaltaRen.Reporting.Properties.Resources.export;
            resources.ApplyResources(this.tsDDExport, "tsDDExport");
            this.tsDDExport.Name = "tsDDExport";
            toolTipInfo33.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo33.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo33.Body.Text = resources.GetString("resource.Text3");
            toolTipInfo33.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo33.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo33.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo33.Header.Text = resources.GetString("resource.Text4");
            this.superToolTip1.SetToolTip(this.tsDDExport, toolTipInfo33);
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            resources.ApplyResources(this.excelToolStripMenuItem, "excelToolStripMenuItem");
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            // 
            // excel2007ToolStripMenuItem
            // 
            this.excel2007ToolStripMenuItem.Name = "excel2007ToolStripMenuItem";
            resources.ApplyResources(this.excel2007ToolStripMenuItem, "excel2007ToolStripMenuItem");
            this.excel2007ToolStripMenuItem.Click += new System.EventHandler(this.excel2007ToolStripMenuItem_Click);
            // 
            // pDFToolStripMenuItem
            // 
            this.pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            resources.ApplyResources(this.pDFToolStripMenuItem, "pDFToolStripMenuItem");
            this.pDFToolStripMenuItem.Click += new System.EventHandler(this.pDFToolStripMenuItem_Click);
            // 
            // tsbNew
            // 
            resources.ApplyResources(this.tsbNew, "tsbNew");
            this.tsbNew.Image = global::jaltaRen.Reporting.Properties.Resources.new_icon16x16;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.Image = global::jaltaRen.Reporting.Properties.Resources.open_icon;
            resources.ApplyResources(this.tsbOpen, "tsbOpen");
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            resources.ApplyResources(this.tsbSave, "tsbSave");
            this.tsbSave.Image = global::jaltaRen.Reporting.Properties.Resources.save_icon16x16;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbMainPanelSaveAs
            // 
            resources.ApplyResources(this.tsbMainPanelSaveAs, "tsbMainPanelSaveAs");
            this.tsbMainPanelSaveAs.Image = global::jaltaRen.Reporting.Properties.Resources.saveas_icon16x16;
            this.tsbMainPanelSaveAs.Name = "tsbMainPanelSaveAs";
            this.tsbMainPanelSaveAs.Click += new System.EventHandler(this.tsbMainPanelSaveAs_Click);
            // 
            // tsbClose
            // 
            this.tsbClose.Image = global::jaltaRen.Reporting.Properties.Resources.close_icon;
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsbLogoutAndExit
            // 
            this.tsbLogoutAndExit.Image = global::jaltaRen.Reporting.Properties.Resources.exitword_icon_16;
            this.tsbLogoutAndExit.Name = "tsbLogoutAndExit";
            resources.ApplyResources(this.tsbLogoutAndExit, "tsbLogoutAndExit");
            this.tsbLogoutAndExit.Click += new System.EventHandler(this.tsbLogoutAndExit_Click);
            // 
            // tsbExit
            // 
            this.tsbExit.Image = global::jaltaRen.Reporting.Properties.Resources.exitword_icon_16;
            resources.ApplyResources(this.tsbExit, "tsbExit");
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // tsbLogout
            // 
            this.tsbLogout.Image = global::jaltaRen.Reporting.Properties.Resources.auction_hammer;
            this.tsbLogout.Name = "tsbLogout";
            resources.ApplyResources(this.tsbLogout, "tsbLogout");
            this.tsbLogout.Click += new System.EventHandler(this.tsbLogout_Click);
            // 
            // tsAbout
            // 
            this.tsAbout.Image = global::jaltaRen.Reporting.Properties.Resources.fit_to_size;
            this.tsAbout.Name = "tsAbout";
            resources.ApplyResources(this.tsAbout, "tsAbout");
            this.tsAbout.Click += new System.EventHandler(this.tsAbout_Click);
            // 
            // ucColumnHeaders
            // 
            resources.ApplyResources(this.ucColumnHeaders, "ucColumnHeaders");
            this.ucColumnHeaders.Name = "ucColumnHeaders";
            // 
            // ucPageHeader
            // 
            resources.ApplyResources(this.ucPageHeader, "ucPageHeader");
            this.ucPageHeader.Name = "ucPageHeader";
            // 
            // lvWarning
            // 
            this.lvWarning.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_report,
            this.ch_description});
            this.lvWarning.HideSelection = false;
            resources.ApplyResources(this.lvWarning, "lvWarning");
            this.lvWarning.Name = "lvWarning";
            this.lvWarning.UseCompatibleStateImageBehavior = false;
            // 
            // ch_report
            // 
            resources.ApplyResources(this.ch_report, "ch_report");
            // 
            // ch_description
            // 
            resources.ApplyResources(this.ch_description, "ch_description");
            // 
            // gbToolBox
            // 
            this.gbToolBox.AllowDrop = true;
            this.gbToolBox.AnimatedSelection = false;
            this.gbToolBox.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gbToolBox.CollapseImage = ((System.Drawing.Image)(resources.GetObject("gbToolBox.CollapseImage")));
            this.gbToolBox.Controls.Add(this.ucColumnHeaders);
            this.gbToolBox.Controls.Add(this.ucPageHeader);
            resources.ApplyResources(this.gbToolBox, "gbToolBox");
            this.gbToolBox.ExpandButtonToolTip = null;
            this.gbToolBox.ExpandImage = ((System.Drawing.Image)(resources.GetObject("gbToolBox.ExpandImage")));
            this.gbToolBox.GroupBarDropDownToolTip = null;
            this.gbToolBox.GroupBarItems.AddRange(new Syncfusion.Windows.Forms.Tools.GroupBarItem[] {
            this.groupBarItemPageHeader,
            this.groupBarItemColumnHeader});
            this.gbToolBox.IndexOnVisibleItems = true;
            this.gbToolBox.MinimizeButtonToolTip = null;
            this.gbToolBox.Name = "gbToolBox";
            this.gbToolBox.NavigationPaneTooltip = null;
            this.gbToolBox.PopupClientSize = new System.Drawing.Size(0, 0);
            this.gbToolBox.SelectedItem = 1;
            this.gbToolBox.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Office2010;
            // 
            // groupBarItemPageHeader
            // 
            this.groupBarItemPageHeader.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.groupBarItemPageHeader.Client = this.ucPageHeader;
            resources.ApplyResources(this.groupBarItemPageHeader, "groupBarItemPageHeader");
            this.groupBarItemPageHeader.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBarItemPageHeader.LargeImageMode = true;
            // 
            // groupBarItemColumnHeader
            // 
            this.groupBarItemColumnHeader.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.groupBarItemColumnHeader.Client = this.ucColumnHeaders;
            resources.ApplyResources(this.groupBarItemColumnHeader, "groupBarItemColumnHeader");
            this.groupBarItemColumnHeader.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBarItemColumnHeader.LargeImageMode = true;
            // 
            // groupView1
            // 
            resources.ApplyResources(this.groupView1, "groupView1");
            this.groupView1.Name = "groupView1";
            // 
            // tvColumns
            // 
            this.tvColumns.CanSelectDisabledNode = false;
            this.tvColumns.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvColumns.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("tvColumns.HelpTextControl.Location")));
            this.tvColumns.HelpTextControl.Name = "helpText";
            this.tvColumns.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("tvColumns.HelpTextControl.Size")));
            this.tvColumns.HelpTextControl.TabIndex = ((int)(resources.GetObject("tvColumns.HelpTextControl.TabIndex")));
            this.tvColumns.HelpTextControl.Text = resources.GetString("tvColumns.HelpTextControl.Text");
            resources.ApplyResources(this.tvColumns, "tvColumns");
            this.tvColumns.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.tvColumns.Name = "tvColumns";
            this.tvColumns.ShowFocusRect = true;
            this.tvColumns.Style = Syncfusion.Windows.Forms.Tools.TreeStyle.Default;
            this.tvColumns.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.tvColumns.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvColumns.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("tvColumns.ToolTipControl.Location")));
            this.tvColumns.ToolTipControl.Name = "toolTip";
            this.tvColumns.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("tvColumns.ToolTipControl.Size")));
            this.tvColumns.ToolTipControl.TabIndex = ((int)(resources.GetObject("tvColumns.ToolTipControl.TabIndex")));
            this.tvColumns.ToolTipControl.Text = resources.GetString("tvColumns.ToolTipControl.Text");
            // 
            // groupViewPageHeader
            // 
            resources.ApplyResources(this.groupViewPageHeader, "groupViewPageHeader");
            this.groupViewPageHeader.Name = "groupViewPageHeader";
            // 
            // groupViewColumnHeader
            // 
            this.groupViewColumnHeader.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.groupViewColumnHeader, "groupViewColumnHeader");
            this.groupViewColumnHeader.Name = "groupViewColumnHeader";
            // 
            // iDocking
            // 
            this.iDocking.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.iDocking, "iDocking");
            this.iDocking.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // fontListBox1
            // 
            this.fontListBox1.FormattingEnabled = true;
            resources.ApplyResources(this.fontListBox1, "fontListBox1");
            this.fontListBox1.MetroColor = System.Drawing.Color.Empty;
            this.fontListBox1.Name = "fontListBox1";
            metroColorTabel1.ArrowChecked = System.Drawing.Color.Black;
            metroColorTabel1.ArrowInActive = System.Drawing.Color.White;
            metroColorTabel1.ArrowNormal = System.Drawing.Color.Gray;
            metroColorTabel1.ArrowPushed = System.Drawing.Color.Black;
            metroColorTabel1.ScrollerBackground = System.Drawing.Color.White;
            metroColorTabel1.ThumbChecked = System.Drawing.Color.Black;
            metroColorTabel1.ThumbInActive = System.Drawing.Color.White;
            metroColorTabel1.ThumbNormal = System.Drawing.Color.Gray;
            metroColorTabel1.ThumbPushed = System.Drawing.Color.Black;
            this.fontListBox1.ScrollMetroColorTable = metroColorTabel1;
            // 
            // colorUIControl
            // 
            this.colorUIControl.ColorGroups = ((Syncfusion.Windows.Forms.ColorUIGroups)((Syncfusion.Windows.Forms.ColorUIGroups.Standard | Syncfusion.Windows.Forms.ColorUIGroups.RecentlyUsedColors)));
            this.colorUIControl.Flag = false;
            resources.ApplyResources(this.colorUIControl, "colorUIControl");
            this.colorUIControl.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.colorUIControl.MetroForeColor = System.Drawing.Color.White;
            this.colorUIControl.Name = "colorUIControl";
            metroColorTabel2.ArrowChecked = System.Drawing.Color.Black;
            metroColorTabel2.ArrowInActive = System.Drawing.Color.White;
            metroColorTabel2.ArrowNormal = System.Drawing.Color.Gray;
            metroColorTabel2.ArrowPushed = System.Drawing.Color.Black;
            metroColorTabel2.ScrollerBackground = System.Drawing.Color.White;
            metroColorTabel2.ThumbChecked = System.Drawing.Color.Black;
            metroColorTabel2.ThumbInActive = System.Drawing.Color.White;
            metroColorTabel2.ThumbNormal = System.Drawing.Color.Gray;
            metroColorTabel2.ThumbPushed = System.Drawing.Color.Black;
            this.colorUIControl.ScrollMetroColorTable = metroColorTabel2;
            this.colorUIControl.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.RecentColors;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // bwProgressBar
            // 
            this.bwProgressBar.WorkerSupportsCancellation = true;
            // 
            // btn_help
            // 
            this.btn_help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btn_help, "btn_help");
            this.btn_help.Name = "btn_help";
            toolTipInfo34.BackColor = System.Drawing.Color.LightYellow;
            toolTipInfo34.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo34.Body.Text = global::jaltaRen.Reporting.Properties.Resources.HelpBody_ToolTip;
            toolTipInfo34.Footer.Hidden = true;
            toolTipInfo34.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo34.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo34.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo34.Header.Text = global::jaltaRen.Reporting.Properties.Resources.HelpHeader_ToolTip;
            toolTipInfo34.Separator = false;
            this.superToolTip1.SetToolTip(this.btn_help, toolTipInfo34);
            this.btn_help.Click += new System.EventHandler(this.btn_help_Click);
            // 
            // tsNew
            // 
            this.tsNew.Name = "tsNew";
            resources.ApplyResources(this.tsNew, "tsNew");
            // 
            // tsSave
            // 
            this.tsSave.Name = "tsSave";
            resources.ApplyResources(this.tsSave, "tsSave");
            // 
            // tsbSaveAs
            // 
            this.tsbSaveAs.Name = "tsbSaveAs";
            resources.ApplyResources(this.tsbSaveAs, "tsbSaveAs");
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton7, "toolStripButton7");
            this.toolStripButton7.Name = "toolStripButton7";
            // 
            // contextMenuStripFile
            // 
            resources.ApplyResources(this.contextMenuStripFile, "contextMenuStripFile");
            this.contextMenuStripFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmOpen,
            this.cmNew,
            this.cmSave,
            this.cmSaveAs,
            this.cmExit,
            this.cmExitLogout});
            this.contextMenuStripFile.Name = "contextMenuStripFile";
            // 
            // cmOpen
            // 
            this.cmOpen.Name = "cmOpen";
            resources.ApplyResources(this.cmOpen, "cmOpen");
            // 
            // cmNew
            // 
            this.cmNew.Image = global::jaltaRen.Reporting.Properties.Resources.NewDocumentHS;
            this.cmNew.Name = "cmNew";
            resources.ApplyResources(this.cmNew, "cmNew");
            // 
            // cmSave
            // 
            this.cmSave.Image = global::jaltaRen.Reporting.Properties.Resources.saveHS;
            this.cmSave.Name = "cmSave";
            resources.ApplyResources(this.cmSave, "cmSave");
            // 
            // cmSaveAs
            // 
            this.cmSaveAs.Image = global::jaltaRen.Reporting.Properties.Resources.SaveAllHS;
            this.cmSaveAs.Name = "cmSaveAs";
            resources.ApplyResources(this.cmSaveAs, "cmSaveAs");
            // 
            // cmExit
            // 
            this.cmExit.Name = "cmExit";
            resources.ApplyResources(this.cmExit, "cmExit");
            // 
            // cmExitLogout
            // 
            this.cmExitLogout.Name = "cmExitLogout";
            resources.ApplyResources(this.cmExitLogout, "cmExitLogout");
            // 
            // statusBarAdv1
            // 
            this.statusBarAdv1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(211)))), ((int)(((byte)(247))))));
            this.statusBarAdv1.Border3DStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.statusBarAdv1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.statusBarAdv1.Controls.Add(this.statusBarAdvPanel);
            this.statusBarAdv1.Controls.Add(this.statusBarAdvPanel1);
            this.statusBarAdv1.CustomLayoutBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            resources.ApplyResources(this.statusBarAdv1, "statusBarAdv1");
            this.statusBarAdv1.Name = "statusBarAdv1";
            this.statusBarAdv1.SizingGrip = false;
            this.statusBarAdv1.Spacing = new System.Drawing.Size(0, 0);
            // 
            // statusBarAdvPanel
            // 
            this.statusBarAdvPanel.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            resources.ApplyResources(this.statusBarAdvPanel, "statusBarAdvPanel");
            this.statusBarAdvPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(211)))), ((int)(((byte)(247))))));
            this.statusBarAdvPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.statusBarAdvPanel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.statusBarAdvPanel.Name = "statusBarAdvPanel";
            // 
            // statusBarAdvPanel1
            // 
            this.statusBarAdvPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(211)))), ((int)(((byte)(247))))));
            this.statusBarAdvPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.statusBarAdvPanel1.Controls.Add(this.progressBar);
            this.statusBarAdvPanel1.HAlign = Syncfusion.Windows.Forms.Tools.HorzFlowAlign.Right;
            resources.ApplyResources(this.statusBarAdvPanel1, "statusBarAdvPanel1");
            this.statusBarAdvPanel1.Name = "statusBarAdvPanel1";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.backStageMain);
            this.Controls.Add(this.statusBarAdv1);
            this.Controls.Add(this.colorUIControl);
            this.Controls.Add(this.ribbonControlAdv1);
            this.Controls.Add(this.fontListBox1);
            this.HelpButton = true;
            this.HelpButtonImage = ((System.Drawing.Image)(resources.GetObject("$this.HelpButtonImage")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.MainForm_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControlAdv1)).EndInit();
            this.ribbonControlAdv1.ResumeLayout(false);
            this.ribbonControlAdv1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backStageMain)).EndInit();
            this.backStageMain.ResumeLayout(false);
            this.tabItemDesign.Panel.ResumeLayout(false);
            this.toolStripExFont.ResumeLayout(false);
            this.toolStripExFont.PerformLayout();
            this.tsExSizing.ResumeLayout(false);
            this.tsExSizing.PerformLayout();
            this.tsExStyles.ResumeLayout(false);
            this.tsExStyles.PerformLayout();
            this.tsItemInsert.Panel.ResumeLayout(false);
            this.toolStripExHeader.ResumeLayout(false);
            this.toolStripExHeader.PerformLayout();
            this.toolStripExTable.ResumeLayout(false);
            this.toolStripExTable.PerformLayout();
            this.toolStripTabItem1.Panel.ResumeLayout(false);
            this.toolStripEx1.ResumeLayout(false);
            this.toolStripEx1.PerformLayout();
            this.toolStripEx2.ResumeLayout(false);
            this.toolStripEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbToolBox)).EndInit();
            this.gbToolBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvColumns)).EndInit();
            this.contextMenuStripFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarAdv1)).EndInit();
            this.statusBarAdv1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarAdvPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarAdvPanel1)).EndInit();
            this.statusBarAdvPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
