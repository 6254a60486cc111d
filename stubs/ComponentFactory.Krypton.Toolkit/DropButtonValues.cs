// Stand-in for ComponentFactory.Krypton.Toolkit: the drop button's state colours, the palette
// triple and header values bases that designer code casts to, and the content style of a state.
namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>The back, border and content of a state; here its back colours and image.</summary>
    public class PaletteTripleRedirect
    {
        public BackValues Back { get; protected set; } = new BackValues();
    }

    /// <summary>The heading and description of a header's values.</summary>
    public abstract class HeaderValuesBase
    {
        public abstract string Heading { get; set; }
        public abstract string Description { get; set; }
    }

    public partial class StateCommonValues
    {
        /// <summary>The content style whose palette font and colour the state's text takes.</summary>
        public PaletteContentStyle ContentStyle { get; set; } = PaletteContentStyle.HeaderPrimary;
    }

    public partial class OverrideDefaultValues
    {
        public BackValues Back { get; } = new BackValues();
    }

    public partial class KryptonDropButton
    {
        StateCommonValues stateCommon;
        /// <summary>The colours common to every state; the back colour shows on the button.</summary>
        public StateCommonValues StateCommon => stateCommon ?? (stateCommon = new StateCommonValues(this));
        public StateNormalValues StateNormal { get; } = new StateNormalValues();
        public StateTrackingValues StateTracking { get; } = new StateTrackingValues();
        public OverrideDefaultValues OverrideDefault { get; } = new OverrideDefaultValues();
        public ButtonStyle ButtonStyle { get; set; }
    }
}
