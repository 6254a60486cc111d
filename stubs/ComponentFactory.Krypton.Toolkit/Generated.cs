// Stand-in for ComponentFactory.Krypton.Toolkit: designer-set members of the controls, written by the helper from the
// properties, events and enum values that the parts' files set and name. Plain storage only.
#pragma warning disable CS0067
namespace ComponentFactory.Krypton.Toolkit
{
    public partial class BackValues
    {
        public global::ComponentFactory.Krypton.Toolkit.InheritBool Draw { get; set; }
        public global::System.Drawing.Color Color2 { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.PaletteColorStyle ColorStyle { get; set; }
    }
    public partial class BorderValues
    {
        public global::System.Drawing.Color Color1 { get; set; }
        public global::System.Drawing.Color Color2 { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.InheritBool Draw { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.PaletteDrawBorders DrawBorders { get; set; }
    }
    public partial class ButtonCustom1Values
    {
        public global::ComponentFactory.Krypton.Toolkit.OverrideDefaultValues OverrideDefault { get; } = new global::ComponentFactory.Krypton.Toolkit.OverrideDefaultValues();
        public global::ComponentFactory.Krypton.Toolkit.OverrideFocusValues OverrideFocus { get; } = new global::ComponentFactory.Krypton.Toolkit.OverrideFocusValues();
        public global::ComponentFactory.Krypton.Toolkit.StateTrackingValues StateTracking { get; } = new global::ComponentFactory.Krypton.Toolkit.StateTrackingValues();
    }
    public partial class ButtonLowProfileValues
    {
        public global::ComponentFactory.Krypton.Toolkit.OverrideDefaultValues OverrideDefault { get; } = new global::ComponentFactory.Krypton.Toolkit.OverrideDefaultValues();
        public global::ComponentFactory.Krypton.Toolkit.OverrideFocusValues OverrideFocus { get; } = new global::ComponentFactory.Krypton.Toolkit.OverrideFocusValues();
        public global::ComponentFactory.Krypton.Toolkit.StateCommonValues StateCommon { get; } = new global::ComponentFactory.Krypton.Toolkit.StateCommonValues();
        public global::ComponentFactory.Krypton.Toolkit.StateTrackingValues StateTracking { get; } = new global::ComponentFactory.Krypton.Toolkit.StateTrackingValues();
    }
    public partial class ButtonSpecHeaderGroup
    {
        public string ExtraText { get; set; }
        public object Image { get; set; }
        public object ToolTipImage { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle Type { get; set; }
        public string UniqueName { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign Edge { get; set; }
    }
    public enum ButtonStyle { BreadCrumb, ListItem, LowProfile }
    public partial class ButtonStylesValues
    {
        public global::ComponentFactory.Krypton.Toolkit.ButtonCustom1Values ButtonCustom1 { get; } = new global::ComponentFactory.Krypton.Toolkit.ButtonCustom1Values();
        public global::ComponentFactory.Krypton.Toolkit.ButtonLowProfileValues ButtonLowProfile { get; } = new global::ComponentFactory.Krypton.Toolkit.ButtonLowProfileValues();
    }
    public partial class CommonValues
    {
        public global::ComponentFactory.Krypton.Toolkit.StateCommonValues StateCommon { get; } = new global::ComponentFactory.Krypton.Toolkit.StateCommonValues();
    }
    public partial class ContentValues
    {
        public global::ComponentFactory.Krypton.Toolkit.InheritBool DrawFocus { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.ImageValues Image { get; } = new global::ComponentFactory.Krypton.Toolkit.ImageValues();
        public global::System.Windows.Forms.Padding Padding { get; set; }
    }
    public partial class HeaderCommonValues
    {
        public global::ComponentFactory.Krypton.Toolkit.StateCommonValues StateCommon { get; } = new global::ComponentFactory.Krypton.Toolkit.StateCommonValues();
    }
    public partial class HeaderPrimaryValues
    {
        public global::ComponentFactory.Krypton.Toolkit.BackValues Back { get; } = new global::ComponentFactory.Krypton.Toolkit.BackValues();
        public global::ComponentFactory.Krypton.Toolkit.BorderValues Border { get; } = new global::ComponentFactory.Krypton.Toolkit.BorderValues();
        public global::ComponentFactory.Krypton.Toolkit.ContentValues Content { get; } = new global::ComponentFactory.Krypton.Toolkit.ContentValues();
    }
    public enum HeaderStyle { Primary, Secondary }
    public partial class HeaderStylesValues
    {
        public global::ComponentFactory.Krypton.Toolkit.HeaderCommonValues HeaderCommon { get; } = new global::ComponentFactory.Krypton.Toolkit.HeaderCommonValues();
    }
    public partial class ImageStatesValues
    {
        public object ImageCheckedNormal { get; set; }
        public object ImageCheckedPressed { get; set; }
        public object ImageCheckedTracking { get; set; }
    }
    public partial class ImageValues
    {
        public global::ComponentFactory.Krypton.Toolkit.PaletteImageEffect Effect { get; set; }
    }
    public partial class ImagesValues
    {
        public global::System.Drawing.Image CheckedNormal { get; set; }
        public global::System.Drawing.Image CheckedPressed { get; set; }
        public global::System.Drawing.Image CheckedTracking { get; set; }
        public global::System.Drawing.Image UncheckedDisabled { get; set; }
        public global::System.Drawing.Image UncheckedNormal { get; set; }
        public global::System.Drawing.Image UncheckedPressed { get; set; }
        public global::System.Drawing.Image UncheckedTracking { get; set; }
    }
    public enum InheritBool { False, Inherit, True }
    public partial class KryptonBorderEdge
    {
        public global::ComponentFactory.Krypton.Toolkit.PaletteBorderStyle BorderStyle { get; set; }
        public global::System.Windows.Forms.Orientation Orientation { get; set; }
    }
    public partial class KryptonButton
    {
        public global::ComponentFactory.Krypton.Toolkit.ButtonStyle ButtonStyle { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.OverrideFocusValues OverrideFocus { get; } = new global::ComponentFactory.Krypton.Toolkit.OverrideFocusValues();
        public global::ComponentFactory.Krypton.Toolkit.PaletteMode PaletteMode { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.StateDisabledValues StateDisabled { get; } = new global::ComponentFactory.Krypton.Toolkit.StateDisabledValues();
        public global::ComponentFactory.Krypton.Toolkit.StateNormalValues StateNormal { get; } = new global::ComponentFactory.Krypton.Toolkit.StateNormalValues();
        public global::ComponentFactory.Krypton.Toolkit.StatePressedValues StatePressed { get; } = new global::ComponentFactory.Krypton.Toolkit.StatePressedValues();
    }
    public partial class KryptonCheckButton
    {
        public global::ComponentFactory.Krypton.Toolkit.ButtonStyle ButtonStyle { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.KryptonPalette Palette { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.PaletteMode PaletteMode { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.StateTrackingValues StateTracking { get; } = new global::ComponentFactory.Krypton.Toolkit.StateTrackingValues();
    }
    public partial class KryptonCheckSet
    {
        /// <summary>The index of the checked button among CheckButtons (-1 for none); setting it checks that button.</summary>
        public int CheckedIndex
        {
            get { return CheckedButton == null ? -1 : CheckButtons.IndexOf(CheckedButton); }
            set { CheckedButton = value >= 0 && value < CheckButtons.Count ? CheckButtons[value] : null; }
        }
    }
    public partial class KryptonHeaderGroup
    {
        public bool Collapsed { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.PaletteBackStyle GroupBackStyle { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.PaletteBorderStyle GroupBorderStyle { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.VisualOrientation HeaderPositionPrimary { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.VisualOrientation HeaderPositionSecondary { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.HeaderGroupCollapsedTarget CollapseTarget { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.HeaderStyle HeaderStylePrimary { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.StateCommonValues StateCommon { get; } = new global::ComponentFactory.Krypton.Toolkit.StateCommonValues();
    }
    public partial class KryptonPalette
    {
        public global::ComponentFactory.Krypton.Toolkit.ButtonStylesValues ButtonStyles { get; } = new global::ComponentFactory.Krypton.Toolkit.ButtonStylesValues();
        public global::ComponentFactory.Krypton.Toolkit.CommonValues Common { get; } = new global::ComponentFactory.Krypton.Toolkit.CommonValues();
        public global::ComponentFactory.Krypton.Toolkit.HeaderStylesValues HeaderStyles { get; } = new global::ComponentFactory.Krypton.Toolkit.HeaderStylesValues();
        public global::ComponentFactory.Krypton.Toolkit.LabelStylesValues LabelStyles { get; } = new global::ComponentFactory.Krypton.Toolkit.LabelStylesValues();
    }
    public partial class KryptonPanel
    {
        public global::ComponentFactory.Krypton.Toolkit.StateDisabledValues StateDisabled { get; } = new global::ComponentFactory.Krypton.Toolkit.StateDisabledValues();
    }
    public partial class KryptonRadioButton
    {
        public global::ComponentFactory.Krypton.Toolkit.ImagesValues Images { get; } = new global::ComponentFactory.Krypton.Toolkit.ImagesValues();
    }
    public partial class LabelCommonValues
    {
        public global::ComponentFactory.Krypton.Toolkit.StateCommonValues StateCommon { get; } = new global::ComponentFactory.Krypton.Toolkit.StateCommonValues();
    }
    public partial class LabelStylesValues
    {
        public global::ComponentFactory.Krypton.Toolkit.LabelCommonValues LabelCommon { get; } = new global::ComponentFactory.Krypton.Toolkit.LabelCommonValues();
    }
    public partial class LongTextValues
    {
        public global::System.Drawing.Color Color1 { get; set; }
        public global::System.Drawing.Color Color2 { get; set; }
        public object Font { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.InheritBool MultiLine { get; set; }
    }
    public partial class OverrideDefaultValues
    {
        public global::ComponentFactory.Krypton.Toolkit.ContentValues Content { get; } = new global::ComponentFactory.Krypton.Toolkit.ContentValues();
    }
    public partial class OverrideFocusValues
    {
        public global::ComponentFactory.Krypton.Toolkit.ContentValues Content { get; } = new global::ComponentFactory.Krypton.Toolkit.ContentValues();
    }
    public enum PaletteBackStyle { ControlStandalone, FormMain }
    public enum PaletteBorderStyle { ButtonLowProfile, TabLowProfile }
    public enum PaletteButtonSpecStyle { ArrowDown }
    public enum PaletteColorStyle { ButtonStandalone, ExpertPressed, SeriesScreenFade, Solid }
    [System.Flags] public enum PaletteDrawBorders { Bottom = 1, Left = 2, Right = 4, Top = 8 }
    public enum PaletteImageEffect { Disabled, LightLight, Normal }
    public enum PaletteImageStyle { BottomRight, ButtonListItem, CenterLeft, CenterMiddle, CenterPixel, Centre, FitBoth, FormMainHeader, GlassBottom, GlassBottomLeft, GlassPlanar, HeaderDesktopBottom, HeaderForm, HorizontalCenter, HorizontalLarge, LeftBottom, LinearVertical, LinearVerticalBottomLeft, RadialBottomRight, RadialDown, RadialPercent, Stretch, Tile, TileFlipXYRotate90, TileUnnecessary, TopMiddle, TopRight, VerticalLeft }
    public enum PaletteMode { Custom, Office2007Blue, ProfessionalOffice2003 }
    public enum PaletteRelativeAlign { Center, Far, Inherit, Near }
    public enum PaletteRelativeEdgeAlign { Far, Inherit, Near }
    public partial class ShortTextValues
    {
        public global::System.Drawing.Color Color2 { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.InheritBool MultiLine { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign TextH { get; set; }
    }
    public partial class StateCommonValues
    {
        public global::ComponentFactory.Krypton.Toolkit.BorderValues Border { get; } = new global::ComponentFactory.Krypton.Toolkit.BorderValues();
        public global::System.Drawing.Color Color2 { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.PaletteColorStyle ColorStyle { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.HeaderPrimaryValues HeaderPrimary { get; } = new global::ComponentFactory.Krypton.Toolkit.HeaderPrimaryValues();
    }
    public partial class StateDisabledValues
    {
        public global::System.Drawing.Color Color1 { get; set; }
        public global::ComponentFactory.Krypton.Toolkit.ContentValues Content { get; } = new global::ComponentFactory.Krypton.Toolkit.ContentValues();
    }
    public partial class StateNormalValues
    {
        public global::ComponentFactory.Krypton.Toolkit.BackValues Back { get; } = new global::ComponentFactory.Krypton.Toolkit.BackValues();
        public global::ComponentFactory.Krypton.Toolkit.BorderValues Border { get; } = new global::ComponentFactory.Krypton.Toolkit.BorderValues();
    }
    public partial class StatePressedValues
    {
        public global::ComponentFactory.Krypton.Toolkit.ContentValues Content { get; } = new global::ComponentFactory.Krypton.Toolkit.ContentValues();
    }
    public partial class StateTrackingValues
    {
        public global::ComponentFactory.Krypton.Toolkit.BackValues Back { get; } = new global::ComponentFactory.Krypton.Toolkit.BackValues();
        public global::ComponentFactory.Krypton.Toolkit.ContentValues Content { get; } = new global::ComponentFactory.Krypton.Toolkit.ContentValues();
    }
    public enum VisualOrientation { Right, Top }
    public enum HeaderGroupCollapsedTarget { CollapsedToPrimary, CollapsedToSecondary, CollapsedToBoth }
    public enum PaletteButtonStyle { Inherit, Standalone }
}
