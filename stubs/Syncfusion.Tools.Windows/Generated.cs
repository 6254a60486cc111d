// Stand-in for Syncfusion.Tools.Windows: designer-set members of the controls, written by the helper from the
// properties, events and enum values that the parts' files set and name. Plain storage only.
#pragma warning disable CS0067
namespace Syncfusion.Windows.Forms.Tools
{
    public enum AnimationDirection { Default, RightToLeft }
    public partial class AuxPanelValues
    {
        public global::System.Drawing.Font Font { get; set; }
        public global::System.Collections.Generic.List<global::System.Windows.Forms.ToolStripItem> Items { get; } = new global::System.Collections.Generic.List<global::System.Windows.Forms.ToolStripItem>();
        public string Text { get; set; }
    }
    public partial class BodyValues
    {
        public object Text { get; set; }
    }
    public partial class CalendarValues : global::System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public bool AllowMultipleSelection { get; set; }
        public int BottomHeight { get; set; }
        public global::System.Globalization.CultureInfo Culture { get; set; }
        public global::System.Drawing.Font DaysFont { get; set; }
        public global::Syncfusion.Drawing.BrushInfo DaysHeaderInterior { get; set; }
        public global::System.Windows.Forms.DockStyle Dock { get; set; }
        public global::System.Drawing.Font Font { get; set; }
        public global::System.Drawing.Color ForeColor { get; set; }
        public object GridLines { get; set; }
        public global::System.Drawing.Color HeadForeColor { get; set; }
        public bool HeadGradient { get; set; }
        public global::System.Drawing.Color HeaderEndColor { get; set; }
        public global::System.Drawing.Font HeaderFont { get; set; }
        public int HeaderHeight { get; set; }
        public global::System.Drawing.Color HeaderStartColor { get; set; }
        public bool Iso8601CalenderFormat { get; set; }
        public global::System.Drawing.Point Location { get; set; }
        public global::System.DateTime MinValue { get; set; }
        public string Name { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.NoneButtonValues NoneButton { get; } = new global::Syncfusion.Windows.Forms.Tools.NoneButtonValues();
        public global::System.Drawing.Size ScrollButtonSize { get; set; }
        public object SelectedDates { get; set; }
        public global::System.Drawing.Size Size { get; set; }
        public bool SizeToFit { get; set; }
        public global::Syncfusion.Windows.Forms.VisualStyle Style { get; set; }
        public int TabIndex { get; set; }
        public bool ThemedEnabledScrollButtons { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.TodayButtonValues TodayButton { get; } = new global::Syncfusion.Windows.Forms.Tools.TodayButtonValues();
        public global::System.Drawing.Font WeekFont { get; set; }
        public global::Syncfusion.Drawing.BrushInfo WeekInterior { get; set; }
    }
    public enum CaptionAlignment { Far }
    public partial class CaptionButton : global::System.Windows.Forms.Button
    {
        public CaptionButton() { }
        public CaptionButton(global::Syncfusion.Windows.Forms.Tools.CaptionButtonType p0, string p1) { }
    }
    public enum CaptionButtonType { Close, Maximize, Menu, Pin, Restore }
    public enum CaptionTextStyle { Horizontal, Left, Shadow }
    public partial class CheckBoxAdv : global::System.Windows.Forms.CheckBox, global::System.ComponentModel.ISupportInitialize
    {
        public CheckBoxAdv() { }
        public global::System.Drawing.Color MetroColor { get; set; }
        public bool ThemesEnabled { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public enum CurrencyClipModes { IncludeFormatting }
    public partial class DateTimePickerAdv : global::System.Windows.Forms.DateTimePicker, global::System.ComponentModel.ISupportInitialize
    {
        public DateTimePickerAdv() { SetStyle(global::System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true); }
        public bool AutoForwarding { get; set; }
        public global::System.Windows.Forms.Border3DStyle Border3DStyle { get; set; }
        public global::System.Drawing.Color BorderColor { get; set; }
        public global::System.Windows.Forms.BorderStyle BorderStyle { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.CalendarValues Calendar { get; } = new global::Syncfusion.Windows.Forms.Tools.CalendarValues();
        public global::System.Drawing.Size CalendarSize { get; set; }
        public global::System.Globalization.CultureInfo Culture { get; set; }
        public object DropDownImage { get; set; }
        public bool EnableNullDate { get; set; }
        public bool EnableNullKeys { get; set; }
        public global::System.DateTime MinValue { get; set; }
        public string NullString { get; set; }
        public bool ShowDropButton { get; set; }
        public global::Syncfusion.Windows.Forms.VisualStyle Style { get; set; }
        public bool VSLikeUpDown { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public enum DockStyleEx { None = global::System.Windows.Forms.DockStyle.None, Top = global::System.Windows.Forms.DockStyle.Top, Bottom = global::System.Windows.Forms.DockStyle.Bottom, Left = global::System.Windows.Forms.DockStyle.Left, Right = global::System.Windows.Forms.DockStyle.Right, Fill = global::System.Windows.Forms.DockStyle.Fill }
    public partial class DockingClientPanel : global::System.Windows.Forms.Panel
    {
        public DockingClientPanel() { }
        public bool SizeToFit { get; set; }
    }
    public partial class DockingManager
    {
        public global::System.Drawing.Font ActiveCaptionFont { get; set; }
        public bool AutoHideEnabled { get; set; }
        public global::System.Drawing.Color BorderColor { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.DockLabelAlignmentStyle DockLabelAlignment { get; set; }
        public global::System.IO.MemoryStream DockLayoutStream { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.DockTabAlignmentStyle DockTabAlignment { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.DragProviderStyle DragProviderStyle { get; set; }
        public bool EnableContextMenu { get; set; }
        public global::System.Drawing.Font InActiveCaptionFont { get; set; }
        public global::System.Drawing.Color MetroButtonColor { get; set; }
        public global::System.Drawing.Color MetroCaptionColor { get; set; }
        public global::System.Drawing.Color MetroColor { get; set; }
        public bool Office2007MdiChildForm { get; set; }
        public global::Syncfusion.Windows.Forms.Office2007Theme Office2007Theme { get; set; }
        public bool PaintBorders { get; set; }
        public bool PersistState { get; set; }
        public bool ReduceFlickeringInRtl { get; set; }
        public bool ThemesEnabled { get; set; }
        public global::Syncfusion.Windows.Forms.VisualStyle VisualStyle { get; set; }
        public global::Syncfusion.Collections.ItemCollection<global::Syncfusion.Windows.Forms.Tools.CaptionButton> CaptionButtons { get; } = new global::Syncfusion.Collections.ItemCollection<global::Syncfusion.Windows.Forms.Tools.CaptionButton>();
    }
    public partial class DropDownEventArgs : global::System.EventArgs
    {

    }
    public delegate void DropDownEventHandler(object sender, global::Syncfusion.Windows.Forms.Tools.DropDownEventArgs e);
    public partial class FontListBox
    {
        public FontListBox() { }
        public bool FormattingEnabled { get; set; }
        public global::System.Drawing.Color MetroColor { get; set; }
        public string Name { get; set; }
        public object ScrollMetroColorTable { get; set; }
    }
    public partial class GradientLabel : global::System.Windows.Forms.Label
    {
        public GradientLabel() { }
        public global::Syncfusion.Drawing.BrushInfo BackgroundColor { get; set; }
        public global::System.Windows.Forms.BorderStyle BorderAppearance { get; set; }
    }
    public partial class GradientPanel : global::System.Windows.Forms.Panel, global::System.ComponentModel.ISupportInitialize
    {
        public GradientPanel() { }
        public global::Syncfusion.Drawing.BrushInfo BackgroundColor { get; set; }
        public global::System.Windows.Forms.Border3DStyle Border3DStyle { get; set; }
        public global::System.Drawing.Color BorderColor { get; set; }
        public global::System.Windows.Forms.ButtonBorderStyle BorderSingle { get; set; }
        public event global::System.EventHandler BorderStyleChanged;
        public void BeginInit() { }
        public void EndInit() { }
    }
    public partial class GridBagLayout
    {
        public int HorzFarMargin { get; set; }
        public int HorzNearMargin { get; set; }
        public int TopMargin { get; set; }
    }
    public partial class GroupBar
    {
        public bool AnimatedSelection { get; set; }
        public global::System.Drawing.Color BorderColor { get; set; }
        public global::System.Windows.Forms.BorderStyle BorderStyle { get; set; }
        public global::System.Drawing.Image CollapseImage { get; set; }
        public object ExpandButtonToolTip { get; set; }
        public global::System.Drawing.Image ExpandImage { get; set; }
        public bool FlatLook { get; set; }
        public object GroupBarDropDownToolTip { get; set; }
        public bool IndexOnVisibleItems { get; set; }
        public object MinimizeButtonToolTip { get; set; }
        public object NavigationPaneTooltip { get; set; }
        public global::System.Drawing.Size PopupClientSize { get; set; }
        public bool ShowChevron { get; set; }
        public bool StackedMode { get; set; }
        public global::Syncfusion.Windows.Forms.VisualStyle VisualStyle { get; set; }
    }
    public partial class GroupBarItem
    {
        public global::System.Drawing.Color BackColor { get; set; }
        public global::System.Drawing.Color ForeColor { get; set; }
        public bool LargeImageMode { get; set; }
        public int Padding { get; set; }
    }
    public delegate void GroupBarItemSelectionChangingEventHandler(object sender, global::Syncfusion.Windows.Forms.Tools.GroupBarItemSelectionChangingEventArgs e);
    public partial class GroupView : global::System.Windows.Forms.Panel
    {
        public GroupView() { }
        public bool AllowDragDrop { get; set; }
        public bool ButtonView { get; set; }
        public bool ClipSelectionBounds { get; set; }
        public bool FlatLook { get; set; }
        public bool FlowView { get; set; }
        public bool HighlightImage { get; set; }
        public global::System.Drawing.Point HighlightImageOffset { get; set; }
        public global::System.Drawing.Color HighlightItemColor { get; set; }
        public bool HighlightText { get; set; }
        public object HighlightTextColor { get; set; }
        public int ImageSpacing { get; set; }
        public int ItemXSpacing { get; set; }
        public int ItemYSpacing { get; set; }
        public object LargeImageList { get; set; }
        public global::System.Drawing.Color SelectedHighlightItemColor { get; set; }
        public object SelectedHighlightTextColor { get; set; }
        public global::System.Drawing.Color SelectedItemColor { get; set; }
        public object SelectedTextColor { get; set; }
        public object SelectingImageOffset { get; set; }
        public global::System.Drawing.Color SelectingItemColor { get; set; }
        public object SelectingTextColor { get; set; }
        public object SelectingTextOffset { get; set; }
        public object SmallImageList { get; set; }
        public bool SmallImageView { get; set; }
        public bool TextUnderline { get; set; }
        public bool TextWrap { get; set; }
        public bool ThemesEnabled { get; set; }
        public event global::System.EventHandler GroupViewItemsReordered;
        public global::Syncfusion.Collections.ItemCollection<object> GroupViewItems { get; } = new global::Syncfusion.Collections.ItemCollection<object>();
    }
    public partial class GroupViewItem
    {
        public GroupViewItem() { }
        public GroupViewItem(string text, int imageIndex) { Text = text; ImageIndex = imageIndex; }
        public GroupViewItem(string text, int imageIndex, string name) : this(text, imageIndex) { Name = name; }
        public string Text { get; set; }
        public int ImageIndex { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
    }
    public partial class HelpTextControlValues
    {
        public global::System.Windows.Forms.BorderStyle BorderStyle { get; set; }
        public global::System.Windows.Forms.Cursor Cursor { get; set; }
        public global::System.Drawing.Font Font { get; set; }
        public global::System.Windows.Forms.ImeMode ImeMode { get; set; }
        public global::System.Drawing.Point Location { get; set; }
        public string Name { get; set; }
        public global::System.Windows.Forms.RightToLeft RightToLeft { get; set; }
        public global::System.Drawing.Size Size { get; set; }
        public int TabIndex { get; set; }
        public string Text { get; set; }
    }
    public enum HorzFlowAlign { Center, Right }
    public partial class IntegerTextBox
    {
        public bool AllowLeadingZeros { get; set; }
        public global::System.Drawing.Color BackGroundColor { get; set; }
        public global::System.Windows.Forms.Border3DStyle Border3DStyle { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.CurrencyClipModes ClipMode { get; set; }
        public global::System.Drawing.Color Metrocolor { get; set; }
        public string NumberGroupSeparator { get; set; }
        public bool SelectAllOnFocus { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.SpecialCultureValues SpecialCultureValue { get; set; }
    }
    public enum LauncherStyle { Metro, VS2010 }
    public partial class MainPanelValues : global::System.Windows.Forms.ToolStrip
    {
    }
    public enum MarqueePosition { BottomRight, Default }
    public partial class MaskedEditBox : global::System.Windows.Forms.TextBox, global::System.ComponentModel.ISupportInitialize
    {
        public MaskedEditBox() { }
        public string Mask { get; set; }
        public int PaddingCharacterInt { get; set; }
        public int PassivePromptCharacterInt { get; set; }
        public int PromptCharacterInt { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public partial class MonthCalendarAdv
    {
        public bool AllowMultipleSelection { get; set; }
        public global::System.Windows.Forms.BorderStyle BorderStyle { get; set; }
        public global::System.Globalization.CultureInfo Culture { get; set; }
        public global::System.Drawing.Font DaysFont { get; set; }
        public global::Syncfusion.Drawing.BrushInfo DaysHeaderInterior { get; set; }
        public object GridLines { get; set; }
        public global::System.Drawing.Color HeadForeColor { get; set; }
        public bool HeadGradient { get; set; }
        public global::System.Drawing.Color HeaderEndColor { get; set; }
        public global::System.Drawing.Font HeaderFont { get; set; }
        public int HeaderHeight { get; set; }
        public global::System.Drawing.Color HeaderStartColor { get; set; }
        public bool Iso8601CalenderFormat { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.NoneButtonValues NoneButton { get; } = new global::Syncfusion.Windows.Forms.Tools.NoneButtonValues();
        public global::System.Drawing.Size ScrollButtonSize { get; set; }
        public global::Syncfusion.Windows.Forms.VisualStyle Style { get; set; }
        public bool ThemedEnabledGrid { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.TodayButtonValues TodayButton { get; } = new global::Syncfusion.Windows.Forms.Tools.TodayButtonValues();
        public global::System.Drawing.Font WeekFont { get; set; }
        public global::Syncfusion.Drawing.BrushInfo WeekInterior { get; set; }
        public event global::System.EventHandler Load;
    }
    public partial class NoneButtonValues
    {
        public global::Syncfusion.Windows.Forms.ButtonAppearance Appearance { get; set; }
        public global::System.Drawing.Color BackColor { get; set; }
        public global::System.Windows.Forms.ImeMode ImeMode { get; set; }
        public global::System.Drawing.Point Location { get; set; }
        public global::System.Drawing.Size Size { get; set; }
        public string Text { get; set; }
        public bool UseVisualStyle { get; set; }
        public bool Visible { get; set; }
    }
    public partial class NumericUpDownExt : global::System.Windows.Forms.NumericUpDown, global::System.ComponentModel.ISupportInitialize
    {
        public NumericUpDownExt() { }
        public global::System.Windows.Forms.Border3DStyle Border3DStyle { get; set; }
        public int MaxLength { get; set; }
        public global::System.Drawing.Color MetroColor { get; set; }
        public bool ThemesEnabled { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public enum Office2013ColorScheme { White }
    public partial class OfficeMenuValues
    {
        public global::Syncfusion.Windows.Forms.Tools.AuxPanelValues AuxPanel { get; } = new global::Syncfusion.Windows.Forms.Tools.AuxPanelValues();
        public global::Syncfusion.Windows.Forms.Tools.MainPanelValues MainPanel { get; } = new global::Syncfusion.Windows.Forms.Tools.MainPanelValues();
        public string Name { get; set; }
    }
    public partial class Panel1Values
    {
        public global::Syncfusion.Drawing.BrushInfo BackgroundColor { get; set; }
        public global::System.Windows.Forms.Cursors Cursor { get; set; }
    }
    public partial class Panel2Values
    {
        public global::Syncfusion.Drawing.BrushInfo BackgroundColor { get; set; }
        public global::System.Windows.Forms.Cursors Cursor { get; set; }
    }
    public partial class PanelValues : global::System.Windows.Forms.Panel
    {
        public global::System.Windows.Forms.AutoValidate AutoValidate { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.CaptionTextStyle CaptionTextStyle { get; set; }
        public global::System.Windows.Forms.ImeMode ImeMode { get; set; }
        public string Name { get; set; }
        public global::System.Windows.Forms.RightToLeft RightToLeft { get; set; }
        public int ScrollPosition { get; set; }
        public int TabIndex { get; set; }
        public string Text { get; set; }
    }
    public partial class ProgressBarAdv : global::System.Windows.Forms.ProgressBar, global::System.ComponentModel.ISupportInitialize, global::Syncfusion.Windows.Forms.ThemedControl
    {
        public ProgressBarAdv() { }
        public global::System.Drawing.Color BackGradientEndColor { get; set; }
        public global::System.Drawing.Color BackGradientStartColor { get; set; }
        public object BackMultipleColors { get; set; }
        public bool BackSegments { get; set; }
        public global::System.Drawing.Color BackTubeEndColor { get; set; }
        public global::System.Drawing.Color BackTubeStartColor { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles BackgroundFallbackStyle { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles BackgroundStyle { get; set; }
        public global::System.Windows.Forms.Border3DStyle Border3DStyle { get; set; }
        public global::System.Drawing.Color BorderColor { get; set; }
        public global::System.Windows.Forms.BorderStyle BorderStyle { get; set; }
        public object CustomText { get; set; }
        public bool CustomWaitingRender { get; set; }
        public global::System.Drawing.Color FontColor { get; set; }
        public bool ForeSegments { get; set; }
        public object ForegroundImage { get; set; }
        public global::System.Drawing.Color GradientEndColor { get; set; }
        public global::System.Drawing.Color GradientStartColor { get; set; }
        public object MultipleColors { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.ProgressBarStyles ProgressFallbackStyle { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.ProgressBarStyles ProgressStyle { get; set; }
        public int SegmentWidth { get; set; }
        public bool TextShadow { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles TextStyle { get; set; }
        public bool TextVisible { get; set; }
        public bool ThemesEnabled { get; set; }
        public global::System.Drawing.Color TubeEndColor { get; set; }
        public global::System.Drawing.Color TubeStartColor { get; set; }
        public bool WaitingGradientEnabled { get; set; }
        public int WaitingGradientInterval { get; set; }
        public int WaitingGradientWidth { get; set; }
        public event global::Syncfusion.Windows.Forms.Tools.ProgressBarValueChangedEventHandler ValueChanged;
        public void BeginInit() { }
        public void EndInit() { }
    }
    public enum ProgressBarBackgroundStyles { Custom, Glossy, Gradient, Office2007, Tube, TubeGradient }
    public enum ProgressBarStyles { Custom, GradientTube, Marquee, Metro, Segmented, Tube, WaitingGradient }
    public enum ProgressBarTextStyles { Custom }
    public partial class ProgressBarValueChangedEventArgs : global::System.EventArgs
    {

    }
    public delegate void ProgressBarValueChangedEventHandler(object sender, global::Syncfusion.Windows.Forms.Tools.ProgressBarValueChangedEventArgs e);
    public partial class QuickButtonReflectable
    {
        public QuickButtonReflectable() { }
    }
    public partial class RadioButtonAdv : global::System.Windows.Forms.RadioButton, global::System.ComponentModel.ISupportInitialize
    {
        public RadioButtonAdv() { }
        public bool AutoHeight { get; set; }
        public int CheckedInt { get; set; }
        public global::System.Drawing.Color MetroColor { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.RadioButtonAdvStyle Style { get; set; }
        public bool ThemesEnabled { get; set; }
        public int UncheckedInt { get; set; }
        public bool WrapText { get; set; }
        public event global::System.EventHandler CheckChanged;
        public void BeginInit() { }
        public void EndInit() { }
    }
    public enum RadioButtonAdvStyle { Metro }
    public partial class RibbonControlAdv
    {
        public global::System.Windows.Forms.AutoValidate AutoValidate { get; set; }
        public global::Syncfusion.Windows.Forms.BackStageView BackStageView { get; set; }
        public global::System.Drawing.Font CaptionFont { get; set; }
        public string MaximizeToolTip { get; set; }
        public bool MenuButtonEnabled { get; set; }
        public global::System.Drawing.Font MenuButtonFont { get; set; }
        public string MenuButtonText { get; set; }
        public int MenuButtonWidth { get; set; }
        public global::System.Drawing.Color MenuColor { get; set; }
        public string MinimizeToolTip { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.Office2013ColorScheme Office2013ColorScheme { get; set; }
        public object OfficeColorScheme { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.OfficeMenuValues OfficeMenu { get; } = new global::Syncfusion.Windows.Forms.Tools.OfficeMenuValues();
        public global::System.Windows.Forms.PictureBoxSizeMode QuickPanelImageLayout { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.RibbonHeaderImage RibbonHeaderImage { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.RibbonStyle RibbonStyle { get; set; }
        public bool ShowMinimizeButton { get; set; }
        public bool ShowQuickItemsDropDownButton { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.SystemTextValues SystemText { get; } = new global::Syncfusion.Windows.Forms.Tools.SystemTextValues();
        public global::Syncfusion.Windows.Forms.Tools.TextAlignment TitleAlignment { get; set; }
        public global::System.Drawing.Color TitleColor { get; set; }
        public event global::Syncfusion.Windows.Forms.Tools.DropDownEventHandler BeforeCustomizeDropDownPopup;
        public global::Syncfusion.Windows.Forms.Tools.ToolStripTabGroupCollection TabGroups { get; } = new global::Syncfusion.Windows.Forms.Tools.ToolStripTabGroupCollection();
    }
    public enum RibbonHeaderImage { None }
    public enum RibbonStyle { Office2010 }
    public partial class SelectedIndexChangingEventArgs : global::System.ComponentModel.CancelEventArgs
    {

    }
    public delegate void SelectedIndexChangingEventHandler(object sender, global::Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventArgs e);
    public enum SlideStyle { FadeIn }
    public enum SpecialCultureValues { InstalledCulture, InvariantCulture, None }
    public enum SplashAlignment { Custom, SystemTray, Top, TopCenter }
    public partial class SplashPanel : global::System.Windows.Forms.Panel
    {
        public SplashPanel() { }
        public global::Syncfusion.Windows.Forms.Tools.AnimationDirection AnimationDirection { get; set; }
        public global::Syncfusion.Drawing.BrushInfo BackgroundColor { get; set; }
        public bool CloseOnClick { get; set; }
        public bool CloseOnLostFocus { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.SplashAlignment DesktopAlignment { get; set; }
        public global::System.Drawing.Point DiscreetLocation { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.SplashPanelMarqueeDirection MarqueeDirection { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.MarqueePosition MarqueePosition { get; set; }
        public bool ShowAnimation { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.SlideStyle SlideStyle { get; set; }
        public bool SuspendAutoCloseWhenMouseOver { get; set; }
        public int TimerInterval { get; set; }
    }
    public enum SplashPanelMarqueeDirection { BottomToTop, LeftToRight }
    public partial class SplitContainerAdv : global::System.Windows.Forms.SplitContainer, global::System.ComponentModel.ISupportInitialize
    {
        public SplitContainerAdv() { }
        public global::Syncfusion.Drawing.BrushInfo GripDark { get; set; }
        public bool IgnoreThemeBackground { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.Enums.Style Style { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public partial class StatusBarAdv : global::System.Windows.Forms.Panel, global::System.ComponentModel.ISupportInitialize
    {
        public StatusBarAdv() { }
        public global::Syncfusion.Drawing.BrushInfo BackgroundColor { get; set; }
        public global::System.Windows.Forms.Border3DStyle Border3DStyle { get; set; }
        public global::System.Drawing.Rectangle CustomLayoutBounds { get; set; }
        public bool SizingGrip { get; set; }
        public global::System.Drawing.Size Spacing { get; set; }
        public StatusBarAdv(global::System.ComponentModel.IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public partial class StatusBarAdvPanel : global::System.Windows.Forms.Panel, global::System.ComponentModel.ISupportInitialize
    {
        public StatusBarAdvPanel() { }
        public global::System.Windows.Forms.HorizontalAlignment Alignment { get; set; }
        public global::Syncfusion.Drawing.BrushInfo BackgroundColor { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.HorzFlowAlign HAlign { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public partial class StatusStripButton : global::System.Windows.Forms.ToolStripButton
    {
        public StatusStripButton() { }
    }
    public partial class StatusStripEx : global::System.Windows.Forms.StatusStrip
    {
        public StatusStripEx() { }
        public global::System.Drawing.Color MetroColor { get; set; }
        public object OfficeColorScheme { get; set; }
    }
    public partial class StatusStripLabel : global::System.Windows.Forms.ToolStripStatusLabel
    {
        public StatusStripLabel() { }
        public bool EndOfGroup { get; set; }
    }
    public partial class StyleNamePair
    {
        public StyleNamePair() { }
        public StyleNamePair(string p0, object p1) { }
    }
    public partial class SuperToolTip
    {
        public global::Syncfusion.Windows.Forms.Tools.BodyValues Body { get; } = new global::Syncfusion.Windows.Forms.Tools.BodyValues();
        public int InitialDelay { get; set; }
        public int MaxWidth { get; set; }
        public int ToolTipDuration { get; set; }
    }
    public partial class SystemTextValues
    {
        public string QuickAccessDialogDropDownName { get; set; }
    }
    public partial class TabControlAdv
    {
        public global::System.Drawing.Color ActiveTabColor { get; set; }
        public global::System.Drawing.Font ActiveTabFont { get; set; }
        public global::System.Windows.Forms.BorderStyle BorderStyle { get; set; }
        public global::System.Drawing.Color FixedSingleBorderColor { get; set; }
        public bool FocusOnTabClick { get; set; }
        public bool RotateTextWhenVertical { get; set; }
        public bool ThemesEnabled { get; set; }
        public event global::Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventHandler SelectedIndexChanging;
    }
    public partial class TabPageAdv
    {
        public global::System.Drawing.Size ImageSize { get; set; }
        public bool ShowCloseButton { get; set; }
        public global::System.Drawing.Color TabBackColor { get; set; }
        public global::System.Drawing.Font TabFont { get; set; }
        public bool TabVisible { get; set; }
        public bool ThemesEnabled { get; set; }
    }
    public enum TabSizeMode { FillToRight }
    public partial class TextBoxValues
    {
        public object Text { get; set; }
    }
    public partial class TodayButtonValues
    {
        public global::Syncfusion.Windows.Forms.ButtonAppearance Appearance { get; set; }
        public global::System.Drawing.Color BackColor { get; set; }
        public global::System.Windows.Forms.ImeMode ImeMode { get; set; }
        public global::System.Drawing.Point Location { get; set; }
        public global::System.Drawing.Size Size { get; set; }
        public string Text { get; set; }
        public bool UseVisualStyle { get; set; }
        public bool Visible { get; set; }
    }
    public partial class ToolStripCheckBox : global::System.Windows.Forms.ToolStripButton
    {
        public ToolStripCheckBox() { }
    }
    public partial class ToolStripEx : global::System.Windows.Forms.ToolStrip
    {
        public ToolStripEx() { }
        public global::Syncfusion.Windows.Forms.Tools.CaptionTextStyle CaptionTextStyle { get; set; }
        public global::System.Drawing.Image Image { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.LauncherStyle LauncherStyle { get; set; }
        public bool Office12Mode { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowLauncher { get; set; }
    }
    public partial class ToolStripGallery
    {
        public string CaptionText { get; set; }
        public global::System.Drawing.Size Dimensions { get; set; }
        public global::System.Drawing.Size DropDownDimensions { get; set; }
        public global::System.Drawing.Size DropDownMinimumSize { get; set; }
        public global::System.Drawing.Color ItemBackColor { get; set; }
        public global::System.Drawing.Size ItemImageSize { get; set; }
        public global::System.Drawing.Size ItemSize { get; set; }
        public global::System.Windows.Forms.TextImageRelation ItemTextImageRelation { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.ToolStripGalleryScrollerType ScrollerType { get; set; }
        public bool ShowToolTip { get; set; }
    }
    public delegate void ToolStripGalleryItemEventHandler(object sender, global::Syncfusion.Windows.Forms.Tools.ToolStripGalleryItemEventArgs e);
    public enum ToolStripGalleryScrollerType { Both }
    public partial class ToolStripPanelItem : global::System.Windows.Forms.ToolStripButton
    {
        public ToolStripPanelItem() { }
        public bool CausesValidation { get; set; }
        public bool GroupedButtons { get; set; }
        public global::System.Windows.Forms.ToolStripLayoutStyle LayoutStyle { get; set; }
        public int RowCount { get; set; }
        public bool ShowItemToolTips { get; set; }
        public bool Transparent { get; set; }
        public bool UseStandardLayout { get; set; }
        public global::Syncfusion.Collections.ItemCollection<global::System.Windows.Forms.ToolStripItem> Items { get; } = new global::Syncfusion.Collections.ItemCollection<global::System.Windows.Forms.ToolStripItem>();
    }
    public partial class ToolStripRadioButton : global::System.Windows.Forms.ToolStripButton
    {
        public ToolStripRadioButton() { }
    }
    public partial class ToolStripSplitButtonEx : global::System.Windows.Forms.ToolStripSplitButton
    {
        public ToolStripSplitButtonEx() { }
    }
    public partial class ToolStripTabGroup
    {
        public ToolStripTabGroup() { }
        public global::System.Drawing.Color Color { get; set; }
        public global::System.Drawing.Font Font { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
    }
    public partial class ToolStripTabItem : global::System.Windows.Forms.ToolStripButton
    {
        public ToolStripTabItem() { }
        public global::Syncfusion.Windows.Forms.Tools.PanelValues Panel { get; } = new global::Syncfusion.Windows.Forms.Tools.PanelValues();
        public int Position { get; set; }
    }
    public partial class ToolTipControlValues
    {
        public global::System.Drawing.Color BackColor { get; set; }
        public global::System.Windows.Forms.BorderStyle BorderStyle { get; set; }
        public global::System.Windows.Forms.Cursor Cursor { get; set; }
        public global::System.Drawing.Font Font { get; set; }
        public global::System.Windows.Forms.ImeMode ImeMode { get; set; }
        public global::System.Drawing.Point Location { get; set; }
        public string Name { get; set; }
        public global::System.Windows.Forms.RightToLeft RightToLeft { get; set; }
        public global::System.Drawing.Size Size { get; set; }
        public int TabIndex { get; set; }
        public string Text { get; set; }
    }
    public partial class ToolTipInfo
    {
        public global::System.Drawing.Color BackColor { get; set; }
        public bool Separator { get; set; }
    }
    public partial class ToolTipText
    {
        public global::System.Windows.Forms.Padding TextMargin { get; set; }
    }
    public enum ToolstripGalleryBorderStyle { None }
    public partial class TrackBarEx : global::System.Windows.Forms.TrackBar
    {
        public TrackBarEx() { }
        public enum Theme { Default }
        public object Style { get; set; }
        public int TimerInterval { get; set; }
        public global::System.Drawing.Color TrackBarGradientStart { get; set; }
        public global::System.Drawing.Color TrackBarGradientEnd { get; set; }
        public TrackBarEx(int p0, int p1) { Minimum = p0; Maximum = p1; }
    }
    public delegate void TreeNodeAdvCancelableEditEventHandler(object sender, global::Syncfusion.Windows.Forms.Tools.TreeNodeAdvCancelableEditEventArgs e);
    public partial class TreeNodeAdvEditEventArgs : global::System.EventArgs
    {

    }
    public delegate void TreeNodeAdvEditEventHandler(object sender, global::Syncfusion.Windows.Forms.Tools.TreeNodeAdvEditEventArgs e);
    public delegate void TreeNodeAdvPaintEventHandler(object sender, global::Syncfusion.Windows.Forms.Tools.TreeNodeAdvPaintEventArgs e);
    public partial class TreeNodeAdvStyleInfo
    {
        public TreeNodeAdvStyleInfo() { }
        public bool EnsureDefaultOptionedChild { get; set; }
    }
    public enum TreeSelectionMode { MultiSelectAll, MultiSelectSameLevel }
    public enum TreeStyle { Default, Metro }
    public partial class TreeViewAdv
    {
        public global::Syncfusion.Windows.Forms.AccelerateScrollingBehavior AccelerateScrolling { get; set; }
        public bool AddSeparatorAtEnd { get; set; }
        public global::System.Windows.Forms.Border3DStyle Border3DStyle { get; set; }
        public global::System.Drawing.Color BorderColor { get; set; }
        public bool CanSelectDisabledNode { get; set; }
        public int ClosedImgIndex { get; set; }
        public int DefaultCollapseImageIndex { get; set; }
        public int DefaultExpandImageIndex { get; set; }
        public bool DragOnText { get; set; }
        public bool EnableIntelliMouse { get; set; }
        public global::Syncfusion.Windows.Forms.OfficeScrollBars GridOfficeScrollBars { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.HelpTextControlValues HelpTextControl { get; } = new global::Syncfusion.Windows.Forms.Tools.HelpTextControlValues();
        public bool IgnoreThemeBackground { get; set; }
        public global::Syncfusion.Drawing.BrushInfo InactiveSelectedNodeBackground { get; set; }
        public global::System.Drawing.Color InactiveSelectedNodeForeColor { get; set; }
        public global::System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }
        public global::System.Drawing.Color MetroColor { get; set; }
        public int NoChildrenImgIndex { get; set; }
        public global::System.Windows.Forms.ImageList NodeStateImageList { get; set; }
        public bool Office2007ScrollBars { get; set; }
        public int OpenImgIndex { get; set; }
        public bool OwnerDrawNodesBackground { get; set; }
        public global::System.Windows.Forms.ImageList RightImageList { get; set; }
        public global::Syncfusion.Drawing.BrushInfo SelectedNodeBackground { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.TreeSelectionMode SelectionMode { get; set; }
        public bool ShouldSelectNodeOnEnter { get; set; }
        public bool ShowFocusRect { get; set; }
        public bool SortWithChildNodes { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.TreeStyle Style { get; set; }
        public bool ThemesEnabled { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.ToolTipControlValues ToolTipControl { get; } = new global::Syncfusion.Windows.Forms.Tools.ToolTipControlValues();
        public event global::Syncfusion.Windows.Forms.Tools.TreeNodeAdvPaintEventHandler AfterNodePaint;
        public event global::Syncfusion.Windows.Forms.Tools.TreeNodeAdvEditEventHandler EditCancelled;
        public event global::Syncfusion.Windows.Forms.Tools.TreeNodeAdvEditEventHandler NodeEditorValidated;
        public global::Syncfusion.Collections.ItemCollection<global::Syncfusion.Windows.Forms.Tools.StyleNamePair> BaseStylePairs { get; } = new global::Syncfusion.Collections.ItemCollection<global::Syncfusion.Windows.Forms.Tools.StyleNamePair>();
    }
    public partial class TreeViewAdvCancelableNodeEventArgs : global::System.ComponentModel.CancelEventArgs
    {

    }
    public delegate void TreeViewAdvCancelableNodeEventHandler(object sender, global::Syncfusion.Windows.Forms.Tools.TreeViewAdvCancelableNodeEventArgs e);
    public partial class WizardControl
    {
        public global::System.Windows.Forms.Control Banner { get; set; }
    }
    public partial class WizardControlPage
    {
        public global::Syncfusion.Drawing.BrushInfo BackgroundColor { get; set; }
        public global::System.Drawing.Color BorderColor { get; set; }
        public bool CancelOverFinish { get; set; }
        public string LayoutName { get; set; }
        public event global::System.EventHandler BackClick;
        public event global::System.EventHandler FinishClick;
        public event global::System.EventHandler HelpClick;
        public event global::System.EventHandler NextClick;
        public event global::System.EventHandler PageLoad;
        public event global::System.ComponentModel.CancelEventHandler ValidatePage;
    }
}
namespace Syncfusion.Windows.Forms.Tools.Enums
{
    public enum FixedPanel { Panel1, Panel2 }
    public enum Style { Metro, Office2007, Office2007Blue, Office2010 }
}
namespace Syncfusion.Windows.Forms.Tools.Wizard
{
    public delegate void WizardPageSelectEventHandler(object sender, global::Syncfusion.Windows.Forms.Tools.WizardPageSelectEventArgs e);
}
namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    public partial class BarItem
    {
        public int CategoryIndex { get; set; }
        public string ID { get; set; }
        public int ImageIndex { get; set; }
        public bool IsRecentlyUsedItem { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle PaintStyle { get; set; }
        public global::System.Windows.Forms.Shortcut Shortcut { get; set; }
        public string ShortcutText { get; set; }
        public string Tooltip { get; set; }
    }
    public partial class MainFrameBarManager
    {
        public MainFrameBarManager() { }
        public MainFrameBarManager(object p0) { Form = p0 as global::System.Windows.Forms.Form; }
    }
    public enum PaintStyle { Default }
    public partial class ParentBarItem
    {
        public int CategoryIndex { get; set; }
        public bool CloseOnClick { get; set; }
        public string ID { get; set; }
        public int ImageIndex { get; set; }
        public bool IsRecentlyUsedItem { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle PaintStyle { get; set; }
        public global::Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItemStyle ParentStyle { get; set; }
        public global::System.Windows.Forms.Shortcut Shortcut { get; set; }
        public string ShortcutText { get; set; }
        public string Tooltip { get; set; }
        public bool UsePartialMenus { get; set; }
        public global::Syncfusion.Collections.ItemCollection<int> SeparatorIndices { get; } = new global::Syncfusion.Collections.ItemCollection<int>();
    }
    public enum ParentBarItemStyle { Default }
    public partial class PopupMenusManager : global::System.ComponentModel.Component
    {
        public PopupMenusManager() { }
        public PopupMenusManager(global::System.ComponentModel.IContainer container) { container?.Add(this); }
    }
}
