// Stand-in for Syncfusion.Shared.Base: designer-set members of the controls, written by the helper from the
// properties, events and enum values that the parts' files set and name. Plain storage only.
#pragma warning disable CS0067
namespace Syncfusion.Drawing
{
    public partial class BrushInfo
    {
        public BrushInfo() { }
        public BrushInfo(global::Syncfusion.Drawing.GradientStyle p0, global::System.Drawing.Color p1, global::System.Drawing.Color p2) { }
        public BrushInfo(global::Syncfusion.Drawing.GradientStyle p0, object p1, object p2) { }
        public BrushInfo(global::System.Drawing.Color p0) { }
        public BrushInfo(object p0) { }
    }
    public enum GradientStyle { BackwardDiagonal, ForwardDiagonal, Horizontal, None, PathRectangle, Vertical }
}
namespace Syncfusion.Reflection
{
    public partial class TypeLoader : global::System.ComponentModel.Component
    {
        public TypeLoader() { }
        public string InvokeMemberName { get; set; }
        public TypeLoader(global::System.ComponentModel.IContainer container) { container?.Add(this); }
    }
}
namespace Syncfusion.Windows.Forms
{
    public enum AccelerateScrollingBehavior { LeftClick }
    public partial class BackStage : global::System.Windows.Forms.Panel, global::System.ComponentModel.ISupportInitialize
    {
        public BackStage() { }
        public object OfficeColorScheme { get; set; }
        public global::System.Drawing.Size ItemSize { get; set; }
        public BackStage(global::System.ComponentModel.IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public partial class BackStageButton : global::System.Windows.Forms.Button
    {
        public BackStageButton() { }
        public string Accelerator { get; set; }
    }
    public partial class BackStageTab : global::System.Windows.Forms.Panel
    {
        public BackStageTab() { }
        public string Accelerator { get; set; }
        public object Image { get; set; }
        public global::System.Drawing.Size ImageSize { get; set; }
        public global::System.Drawing.Point Position { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ThemesEnabled { get; set; }
    }
    public partial class BackStageView : global::System.ComponentModel.Component
    {
        public BackStageView() { }
        public global::Syncfusion.Windows.Forms.BackStage BackStage { get; set; }
        public object HostControl { get; set; }
        public object HostForm { get; set; }
        public BackStageView(global::System.ComponentModel.IContainer container) { container?.Add(this); }
    }
    public partial class BannerTextInfo
    {
        public BannerTextInfo() { }
        public bool Visible { get; set; }
    }
    public partial class BannerTextProvider : global::System.ComponentModel.Component
    {
        public BannerTextProvider() { }
        public BannerTextProvider(object p0) { }
        public BannerTextProvider(global::System.ComponentModel.IContainer container) { container?.Add(this); }
    }
    public partial class ButtonAdv : global::System.Windows.Forms.Button
    {
        public ButtonAdv() { }
        public global::Syncfusion.Windows.Forms.ButtonAppearance Appearance { get; set; }
        public global::Syncfusion.Windows.Forms.ButtonAdvBorderStyle BorderStyleAdv { get; set; }
        public object ButtonType { get; set; }
        public bool KeepFocusRectangle { get; set; }
        public global::Syncfusion.Windows.Forms.Office2007Theme Office2007ColorScheme { get; set; }
        public bool PushButton { get; set; }
        public bool ResetStateOnLostFocus { get; set; }
        public global::Syncfusion.Windows.Forms.ButtonAdvState State { get; set; }
        public bool UseVisualStyle { get; set; }
    }
    public enum ButtonAdvBorderStyle { }
    public enum ButtonAdvState { Default, Normal, Pressed, Pushed }
    public enum ButtonAppearance { Metro, Office2007, Office2010, Office2016White, Standard, Themed }
    public partial class ColorPickerButton : global::System.Windows.Forms.Button
    {
        public ColorPickerButton() { }
        public global::System.Drawing.Size ColorUISize { get; set; }
        public global::System.Drawing.Color SelectedColor { get; set; }
        public event global::System.EventHandler ColorSelected;
        // A click lets the user pick the colour (the system colour dialog) and reports it.
        protected override void OnClick(global::System.EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new global::System.Windows.Forms.ColorDialog { Color = SelectedColor })
            {
                if (dialog.ShowDialog(FindForm()) != global::System.Windows.Forms.DialogResult.OK) return;
                SelectedColor = dialog.Color;
            }
            ColorSelected?.Invoke(this, global::System.EventArgs.Empty);
        }
    }
    public partial class ColorUIControl : global::System.Windows.Forms.Control
    {
        public ColorUIControl() { }
        public global::Syncfusion.Windows.Forms.ColorUIGroups ColorGroups { get; set; }
        public bool Flag { get; set; }
        public global::System.Drawing.Color MetroColor { get; set; }
        public global::System.Drawing.Color MetroForeColor { get; set; }
        public object ScrollMetroColorTable { get; set; }
        public global::Syncfusion.Windows.Forms.ColorUISelectedGroup SelectedColorGroup { get; set; }
        public event global::System.EventHandler ColorSelected;
    }
    [System.Flags] public enum ColorUIGroups { RecentlyUsedColors = 1, Standard = 2 }
    public enum ColorUISelectedGroup { RecentColors, StandardColors }
    public enum GridVisualStyles { Office2007Blue, Office2007Silver }
    public partial class MetroColorTabel
    {
        public MetroColorTabel() { }
        public global::System.Drawing.Color ArrowChecked { get; set; }
        public global::System.Drawing.Color ArrowInActive { get; set; }
        public global::System.Drawing.Color ArrowNormal { get; set; }
        public global::System.Drawing.Color ArrowPushed { get; set; }
        public global::System.Drawing.Color ScrollerBackground { get; set; }
        public global::System.Drawing.Color ThumbChecked { get; set; }
        public global::System.Drawing.Color ThumbInActive { get; set; }
        public global::System.Drawing.Color ThumbNormal { get; set; }
        public global::System.Drawing.Color ThumbPushed { get; set; }
    }
    /// <summary>The Office 2003 palette colours the code paints with.</summary>
    public static class Office2003Colors
    {
        public static global::System.Drawing.Color DockBarColorLight => global::System.Drawing.Color.FromArgb(227, 239, 255);
    }
    public enum Office2007Theme { Blue }
    public enum OfficeScrollBars { Metro }
    public enum VisualStyle { Default, Metro, Office2003, Office2007, Office2007Outlook, Office2010, VS2010 }
}
