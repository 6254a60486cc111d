/*
 * Rating bar icon styles and the handler signature for rate changes.
 */
namespace jaltaRen.CustomControls
{
    public enum IconStyle
    {
        Star = 0,
        Heart = 1,
        Misc = 2
    }

    public delegate void OnRateChanged(object sender, RatingBarRateEventArgs e);
}
