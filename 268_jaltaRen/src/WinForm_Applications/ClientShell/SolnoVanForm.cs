/*
 * Declares the state of a ribbon-based main window form. It holds a static slot for one form
 * instance and references to the per-media legend views, a real-time client, a mini phone view and
 * a tray icon. It also keeps plain flags, Win32 message and style constants, the Syncfusion
 * ribbon, backstage, status bar and docking controls, and three user32 imports. Because the class
 * is partial, these fields are shared by every part of the same class. Reference fields start as
 * null and bool fields start as false until code assigns them, and only a constructor or
 * initializer can assign the readonly ones.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using Microsoft.WindowsAPICodePack.Taskbar;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.WinForms.Controls;
using jaltaRen.WinForms.Controls.ExtenderProviders;
using jaltaRen.WinForms.SoftPhone;
using jaltaRen.Winforms.Monitors;
using jaltaRen.WinForms.Monitors.AuditorControl;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using ChatClientCommandBarView = jaltaRen.WinForms.Chat.ChatClientCommandBarView;
using Timer = System.Windows.Forms.Timer;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    public partial class SolnoVanForm : WindowsFormRibbonView, IDynamicUI
    {
        /// <summary>
        /// Static, so a single reference is shared by the whole process rather than held per form.
        /// While it is set, it keeps the referenced form reachable for the garbage collector, even
        /// after that form closes, until the field is cleared or reassigned.
        /// </summary>
        private static SolnoVanForm mInstance;

        #region Class Data Members

        /// <summary>
        /// The type resolves through the using alias to the view in the jaltaRen.WinForms.Chat
        /// namespace. That alias gives this field a short type name.
        /// </summary>
        private ChatClientCommandBarView mChatClientCommandBarView;
        /// <summary>
        /// The legend fields (email, chat, SMS, open media and voice) each hold at most one view of
        /// their own type. Each stays null until assigned, so reading a member through one before
        /// then throws NullReferenceException.
        /// </summary>
        private EmailLegend mEmailLegend;
        private ChatLegend mChatLegend;
        private Form_AuditorControl mFormAuditorControl;
        private SmsLegend mSmsLegend;
        private OpenMediaLegend mOpenMediaLegend;
        /// <summary>
        /// Typed as the interface, so any implementation of IRealTimeClient can be held here.
        /// </summary>
        private IRealTimeClient mRealTimeClient;
        private MiniPhoneView mMiniPhoneView;
        private SystemTrayNotifyIcon mTrayIcon;

        private VoiceLegend mVoiceLegend;
        /// <summary>
        /// An untyped ArrayList, so every element is stored as object. Readers must cast each item
        /// back to its real type, and a wrong cast throws InvalidCastException.
        /// </summary>
        private ArrayList mFailedTasks;

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread unless its
        /// SynchronizingObject is set. Handler code that touches controls must marshal to the UI
        /// thread with Invoke or BeginInvoke. Being readonly, the timer reference itself can be
        /// assigned only in a constructor or initializer, though it can still be started and
        /// stopped.
        /// </summary>
        private readonly System.Timers.Timer mAlarmTimer;

        private bool mSoftPhoneIsFloating;

        private bool mFormActivatedOnClose;
        /// <summary>
        /// Readonly fixes only the Hashtable reference, so entries can still be added and removed.
        /// Hashtable.Add throws ArgumentException on a duplicate key and ArgumentNullException on a
        /// null key. Assigning through the indexer overwrites an existing entry instead of
        /// throwing.
        /// </summary>
        private readonly Hashtable mRealtimeDependantToolbarItems;

        // used for floating softphone and shell window opposit each other 
        private const int WM_CLOSE = 0x0010;
        /// <summary>
        /// Windows packs the new client-area position for WM_MOVE into lParam as two signed 16-bit
        /// values, x in the low word and y in the high word. For example, lParam 0x00C80064 gives x
        /// = 0x64 = 100 and y = 0xC8 = 200.
        /// </summary>
        private const int WM_MOVE = 0x0003;
        /// <summary>
        /// WM_NCLBUTTONDOWN arrives when the left button is pressed over the non-client area. Its
        /// wParam carries the hit-test code, such as HTCAPTION = 2 for the title bar, and its
        /// lParam carries screen coordinates, not client coordinates.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// Unlike WM_NCLBUTTONDOWN, this message's lParam holds client-area coordinates: the low
        /// word is x and the high word is y.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;
        /// <summary>
        /// SC_MINIMIZE is a WM_SYSCOMMAND wParam value rather than a message of its own. It is
        /// delivered inside WM_SYSCOMMAND like the other SC_ values here.
        /// </summary>
        private const int SC_MINIMIZE = 0xF020;

        private const string cHidePaintPanel = "HidePaintPanel";
        /// <summary>
        /// Holds the standard Win32 SC_MAXIMIZE value, 0xF030, which is used as a WM_SYSCOMMAND
        /// wParam.
        /// </summary>
        private const int mWnMaximize = 0xF030;
        /// <summary>
        /// Holds the standard Win32 SC_RESTORE value, 0xF120, which is also carried in a
        /// WM_SYSCOMMAND wParam.
        /// </summary>
        private const int mWnRestore = 0xF120;
        /// <summary>
        /// WS_CAPTION is the union of WS_BORDER (0x00800000) and WS_DLGFRAME (0x00400000):
        /// 0x00800000 | 0x00400000 = 0x00C00000. A window shows a title bar only when both bits are
        /// present in its style.
        /// </summary>
        private const int WS_CAPTION = 0x00C00000;
        #endregion

        /// <summary>
        /// A public mutable field, so code outside the form can read and write it directly. It
        /// starts as false.
        /// </summary>
        public bool userClickedCancelOnSoftPhoneConfigFrm;

        /// <summary>
        /// Windows uses the low four bits of a WM_SYSCOMMAND wParam internally. A command therefore
        /// matches its SC_ value only after masking with 0xFFF0; for example, 0xF061 &amp; 0xFFF0 =
        /// 0xF060. Public constants are compiled into the referencing assemblies as literals, so
        /// changing one needs those assemblies rebuilt.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_CLOSE = 0xF060;
        /// <summary>
        /// Like the other public constants, this string is copied into callers at compile time, and
        /// a string comparison against it is case-sensitive by default.
        /// </summary>
        public const string SoftphoneBtnHold = "hold";

        /// <summary>
        /// The ribbon controls are nested by type: a ToolStripTabItem is a tab, a ToolStripEx is a
        /// group on a tab, and a ToolStripPanelItem stacks items inside a group. The buttons and
        /// drop-downs sit within these. To move a control you must change the matching container
        /// field, not just the item.
        /// </summary>
        private ToolStripButton AlwaysOnTopToolStripButton;
        private MainFrameBarManager ClientFormBarManager;
        private ToolStripButton aboutToolStripButton;
        private ToolStripDropDownButton adherenceToolStripDropDownButton;
        private ToolStripEx adherenceToolStripEx;
        private ToolStripButton agentAgentGroupToolStripButton;
        private ToolStripButton agentAgentRemoveDoNotDisturbToolStripButton;
        private ToolStripButton agentAgentRemoveMakeBusyToolStripButton;
        private ToolStripDropDownButton agentAgentSetDoNotDisturbToolStripDropDownButton;
        private ToolStripDropDownButton agentAgentSetMakeBusyToolStripDropDownButton;
        private ToolStripEx agentAgentToolStripEx;
        private ToolStripPanelItem agentAgentToolStripPanelItem;
        private ToolStripTabItem agentAgentToolStripTabItem;
        private ToolStripDropDownButton agentCallRecordingToolStripDropDownButton;
        private ToolStripEx agentCallRecordingToolStripEx;
        private ToolStripDropDownButton agentChatToolStripDropDownButton;
        private ToolStripEx agentChatToolStripEx;
        private ToolStripButton agentMonitorAgentGroupToolStripButton;
        private ToolStripButton agentMonitorCancelWorkTimerToolStripButton;
        private ToolStripButton agentMonitorRemoveDoNotDisturbToolStripButton;
        private ToolStripButton agentMonitorRemoveMakeBusyToolStripButton;
        private ToolStripDropDownButton agentMonitorSetDoNotDisturbToolStripDropDownButton;
        private ToolStripDropDownButton agentMonitorSetMakeBusyToolStripDropDownButton;
        private ToolStripEx agentMonitorToolStripEx;
        private ToolStripPanelItem agentMonitorToolStripPanelItem;
        private ToolStripTabItem agentMonitorToolStripTabItem;
        private ToolStripDropDownButton agentSoftPhoneToolStripDropDownButton;
        private ToolStripEx agentSoftPhoneToolStripEx;
        private ToolStripButton agentStateByPositionToolStripButton;
        private ToolStripButton agentStateByQueueByTimeToolStripButton;
        private ToolStripButton agentStateByTimeToolStripButton;
        private ToolStripEx alwaysOnTopToolStripEx;
        private ToolStripMenuItem alwaysOnTopToolStripMenuItem;
        private ToolStripMenuItem aquaToolStripMenuItem;
        private ToolStripButton auditorModeToolStripButton;
        private ToolStripEx auditorModeToolStripEx;
        private ToolStripTabItem auditorToolStripTabItem;
        private ToolStripMenuItem blueToolStripMenuItem;
        private ToolStripButton callbacksToolStripButton;
        private ToolStripEx callbacksToolStripEx;
        private ToolStripMenuItem candleLightToolStripMenuItem;
        private ToolStripMenuItem caravanToolStripMenuItem;
        private ToolStripButton cascadeToolStripButton;
        private ToolStripMenuItem cascadeToolStripMenuItem;
        private ToolStripEx chartAlarmsToolStripEx;
        private ToolStripButton chartClearAlarmsToolStripButton;
        private ToolStripDropDownButton chartColorToolStripDropDownButton;
        private ToolStripEx chartColorToolStripEx;
        private ToolStripButton chartLegendEnabledToolStripButton;
        /// <summary>
        /// A ToolStripGallery presents a set of choices as a grid of items inside the ribbon rather
        /// than as a single button.
        /// </summary>
        private ToolStripGallery chartLegendPositionToolStripGallery;
        private ToolStripEx chartLegendToolStripEx;
        private ToolStripTabItem chartOptionsToolStripTabItem;
        private ToolStripEx chartPointLabelToolStripEx;
        private ToolStripButton chartPointsLabelToolStripButton;
        private ToolStripButton chartPropertiesToolStripButton;
        private ToolStripEx chartPropertiesToolStripEx;
        private ToolStripButton chartSetAlarmsToolStripButton;
        private ToolStripDropDownButton chartTypeToolStripDropDownButton;
        private ToolStripEx chartTypeToolStripEx;
        private ToolStripButton chatLegendToolStripButton;
        /// <summary>
        /// A plain string that stays null until assigned, so string operations on it before then
        /// throw NullReferenceException.
        /// </summary>
        private string clearEventCategory;
        private ToolStripMenuItem columnToolStripMenuItem;
        private StatusBarAdvPanel connectStatus;
        private ProgressBarAdv connectingBar;
        private ToolStripSeparator contextMenuToolStripSeparator1;
        private ToolStripSeparator contextMenuToolStripSeparator2;
        private ToolStripSeparator contextMenuToolStripSeparator3;
        private ToolStripMenuItem darkShadesToolStripMenuItem;
        private ToolStripPanelItem dataMiningStripPanelItem;
        private ToolStripEx dataMiningToolStripEx;
        private ToolStripMenuItem default1ToolStripMenuItem;
        private ToolStripMenuItem default2ToolStripMenuItem;
        private ToolStripMenuItem detailGridToolStripMenuItem;
        private ToolStripEx diagnosticsToolStripEx;
        private ToolStripPanelItem diagnosticsToolStripPanelItem;
        private ToolStripMenuItem dockBottomToolStripMenuItem;
        private ToolStripMenuItem dockCCCToolStripMenuItem;
        private ToolStripMenuItem dockLeftToolStripMenuItem;
        private ToolStripMenuItem dockNoneToolStripMenuItem;
        private ToolStripMenuItem dockRightToolStripMenuItem;
        private ToolStripMenuItem dockTopToolStripMenuItem;
        private ToolStripMenuItem dullShadesToolStripMenuItem;
        private ToolStripButton emailLegendToolStripButton;
        private ToolStripTabItem employeeEmployeeToolStripTabItem;
        private ToolStripTabItem employeeMonitorToolStripTabItem;
        private ToolStripDropDownButton employeeSoftPhoneToolStripDropDownButton;
        private ToolStripEx employeeSoftPhoneToolStripEx;
        private ToolStripButton employeeStateByPositionToolStripButton;
        private ToolStripButton employeeStateByTimeToolStripButton;
        private ToolStripButton errorMonitorToolStripButton;
        private ToolStripEx errorMonitorToolStripEx;
        private ToolStripButton exitToolStripButton;
        private ToolStripDropDownButton extensionExtensionLogInToolStripDropDownButton;
        private ToolStripButton extensionExtensionRemoveDoNotDisturbToolStripButton;
        private ToolStripDropDownButton extensionExtensionSetDoNotDisturbToolStripDropDownButton;
        private ToolStripEx extensionExtensionToolStripEx;
        private ToolStripPanelItem extensionExtensionToolStripPanelItem;
        private ToolStripTabItem extensionExtensionToolStripTabItem;
        private ToolStripButton extensionMonitorRemoveDoNotDisturbToolStripButton;
        private ToolStripDropDownButton extensionMonitorSetDoNotDisturbToolStripDropDownButton;
        private ToolStripEx extensionMonitorToolStripEx;
        private ToolStripPanelItem extensionMonitorToolStripPanelItem;
        private ToolStripTabItem extensionMonitorToolStripTabItem;
        private ToolStripDropDownButton extensionSoftPhoneToolStripDropDownButton;
        private ToolStripEx extensionSoftPhoneToolStripEx;
        private ToolStripButton extensionStateByPositionToolStripButton;
        private ToolStripButton mSmsLedgendToolStripButton;
        private ToolStripButton mOpenMediaLegendToolStripButton;
        private ToolStripButton forecastingToolStripButton;
        private ToolStripMenuItem grayToolStripMenuItem;
        private ToolStripMenuItem greenToolStripMenuItem;
        private ToolStripButton inspectorsToolStripButton;
        private ToolStripButton interactiveVisualQueueToolStripButton;
        /// <summary>
        /// Keeps a reference to a ribbon tab, and it starts as null. Any code that switches back to
        /// the stored tab has to allow for the null case.
        /// </summary>
        private ToolStripTabItem lastSelectedTab;
        private ToolStripEx legendToolStripEx;
        private ToolStripPanelItem legendToolStripPanelItem;
        private ToolStripMenuItem lineToolStripMenuItem;
        private bool loadingApp;
        private ToolStripButton logMonitorToolStripButton;
        private ToolStripButton logoutToolStripButton;
        private ContextMenuStrip m_ContextMenu;
        private MenuStrip m_MenuStrip;
        private bool m_bClientModifications;
        private bool m_bMouseDown;
        private bool m_forcedRepaintFlag;
        private bool m_processingDockVisibilityChange;
        /// <summary>
        /// A delegate taking a Guid, a bool and a ProfileStatePersistence. It is null until a
        /// handler is assigned, and invoking it while null throws NullReferenceException. The
        /// null-conditional form m_taskLoadHandler?.Invoke(...) skips the call instead.
        /// </summary>
        private Action<Guid, bool, ProfileStatePersistence> m_taskLoadHandler;
        private ToolStripMenuItem mainMenuToolStripMenuItem;
        private StatusBarAdv mainStatusBar;
        private ToolStripButton managementToolStripButton;
        private ToolStripEx managementToolStripEx;
        private ToolStripButton marqueeToolStripButton;
        private ToolStripEx marqueeToolStripEx;
        private ToolStripButton monitorAddRemoveDevicesToolStripButton;
        private ToolStripButton monitorAlarmsClearToolStripButton;
        private ToolStripButton monitorAlarmsSetToolStripButton;
        private ToolStripEx monitorAlarmsToolStripEx;
        private ToolStripButton monitorControlRemoveDndToolStripButton;
        private ToolStripButton monitorControlSetDndToolStripButton;
        private ToolStripEx monitorControlToolStripEx;
        private ToolStripPanelItem monitorControlToolStripPanelItem;
        private ToolStripEx monitorOptionsToolStripEx;
        private ToolStripPanelItem monitorOptionsToolStripPanelItem;
        private ToolStripTabItem monitorOptionsToolStripTabItem;
        private ToolStripButton monitorPropertiesToolStripButton;
        private ToolStripButton newToolStripButton;
        private ToolStripEx nowToolStripEx;
        private ToolStripPanelItem nowToolStripPanelItem;
        private ToolStripSeparator officeMenuToolStripSeparator1;
        private ToolStripSeparator officeMenuToolStripSeparator2;
        private ToolStripButton openFromFileToolStripButton;
        private ToolStripButton openToolStripButton;
        private ToolStripButton optionsToolStripButton;
        private ToolStripMenuItem orangeToolStripMenuItem;
        private ToolStripButton periodToolStripButton;
        private ToolStripEx periodToolStripEx;
        private ToolStripPanelItem periodToolStripPanelItem;
        private ToolStripMenuItem picassoToolStripMenuItem;
        private ToolStripButton portsToolStripButton;
        private ToolStripEx portsToolStripEx;
        private StatusBarAdvPanel profileName;
        private StatusBarAdvPanel progressStatus;
        private ToolStripButton queueChartToolStripButton;
        private ToolStripButton queueControlRemoveDndToolStripButton;
        private ToolStripButton queueControlSetDndToolStripButton;
        private ToolStripEx queueControlToolStripEx;
        private ToolStripPanelItem queueControlToolStripPanelItem;
        private ToolStripButton queueGroupChartToolStripButton;
        private ToolStripButton queueGroupPerformanceChartToolStripButton;
        private ToolStripButton queueGroupToolStripButton;
        private ToolStripButton queuePerformanceChartToolStripButton;
        private ToolStripButton queueToolStripButton;
        private ToolStripTabItem realTimeToolStripTabItem;
        private ToolStripMenuItem redToolStripMenuItem;
        /// <summary>
        /// The only designer control field here that is public, so other classes can reach the
        /// ribbon and its tabs directly. Every other control field is private.
        /// </summary>
        public RibbonControlAdv ribbonControlAdv1;
        private ToolStripMenuItem sandyShadesToolStripMenuItem;
        private ToolStripButton saveAsFileToolStripButton;
        private ToolStripButton saveAsToolStripButton;
        private ToolStripButton saveToolStripButton;
        private ToolStripButton screenDockingBottomToolStripButton;
        private ToolStripButton screenDockingLeftToolStripButton;
        private ToolStripButton screenDockingNoneToolStripButton;
        private ToolStripButton screenDockingRightToolStripButton;
        private ToolStripEx screenDockingToolStripEx;
        private ToolStripPanelItem screenDockingToolStripPanelItem;
        private ToolStripButton screenDockingTopToolStripButton;
        private ToolStripButton shiftToolStripButton;
        private ToolStripEx shiftToolStripEx;
        private bool showErrorMonitor;
        private ToolStripButton softPhoneConfigToolStripButton;
        private ToolStripCheckBox softPhoneFloatToolStripCheckBox;
        private ToolStripButton softPhoneToolStripButton;
        private ToolStripEx softPhoneToolStripEx;
        private ToolStripPanelItem softPhoneToolStripPanelItem;
        private ToolStripTabItem softPhoneToolStripTabItem;
        private ToolStripMenuItem spiderWebToolStripMenuItem;
        private ToolStripMenuItem splineToolStripMenuItem;
        private ToolStripEx stateByPositionToolStripEx;
        private ToolStripPanelItem stateByPositionToolStripPanelItem;
        private ToolStripEx stateByTimeToolStripEx;
        private ToolStripPanelItem stateByTimeToolStripPanelItem;
        private StatusBarAdvPanel statusBarLyncChat;
        private ToolStripButton statusBarToolStripButton;
        private ToolStripEx statusBarToolStripEx;
        private ToolStripMenuItem statusBarToolStripMenuItem;
        private ToolStripDropDownButton switchWindowsToolStripDropDownButton;
        private ToolStripEx switchWindowsToolStripEx;
        /// <summary>
        /// ThumbnailToolBarButton items from the Windows API Code Pack appear under the window's
        /// preview in the Windows taskbar. Windows allows at most seven buttons on one thumbnail
        /// toolbar, and five are declared here.
        /// </summary>
        private ThumbnailToolBarButton thumbnailToolBarButtonFour;
        private ThumbnailToolBarButton thumbnailToolBarButtonOne;
        private ThumbnailToolBarButton thumbnailToolBarButtonThree;
        private ThumbnailToolBarButton thumbnailToolBarButtonTwo;
        private ThumbnailToolBarButton thumbnailToolBarButtonFive;
        private ToolStripButton tileHorizontallyToolStripButton;
        private ToolStripMenuItem tileHorizontallyToolStripMenuItem;
        private ToolStripButton tileVerticallyToolStripButton;
        private ToolStripMenuItem tileVerticallyToolStripMenuItem;
        private StatusBarAdvPanel timeStatus;
        private ToolStripMenuItem timebarsToolStripMenuItem;
        private ToolStripTabItem toolsToolStripTabItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripTabItem viewToolStripTabItem;
        private ToolStripMenuItem violetToolStripMenuItem;
        private ToolStripButton voiceLegendToolStripButton;
        private ToolStripButton webToolStripButton;
        private ToolStripEx webToolStripEx;
        private ToolStripEx windowDockingToolStripEx;
        private ToolStripPanelItem windowDockingToolStripPanelItem;
        private ToolStripMenuItem windowsToolStripMenuItem;
        private ToolStripEx toolStripEx1;
        private ToolStripEx mEmployeeEmployeeAllMediaToolStripEx;
        private ToolStripPanelItem mEmployeeAllMediaToolStripPanel;
        private ToolStripButton mEmployeeAllMediaLogOffAllToolStripButton;
        private ToolStripButton mEmployeeAllMediaRemoveMakeBusyToolStripButton;
        private ToolStripButton mEmployeeAllMediaRemoveDndToolStripButton;
        private ToolStripDropDownButton mEmployeeAllMediaSetMakeBusyToolStripButton;
        private ToolStripDropDownButton mEmployeeAllMediaSetDndToolStripButton;
        private ToolStripEx mEmployeeMonitorAllMediaToolStripEx;
        private ToolStripPanelItem toolStripPanelItem1;
        private ToolStripButton mEmployeeMonitorAllMediaLogOffToolStripButton;
        private ToolStripButton mEmployeeMonitorAllMediaRemoveMakeBusyToolStripButton;
        private ToolStripButton mEmployeeMonitorAllMediaRemoveDndToolStripButton;
        private ToolStripDropDownButton mEmployeeMonitorAllMediaSetMakeBusyToolStripButton;
        private ToolStripDropDownButton mEmployeeMonitorAllMediaSetDndToolStripButton;
        private ToolStripButton agentAgentCancelWorkTimerToolStripButton;
        private ToolStripButton mAgentMultimediaAgentCancelWorkTimerToolStripButton;
        /// <summary>
        /// Holds the docking manager used by the form's docking code; like the other fields, it is
        /// null until assigned.
        /// </summary>
        private PFDockingManager ClientShellDockingManager;
        private ToolStripMenuItem CloseSystemTraytoolStripMenuItem;
        private ToolStripMenuItem RestoreSystemTraytoolStripMenuItem;
        private ContextMenuStrip ShellNotifyIconContextMenuStrip;
        /// <summary>
        /// Components added to an IContainer are disposed when the container is disposed.
        /// Non-control components such as timers, image lists and dialogs can therefore be released
        /// together in one call.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// An ImageList keeps its images at one shared ImageSize. Images of other sizes are scaled
        /// to that size when they are added.
        /// </summary>
        private ImageList imgListSysTray;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ScreenDockFormEx screenDockFormEx1;
        /// <summary>
        /// Timer here resolves through the using alias to System.Windows.Forms.Timer. Its Tick runs
        /// on the UI thread through the message loop, so it fires only while that loop is pumping.
        /// Its handler can update controls directly, unlike handlers for the System.Timers.Timer
        /// field above.
        /// </summary>
        private Timer tmrRealTimeState;
        /// <summary>
        /// The BackStage hosts the backstage view with its buttons and info tab. Each
        /// BackStageButton field below is one entry in it.
        /// </summary>
        private BackStage backStage1;
        private BackStageButton backStageButtonNew;
        private BackStageButton backStageButtonOpen;
        private BackStageButton backStageButtonOpenFromFile;
        private BackStageButton backStageButtonSave;
        private BackStageButton backStageButtonSaveAs;
        private BackStageButton backStageButtonSaveAsFile;
        private BackStageTab backStageTabInfo;
        private BackStageButton backStageButtonOptions;
        private BackStageButton backStageButtonAbout;
        private BackStageButton backStageButtonLogout;
        private BackStageButton backStageButtonExit;
        private BackStageView backStageView1;
        private ToolStripEx mEmployeeChatToolStripEx;
        private ToolStripDropDownButton mEmployeeChatToolStripDrownDownButton;
        private ToolStripEx mExtensionChatToolStripEx;
        private ToolStripDropDownButton mExtensionChatToolStripDropDownButton;
        private ToolStripEx mPluginToolStripButton;
        private ToolStripButton mPluginVisibleToolStripButton;
        private ToolStripButton employeeEmployeeVoiceCancelReseizeTimerToolStripButton;
        private ToolStripButton employeeEmployeeVoiceCancelWorkTimerToolStripButton;
        private ToolStripDropDownButton employeeEmployeeVoiceLogInToolStripDropDownButton;
        private ToolStripDropDownButton mEmployeeVoiceJoinLeaveAgentGroupToolStripButton;
        private ToolStripButton employeeMonitorVoiceLogOffToolStripButton;
        private ToolStripButton mEmployeeMonitorFaxCancelWorkTimerToolstripButton;
        private ToolStripPanelItem employeeMonitorFaxToolStripPanelItem;
        private ToolStripEx employeeMonitorFaxToolStripEx;
        private ToolStripButton mEmployeeMonitorChatCancelWorkTimerToolStripButton;
        private ToolStripPanelItem employeeMonitorChatToolStripPanelItem;
        private ToolStripEx employeeMonitorChatToolStripEx;
        private ToolStripButton mEmployeeMonitorEmailCancelWorkTimerToolStripButton;
        private ToolStripPanelItem employeeMonitorEmailToolStripPanelItem;
        private ToolStripEx employeeMonitorEmailToolStripEx;
        private ToolStripButton employeeMonitorVoiceCancelWorkTimerToolStripButton;
        private ToolStripButton employeeMonitorVoiceCancelReseizeTimerToolStripButton;
        private ToolStripButton mAgentVoiceAgentCancelReseizeTimerToolStripButton;
        private ToolStripButton mAgentVoiceAgentLogOffToolStripButton;
        private ToolStripDropDownButton mAgentVoiceAgentLogInDropDownToolStripButton;
        private ToolStripButton mAgentMonitorVoiceCancelReseizeTimerToolStripButton;
        private ToolStripButton mAgentMonitorVoiceAgentsLogOffToolStripButton;
        /// <summary>
        /// A status bar panel that hosts ordinary controls: a table layout with a button, a picture
        /// box and a label, declared just after it.
        /// </summary>
        private StatusBarAdvPanel rssFeedPanel;
        private TableLayoutPanel enterpriseStatusControlsHolder;
        private Button rssFeedButton;
        private PictureBox alarmStatusPicture;
        private Label alarmStatusLabel;
        private ToolStripButton mExtensionNowToolStripButton;
        private ToolStripButton mJoinLeaveRingGroup;
        private ToolStripEx extensionCallRecordingToolStripEx;
        private ToolStripDropDownButton extensionCallRecordingToolStripDropDownButton;
        private ToolStripEx agentConversationToolStripEx;
        private ToolStripPanelItem agentConversationToolStripPanelItem;
        private ToolStripButton agentConversationSilentMonitorToolStripButton;
        private ToolStripButton agentConversationCoachToolStripButton;
        private ToolStripButton agentConversationBargeToolStripButton;
        private ToolStripEx endpointsToolStripEx;
        private ToolStripButton endpointsToolStripButton;
        private ToolStripPanelItem agentConversationSilentMonitorTagToolStripPanelItem;
        private ToolStripButton agentConversationTagSilentMonitorToolStripButton;

        /// <summary>
        /// Public and static, so other classes can call it without an instance. With bInvert set to
        /// true, the caption toggles once between its active and inactive look; with false, it
        /// returns to its original state. The return value tells whether the window was active
        /// before the call, not whether the call succeeded.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

        /// <summary>
        /// System.Drawing.Point is passed by value as the Win32 POINT structure, since both hold
        /// two 32-bit ints, X then Y, in screen coordinates. The call returns the handle of the
        /// window at that point, or IntPtr.Zero when no window is there.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(Point pnt);
        /// <summary>
        /// Frees an icon handle. An Icon built with Icon.FromHandle does not release the handle it
        /// wraps when disposed, so a handle from GetHicon stays allocated until it is passed here.
        /// Passing the same handle twice, or destroying it while an Icon still uses it, is not
        /// valid.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern bool DestroyIcon(IntPtr hIcon);
    }
}
