/*
 * Hosts the report designer's main ribbon window, sending user actions and background work to the
 * shared DesignerModel singleton. The constructor first builds the designer controls, then the
 * docked toolbox, localized Syncfusion texts and a single-group tabbed MDI area, then wires the
 * autosave timer and three background workers before setting the toolbox's initial visibility.
 * Menu items for report headers carry ReportHeader objects in their Tag. Font, size, bold, italic
 * and alignment choices on the ribbon are gathered into one FontEventArgs for the model. Work from
 * the wizard and the timer runs off the UI thread, so results and failures come back through
 * worker completion handlers or are swallowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using OfficePickers.ColorPicker;
using jaltaRen.Framework.Common;
using jaltaRen.Reporting.Controls;
using jaltaRen.Reporting.Enum;
using jaltaRen.Reporting.EventArg;
using jaltaRen.Reporting.Exceptions;
using jaltaRen.Reporting.HelpForms;
using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.Properties;
using jaltaRen.Reporting.ReportModel;
using jaltaRen.RDL;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Help = System.Windows.Forms.Help;
using Layout = jaltaRen.Reporting.ReportModel.Layout;

namespace jaltaRen.Reporting
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Runs ReconfigureDataSourceComplete after the wizard dialog closes with OK, so the UI
        /// stays responsive while the report is rebuilt.
        /// </summary>
        private readonly BackgroundWorker backgroundWorkerWizard;
        private readonly BackgroundWorker bwStatusUpdater;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread; its
        /// interval comes from the AutoSaveTimerMilliseconds setting.
        /// </summary>
        private readonly System.Timers.Timer m_autoSave;
        private DockingManager dockingManager;
        private bool m_dirtystateShowHideToolbars;
        private Document sp;
        /// <summary>
        /// Backing field for TabbedMDIOn; the setter compares against it and does nothing when the
        /// value is unchanged.
        /// </summary>
        private bool tabWindowsOn;
        private const string mClosingDocumentStatusMessage = "Closing Document";
        private const string mClosedDocumentStatusMessage = "Closed Document";
        private const string mPreparingToCreateNewReportStatusMessage = "Preparing to create new report";
        private const string mPreparingToOpenReportStatusMessage = "Preparing to open report";
        /// <summary>
        /// Backing field for MonitoringReportDirtyActivated; assign through the property so
        /// monitoring is switched on or off.
        /// </summary>
        private bool mMonitoringReportDirtyActivated;
        /// <summary>
        /// initializeDockingWindows creates this container if it is still null, because the
        /// DockingManager is registered in it.
        /// </summary>
        private IContainer components;
        private ImageList iDocking;
        private ListView lvWarning;
        private ColumnHeader ch_report;
        private ColumnHeader ch_description;
        private GroupBar gbToolBox;
        private GroupView groupViewPageHeader;
        private GroupView groupViewColumnHeader;
        private GroupBarItem groupBarItemColumnHeader;
        private GroupBarItem groupBarItemPageHeader;
        private TabbedMDIManager tabbedMDIManager;
        private TreeViewAdv tvColumns;
        private GroupView groupView1;
        private ColumnHeaders ucColumnHeaders;
        private PageHeaders ucPageHeader;
        private FontListBox fontListBox1;
        private ColorUIControl colorUIControl;
        private ToolStripSeparator toolStripSeparator1;
        private OpenFileDialog openFileDialog1;
        /// <summary>
        /// Created with the designer controls; its DoWork and RunWorkerCompleted handlers are
        /// attached in the constructor.
        /// </summary>
        private BackgroundWorker bwProgressBar;
        private SuperToolTip superToolTip1;
        private ToolStripButton toolStripButton7;
        private RibbonControlAdv ribbonControlAdv1;
        private ToolStripButton tsNew;
        private ToolStripButton tsSave;
        private ContextMenuStrip contextMenuStripFile;
        private ToolStripMenuItem cmOpen;
        private ToolStripMenuItem cmNew;
        private ToolStripMenuItem cmSave;
        private ToolStripMenuItem cmSaveAs;
        private ToolStripMenuItem cmExit;
        private ToolStripMenuItem cmExitLogout;
        private ToolStripTabItem tabItemDesign;
        private ToolStripEx toolStripExFont;
        private ToolStripPanelItem toolStripPanelItemFont;
        private ToolStripComboBox tsCmbFontFamily;
        private ToolStripComboBox tsCmbFontSize;
        private ToolStripEx toolStripExHeader;
        private ToolStripButton tsAddImage;
        private ToolStripButton tsRemoveImage;
        private ToolStripEx toolStripExTable;
        private ToolStripButton tsRemoveColumn;
        private ToolStripButton tsFreezeColumn;
        private ToolStripPanelItem toolStripPanelItem3;
        private ToolStripPanelItem toolStripPanelItem4;
        private ToolStripButton tsBold;
        private ToolStripButton tsItalic;
        private ToolStripTabItem toolStripTabItem1;
        private ToolStripEx toolStripEx1;
        private ToolStripEx toolStripEx2;
        private ToolStripPanelItem toolStripPanelItem2;
        private ToolStripButton tsViewToolBox;
        private ToolStripButton tsViewMyReports;
        private StatusBarAdv statusBarAdv1;
        private ProgressBar progressBar;
        private ToolStripButton btn_help;
        private ToolStripPanelItem tspAlignment;
        private ToolStripPanelItem toolStripPanelItem1;
        private ToolStripButton tsLeftAlign;
        private ToolStripButton tsCenterAlign;
        private ToolStripButton tsRightAlign;
        private StatusBarAdvPanel statusBarAdvPanel;
        private StatusBarAdvPanel statusBarAdvPanel1;
        private ToolStripTabItem tsItemInsert;
        private ToolStripDropDownButton tsRemoveHeader;
        private ToolStripDropDownButton tsAddColumn;
        private ToolStripMenuItem tsMenuItemUnboundColumn;
        private ToolStripMenuItem tsMenuItemBoundColumn;
        private ToolStripMenuItem reportTitleToolStripMenuItem;
        private ToolStripMenuItem siteToolStripMenuItem;
        private ToolStripMenuItem deviceToolStripMenuItem;
        private ToolStripMenuItem createdByToolStripMenuItem;
        private ToolStripMenuItem createdDateToolStripMenuItem;
        private ToolStripMenuItem dateRangeToolStripMenuItem;
        private ToolStripEx tsExSizing;
        private ToolStripPanelItem toolStripPanelItem5;
        private ToolStripLabel tsLblRowHeight;
        private ToolStripTextBox tsTxtRowHeight;
        private ToolStripLabel tsLblColumnWidth;
        private ToolStripTextBox tsTxtColumnWidth;
        private ToolStripLabel tsLblScaletoFit;
        private ToolStripButton tsbSaveAs;
        private ToolStripButton tsChkScaleToFit;
        private ToolStripEx tsExStyles;
        private ToolStripPanelItem toolStripPanelItem6;
        private ToolStripPanelItem tspPanelPrimaryColor;
        private ToolStripLabel tsLblPrimaryColors;
        private ToolStripColorPicker tsPrimaryColorPicker;
        private ToolStripPanelItem tspPanelAltColor;
        private ToolStripLabel tsLblAltColors;
        private ToolStripColorPicker tsAltColorPicker;
        private ToolStripPanelItem tspPanelRowCount;
        private ToolStripLabel tsLblAltCounts;
        private ToolStripLabel tslblFiller2;
        private ToolStripLabel tsLblbFiller1;
        private ToolStripDropDownButton tsDDExport;
        private ToolStripMenuItem excelToolStripMenuItem;
        private ToolStripMenuItem pDFToolStripMenuItem;
        private ToolStripComboBox tsTxtRowCount;
        private ToolStripButton tsbLogout;
        private ToolStripButton tsAbout;
        private ToolStripButton tsbLogoutAndExit;
        private ToolStripButton tsbExit;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbClose;
        private ToolStripButton tsbMainPanelSaveAs;
        private ToolStripButton tsbSave;
        private ToolStripButton tsExpression;
        private ToolStripMenuItem excel2007ToolStripMenuItem;
        private BackStageView backStageView1;
        private BackStage backStageMain;
        private BackStageButton backStageButtonNew;
        private BackStageButton backStageButtonOpen;
        private BackStageButton backStageButtonSave;
        private BackStageButton backStageButtonSaveAs;
        private BackStageButton backStageButtonClose;
        private BackStageTab backStageTabInfo;
        private BackStageButton backStageButtonAbout;
        private BackStageButton backStageButtonLogOut;
        private BackStageButton backStageButtonExit;

        /// <summary>
        /// Setting the property stores the flag first, then calls the matching activate or
        /// deactivate method, so both read the new value.
        /// </summary>
        private bool MonitoringReportDirtyActivated
        {
            get
            {
                return mMonitoringReportDirtyActivated;
            }
            set
            {
                mMonitoringReportDirtyActivated = value;
                if (mMonitoringReportDirtyActivated)
                {
                    ActivateReportDirtyMonitoring();
                    return;
                }
                DeactivateReportDirtyMonitoring();
            }
        }

        /// <summary>
        /// Fixed en-US culture for parsing font sizes. Under a culture such as de-DE, the string
        /// "10.5" would parse as 105 because '.' is a group separator there; en-US keeps it at
        /// 10.5.
        /// </summary>
        private readonly IFormatProvider m_defaultCulture = new CultureInfo("en-US");

        public MainForm()
        {
            // Must run first, since every later step touches controls that InitializeComponent
            // creates.
            InitializeComponent();
            initializeDockingWindows();
            LocalizeSyncfusionControlTooltipsAndMenus();
            // Sets up a single tab group with no close buttons and no middle-click closing;
            // BeforePopup cancels the tab context menu.
            tabbedMDIManager = new TabbedMDIManager();
            tabbedMDIManager.TabStyle = typeof(TabRendererOffice2007);
            tabbedMDIManager.CloseButtonVisible = false;
            tabbedMDIManager.UseIconsInTabs = false;
            tabbedMDIManager.TabControlAdded += tabbedMDIManager_TabControlAdded;
            tabbedMDIManager.TabControlRemoved += tabbedMDIManager_TabControlRemoved;
            tabbedMDIManager.AttachToMdiContainer(this);
            tabbedMDIManager.MakeSingleTabGroup();
            tabbedMDIManager.CloseOnMiddleButtonClick = false;
            tabbedMDIManager.ShowCloseButton = false;
            tabbedMDIManager.ShowCloseButtonForActiveTabOnly = false;
            tabbedMDIManager.ContextMenuItem.BeforePopup += ContextMenuItem_BeforePopup;
            // DropDownList limits users to listed entries, so FontChange never parses typed free
            // text.
            tsCmbFontFamily.DropDownStyle = ComboBoxStyle.DropDownList;
            tsCmbFontSize.DropDownStyle = ComboBoxStyle.DropDownList;
            // The timer is configured here but not started in this constructor.
            m_autoSave = new System.Timers.Timer();
            m_autoSave.Elapsed += m_autoSave_Elapsed;
            m_autoSave.Interval = Settings.Default.AutoSaveTimerMilliseconds;
            bwStatusUpdater = new BackgroundWorker();
            backgroundWorkerWizard = new BackgroundWorker();
            bwStatusUpdater.DoWork += statusUpdater_DoWork;
            bwStatusUpdater.RunWorkerCompleted += bwStatusUpdater_RunWorkerCompleted;
            bwProgressBar.DoWork += bwProgressBar_DoWork;
            bwProgressBar.RunWorkerCompleted += bwProgressBar_RunWorkerCompleted;
            backgroundWorkerWizard.DoWork += backgroundWorkerWizard_DoWork;
            backgroundWorkerWizard.RunWorkerCompleted += backgroundWorkerWizard_RunWorkerCompleted;
            // Handlers run in the order they were added. This lambda cancels the ribbon context
            // menu, and the next handler still trims its first three items.
            ribbonControlAdv1.BeforeContextMenuOpen += (aSender, aArgs) =>
            {
                aArgs.Cancel = true;
            };
            ribbonControlAdv1.BeforeContextMenuOpen += ribbonControlAdv1_BeforeContextMenuOpen;
            ribbonControlAdv1.BeforeCustomizeDropDownPopup += ribbonControlAdv1_BeforeCustomizeDropDownPopup;
            HookEvents();
            showWaiting(false);
            // Each header gets a name, a caption and a position. X is 11 for the left column and
            // 500 for the right, and Y is 13, 51 or 90 for the three rows.
            reportTitleToolStripMenuItem.Tag = new ReportHeader("ReportTitle", Resources.ReportTitle_Text, 11, 13);
            dateRangeToolStripMenuItem.Tag = new ReportHeader("DateRangeTitle", Resources.DateRange_Text, 500, 13);
            siteToolStripMenuItem.Tag = new ReportHeader("SiteTitle", Resources.SiteTitle_Text, 11, 51);
            createdDateToolStripMenuItem.Tag = new ReportHeader("CreateDateTitle", Resources.CreatedDate_Text, 500, 51);
            deviceToolStripMenuItem.Tag = new ReportHeader("DeviceTitle", Resources.DeviceTitle_Text, 11, 90);
            createdByToolStripMenuItem.Tag = new ReportHeader("CreatedByTitle", Resources.CreatedBy_Text, 500, 90);
            // The toolbox is shown when the setting is missing or equals "true" in any letter
            // case. Any other value leaves the toolbox button as the designer set it.
            if (new ApplicationSettings().GetValue("FlexDesignerToolbox") == null)
            {
                tsViewToolBox.Checked = true;
                ViewClick(tsViewToolBox, new EventArgs());
            }
            else if (new ApplicationSettings().GetValue("FlexDesignerToolbox").ToLower() == "true")
            {
                tsViewToolBox.Checked = true;
                ViewClick(tsViewToolBox, new EventArgs());
            }
            AddToolstripButtonsToRibbonHeader();
        }

        private void ribbonControlAdv1_BeforeContextMenuOpen(object sender, Syncfusion.Windows.Forms.Tools.ContextMenuEventArgs e)
        {
            // Every removal of index 0 shifts the list, so these three calls remove what were the
            // first three items. At least three items must be present.
            e.ContextMenuItems.Remove(e.ContextMenuItems[0]);
            e.ContextMenuItems.Remove(e.ContextMenuItems[0]);
            e.ContextMenuItems.Remove(e.ContextMenuItems[0]);
        }

        private void ribbonControlAdv1_BeforeCustomizeDropDownPopup(object sender, DropDownEventArgs e)
        {
            // Hides only the first entry of the quick-access customize drop-down.
            e.DropDown.Items[0].Visible = false;
        }

        /// <summary>
        /// Replaces Syncfusion's built-in ribbon and help texts with resource strings, so they
        /// follow the application's localization.
        /// </summary>
        private void LocalizeSyncfusionControlTooltipsAndMenus()
        {
            HelpButtonToolTip = Resources.HelpHeader_ToolTip;
            btn_help.ToolTipText = Resources.HelpHeader_ToolTip;
            ribbonControlAdv1.SystemText.QuickAccessCustomizeCaptionText = Resources.MainFormQuickAccessMenuCaption;
            ribbonControlAdv1.SystemText.QuickAccessCustomizeMenuText = Resources.MainFormQuickAccessMenuText;
            ribbonControlAdv1.SystemText.QuickAccessPlaceBelowText = Resources.MainFormQuickAccessPlaceBelowText;
            ribbonControlAdv1.SystemText.QuickAccessMinimizeRibbon = Resources.MainFormQuickAccessMinimizeRibbon;
            ribbonControlAdv1.MenuButtonText = Resources.ribbonControlAdv1MenuButtonText;
            ribbonControlAdv1.MinimizeToolTip = Resources.ribbonControlAdv1MinimizeButtonTooltip;
        }

        private void AddToolstripButtonsToRibbonHeader()
        {
            // Blank text leaves these buttons captionless in the ribbon header; their tooltips are
            // set in MainForm_Load.
            tsbNew.Text = "";
            tsbSave.Text = "";
            tsbMainPanelSaveAs.Text = "";
            ribbonControlAdv1.Header.AddQuickItem(tsbNew);
            ribbonControlAdv1.Header.AddQuickItem(tsbSave);
            ribbonControlAdv1.Header.AddQuickItem(tsbMainPanelSaveAs);
        }

        /// <summary>
        /// True attaches the tabbed manager to this MDI container and false detaches it; only a
        /// real change of value triggers either call.
        /// </summary>
        private bool TabbedMDIOn
        {
            get
            {
                return tabWindowsOn;
            }
            set
            {
                if (tabWindowsOn != value)
                {
                    tabWindowsOn = value;
                    if (tabWindowsOn)
                    {
                        tabbedMDIManager.AttachToMdiContainer(this);
                        return;
                    }
                    tabbedMDIManager.DetachFromMdiContainer(this, true);
                }
            }
        }

        public DesignerModel Model
        {
            get
            {
                // Every access returns DesignerModel.Instance(), so all handlers in this form work
                // on the same model object.
                return DesignerModel.Instance();
            }
        }

        private void m_autoSave_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is stopped during the save so a slow save cannot overlap the next Elapsed
            // event on another pool thread.
            m_autoSave.Stop();
            try
            {
                SaveFileEventArgs saveArgs = new SaveFileEventArgs();
                // ServerSave is false, so the periodic save does not target the server.
                saveArgs.ServerSave = false;
                Model.SaveFile(sender, saveArgs);
            }
            catch (Exception)
            {
            }
            m_autoSave.Start();
        }

        private void ContextMenuItem_BeforePopup(object sender, CancelEventArgs e)
        {
            // Cancelling here stops the tab strip's context menu from ever opening.
            e.Cancel = true;
        }

        private void tabbedMDIManager_TabControlRemoved(object sender, TabbedMDITabControlEventArgs args)
        {
            // Removing a tab control clears the report in the model.
            Model.ClearReport(sender, new EventArgs());
        }

        private void initializeDockingWindows()
        {
            if (components == null)
            {
                components = new Container();
            }
            dockingManager = new DockingManager(components);
            ((ISupportInitialize)dockingManager).BeginInit();
            dockingManager.HostForm = this;
            dockingManager.VisualStyle = VisualStyle.Office2003;
            dockingManager.EnableContextMenu = true;
            dockingManager.DockContextMenu += dockingManager_DockContextMenu;
            // PersistState false stops the docking layout from being saved and restored between
            // sessions.
            dockingManager.PersistState = false;
            dockingManager.ThemesEnabled = true;
            dockingManager.DockLabelAlignment = DockLabelAlignmentStyle.Left;
            dockingManager.DockTabAlignment = DockTabAlignmentStyle.Bottom;
            dockingManager.PaintBorders = true;
            dockingManager.DragProviderStyle = DragProviderStyle.Whidbey;
            dockingManager.AutoHideEnabled = true;
            dockingManager.DockVisibilityChanged += dockingManager_DockVisibilityChanged;
            // Docks the toolbox on the left at 258 pixels; the resize handlers below keep it from
            // collapsing.
            dockingManager.DockControl(gbToolBox, this, DockingStyle.Left, 258);
            dockingManager.SetDockLabel(gbToolBox, Resources.text_ToolBox);
            dockingManager.SetControlSize(gbToolBox, new Size(258, gbToolBox.Size.Height));
            gbToolBox.SizeChanged += gbToolBox_SizeChanged;
            gbToolBox.Resize += gbToolBox_Resize;
            dockingManager.SetAutoHideButtonVisibility(gbToolBox, true);
            ((ISupportInitialize)dockingManager).EndInit();
            dockingManager.SetAutoHideButtonToolTip(Resources.AutoHide);
            dockingManager.SetCloseButtonToolTip(Resources.closeButtonToolTip);
            dockingManager.SetMenuButtonToolTip(Resources.menuButtonToolTip);
        }

        private void dockingManager_DockContextMenu(object sender, DockContextMenuEventArgs arg)
        {
            // Menu entries are relabelled by position: floating, dockable, tabbed document,
            // auto-hide and hide. The tabbed-document entry is disabled so the toolbox cannot
            // become an MDI tab.
            arg.ContextMenu.ParentBarItem.Items[2].Enabled = false;
            arg.ContextMenu.ParentBarItem.Items[0].Text = Resources.Floating;
            arg.ContextMenu.ParentBarItem.Items[1].Text = Resources.Dockable;
            arg.ContextMenu.ParentBarItem.Items[2].Text = Resources.TabbedDocument;
            arg.ContextMenu.ParentBarItem.Items[3].Text = Resources.AutoHide;
            arg.ContextMenu.ParentBarItem.Items[4].Text = Resources.Hide;
            // The dock-to submenu at index 5 exists only when there are more than five items; its
            // first four children are relabelled as left, right, top and bottom.
            if (arg.ContextMenu.ParentBarItem.Items.Count > 5)
            {
                arg.ContextMenu.ParentBarItem.Items[5].Text = Resources.Dock_to;
                Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem dockToItem = (Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem)arg.ContextMenu.ParentBarItem.Items[5];
                if (dockToItem != null)
                {
                    dockToItem.Items[0].Text = Resources.Left;
                    dockToItem.Items[1].Text = Resources.Right;
                    dockToItem.Items[2].Text = Resources.Top;
                    dockToItem.Items[3].Text = Resources.Bottom;
                }
            }
        }

        private void gbToolBox_Resize(object sender, EventArgs e)
        {
            if (sender is GroupBar)
            {
                // Any width below 50 is reset to 150. For example, dragging the toolbox to 30
                // pixels wide snaps it back to 150 at the same height.
                if (((GroupBar)sender).Size.Width < 50)
                {
                    dockingManager.SetControlSize(gbToolBox, new Size(150, ((GroupBar)sender).Size.Height));
                }
            }
        }

        private void gbToolBox_SizeChanged(object sender, EventArgs e)
        {
            if (sender is GroupBar)
            {
                // Same rule as gbToolBox_Resize; both events are subscribed, so either one can
                // enforce the minimum.
                if (((GroupBar)sender).Size.Width < 50)
                {
                    dockingManager.SetControlSize(gbToolBox, new Size(150, ((GroupBar)sender).Size.Height));
                }
            }
        }

        private void dockingManager_DockVisibilityChanged(object sender, DockVisibilityChangedEventArgs arg)
        {
            // Changes caused by auto-hide sliding the panel in and out are ignored, so the ribbon
            // toggle does not flicker.
            if (dockingManager.GetAutoHideMode(arg.Control))
            {
                return;
            }
            // The name is compared in lower case, so it matches the toolbox control regardless of
            // casing; ShowDock receives its new visibility and the ribbon's view button.
            if (arg.Control.Name.ToLower() == "gbtoolbox")
            {
                ShowDock(arg.Control, tsViewToolBox, arg.Control.Visible);
            }
        }

        protected void Hourglass(bool show)
        {
            // Calls from background threads are marshalled to the UI thread with a blocking Invoke
            // before the cursor is changed.
            if (InvokeRequired)
            {
                Invoke(new HourGlassDelegate(Hourglass), new object[] { show });
                return;
            }
            if (show)
            {
                Cursor = Cursors.WaitCursor;
                return;
            }
            Cursor = Cursors.Default;
        }

        private void tabbedMDIManager_TabControlAdded(object sender, TabbedMDITabControlEventArgs args)
        {
            // Applied to each tab control the tabbed manager adds.
            args.TabControl.TabGap = 7;
        }

        private void Model_ReconfigureRequest(object sender, ReconfigureDataSourceEventArgs e)
        {
            Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "MainForm:Model_ReconfigureRequest", "Starting Wizard"));
            StatusEventArgs statusArgs = new StatusEventArgs(Resources.Status_StartingWizard);
            Model.UpdateStatus(sender, statusArgs);
            // The using block disposes the wizard after it closes, whatever the result. Only OK
            // starts the background rebuild. RunWorkerAsync throws if a previous rebuild is still
            // running.
            using (frmMain wizard = new frmMain())
            {
                if (wizard.ShowDialog() == DialogResult.OK)
                {
                    backgroundWorkerWizard.RunWorkerAsync();
                }
            }
        }

        private void backgroundWorkerWizard_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork stores either null or the caught exception in Result, so a non-null value
            // means the rebuild failed.
            Exception exception = (Exception)e.Result;
            if (exception != null)
            {
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "backgroundWorker_RunWorkerCompleted", exception.ToString()));
                // On failure the error is logged and the progress bar started in DoWork is
                // stopped.
                Model.StopProgressBar(sender, new EventArgs());
            }
        }

        private void backgroundWorkerWizard_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; progress and status go through the model before the long
            // rebuild starts.
            Model.StartProgressBar(sender, new EventArgs());
            Model.UpdateStatus(sender, new StatusEventArgs(Resources.CreatingReport_Text));
            try
            {
                Model.ReconfigureDataSourceComplete();
                e.Result = null;
            }
            catch (Exception exception)
            {
                // The exception is kept as the result instead of being rethrown, so the completion
                // handler can log it.
                e.Result = exception;
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The font combo is filled from the font list box's items, so both offer the same
            // families.
            foreach (object fontItem in fontListBox1.Items)
            {
                tsCmbFontFamily.Items.Add(fontItem);
            }
            // Index 2 is picked in both combos, which assumes each holds at least three entries
            // when the form loads.
            tsCmbFontSize.SelectedIndex = 2;
            tsCmbFontFamily.SelectedIndex = 2;
            ucColumnHeaders.GroupingFilteredList.ShowToolStripTopContainer = true;
            ucColumnHeaders.GroupingFilteredList.ShowSearchToolBar = true;
            ucColumnHeaders.GroupingFilteredList.ShowGroupByToolBar = true;
            ucColumnHeaders.GroupingFilteredList.Grid.TableOptions.ListBoxSelectionMode = SelectionMode.MultiExtended;
            // Puts the ribbon buttons into their StartUp state before any report is open.
            Model.ToggleButtons(sender, new GUIButtonsEventArgs(enums.eActiveButtons.StartUp));
            WindowState = FormWindowState.Maximized;
            // Called once at load through the model, before any report is opened.
            Model.CleanRDLFiles();
            tsbNew.ToolTipText = Resources.QuickMenuNewTooltip;
            tsbSave.ToolTipText = Resources.QuickMenuSaveTooltip;
            tsbMainPanelSaveAs.ToolTipText = Resources.QuickMenuSaveAsTooltip;
            // Fixed sizes for the header and table groups on the ribbon.
            toolStripExHeader.Size = new Size(215, 83);
            toolStripExTable.Size = new Size(380, 83);
        }

        private void FontChange(object sender)
        {
            // Nothing is sent unless both a family and a size are selected; with either missing
            // the call returns quietly.
            if (tsCmbFontFamily.SelectedItem != null && tsCmbFontSize.SelectedItem != null)
            {
                // Bold and italic come from the toggle buttons' checked state, and the size is
                // parsed with the fixed en-US culture. Creating a FontFamily fails for a name that
                // is not installed.
                FontEventArgs fontArgs = new FontEventArgs(tsBold.Checked, tsItalic.Checked, new FontFamily(tsCmbFontFamily.SelectedItem.ToString()), (float)Convert.ToDouble(tsCmbFontSize.SelectedItem, m_defaultCulture));
                fontArgs.AlignmentType = GetSelectedAlignment();
                Model.FontChange(sender, fontArgs);
            }
        }

        private System.Windows.Forms.HorizontalAlignment GetSelectedAlignment()
        {
            // Buttons are checked in the order left, right, centre, and the first checked one
            // wins. With right and centre both checked the result is Right; with none checked it
            // falls back to Left.
            if (tsLeftAlign.Checked)
            {
                return System.Windows.Forms.HorizontalAlignment.Left;
            }
            if (tsRightAlign.Checked)
            {
                return System.Windows.Forms.HorizontalAlignment.Right;
            }
            if (tsCenterAlign.Checked)
            {
                return System.Windows.Forms.HorizontalAlignment.Center;
            }
            return System.Windows.Forms.HorizontalAlignment.Left;
        }
    }
}
